/*
 * Loads code ranges from a file of CodeRangesDto[] and stores the accepted ones as RbdCodeRanges.
 * Each range must match the current key's government or school. A range identical to, or
 * overlapping, an already stored interview range is reported and skipped. Any deserialization
 * error becomes FileFormatException so it gets its own message; other errors are logged and shown.
 * On success, the dialog reports how many remaining codes were loaded and closes.
 */
#region

using System;
using System.Linq;
using System.Windows.Forms;
using Castle.ActiveRecord;
using TORNETOR.Client.Dto;
using PerpetuumSoft.Framework.Logging;
using RBD.Client.Common.Enums;
using RBD.Client.Domain;
using RBD.Client.Extensions;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;
using RBD.Common.Extensions;
using FileFormatException = System.IO.FileFormatException;

#endregion

namespace RBD.Client.Forms.Dialogs.Export.MVP
{
	internal class ImportBlankCodePresenter : Presenter<IImportCodesInterview, UserControl>
	{
		public ImportBlankCodePresenter(Type form)
			: base(form)
		{
			View.OnImport += View_OnImport;
		}

		private void View_OnImport(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(View.FileName) || !new System.IO.FileInfo(View.FileName).Exists)
			{
				View.ShowWarningMessage("Путь к файлу задан некорректно");
				return;
			}

			long blankCodeCount = 0;

			try
			{
				CodeRangesDto[] ranges;
				// Any deserialization failure is rethrown as FileFormatException, which the outer
				// handler turns into the "no ranges in file" warning.
				try
				{
					ranges = ServicesPresenter.SerializerService.Deserialize<CodeRangesDto[]>(View.FileName);
				}
				catch
				{
					throw new FileFormatException();
				}

				// Existing interview ranges are read once, before the loop, and the comparisons
				// below run only against this snapshot.
				var oldRanges = RbdCodeRanges.FindAll().Where(x => x.CodeRangeType == CodeRangeType.Interview).ToArray();

				foreach (var codeRange in ranges)
				{
					// An ownership mismatch returns at once. Ranges saved earlier in this loop
					// stay saved, and no summary is shown.
					if (ServicesPresenter.Key.IsMoyo && ServicesPresenter.Key.MOYOId != codeRange.Government)
					{
						View.ShowWarningMessage("Выделенный диапазоны кодов предназначен для другой ОО или МСУ");
						return;
					}

					if (ServicesPresenter.Key.IsSchool && ServicesPresenter.Key.OYId != codeRange.School)
					{
						View.ShowWarningMessage("Выделенный диапазоны кодов предназначен для другой ОО или МСУ");
						return;
					}

					// Similar is checked before Intersect, so an identical range reports "loaded
					// before" rather than an overlap. Both cases only warn and go on to the next
					// range.
					if (oldRanges.Any(x => x.Similar(codeRange)))
						View.ShowWarningMessage("Выделенный диапазон кодов был загружен ранее");
					else if (oldRanges.Any(x => x.Intersect(codeRange)))
						View.ShowWarningMessage("Выделенный диапазон кодов не может быть загружен, потому что обнаружено пересечение номеров");
					else
					{
						// The stored entity keeps the DTO's Id. Local create and update dates are
						// set to now, while the file's dates go into the Import fields.
						var rangeEntity = new RbdCodeRanges
						{
							CodeRangeOwner = (CodeRangeOwner)codeRange.CodeRangeOwner,
							CodeRangeType = (CodeRangeType)codeRange.CodeRangeType,
							CurrentCode = codeRange.CurrentCode,
							Id = codeRange.DtoID,
							EndCode = codeRange.EndCode,
							StartCode = codeRange.StartCode,
							ParentCodeRange = null,
							CreateDate = DateTime.Now,
							UpdateDate = DateTime.Now,
							ImportCreateDate = codeRange.CreateDate,
							ImportUpdateDate = codeRange.UpdateDate
						};

						if (codeRange.CurrentRegion.HasValue)
							rangeEntity.CurrentRegion = RbdCurrentRegion.Find(codeRange.CurrentRegion);

						if (codeRange.Government.HasValue)
							rangeEntity.Government = RbdGovernments.Find(codeRange.Government);

						if (codeRange.School.HasValue)
							rangeEntity.School = RbdSchools.Find(codeRange.School);

						// Each range is saved and flushed on its own, not in one batch.
						rangeEntity.SaveAndFlush();

						// Only saved ranges add their Remaining count to the total shown in the
						// final message.
						blankCodeCount += rangeEntity.Remaining;
					}
				}

				View.ShowInfoMessage(string.Format("Импорт завершен\n\nВ БД загружено {0} кода(ов)", blankCodeCount));
				View.Close();
			}
			catch (FileFormatException)
			{
				View.ShowWarningMessage("Файл не содержит выделенных диапазонов кодов");
			}
			catch (Exception exception)
			{
				Logger.WriteError(string.Format("Ошибка при загрузке выделенных диапазонов кодов: {0}", exception));
				View.ShowWarningMessage(string.Format("Ошибка при загрузке выделенных диапазонов кодов: {0}", exception.Message));
			}
		}
	}
}

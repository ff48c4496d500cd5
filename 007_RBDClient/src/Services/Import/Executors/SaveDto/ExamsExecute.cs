/*
 * Imports exam records. Each entry that is ready for import and not equal to its database row is
 * fetched by ExamGlobalID and has its plain fields copied. Its exam type is cast to the ExamType
 * enum and its subject is resolved to a DatSubjects entity before the row is saved.
 */
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Common.Enums;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

namespace RBD.Client.Services.Import.Executors.SaveDto
{
    public class ExamsExecute : DtoDictionaryExecute<ImportEntity<ExamsDto>, DatExams>
    {
        protected override void Execute(IEnumerable<ImportEntity<ExamsDto>> items)
        {
            items = items.Where(x => x.ReadyToImport && !x.DbEqualented).ToArray();
            foreach (var ditem in items)
            {
                DatExams dbItem = GetItem(ditem.Item.ExamGlobalID);
                dbItem.ExamGlobalID = ditem.Item.ExamGlobalID;
                dbItem.SchemeVersionID = ditem.Item.SchemeVersionID;
                dbItem.ExamDate = ditem.Item.ExamDate;
                // A plain enum cast does not check the number, so a value with no matching
                // ExamType member is stored as is.
                dbItem.ExamType = (ExamType)ditem.Item.ExamType;
                // The subject is stored as a reference found by its code, not as the raw code.
                dbItem.SubjectCode = DatSubjects.Find(ditem.Item.SubjectCode);
                dbItem.TestTypeCode = ditem.Item.TestTypeCode;
                dbItem.WaveCode = ditem.Item.WaveCode;
                SaveItem(ditem.IsNew, dbItem);
            }
            MessageManager.DoProgressStep();
        }
    }
}

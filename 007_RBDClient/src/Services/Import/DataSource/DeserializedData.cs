/*
 * Wraps one import source file with its deserialized import data, a key, a set of conflicting
 * source files and an exclusion flag. It inherits a message list from ExceptionHolder. Its
 * planning and dictionary flags forward to Data and read as false while Data is null.
 */
using System;
using System.Collections.Generic;
using RBD.Client.BL;
using RBD.Client.Services.Import.Exceptions;

namespace RBD.Client.Services.Import.DataSource
{
	public class DeserializedData : ExceptionHolder
	{
		public DeserializedData(ImportSourceFile source, SenderInfo sender)
		{
			// A null source is rejected at once, so Source is set whenever construction completes.
			if (source == null) throw new NullReferenceException("Источник данных не может иметь неопределенное значение!");

			Source = source;
			Data = new ImportDataSource(sender);
			ConflictedSources = new HashSet<ImportSourceFile>();
		}

		/// <summary>
		/// Chains to the first constructor, which builds an empty ImportDataSource from
		/// data.Sender, then replaces it with data; a null data throws before the chain runs.
		/// </summary>
		public DeserializedData(ImportDataSource data, ImportSourceFile source)
			: this(source, data.Sender)
		{
			Data = data;
		}

		private ImportSourceFile _source;

		public bool HasPlanning
		{
			get { return Data != null && Data.HasPlanning; }
		}

		public bool HasValidPlanning
		{
			get { return Data != null && Data.HasValidPlanning; }
		}

		public bool AllowImportDictionaries
		{
			get { return Data != null && Data.AllowImportDictionaries; }
			set
			{
				if (Data != null) Data.AllowImportDictionaries = value;
			}
		}

		public bool IsValid
		{
			// Valid only when the source file is not marked broken and Data is present.
			get { return !Source.IsBroken && HasData; }
		}

		public ImportSourceFile Source
		{
			get { return _source; }
			private set { _source = value; }
		}

		private HashSet<ImportSourceFile> _conflictedSources;

		public HashSet<ImportSourceFile> ConflictedSources
		{
			get { return _conflictedSources; }
			set { _conflictedSources = value; }
		}

		public SenderInfo Sender
		{
			get { return Data != null ? Data.Sender : null; }
			set { Data.Sender = value; }
		}

		/// <summary> Файл-ключ </summary>
		private KeyCode _key;

		public KeyCode Key
		{
			get { return _key; }
			set { _key = value; }
		}

		/// <summary> Данные для импорта </summary>
		private ImportDataSource _data;

		public ImportDataSource Data
		{
			get { return _data; }
			set { _data = value; }
		}

		public bool HasKey
		{
			get { return Key != null; }
		}

		public bool HasData
		{
			get { return Data != null; }
		}

		private bool _isExcluded;

		public bool IsExcluded
		{
			get { return _isExcluded; }
			set { _isExcluded = value; }
		}
	}
}

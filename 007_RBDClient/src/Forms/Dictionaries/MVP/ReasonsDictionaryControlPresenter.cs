using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System;
using System.IO;
using RBD.Client.MVP;
using RBD.Client.Interfaces;
using RBD.Client.Services.Import.Common.Entities.UIEntities;
using RBD.Client.Services.Import.Common.Entities.ControlEntities;
using Castle.Core;

namespace RBD.Client.Forms.Dictionaries.MVP
{
    [Serializable]
	public class ReasonDictionaryItem: ChooseEntity
	{
		public int Code { set; get; }
		public string Name { set; get; }
	}

    [Serializable]
    public class ReasonDictionary
    {
        public ReasonDictionary()
        {
            Items = new HashSet<ReasonDictionaryItem>();
        }

        /// <summary>
        /// HashSet here uses reference equality, because ReasonDictionaryItem does not override
        /// Equals; two items with the same Code can both be present.
        /// </summary>
        public HashSet<ReasonDictionaryItem> Items { get; set; }
    }

	public class ReasonsDictionaryControlPresenter : Presenter<IEditableDictionaryControl, Form>
	{
        private ReasonDictionary _dictionary;

        private bool _loadFailed;

        public readonly string DictionaryFilePath;

        public ReasonsDictionaryControlPresenter(Type form): base(form)
		{
            // The file lives in a fixed folder, so every dialog instance reads and overwrites the
            // same list.
            DictionaryFilePath = Path.Combine(FolderService.TORNETORFolderPath, String.Format(
                    "reasons_dictionary.xml"));

            View.Title = "Типовые причины (основания) отказа в регистрации на экзамены";
            View.Load += new EventHandler(View_Load);
            View.OnDelete += new Action(OnDelete);
            View.OnAddNewRow += new Action(OnAddNewRow);
            View.OnClose += new Action(OnClose);
		}

        public List<ReasonDictionaryItem> SelectedItems
        {
            get
            {
                return View.SelectedItems.OfType<ReasonDictionaryItem>().ToList();
            }
        }

        public ReasonDictionaryItem SelectedItem
        {
            get
            {
                return SelectedItems.FirstOrDefault();
            }
        }

		protected void View_Load(object sender, EventArgs e)
		{
			var columns = new List<GridColumnEntity>();
			columns.Add(new GridColumnEntity()
			{
				Caption = "Код",
				FieldName = "Code",
				Width = 50,
                IsCentered = true
			});
			        
			columns.Add(new GridColumnEntity()
			{
				Caption = "Причина (основание) отказа в регистрации",
				FieldName = "Name",
				Width = 500,
				IsMemo = true,
				IsEditable = true
			});

            // The list is reloaded from disk on every Load, so edits not yet saved by an earlier
            // close are not kept.
            _dictionary = LoadDictionary();

			View.PopulateColumns(columns);
            View.SetSource(_dictionary.Items.OfType<object>());
        }

        public DialogResult ShowDialog(bool singleMode)
        {
            if (singleMode)
                View.SetSingleMode();

            // SetSingleMode has to be called before ShowDialog, because it changes the check style
            // that the grid draws.
            return CurrentView.ShowDialog();
        }

        private ReasonDictionary LoadDictionary()
        {
            _loadFailed = false;
            if (!File.Exists(DictionaryFilePath))
                return new ReasonDictionary();
            
            try
            {
                var result = Serializer.Deserialize<ReasonDictionary>(DictionaryFilePath, false);
                return result;
            }
            catch
            {
                _loadFailed = true;
                return new ReasonDictionary();
            }
        }

        private void OnDelete()
        {
            // Deletion matches by reference, which works because the grid is bound to these same
            // item instances.
            _dictionary.Items.ExceptWith(View.SelectedItems.OfType<ReasonDictionaryItem>());
            View.SetSource(_dictionary.Items.OfType<object>());
        }

        private void SaveChanges()
        {
            // A list that could not be read is not written over: it is kept beside the new one,
            // and the reasons entered now are saved.
            if (_loadFailed)
            {
                File.Copy(DictionaryFilePath, DictionaryFilePath + ".bak", true);
                _loadFailed = false;
            }
            Serializer.Serialize(DictionaryFilePath, _dictionary, false);
        }

        private void OnAddNewRow()
        {
            int newcode = 1;
            if (_dictionary.Items.Count > 0)
                newcode = _dictionary.Items.Max(c => c.Code) + 1;

            _dictionary.Items.Add(new ReasonDictionaryItem()
            {
                Choose = false,
                Code = newcode
            });

            View.SetSource(_dictionary.Items.OfType<object>());
        }

        private void OnClose()
        {
            // The list is saved even when the dialog is dismissed with Закрыть, so adds and
            // deletes are never discarded.
            SaveChanges();
        }

        private static ISerializer Serializer
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<ISerializer>();
            }
        }
	}
}

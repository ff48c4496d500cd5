/*
 * Drives a dialog that edits a list of addresses, with a general flag on each. The constructor
 * fills the embedded address control's lookups from dictionaries and subscribes to the view's
 * events. Selecting a row copies it into the editor, and save copies editor values back into the
 * focused row. Add marks the first address general, and delete promotes the first remaining
 * address when no general one is left. Addresses must be set before ShowDialog, which hands that
 * list to the view and blocks until the form closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Dictionaries;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.Addresses
{
    internal class MultiAddressDialogPresenter : Presenter<IMultiAddressDialog, Form>
    {
        /// <summary>
        /// Backing field for Addresses; it stays null until a caller assigns it.
        /// </summary>
        private List<AddressEntity> addresses;

        public MultiAddressDialogPresenter(Type form)
            : base(form)
        {
            var addressControl = View.AddressControl;

            addressControl.LocalityTypes = RbdcDictionary<RbdcLocalityTypes>.FindNameEntityAll();
            addressControl.StreetTypes = RbdcDictionary<RbdcStreetTypes>.FindNameEntityAll();
            addressControl.BuildingTypes = RbdcDictionary<RbdcBuildingTypes>.FindNameEntityAll();
            addressControl.Townships = RbdTownships.FindNameEntityAll();
            View.OnSelectedAddressChanged += View_OnSelectedAddressChanged;
            View.OnAddAddress += View_OnAddAddress;
            View.OnDeleteAddress += View_OnDeleteAddress;
            View.OnSaveAddress += View_OnSaveAddress;
            View.OnGeneralAddressChange += View_OnGeneralAddressChange;
        }

        private void View_OnGeneralAddressChange(Object sender, EventArgs e)
        {
            // Makes the focused row the only general address: its flag becomes true and every
            // other row's becomes false.
            View.Addresses.Do(x => x.IsGeneral = (x == View.FocusedRow));
            RefreshIsGeneral(View.FocusedRow);
            View.RefreshDataSource();
        }

        private void View_OnDeleteAddress(Object sender, EventArgs e)
        {
            var address = View.FocusedRow;
            if (address == null) return;
            // Returns without change when the user declines the confirmation.
            if (((IShowMessage)View).ShowConfirmMessage("Удалить выбранный адрес?") == false) return;
            View.Addresses.Remove(address);

            // If the removed address was the general one, the first remaining address becomes
            // general; an emptied list keeps none.
            if (View.Addresses.Any() && View.Addresses.Any(x => x.IsGeneral) == false)
            {
                View.Addresses.First().IsGeneral = true;
            }

            View.RefreshDataSource();
            PopulateAddressInfo();
        }

        private void View_OnAddAddress(Object sender, EventArgs e)
        {
            var address = AddressEntity.Create();
            // The first address added to an empty list starts as general.
            if (View.Addresses.Any() == false)
            {
                address.IsGeneral = true;
            }

            View.Addresses.Add(address);
            // Focuses the new row before the checkbox state is refreshed for it.
            View.FocusLastRow();
            RefreshIsGeneral(address);
            View.RefreshDataSource();
        }

        private void View_OnSelectedAddressChanged(Object sender, EventArgs e)
        {
            PopulateAddressInfo();
        }

        private void RefreshIsGeneral(AddressEntity address)
        {
            // With fewer than two addresses the general checkbox is forced checked and hidden.
            // Example: with 1 address, IsGeneralAddress is true and IsGeneralVisible false; with 3
            // addresses and this one not general, both are false and true respectively.
            View.IsGeneralAddress = address.IsGeneral || View.Addresses.Count < 2;
            View.IsGeneralVisible = View.Addresses.Count > 1;
        }

        private void PopulateAddressInfo()
        {
            // With no focused row the editor is cleared by populating it from AddressEntity.Empty.
            var address = AddressEntity.Empty;
            if (View.IsFocusedRow)
            {
                address = View.FocusedRow;
            }

            View.Populate(address);
            RefreshIsGeneral(address);
        }

        private void SaveCurrentAddress()
        {
            // Without a focused row the edits are dropped. Fields are copied straight from the
            // control, so unlike FillModel the street and building names are kept even for type
            // IDs 28 and 5.
            if (View.IsFocusedRow)
            {
                AddressEntity address = View.FocusedRow;
                IAddressControl addressControl = View.AddressControl;
                address.BuildingNumber = addressControl.BuildingNumber;
                address.BuildingTypeID = addressControl.BuildingTypeID;
                address.StreetName = addressControl.StreetName;
                address.StreetTypeID = addressControl.StreetTypeID;
                address.LocalityName = addressControl.LocalityName;
                address.LocalityTypeID = addressControl.LocalityTypeID;
                address.ZipCode = addressControl.ZipCode;
                address.TownshipId = addressControl.TownshipId;
                // The general flag comes from the view's checkbox, so saving can clear it on this
                // row without setting it on any other.
                address.IsGeneral = View.IsGeneralAddress;
            }
        }

        private void View_OnSaveAddress(Object sender, EventArgs e)
        {
            SaveCurrentAddress();
        }

        public List<AddressEntity> Addresses
        {
            get { return addresses; }
            set { addresses = value; }
        }

        public DialogResult ShowDialog()
        {
            // The view receives the list assigned through Addresses, so that list must be set
            // before this call.
            View.Addresses = Addresses;
            View.RefreshDataSource();
            DialogResult result = CurrentView.ShowDialog();
            return result;
        }
    }
}

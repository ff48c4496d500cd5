/*
 * Declares the contract for a card view that edits one record. Callers can read and write
 * identifiers, selections, text, counts, dates and flags. Write-only lists fill the lookup
 * choices. Four parameterless events report refresh, address edits and school type changes, and
 * methods rebuild the card from a SchoolCard or fill station codes. The interface also inherits
 * five other control interfaces, so an implementer must supply their members as well. The lookup
 * lists cannot be read back, so a caller that needs the loaded items later must keep its own copy.
 */
using System;
using System.Collections.Generic;
using RBD.Client.MVP;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Domain;
using RBD.Client.Domain.View;

namespace RBD.Client.Forms.Controls.MVP
{
    public interface IYOCard : IViewSbor, IFilterControl,
                               ITabPageControl, ISourceControl<SchoolGridClass>, IKeySensitivityControl
    {
        #region Параметры

        Nullable<Int32> RegionNumber
        { get; set; }

        Nullable<Guid> MOYONumber
        { get; set; }

        Nullable<Guid> ATENumber
        { get; set; }

        Boolean IsOpusExecuteSpecialPoint
        { get; set; }

        Boolean IsRegistrationSpecialPoint
        { get; set; }

        /// <summary>
        /// Each write-only list pairs with a nullable Selected property of the same key type:
        /// SchoolProperties and SchoolKinds use Int16, TownTypes and SchoolTypes use Int32.
        /// Changing a list's key type means changing its Selected property too.
        /// </summary>
        List<INameEntity<Int16>> RbdcSchoolPropertiesList
        { set; }

        List<INameEntity<Int32>> RbdcTownTypesList
        { set; }

        List<INameEntity<Int32>> RbdcSchoolTypesList
        { set; }

        List<INameEntity<Int16>> RbdcSchoolKindsList
        { set; }

        Nullable<Int16> RbdcSchoolPropertiesSelected
        { get; set; }

        Nullable<Int32> RbdcTownTypesSelected
        { get; set; }

        Nullable<Int32> RbdcSchoolTypesSelected
        { get; set; }

        Nullable<Int16> RbdcSchoolKindsSelected
        { get; set; }

        Nullable<Guid> SelectedArea
        { get; set; }

        Nullable<Guid> SelectedGovernment
        { get; set; }

        /// <summary>
        /// Write-only name entities keyed by Guid, matching the Guid type of SelectedArea and
        /// SelectedGovernment.
        /// </summary>
        INameEntity<Guid> AreaName
        { set; }

        INameEntity<Guid> GovernmentName
        { set; }

        /// <summary>
        /// Not nullable, unlike the people counts below, so the view always returns some Int32 and
        /// cannot express a missing code.
        /// </summary>
        Int32 SchoolCode
        { get; set; }

        String SchoolName
        { get; set; }

        String ShortName
        { get; set; }

        Nullable<Int32> People11
        { get; set; }

        Nullable<Int32> People9
        { get; set; }

        String FactAddress
        { get; set; }

        String LawAddress
        { get; set; }

        String PhonesEGE
        { get; set; }

        String Faxs
        { get; set; }

        String Mails
        { get; set; }

        String WWW
        { get; set; }

        String ChargeFIO
        { get; set; }

        String DPosition
        { get; set; }

        String FIOEGE
        { get; set; }

        String ChargePhones
        { get; set; }

        String ChargeMails
        { get; set; }

        String LicRegNo
        { get; set; }

        Nullable<DateTime> LicIssueDate
        { get; set; }

        Nullable<DateTime> LicFinishingDate
        { get; set; }

        Nullable<DateTime> AccCertIssueDate
        { get; set; }

        Nullable<DateTime> AccCertFinishingDate
        { get; set; }

        String RegNoAcc
        { get; set; }

        bool IsTOM
        { get; set; }

        bool IsHome
        { get; set; }

        bool NationalComponent
        { get; set; }

        #endregion

        #region События
        event EventHandler OnRefresh;

        event EventHandler OnLawAddressEdit;

        event EventHandler OnFactAdressEdit;

        event EventHandler OnSchoolTypesChange;
        #endregion

        void Rebuild(SchoolCard schoolCard);

        void SetStationsCode(IEnumerable<RbdStations> stations);

        /// <summary>
        /// Same signature as Control.Invoke in Windows Forms, so a form-based implementation can
        /// satisfy it with its inherited method; the delegate's result comes back as object.
        /// </summary>
        object Invoke(Delegate method);

        bool IsVirtualSchoolDisabled
        {
            get;
            set;
        }

        bool LockCode
        {
            set;
        }

        int RowCount
        {
            get;
        }

    }

    /// <summary>
    /// Callback shape carrying a result text, a current step and a total step count, plus an error
    /// flag.
    /// </summary>
    public delegate void IntegrityResultHandler(String result, Int32 currentStep, Int32 allSteps, Boolean hasError);
}

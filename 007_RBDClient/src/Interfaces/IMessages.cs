using System;
using Castle.ActiveRecord;
using RBD.Client.Domain;
using RBD.Client.Domain.StuffOrder.Entities;
using RBD.Common.Enums;
using RBD.Common.EventArgs;

namespace RBD.Client.Interfaces
{
    /// <summary>
    /// Application-wide message hub: each CallX or plain method raises the matching event, so forms
    /// talk to each other without direct references.
    /// </summary>
    public interface IMessages
    {
        /// <summary>
        /// The tree events carry the changed ActiveRecord item so each subscriber can find the
        /// matching node itself.
        /// </summary>
        void CallMainTreeInsert(ActiveRecordBase item);
        void CallMainTreeUpdate(ActiveRecordBase item);
        void CallMainTreeDelete(ActiveRecordBase item);
        void CallMainTreeInsertFlag( ActiveRecordBase school );
        /// <summary>
        /// count travels with the item to subscribers of MainTreeUpdateFlag.
        /// </summary>
        void CallMainTreeUpdateFlag(ActiveRecordBase item, int count);
        /// <summary>
        /// Raises OpenParticipantInfo with the participant id first and the school id second.
        /// </summary>
        void CallOpenParticipantInfo( Guid participantItem, Guid schoolId );
        void CallSearchTemplateChange(MainTreeType type);
        void CallCloseAllParentWindow();
        void CallOpenSborWindow();
        void CallMainTreeUpdateAll();
        void CallOpenParticipantsRegister();
        void CallOpenParticipantsDoubles();
        /// <summary>
        /// Объединить участников
        /// </summary>
        /// <param name="governmentId">Id органа управления (если объединяются участники с одним органом управления)</param>
        /// <param name="schoolId">Id школы (если объединяются участники с одной школой)</param>
        void CallOpenParticipantsMerge( Guid? governmentId, Guid? schoolId );
        /// <summary>
        /// Raises OpenParticipantsReregisterCheck.
        /// </summary>
        void CallOpenParticipantsReregisterCheck();
        /// <summary>
        /// Raises OnKeyLoaded once the user key is available, so key-dependent views can set
        /// themselves up.
        /// </summary>
        void KeyLoaded();

        #region FBS

        /// <summary>
        /// Выполняется при успешной инициализации выгрузки участников в сторону ФБС
        /// </summary>
        /// <param name="fbsKey">План - код плана, никогда не null.</param>
        void CallFbsInit(Guid fbsKey);

        /// <summary>
        /// Выполняется при ошибках инициализации ФБС - нет активных кодов, не подтвержден за ФБС и т.п.
        /// </summary>
        /// <param name="error"></param>
		void CallFbsError(string error);

		/// <summary>
		/// Raised by CallFbsInit with the plan key.
		/// </summary>
		event Action<Guid> OnFbsInit;
		/// <summary>
		/// Raised by CallFbsError with the error text.
		/// </summary>
		event Action<string> OnFbsError;
		/// <summary>
		/// Ошибка инициализации ФБС - не верные коды. Собирательное сообщение.
		/// </summary>
		event Action<Guid, string> OnFbsKeyError;

        /// <summary>
        /// Выполняется когда ФБС присылает пакет данных по plan key.
        /// </summary>
        /// <param name="importData">PlanImportData - пакет данных, не может быть null</param>
        void CallFbsImportDone( object importData );

        /// <summary>
        /// Выполняется при ошибке импорта в плане ФБС
        /// </summary>
        /// <param name="key">Guid - код плана</param>
        /// <param name="errorMessage">Причина ошибки</param>
        void CallFbsImportError( Guid key, string errorMessage );
        #endregion
        /// <summary>
        /// Происходит по окончанию выгрузки данных
        /// </summary>
        void ExportComplete(MainTreeType mainTreeType);

		/// <summary>
		/// Raised by CallFbsImportDone; the payload is passed as object and subscribers cast it
		/// themselves.
		/// </summary>
		event Action<object> OnFbsImportDone;
        /// <summary>
        /// Raised by CallClose.
        /// </summary>
        event Action OnClose;
        void CallClose();

        /// <summary>
        /// Raises OnWorkerCertificatesLoaded.
        /// </summary>
        void WorkerCertificatesLoaded();
        event EventHandler<CustomEventArgs<ActiveRecordBase>> MainTreeInsert;
        event EventHandler<CustomEventArgs<ActiveRecordBase>> MainTreeInsertFlag;
        /// <summary>
        /// Unlike the other tree events this one uses the message-carrying argument type.
        /// </summary>
        event EventHandler<CustomEventArgsMessage< ActiveRecordBase>> MainTreeUpdateFlag;
        event EventHandler<CustomEventArgs<ActiveRecordBase>> MainTreeUpdate;
        event EventHandler<CustomEventArgs<ActiveRecordBase>> MainTreeDelete;
        event EventHandler<CustomEventArgsSecondArgument<Guid, Guid>> OpenParticipantInfo;
        event EventHandler CloseAllParentWindow;
        event EventHandler OpenSborWindow;
        event EventHandler OnMainTreeUpdateAll;
        event EventHandler OnKeyLoaded;
        event EventHandler<CustomEventArgs<MainTreeType>> OnSearchTemplateChange;
        event EventHandler OpenParticipantsRegister;
        event EventHandler OpenParticipantsDoubles;
        /// <summary>
        /// Both ids may be null; which one is set says whether the merge is limited to a management
        /// body or to a school.
        /// </summary>
        event EventHandler<CustomEventArgsSecondArgument<Guid?, Guid?>> OpenParticipantsMerge;
        event EventHandler OpenParticipantsReregisterCheck;
        event EventHandler<CustomEventArgs<MainTreeType>> OnExportComplete;

        /// <summary>
        /// Raised through SchoolChanged with the changed school as the argument.
        /// </summary>
        event EventHandler<CustomEventArgs<RbdSchools>> OnSchoolChanged;
        void SchoolChanged( object sender, RbdSchools school );

        event EventHandler OnWorkerCertificatesLoaded;

        /// <summary>
        /// Raised by CallOpenStuffOrderDetail with the order id.
        /// </summary>
        event EventHandler<CustomEventArgs<Guid>> OpenStuffOrderDetail;
        // события формы Заказы Закупок
        void CallOpenStuffOrderDetail( Guid stuffOrderId );
        /// <summary>
        /// Raises OnCreateStuffOrderDetail with the list entity, not with an id.
        /// </summary>
        void CreateStuffOrderDetail( StuffOrderListEntity stuffOrder );
        event EventHandler<CustomEventArgs<Guid>> OnStuffOrderChanged;
        event EventHandler<CustomEventArgs<Guid>> OnStuffOrderDeleted;
        void StuffOrderChanged(Guid stuffOrderId);
        void StuffOrderDeleted(Guid stuffOrderId);
        event EventHandler<CustomEventArgs<StuffOrderListEntity>> OnCreateStuffOrderDetail;

        /// <summary>
        /// The flag tells whether any orders are still waiting for confirmation.
        /// </summary>
        event EventHandler<CustomEventArgs<bool>> OnStuffOrderWaitingForConfirmation;
        void StuffOrderWaitingForConfirmation(bool existWaitingOrders);

        /// <summary>
        /// Raised by OrganizationRolesChanged.
        /// </summary>
        event EventHandler OnOrganizationRolesChanged;
        void OrganizationRolesChanged();

#region WaveOrder

        /// <summary>
        /// Wave orders mirror the stuff-order events one for one: open, change, create, delete and
        /// waiting flag.
        /// </summary>
        event EventHandler<CustomEventArgs<Guid>> OpenWaveOrderDetail;
        void CallOpenWaveOrderDetail(Guid orderId);


        /// <summary>
        /// Raised by WaveOrderChanged.
        /// </summary>
        event EventHandler<CustomEventArgs<Guid>> OnWaveOrderChanged;
        void WaveOrderChanged(Guid orderId);

        /// <summary>
        /// Raised by CreateWaveOrderDetail.
        /// </summary>
        event EventHandler<CustomEventArgs<WaveOrderEntity>> OnCreateWaveOrderDetail;
        void CreateWaveOrderDetail(WaveOrderEntity order);

        /// <summary>
        /// Raised by WaveOrderDeleted.
        /// </summary>
        event EventHandler<CustomEventArgs<Guid>> OnWaveOrderDeleted;
        void WaveOrderDeleted(Guid orderId);

        /// <summary>
        /// Raised by WaveOrderWaitingForConfirmation.
        /// </summary>
        event EventHandler<CustomEventArgs<bool>> OnWaveOrderWaitingForConfirmation;
        void WaveOrderWaitingForConfirmation( bool existWaitingOrders );

#endregion
    }
}

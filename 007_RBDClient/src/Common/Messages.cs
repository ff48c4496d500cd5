/*
 * Routes notifications across the application through one object: components subscribe to the
 * events declared here, and other code raises them through the matching public methods. Each
 * raising method first checks whether the event has any subscriber and does nothing when it has
 * none. Otherwise it calls every handler synchronously on the caller's thread, in the order the
 * handlers subscribed, so the raising call returns only after all handlers have run. Payloads are
 * ActiveRecordBase records for main-tree changes, Guids for participants and orders, MainTreeType
 * values, booleans or plain objects. The class keeps no state beyond its subscriber lists, so
 * publishers and subscribers only reach each other when they share the same instance.
 */
using Castle.ActiveRecord;
using RBD.Client.Domain;
using RBD.Client.Interfaces;
using RBD.Common.Enums;
using System;

namespace RBD.Client.Common
{
    using RBD.Common.EventArgs;

    public class Messages : IMessages
    {
        /// <summary>
        /// Событие произошло при создании дистрибутива
        /// </summary>
        public event Action<Guid, string> OnFbsKeyError;

        /// <summary>
        /// Событие произошло при инициализации клиента абитуриента
        /// </summary>
        public event Action<Guid> OnFbsInit;

        /// <summary>
        ///В процессе подбора произошла ошибка
        /// </summary>
        public event Action<string> OnFbsError;

        /// <summary>
        /// The payload arrives as a bare object with no sender, so a handler must cast importData
        /// to the concrete type before it can use its members.
        /// </summary>
        public event Action<object> OnFbsImportDone;

        /// <summary>
        /// Событие произошло при добавлении записи в MainTreeModel
        /// </summary>
        public event EventHandler<CustomEventArgs<ActiveRecordBase>> MainTreeInsert;

        /// <summary>
        /// CallMainTreeInsertFlag raises this with the same argument shape as MainTreeInsert, so
        /// subscribers tell the two kinds of insert apart only by which event fired.
        /// </summary>
        public event EventHandler<CustomEventArgs<ActiveRecordBase>> MainTreeInsertFlag;

        /// <summary>
        /// Unlike the other main-tree events, this one uses CustomEventArgsMessage, which
        /// CallMainTreeUpdateFlag fills with the record, an empty message string and a count.
        /// </summary>
        public event EventHandler<CustomEventArgsMessage<ActiveRecordBase>> MainTreeUpdateFlag;

        /// <summary>
        /// Событие произошло при изменении записи в MainTreeModel
        /// </summary>
        public event EventHandler<CustomEventArgs<ActiveRecordBase>> MainTreeUpdate;

        /// <summary>
        /// Событие произошло при удалении записи из MainTreeModel
        /// </summary>
        public event EventHandler<CustomEventArgs<ActiveRecordBase>> MainTreeDelete;

        /// <summary>
        /// CallCloseAllParentWindow raises this with null event arguments, so handlers must not
        /// read members of e.
        /// </summary>
        public event EventHandler CloseAllParentWindow;

        /// <summary>
        /// Для формы прайса чтобы понимать когда можно закрываться
        /// </summary>
        public event Action OnClose;

        /// <summary>
        /// CallOpenSborWindow also raises this with null arguments.
        /// </summary>
        public event EventHandler OpenSborWindow;

        public event EventHandler OnMainTreeUpdateAll;

        public event EventHandler OnKeyLoaded;

        public event EventHandler<CustomEventArgs<MainTreeType>> OnSearchTemplateChange;

        /// <summary>
        /// Событие, вызывающее регистр записей о физ. лицах
        /// </summary>
        public event EventHandler OpenParticipantsRegister;

        public event EventHandler OpenParticipantsDoubles;

        public event EventHandler OpenParticipantsReregisterCheck;

        /// <summary>
        /// CallOpenParticipantInfo passes the participant identifier as the first argument and the
        /// school identifier as the second.
        /// </summary>
        public event EventHandler<CustomEventArgsSecondArgument<Guid, Guid>> OpenParticipantInfo;

        public event EventHandler<CustomEventArgsSecondArgument<Guid?, Guid?>> OpenParticipantsMerge;

        /// <summary>
        /// Событие произошло после того как в базу был загружен справочник
        /// </summary>
        public event EventHandler<CustomEventArgs<MainTreeType>> OnExportComplete;

        /// <summary>
        /// SchoolChanged raises this and forwards the sender its caller supplies, not this Messages
        /// instance.
        /// </summary>
        public event EventHandler<CustomEventArgs<RbdSchools>> OnSchoolChanged;

        /// <summary>
        /// Событие произошло после сохранения сертификатов
        /// </summary>
        public event EventHandler OnWorkerCertificatesLoaded;

        public event EventHandler<CustomEventArgs<Guid>> OpenStuffOrderDetail;

        public event EventHandler<CustomEventArgs<RBD.Client.Domain.StuffOrder.Entities.StuffOrderListEntity>> OnCreateStuffOrderDetail;

        public event EventHandler<CustomEventArgs<Guid>> OnStuffOrderChanged;

        public event EventHandler<CustomEventArgs<Guid>> OnStuffOrderDeleted;

        /// <summary>
        /// Resolves IMainTreeBuilder from WinsdorContainer.GetContainer on every read and caches
        /// nothing here, so what each read returns depends on how the container registered that
        /// type.
        /// </summary>
        protected static IMainTreeBuilder MainTreeBuilder
        {
            get { return WinsdorContainer.GetContainer.Resolve<IMainTreeBuilder>(); }
        }

        /// <summary>
        /// If a handler throws, the handlers after it are not called and the exception propagates
        /// out of this method to the code that reported the change. The same holds for every
        /// raising method in this class.
        /// </summary>
        public void CallMainTreeInsert(ActiveRecordBase item)
        {
            if (MainTreeInsert != null)
            {
                MainTreeInsert(this, new CustomEventArgs<ActiveRecordBase>(item));
            }
        }

        public void CallMainTreeUpdate(ActiveRecordBase item)
        {
            if (MainTreeUpdate != null)
            {
                MainTreeUpdate(this, new CustomEventArgs<ActiveRecordBase>(item));
            }
        }

        public void CallMainTreeDelete(ActiveRecordBase item)
        {
            if (MainTreeDelete != null)
            {
                MainTreeDelete(this, new CustomEventArgs<ActiveRecordBase>(item));
            }
        }

        public void CallMainTreeInsertFlag(ActiveRecordBase item)
        {
            if (MainTreeInsertFlag != null)
            {
                MainTreeInsertFlag(this, new CustomEventArgs<ActiveRecordBase>(item));
            }
        }

        /// <summary>
        /// The message text is always the empty string here, and only the record and count vary.
        /// For example, CallMainTreeUpdateFlag(record, 3) delivers arguments holding record, "" and
        /// 3.
        /// </summary>
        public void CallMainTreeUpdateFlag(ActiveRecordBase item, int count)
        {
            if (MainTreeUpdateFlag != null)
            {
                MainTreeUpdateFlag(this, new CustomEventArgsMessage<ActiveRecordBase>(item, "", count));
            }
        }

        /// <summary>
        /// Handlers receive the chosen MainTreeType as the payload.
        /// </summary>
        public void CallSearchTemplateChange(MainTreeType type)
        {
            if (OnSearchTemplateChange != null)
            {
                OnSearchTemplateChange(this, new CustomEventArgs<MainTreeType>(type));
            }
        }

        public event EventHandler OnOrganizationRolesChanged;

        /// <summary>
        /// Passes null rather than EventArgs.Empty, so handlers must treat their e parameter as
        /// absent.
        /// </summary>
        public void CallCloseAllParentWindow()
        {
            if (CloseAllParentWindow != null)
            {
                CloseAllParentWindow(this, null);
            }
        }

        /// <summary>
        /// Синхронное событие вызывающее открытие интерфейса подбора абитуриентов
        /// </summary>
        public void CallOpenSborWindow()
        {
            // Like CallCloseAllParentWindow, this sends null as the event arguments.
            if (OpenSborWindow != null)
            {
                OpenSborWindow(this, null);
            }
        }

        /// <summary>
        /// The arguments carry no data, so handlers learn nothing about which records changed.
        /// </summary>
        public void CallMainTreeUpdateAll()
        {
            if (OnMainTreeUpdateAll != null)
            {
                OnMainTreeUpdateAll(this, new EventArgs());
            }
        }

        public void CallOpenParticipantsRegister()
        {
            if (OpenParticipantsRegister != null)
            {
                OpenParticipantsRegister(this, new EventArgs());
            }
        }
        public void CallOpenParticipantsDoubles()
        {
            if (OpenParticipantsDoubles != null)
            {
                OpenParticipantsDoubles(this, new EventArgs());
            }
        }

        /// <summary>
        /// Either identifier may be null. Both are forwarded as given inside
        /// CustomEventArgsSecondArgument, the government id first and the school id second.
        /// </summary>
        public void CallOpenParticipantsMerge(Guid? governmentId, Guid? schoolId)
        {
            if (OpenParticipantsMerge != null)
            {
                OpenParticipantsMerge(this, new CustomEventArgsSecondArgument<Guid?, Guid?>(governmentId, schoolId));
            }
        }

        public void CallOpenParticipantsReregisterCheck()
        {
            if (OpenParticipantsReregisterCheck != null)
            {
                OpenParticipantsReregisterCheck(this, new EventArgs());
            }
        }

        /// <summary>
        /// Works the same way as the Call-prefixed methods: it raises OnKeyLoaded with empty
        /// arguments when there is a subscriber.
        /// </summary>
        public void KeyLoaded()
        {
            if (OnKeyLoaded != null)
            {
                OnKeyLoaded(this, new EventArgs());
            }
        }

        public void CallOpenParticipantInfo(Guid participantItem, Guid schoolId)
        {
            if (OpenParticipantInfo != null)
            {
                OpenParticipantInfo(this, new CustomEventArgsSecondArgument<Guid, Guid>(participantItem, schoolId));
            }
        }

        /// <summary>
        /// The Fbs events are plain Action delegates, so handlers get only the value passed here
        /// and no sender.
        /// </summary>
        public void CallFbsInit(Guid fbsKey)
        {
            if (OnFbsInit != null) OnFbsInit(fbsKey);
        }

        public void CallFbsError(string error)
        {
            if (OnFbsError != null) OnFbsError(error);
        }

        public void CallFbsImportDone(object importData)
        {
            if (OnFbsImportDone != null) OnFbsImportDone(importData);
        }

        /// <summary>
        /// Raises OnFbsKeyError, passing the key first and the message second to match that event's
        /// Action&lt;Guid, string&gt; signature.
        /// </summary>
        public void CallFbsImportError(Guid key, string errorMessage)
        {
            if (OnFbsKeyError != null) OnFbsKeyError(key, errorMessage);
        }

        /// <summary>
        /// Tells subscribers which MainTreeType the completed load concerned.
        /// </summary>
        public void ExportComplete(MainTreeType mainTreeType)
        {
            if (OnExportComplete != null)
            {
                OnExportComplete(this, new CustomEventArgs<MainTreeType>(mainTreeType));
            }
        }

        /// <summary>
        /// OnClose takes no arguments, so a handler can tell only that a close was signalled, not
        /// which object signalled it.
        /// </summary>
        public void CallClose()
        {
            if (OnClose != null) OnClose();
        }

        /// <summary>
        /// The sender comes from the caller rather than from this object, so handlers can see which
        /// component changed the school.
        /// </summary>
        public void SchoolChanged(object sender, RbdSchools school)
        {
            if (OnSchoolChanged != null)
            {
               OnSchoolChanged(sender, new CustomEventArgs<RbdSchools>(school));
            }
        }

        /// <summary>
        /// Uses the shared EventArgs.Empty instance, because the event carries no data.
        /// </summary>
        public void WorkerCertificatesLoaded()
        {
            if (OnWorkerCertificatesLoaded != null)
            {
                OnWorkerCertificatesLoaded(this, System.EventArgs.Empty);
            }
        }

        public void CallOpenStuffOrderDetail(Guid stuffOrderId)
        {
            if (OpenStuffOrderDetail != null)
            {
                OpenStuffOrderDetail(this, new CustomEventArgs<Guid>(stuffOrderId));
            }
        }        

        public void StuffOrderChanged(Guid stuffOrderId)
        {
            if (OnStuffOrderChanged != null)
            {
                OnStuffOrderChanged(this, new CustomEventArgs<Guid>(stuffOrderId));
            }
        }
        
        /// <summary>
        /// Hands handlers the whole StuffOrderListEntity, whereas StuffOrderChanged and
        /// StuffOrderDeleted pass only the order's Guid.
        /// </summary>
        public void CreateStuffOrderDetail(RBD.Client.Domain.StuffOrder.Entities.StuffOrderListEntity stuffOrder)
        {
            if (OnCreateStuffOrderDetail != null)
            {
                OnCreateStuffOrderDetail(this, new CustomEventArgs<RBD.Client.Domain.StuffOrder.Entities.StuffOrderListEntity>(stuffOrder));
            }
        }

        public void StuffOrderDeleted(Guid stuffOrderId)
        {
            if (OnStuffOrderDeleted != null)
            {
                OnStuffOrderDeleted(this, new CustomEventArgs<Guid>(stuffOrderId));
            }
        }

        public event EventHandler<CustomEventArgs<Guid>> OpenWaveOrderDetail;

        public event EventHandler<CustomEventArgs<Guid>> OnWaveOrderChanged;

        public event EventHandler<CustomEventArgs<Domain.StuffOrder.Entities.WaveOrderEntity>> OnCreateWaveOrderDetail;

        public event EventHandler<CustomEventArgs<Guid>> OnWaveOrderDeleted;
        
        /// <summary>
        /// The wave-order methods mirror the stuff-order ones: identifiers travel as Guids, and
        /// only CreateWaveOrderDetail sends the whole WaveOrderEntity.
        /// </summary>
        public void WaveOrderChanged(Guid orderId)
        {
            if (OnWaveOrderChanged != null)
            {
                OnWaveOrderChanged(this, new CustomEventArgs<Guid>(orderId));
            }
        }

        public void CreateWaveOrderDetail(RBD.Client.Domain.StuffOrder.Entities.WaveOrderEntity order)
        {
            if (OnCreateWaveOrderDetail != null)
            {
                OnCreateWaveOrderDetail(this, new CustomEventArgs<RBD.Client.Domain.StuffOrder.Entities.WaveOrderEntity>(order));
            }
        }

        public void CallOpenWaveOrderDetail(Guid orderId)
        {
            if (OpenWaveOrderDetail != null)
            {
                OpenWaveOrderDetail(this, new CustomEventArgs<Guid>(orderId));
            }
        }

        public void WaveOrderDeleted(Guid orderId)
        {
            if (OnWaveOrderDeleted != null)
            {
                OnWaveOrderDeleted(this, new CustomEventArgs<Guid>(orderId));
            }
        }

        /// <summary>
        /// Raises the event with EventArgs.Empty, so handlers get no detail about which roles
        /// changed.
        /// </summary>
        public void OrganizationRolesChanged()
        {
            if (OnOrganizationRolesChanged != null)
            {
                OnOrganizationRolesChanged(this, System.EventArgs.Empty);
            }
        }

        public event EventHandler<CustomEventArgs<bool>> OnWaveOrderWaitingForConfirmation;

        /// <summary>
        /// Raised for both values of existWaitingOrders; the flag itself tells handlers whether any
        /// waiting wave orders exist.
        /// </summary>
        public void WaveOrderWaitingForConfirmation(bool existWaitingOrders)
        {
            if (OnWaveOrderWaitingForConfirmation != null)
            {
                OnWaveOrderWaitingForConfirmation(this, new CustomEventArgs<bool>(existWaitingOrders));
            }
        }

        public event EventHandler<CustomEventArgs<bool>> OnStuffOrderWaitingForConfirmation;

        /// <summary>
        /// Follows the same pattern as WaveOrderWaitingForConfirmation, applied to stuff orders.
        /// </summary>
        public void StuffOrderWaitingForConfirmation(bool existWaitingOrders)
        {
            if (OnStuffOrderWaitingForConfirmation != null)
            {
                OnStuffOrderWaitingForConfirmation(this, new CustomEventArgs<bool>(existWaitingOrders));
            }
        }
    }
}

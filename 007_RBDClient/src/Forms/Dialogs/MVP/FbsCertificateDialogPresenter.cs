/*
 * Looks up a certificate record by id through ActiveRecord and, only when one exists, copies its
 * numbers, status, participant name and per-subject marks into the dialog view.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Castle.ActiveRecord;
using RBD.Client.Domain;

namespace RBD.Client.Forms.Dialogs.MVP
{
    internal class FbsCertificateDialogPresenter : RBD.Client.MVP.Presenter<IFbsCertificateDialog, Form>
    {
        private readonly FbsExamCertificates _certificate;

        public FbsCertificateDialogPresenter(Type form, Guid certId)
            : base(form)
        {
            // TryFind gives null for an unknown id, so the view is then left unfilled instead of
            // the constructor throwing.
            _certificate = ActiveRecordBase<FbsExamCertificates>.TryFind(certId);
            if (_certificate != null)
            {
                FillView();
            }
        }

        private void FillView()
        {
            // Find, unlike TryFind, throws when the participant record is missing.
            var participant = ActiveRecordBase<RbdParticipants>.Find(_certificate.ParticipantID);
            View.CaptionText = string.Format("Свидетельства ФБС: {0}", participant.Fio);

            View.Fio = participant.Fio.ToString();
            View.RegistrationNumber = _certificate.RegistrationNumber;
            View.TypographicNumber = _certificate.TypographicNumber;
            View.Status = _certificate.Status;
            // Select is lazy, so the rows are built when the view enumerates them.
            View.CertificateMarks = _certificate.ExamCertificateMarks.Select(mark => new Common.Entity.FbsCertificateMarksEntity()
            {
                SubjectCodeName = mark.Subject.SubjectCodeName,
                Mark = mark.Mark,
                Appeal = mark.Appeal ? "Да" : "Нет",
                Pass = mark.Pass.GetDescription()
            });
        }
    }
}

/*
 * NUnit tests that write RbdParticipantsExamsOnRequest, detail and participant rows through
 * ActiveRecord against the configured database. The constructor runs the same one-time container
 * and Initializer setup as TestClassBase, and the flags it checks make that setup happen only
 * once. CreateRequest stores the new row id in _rowId for DeleteRequest.
 */
using System;
using NUnit.Framework;
using RBD.Client.Domain;
using Castle.ActiveRecord;
using RBD.Client.MVP;
using System.Diagnostics;

namespace RBD.Client.Tests
{

    class RbdParticipantsExamsOnRequestTest : TestClassBase
    {
        /// <summary>
        /// Set only by CreateRequest, so DeleteRequest has an id only if CreateRequest ran earlier
        /// on the same fixture instance.
        /// </summary>
        private Guid _rowId;

        public RbdParticipantsExamsOnRequestTest()
        {
            if (!WinsdorContainer.Initialized)
            {
                Trace.WriteLine("Initialized at " + DateTime.Now);
                WinsdorContainer.Registry();
            }

            if (!Initializer.IsInitialized)
            {
                Initializer.Init();
            }
        }

 
        [Test]
        public virtual void CreateRequest()
        {
            var row = RbdParticipantsExamsOnRequest.CreateRequest();
            row.RequestID = Guid.NewGuid();
            row.ParentID = Guid.NewGuid();
            row.Code = "Code02";
            row.Author = "Author2";
           
            row.Responsible = "Responsible2";
            row.CreateDate = DateTime.Now;
            row.UpdateDate = DateTime.Now;

            
            // Flushing writes the insert at once, so the row exists before the session is cleared.
            row.CreateAndFlush();
            _rowId = row.Id;


            //проверим не в кеше-ли добавленная строка
            ServicesPresenter.SessionFactory.Session.Clear();
            
            // With the session cleared, TryFind has to read the row from the database and gives
            // null if the insert did not reach it.
            RbdParticipantsExamsOnRequest reloadRow = ActiveRecordBase<RbdParticipantsExamsOnRequest>.TryFind(_rowId);

            Assert.IsNotNull(reloadRow, "Строка добавлена");
        }

        [Test]
        public virtual void CreateDetail()
        {
            // Uses the first existing rows, so the tables must already hold data for this test to
            // pass.
            var participant = ActiveRecordBase<RbdParticipants>.FindFirst();
            var exam = ActiveRecordBase<DatExams>.FindFirst();
            var request = ActiveRecordBase<RbdParticipantsExamsOnRequest>.FindFirst();

            var detail = new  RbdParticipantsExamsOnRequestDetail( ) { Id = Guid.NewGuid(), Exam = exam, Participant = participant, Request=request };
            detail.CreateAndFlush();

            // Assert.Pass ends the test at once as a success.
            Assert.Pass("Запись detail создана");


         }


        [Test]
        public virtual void DeleteRequest() 
        { 
            // With Guid.Empty, meaning CreateRequest did not set an id, the test fails instead of
            // deleting.
            if (_rowId != Guid.Empty) 
            { 
                var deleteRow = ActiveRecordBase<RbdParticipantsExamsOnRequest>.TryFind(_rowId); 
                deleteRow.DeleteAndFlush(); 
                Assert.Pass("Строка удалена"); } 
            else 
                Assert.Fail("Не найден идентификатор сткроки"); 
        }



        [Test]
        public void CreateParticipantInDB()
        {
            var part = new RbdParticipants();

            part.SaveAndFlush();
        }


    }
}

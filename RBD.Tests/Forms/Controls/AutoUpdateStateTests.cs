using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
using RBD.Client.Forms.Controls.AutomaticUpdate.MVP;
using RBD.Client.Services.TechnicalPortal;

namespace RBD.Tests.Forms.Controls
{
    /// <summary>
    /// The automatic-update state as AutoUpdateManager drives it and the status bar / update dialog read it.
    /// </summary>
    [TestFixture]
    public class AutoUpdateStateTests
    {
        [Test]
        public void CheckThenPortalError_LogIsRestartedAndTheErrorIsTheLastMessage()
        {
            var state = new AutoUpdateState();
            var seen = new List<string>();
            var stages = new List<SborUpdateStates>();
            state.OnMessageAdded += (s, e) => seen.Add(e.Argument);
            state.OnStateChanged += (s, e) => stages.Add(state.State);
            state.AddMessage("старый журнал");

            // a check starts (AutoUpdateManager.OnCheckStart), then the portal refuses the login
            state.ClearMessages().AddMessage("1. Подключение").SetState(SborUpdateStates.CheckUpdates);
            state.SetState(TechPortalResult.AuthError);

            Assert.AreEqual(SborUpdateStates.Error, state.State);
            Assert.AreEqual(TechPortalResult.AuthError, state.Error);
            CollectionAssert.AreEqual(new[] { "1. Подключение", "Неверно указан логин или пароль" }, state.Messages.ToArray());
            CollectionAssert.AreEqual(new[] { SborUpdateStates.CheckUpdates, SborUpdateStates.Error }, stages);
            // the message is logged before the stage changes, so a reader of the new stage sees it
            Assert.AreEqual("Неверно указан логин или пароль", seen.Last());
        }
    }
}

using System;
using NUnit.Framework;
using RBD.Client.BL;
using RBD.Client.Interfaces;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Extensions;

namespace RBD.Tests.Client.Domain
{
    /// <summary>
    /// Voice seating (a distribution region seating the oral part) is a flag of the user key: it is stored
    /// with the key and loaded with it, and read through IsVoiceSeating only from a loaded key.
    /// </summary>
    [TestFixture]
    public class KeyVoiceSeatingTests
    {
        [Test]
        public void StoredKeysVoiceSeatingFlagComesWithTheLoadedKey()
        {
            var serializer = WinsdorContainer.GetContainer.Resolve<ISerializer>();
            var stored = new KeyCode(34, Guid.NewGuid(), new GovernmentKeyDto { DtoID = Guid.NewGuid() }) { VoiceSeating = true };
            var text = Convert.ToBase64String(serializer.Serialize(stored));

            var key = new KeyCode();
            Assert.IsFalse(key.IsVoiceSeating());
            Assert.IsTrue(key.Load(serializer.DeserializeFromText<KeyCode>(text)));
            Assert.IsTrue(key.IsVoiceSeating());

            var other = new KeyCode();
            Assert.IsTrue(other.Load(new KeyCode(34, Guid.NewGuid(), null)));
            Assert.IsFalse(other.IsVoiceSeating());
        }

        [Test]
        public void EmptyKeyHasNoVoiceSeatingEvenWithTheFlag()
        {
            Assert.IsFalse(new KeyCode { VoiceSeating = true }.IsVoiceSeating());
            Assert.IsFalse(((KeyCode) null).IsVoiceSeating());
        }
    }
}

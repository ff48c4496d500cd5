using System;
using NUnit.Framework;
using RBD.AbbyyAuthorizer;

namespace RBD.Tests.Authorizer
{
    [TestFixture]
    public class AuthorizerFactoryTests
    {
        // No ABBYY authorization module here (Mono has no COM): neither the 5.5 nor the 5.4 module can be
        // created, and the factory's last word is the 5.4 adapter's "not installed" message.
        [Test]
        public void Create_WithoutTheAbbyyModule_ReportsThatItIsNotInstalled()
        {
            var ex = Assert.Throws<ApplicationException>(() => AuthorizerFactory.Create("localhost", "erbd"));

            Assert.That(ex.Message, Does.StartWith("Не удалось подключиться к модулю авторизации ABBYY"));
            Assert.That(ex.Message, Does.Contain("не установлены"));
        }
    }
}

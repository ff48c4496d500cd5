/*
 * Base NUnit fixture that derives from ServicesPresenter and, on construction, registers the
 * Windsor container and runs Initializer once per process, skipping either step when its flag
 * shows it is already done.
 */
using System;
using NUnit.Framework;
using RBD.Client.MVP;
using Castle.ActiveRecord;
using System.Diagnostics;

namespace RBD.Client.Tests
{
    [TestFixture]
    class TestClassBase : ServicesPresenter ,IDisposable
    {
        public TestClassBase()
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
        public void Dispose()
        {
        }
    }
}

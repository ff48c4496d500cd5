/*
 * Exposes the current time and a Synchronize call that takes a reference DateTime.
 */
using System;

namespace RBD.Client.Services
{
    public interface IDateTimeService
    {
        DateTime Now { get; }

        void Synchronize( DateTime initDateTime );
    }
}

/*
 * Attribute that tags a code element with one UsrDataType value, which the constructor stores in
 * LogType.
 */
using System;
using RBD.Client.Domain;

namespace RBD.Client.Common.Entity
{
    public class RbdLogTypeAttribute : Attribute
    {
        public RbdLogTypeAttribute(UsrDataType logType)
        {
            LogType = logType;
        }

        public UsrDataType LogType { get; set; }
    }
}

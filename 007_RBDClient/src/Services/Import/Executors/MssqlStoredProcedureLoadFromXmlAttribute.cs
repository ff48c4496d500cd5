/*
 * Attribute for classes that holds a stored procedure name. The name is set once through the
 * constructor and cannot be changed afterwards.
 */
using System;

namespace RBD.Client.Services.Import.Executors
{
    /// <summary>
    /// Собственно имя процедуры 
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class MssqlStoredProcedureLoadFromXmlAttribute : Attribute
    {
        public MssqlStoredProcedureLoadFromXmlAttribute(string storedProcedureName)
        {
            StoredProcedureName = storedProcedureName;
        }

        public string StoredProcedureName { get; private set; }
    }
}

using System;
using System.Collections.Generic;

namespace RBD.Common.Plugin
{
    /// <summary>
    /// SQL-запрос модуля: текст, параметры (массив — список значений) и тип строки результата
    /// (typeof(void) — запрос без результата).
    /// </summary>
    public class ExecuteQueryArg
    {
        public ExecuteQueryArg()
        {
            ParamQuery = new Dictionary<string, object>();
            ReturnType = typeof(void);
        }

        public string Query { get; set; }

        public Dictionary<string, object> ParamQuery { get; set; }

        public Type ReturnType { get; set; }
    }
}

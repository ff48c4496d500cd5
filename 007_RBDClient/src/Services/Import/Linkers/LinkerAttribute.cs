/*
 * Attribute that names a linker type and the import group it handles, and builds instances of that
 * type for a given import data source.
 */
using System;
using Castle.ActiveRecord;
using RBD.Client.Services.Import.DataSource;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.Linkers
{
    public class LinkerAttribute :Attribute 
    {
        private Type _type;

        private ImportGroup _group;

        /// <summary>
        /// Тип смвязывателя
        /// </summary>
        public Type Type
        {
            get { return _type; }
        }

        /// <summary>
        /// Блоки которые умеет связывать
        /// </summary>
        public  ImportGroup Group
        {
            get { return _group; }
        }

        public LinkerAttribute(Type type, ImportGroup group)
        {
            _type = type;
           _group = group;
        }

        public object CreateInstance(ImportDataSource data)
        {
            // The linker type needs a public constructor taking the data source and the group, in
            // that order, or the call fails at run time.
            return Activator.CreateInstance(_type, data, _group);
        }
    }
}

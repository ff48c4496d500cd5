/*
 * Attribute marking a property as a grid item with a fixed description and import group, plus
 * optional settable flags and an item number given as named arguments.
 */
using System;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.Common
{
    public class GridItemAttribute : Attribute
    {
        private readonly string _description;
        private readonly ImportGroup _importGroup;

        public string Description
        {
            get { return _description; }
        }

        public ImportGroup ImportGroup
        {
            get { return _importGroup; }
        }

        public bool IsRequired { get; set; }

        public int ItemNumber { get; set; }

        public bool LockUnselect { get; set; }

        /// <summary>
        /// Both values are fixed here and cannot change later.
        /// </summary>
        public GridItemAttribute(string description, ImportGroup importGroup)
        {
            _description = description;
            _importGroup = importGroup;
        }
    }
}

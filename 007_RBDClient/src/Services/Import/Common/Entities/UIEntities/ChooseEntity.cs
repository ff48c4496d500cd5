/*
 * Base for UI rows that carry selection, lock, error and grouping state.
 */
using System;
using System.Xml.Serialization;
using RBD.Common.Interfaces;

namespace RBD.Client.Services.Import.Common.Entities.UIEntities
{
	/// <summary>
	/// Every property carries XmlIgnore, so XmlSerializer output of a derived entity holds none of
	/// these values; Serializable covers runtime serialization of the whole object.
	/// </summary>
	[Serializable]
	public class ChooseEntity : IChooseExtension
	{
		[XmlIgnore]
		public Boolean Choose { get; set; }
		
		[XmlIgnore]
		public Object Id { get; set; }

		[XmlIgnore]
		public Boolean IsDisabled { get; set; }

        [XmlIgnore]
        public string Errors { get; set; }

        [XmlIgnore]
        public Guid GroupId { get; set; }

        [XmlIgnore]
        public string GroupTitle { get; set; }

        [XmlIgnore]
        public Boolean IsMainEntity { get; set; }

        [XmlIgnore]
        public Boolean IsLocked { get; set; }

        [XmlIgnore]
        public Boolean IsLockedInInterface { get; set; }

        [XmlIgnore]
        public bool IsMustBeLoad { get; set; }

        [XmlIgnore]
        public bool DbEqualented { get; set; }
	}
}

/*
 * Plain data holder for one address: an Id, the zip code, and the locality, street and building
 * names, each paired with its dictionary type entity rather than a type id. It has no behaviour of
 * its own.
 */
using System;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Dictionaries;
using RBD.Client.MVP;
using RBD.Common.EventArgs;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NHibernate.Transform;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Dialogs.Addresses;
using RBD.Client.Forms.Dialogs.Addresses.Utils;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public class RbdAdressesDictionaryEntry
    {
        public Guid Id { get; set; }

        public string ZipCode { get; set; }
        public RbdcLocalityTypes LocalityType { get; set; }
        public string LocalityName { get; set; }
        public RbdcStreetTypes StreetType { get; set; }
        public string StreetName { get; set; }
        public RbdcBuildingTypes BuildingType { get; set; }
        public string BuildingNumber { get; set; }
    }
}

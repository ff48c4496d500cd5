/*
 * Maps a row of scp_StationQueries. It holds a station code, a required link to the station,
 * optional name and address text, and an optional link to an address.
 */
namespace RBD.Client.Domain.StuffOrder
{
    using System;
    using Castle.ActiveRecord;
    using RBD.Client.Domain.Base;

    [ActiveRecord("scp_StationQueries")]
    public class ScpStationQuery : BaseGuidKey<ScpStationQuery>
    {
        private Guid _id;
        private int _stationCode;
        private RbdStations _stations;
        private string _stationName;
        private string _stationAddress;
        private RbdAddress _address;

        /// <summary>
        /// The key column is named RegionQueryID. The generator is Assigned, so the caller sets Id
        /// before saving.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.GuidComb, Column = "RegionQueryID", UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.Assigned)]
        public override Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [Property("StationCode", NotNull = true)]
        public virtual int StationCode
        {
            get { return _stationCode; }
            set { _stationCode = value; }
        }

        /// <summary>
        /// The station link is required and is stored in StationFK. StationCode is kept as a
        /// separate column.
        /// </summary>
        [BelongsTo("StationFK", NotNull = true)]
        public virtual RbdStations Station
        {
            get { return _stations; }
            set { _stations = value; }
        }

        [Property("StationName", NotNull = false)]
        public virtual string StationName
        {
            get { return _stationName; }
            set { _stationName = value; }
        }

        [Property("StationAddress", NotNull = false)]
        public virtual string StationAddress
        {
            get { return _stationAddress; }
            set { _stationAddress = value; }
        }

        /// <summary>
        /// The address link is optional and may stay null. StationAddress holds text independently
        /// of it.
        /// </summary>
        [BelongsTo("AddressFK", NotNull = false)]
        public virtual RbdAddress Address
        {
            get { return _address; }
            set { _address = value; }
        }
    }
}

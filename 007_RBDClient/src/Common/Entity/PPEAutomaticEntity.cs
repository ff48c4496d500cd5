/*
 * Describes one PPE for automatic distribution: its identifier, an available count, a base station
 * identifier and two participant lists. Items starts as an empty list, while Participants has no
 * initializer and stays null until a caller assigns it.
 */
using System;
using System.Collections.Generic;

namespace RBD.Client.Common.Entity
{
    public class PPEAutomaticEntity
    {
        private Guid _PPEId;

        public Guid PPEId
        {
            get { return _PPEId; }
            set { _PPEId = value; }
        }

        private long _PPEAvalible;

        public long PPEAvalible
        {
            get { return _PPEAvalible; }
            set { _PPEAvalible = value; }
        }

        private Guid _SchoolBaseStation;
        public Guid SchoolBaseStation
        {
            get { return _SchoolBaseStation; }
            set { _SchoolBaseStation = value; }
        }

        /// <summary>
        /// Initialized here so Items returns an empty list on a fresh object; the setter can still
        /// replace it with null.
        /// </summary>
        private List<ParticipantAutomaticEntity> items = new List<ParticipantAutomaticEntity>();

        /// <summary>
        /// Группы участников (ItemId), которые можно распределять в этот ППЭ
        /// </summary>
        public List<Guid> Participants { get; set; }
        public List<ParticipantAutomaticEntity> Items
        {
            get { return items; }
            set { items = value; }
        }
    }
}

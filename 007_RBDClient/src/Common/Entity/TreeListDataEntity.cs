/*
 * Carries a set of identifying values: a region number, a MainTreeType, optional Guids and
 * optional numbers. The four-argument constructor chains down through the three-, two- and
 * one-argument ones, each adding one value, so Region is always set on that path. The constructor
 * taking only a type leaves Region at 0 and the Guids null. Region, Type, MoyoCode and OyCode have
 * private setters and are fixed once constructed, while AreaId, Subject and Data stay writable
 * afterwards.
 */
using System;
using RBD.Common.Enums;

namespace RBD.Client.Common.Entity
{
    public class TreeListDataEntity
    {
        private int region;
        private MainTreeType type;
        private Guid? moyoCode;
        private Guid? areaId;
        private Guid? oyCode;
        private int? subject;
        private int? data;

        public TreeListDataEntity(int region, Guid? moyoCode, Guid? oyCode, MainTreeType type)
            : this(region, moyoCode, type)
        {
            OyCode = oyCode;
        }

        public TreeListDataEntity(int region, Guid? moyoCode, MainTreeType type)
            : this(region, type)
        {
            MoyoCode = moyoCode;
        }

        public TreeListDataEntity(int region, MainTreeType type)
            : this(region)
        {
            Type = type;
        }

        public TreeListDataEntity(int region)
        {
            Region = region;
        }

        public TreeListDataEntity(MainTreeType type)
        {
            Type = type;
        }

        public int Region
        {
            get { return region; }
            private set { region = value; }
        }

        public MainTreeType Type
        {
            get { return type; }
            private set { type = value; }
        }

        public Guid? MoyoCode
        {
            get { return moyoCode; }
            private set { moyoCode = value; }
        }

        public Guid? AreaId
        {
            get { return areaId; }
            set { areaId = value; }
        }

        public Guid? OyCode
        {
            get { return oyCode; }
            private set { oyCode = value; }
        }

        public int? Subject
        {
            get { return subject; }
            set { subject = value; }
        }

        public int? Data
        {
            get { return data; }
            set { data = value; }
        }
    }
}

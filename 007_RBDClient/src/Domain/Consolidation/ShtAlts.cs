/*
 * Maps sht_Alts rows keyed by AltID, each linking a sheet, barcode and protocol code to an expert
 * by id and code, with an IsThird value and a DeleteType. FindAllByExpertsIds reads these rows as
 * AltsDto by expert id through ActiveRecordExtensions.FindHugeData and returns an empty list at
 * once when no ids are given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using RBD.Client.Domain.Base;
using RBD.Common.Enums;
using TORNETOR.Client.Dto.Consolidation;

namespace RBD.Client.Domain.Consolidation
{
    [ActiveRecord("sht_Alts")]
    public class shtAlts : BaseGuidKey<shtAlts>
    {
        private Guid _id;
        private Guid _sheetFK;
        private string _barcode;
        private string _protocolCode;
        private Guid _expertFK;
        private int _expertCode;
        private int _isThird;
        private DeleteType _deleteType;

        [PrimaryKey(PrimaryKeyType.Guid, Column = "AltID", UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.Assigned)]
        public override Guid Id { get { return _id; } set { _id = value; } }

        [Property]
        public Guid SheetFK { get { return _sheetFK; } set { _sheetFK = value; } }

        [Property]
        public string Barcode { get { return _barcode; } set { _barcode = value; } }

        [Property]
        public string ProtocolCode { get { return _protocolCode; } set { _protocolCode = value; } }

        [Property]
        public Guid ExpertFK { get { return _expertFK; } set { _expertFK = value; } }

        [Property]
        public int ExpertCode { get { return _expertCode; } set { _expertCode = value; } }

        [Property]
        public int IsThird { get { return _isThird; } set { _isThird = value; } }

        [Property]
        public DeleteType DeleteType { get { return _deleteType; } set { _deleteType = value; } }

        /// <summary>
        /// ISNULL makes a row with no DeleteType yield 0 instead of NULL under the name
        /// IsDeletedProperty. AltID comes back as DtoID, and the {0} slot takes the expert filter.
        /// </summary>
        private const string FindDtoAll_Query = @"SELECT 
               AltID as DtoID
              ,Region as REGION
              ,Barcode
              ,ProtocolCode
              ,ExpertFK as ExpertId
              ,ExpertCode
              ,IsThird
              ,ISNULL(DeleteType, 0) as IsDeletedProperty
            FROM sht_Alts
            WHERE {0}";
         
        public static List<AltsDto> FindAllByExpertsIds(IEnumerable<Guid> expertsIds)
        {
            if (!expertsIds.Any()) return new List<AltsDto>();
            // The filter becomes WHERE ExpertFK IN (:ids), and the ids are passed alongside it.
            return ActiveRecordExtensions.FindHugeData<AltsDto, shtAlts, Guid>(expertsIds, String.Format(FindDtoAll_Query, "ExpertFK IN (:ids)"));
        }
    }
}

using System;
using DevExpress.Data;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Dialogs.MVP
{
    /// <summary>
    /// Filter settings for the participant search; equality covers the criteria fields only, so two
    /// filters that differ only in sort settings or HasDoubles compare equal.
    /// </summary>
    public class FilterVals : IEquatable<FilterVals>
    {
        private string _code;
        private string _yoCode;
        private string _fio;
        private string _docSeries;
        private string _docNumber;
        private int? _subj;
        private string _sort;
        private ColumnSortOrder _SortOrder;
        private bool _deletedOnly;
        private bool _hasDoubles;

        /// <summary>
        /// Builds an ORDER BY fragment over aliases "p" and "school"; the caller must supply those
        /// aliases. An unrecognised Sort value yields an empty string, or just " desc " when
        /// descending.
        /// </summary>
        public string SortString
        {
            get
            {
                string result = string.Empty;
                if (Sort == "FIOColumn")
                {
                    // For the name column only Surname takes the direction, so descending gives "
                    // p.Surname  desc , p.Name, p.SecondName " with Name and SecondName still
                    // ascending.
                    result = string.Format(" p.Surname {0}, p.Name, p.SecondName ", (SortOrder == ColumnSortOrder.Ascending ? string.Empty : " desc "));
                }
                else
                {
                    if (Sort == "ParticipantCodeColumn")
                        result = "p.ParticipantCode";
                    else if (Sort == "gridColumn2")
                        result = "school.SchoolCode";
                    else if (Sort == "PClassColumn")
                        result = "p.PClass";
                    // The direction is appended even when no column matched, which is why an
                    // unknown column can produce a bare " desc ".
                    result += (SortOrder == ColumnSortOrder.Ascending ? string.Empty : " desc ");
                }
                return result;
            }
        }

        /// <summary>
        /// Same fragment as SortString with the direction inverted: Ascending produces " desc " and
        /// anything else produces ascending.
        /// </summary>
        public string SortStringNegativ
        {
            get
            {
                string result = string.Empty;
                if (Sort == "FIOColumn")
                {
                    result = string.Format(" p.Surname {0}, p.Name, p.SecondName ", (SortOrder == ColumnSortOrder.Ascending ? " desc " : string.Empty));
                }
                else
                {
                    if (Sort == "ParticipantCodeColumn")
                        result = "p.ParticipantCode";
                    else if (Sort == "gridColumn2")
                        result = "school.SchoolCode";
                    else if (Sort == "PClassColumn")
                        result = "p.PClass";
                    result += (SortOrder == ColumnSortOrder.Ascending ? " desc " : string.Empty);
                }
                return result;
            }
        }

        public string code
        {
            get { return _code; }
            set { _code = value; }
        }

        public string yoCode
        {
            get { return _yoCode; }
            set { _yoCode = value; }
        }

        public string fio
        {
            get { return _fio; }
            set { _fio = value; }
        }

        public string docSeries
        {
            get { return _docSeries; }
            set { _docSeries = value; }
        }

        public string docNumber
        {
            get { return _docNumber; }
            set { _docNumber = value; }
        }

        public int? subj
        {
            get { return _subj; }
            set { _subj = value; }
        }

        public string Sort
        {
            get { return _sort; }
            set { _sort = value; }
        }

        public ColumnSortOrder SortOrder
        {
            get { return _SortOrder; }
            set { _SortOrder = value; }
        }

        public bool DeletedOnly
        {
            get { return _deletedOnly; }
            set { _deletedOnly = value; }
        }

        public bool HasDoubles
        {
            get { return _hasDoubles; }
            set { _hasDoubles = value; }
        }
        public bool HasVals
        {
            get
            {
                // Compares against string.Empty rather than testing for null, so a null field
                // counts as set; callers must initialise unused text fields to string.Empty for
                // this to be false.
                return code != string.Empty || yoCode != string.Empty || fio != string.Empty || docNumber != string.Empty || docSeries != string.Empty || subj != null || DeletedOnly || HasDoubles;
            }
        }

        public string Name
        {
            get
            {
                // Each text field is included only when it is not string.Empty; a null field still
                // appends its label with nothing after it.
                return "Фильтр: " + (code == string.Empty ? string.Empty : string.Format(" Код {0}", code)) +
                    (yoCode == string.Empty ? string.Empty : string.Format(" Код ОО {0}", yoCode)) +
                    (fio == string.Empty ? string.Empty : string.Format(" ФИО {0}", fio)) +
                    (docNumber == string.Empty ? string.Empty : string.Format(" Номер документа {0}", docNumber)) +
                    (docSeries == string.Empty ? string.Empty : string.Format(" Серия документа {0}", docSeries)) +
                    (subj == null ? string.Empty : string.Format("Предмет {0}", RBD.Client.Domain.DatSubjects.FindByCode(subj.Value).SubjectName)) +
                    (DeletedOnly ? " Дубликаты " : string.Empty) +
                    (HasDoubles ? "Есть дубликаты " : string.Empty);
            }
        }

        #region Implementation of IEquatable<FilterVals>
        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(FilterVals obj)
        {
            // Sort, SortOrder and HasDoubles are not compared, so filters that differ only in
            // those are treated as equal.
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            return obj.DeletedOnly.Equals(DeletedOnly) && Equals(obj.code, code) && Equals(obj.yoCode, yoCode) && Equals(obj.fio, fio) && Equals(obj.docSeries, docSeries) && Equals(obj.docNumber, docNumber) && obj.subj.Equals(subj);
        }

        /// <summary>
        /// Определяет, равен ли заданный объект текущему объекту.
        /// </summary>
        /// <returns>
        /// Значение true, если указанный объект равен текущему объекту; в противном случае — значение false.
        /// </returns>
        /// <param name="obj">Объект, который требуется сравнить с текущим объектом.</param>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The exact type must match, so an instance of a derived type never equals a
            // FilterVals.
            if (obj.GetType() != typeof(FilterVals)) return false;
            return Equals((FilterVals)obj);
        }

        /// <summary>
        /// Играет роль хэш-функции по умолчанию.
        /// </summary>
        /// <returns>
        /// Хэш-код для текущего объекта <see cref="T:System.Object"/>.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        public override int GetHashCode()
        {
            // Combines the same text fields and subj that Equals uses, multiplying by 397 at each
            // step. unchecked lets the product wrap around instead of throwing.
            unchecked
            {
                int result = (code != null ? code.GetHashCode() : 0);
                result = (result * 397) ^ (yoCode != null ? yoCode.GetHashCode() : 0);
                result = (result * 397) ^ (fio != null ? fio.GetHashCode() : 0);
                result = (result * 397) ^ (docSeries != null ? docSeries.GetHashCode() : 0);
                result = (result * 397) ^ (docNumber != null ? docNumber.GetHashCode() : 0);
                // The subject code is used directly as its hash; a null subject contributes 0.
                result = (result * 397) ^ (subj != null ? subj.Value : 0);
                return result;
            }
        }

        /// <summary>
        /// Compares two instances of this class to determine if they are equal to one another.
        /// </summary>
        /// <param name="left">The left hand instance.</param>
        /// <param name="right">The right hand instance.</param>
        /// <returns>True if the instances are equal; false otherwise</returns>
        public static bool operator ==(FilterVals left,FilterVals right)
        {
            // Calls the static object.Equals, which handles null on either side before reaching
            // the override, so comparing with null never throws.
            return Equals(left, right);
        }

        /// <summary>
        /// Compares two instances of this class to determine if they are not equal to one another.
        /// </summary>
        /// <param name="left">The left hand instance.</param>
        /// <param name="right">The right hand instance.</param>
        /// <returns>True if the instances are not equal; false otherwise</returns>
        public static bool operator !=(FilterVals left, FilterVals right)
        {
            return !Equals(left, right);
        }
        #endregion
    }
}

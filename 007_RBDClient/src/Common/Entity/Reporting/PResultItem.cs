/*
 * Holds one row of a results report: government, area and school identity, the person's name and
 * document fields, and fifteen pairs of mark columns taken from the Marks list by position. Each
 * dcN pair reads list position N-1 through two private helpers. The helpers return the mark as
 * text, or an empty string when the list is too short or the mark has no value. Marks must be
 * assigned before any mark column is read, because the helpers read its Count directly.
 */
using System;
using System.Collections.Generic;

namespace RBD.Client.Common.Entity.Reporting
{
    public class PResultItem
    {
        #region Public

        public Guid GovernmentId { get; set; }
        public string GovernmentCode { get; set; }
        public string GovernmentName { get; set; }
        public Guid AreaId { get; set; }
        public string AreaCode { get; set; }
        public string AreaName { get; set; }
        public Guid SchoolId { get; set; }
        public string SchoolCode { get; set; }
        public string SchoolName { get; set; }
        public string RoomName { get; set; }
        /// <summary>
        /// Get-only and fixed at 1 for every instance, whatever the row holds.
        /// </summary>
        public int DummyId
        {
            get { return 1; }
        }
        public Guid DId { get; set; }
        public string DName { get; set; }
        public string Surname { get; set; }
        public string Name { get; set; }
        public string SecondName { get; set; }
        public DateTime BirthDate { get; set; }
        public string Doc { get; set; }
        public string DocumentNumber { get; set; }
        public string DocumentSeries { get; set; }
        /// <summary>
        /// Column pair dcN maps to Marks[N-1]; for example dc3Primary and dc3Test both read
        /// Marks[2], so a subject's columns depend only on its place in the list.
        /// </summary>
        public string dc1Primary
        {
            get { return getPrimaryMarkByIndex(0); }
        }
        public string dc1Test
        {
            get { return getTestMarkByIndex(0); }
        }
        public string dc2Primary
        {
            get { return getPrimaryMarkByIndex(1); }
        }
        public string dc2Test
        {
            get { return getTestMarkByIndex(1); }
        }
        public string dc3Primary
        {
            get { return getPrimaryMarkByIndex(2); }
        }
        public string dc3Test
        {
            get { return getTestMarkByIndex(2); }
        }
        public string dc4Primary
        {
            get { return getPrimaryMarkByIndex(3); }
        }
        public string dc4Test
        {
            get { return getTestMarkByIndex(3); }
        }
        public string dc5Primary
        {
            get { return getPrimaryMarkByIndex(4); }
        }
        public string dc5Test
        {
            get { return getTestMarkByIndex(4); }
        }
        public string dc6Primary
        {
            get { return getPrimaryMarkByIndex(5); }
        }
        public string dc6Test
        {
            get { return getTestMarkByIndex(5); }
        }
        public string dc7Primary
        {
            get { return getPrimaryMarkByIndex(6); }
        }
        public string dc7Test
        {
            get { return getTestMarkByIndex(6); }
        }
        public string dc8Primary
        {
            get { return getPrimaryMarkByIndex(7); }
        }
        public string dc8Test
        {
            get { return getTestMarkByIndex(7); }
        }
        public string dc9Primary
        {
            get { return getPrimaryMarkByIndex(8); }
        }
        public string dc9Test
        {
            get { return getTestMarkByIndex(8); }
        }
        public string dc10Primary
        {
            get { return getPrimaryMarkByIndex(9); }
        }
        public string dc10Test
        {
            get { return getTestMarkByIndex(9); }
        }
        public string dc11Primary
        {
            get { return getPrimaryMarkByIndex(10); }
        }
        public string dc11Test
        {
            get { return getTestMarkByIndex(10); }
        }
        public string dc12Primary
        {
            get { return getPrimaryMarkByIndex(11); }
        }
        public string dc12Test
        {
            get { return getTestMarkByIndex(11); }
        }
        public string dc13Primary
        {
            get { return getPrimaryMarkByIndex(12); }
        }
        public string dc13Test
        {
            get { return getTestMarkByIndex(12); }
        }
        public string dc14Primary
        {
            get { return getPrimaryMarkByIndex(13); }
        }
        public string dc14Test
        {
            get { return getTestMarkByIndex(13); }
        }
        public string dc15Primary
        {
            get { return getPrimaryMarkByIndex(14); }
        }
        public string dc15Test
        {
            get { return getTestMarkByIndex(14); }
        }
        /// <summary>
        /// Order in this list decides which dcN columns show each subject's marks. Entries past the
        /// fifteenth are never shown by any column.
        /// </summary>
        public List<PResultPeopleSubjectItem> Marks { get; set; } 

        #endregion


        #region Privite

        private string getPrimaryMarkByIndex(int index)
        {
            // The Count check keeps short lists from throwing. For example, with two marks and
            // index 2, the check 2 >= 3 fails and the cell is empty. A present entry with a null
            // PrimaryMark also gives an empty string.
            return Marks.Count >= index + 1 ? (Marks[index].PrimaryMark.HasValue ? Marks[index].PrimaryMark.ToString() : string.Empty) : string.Empty;
        }

        private string getTestMarkByIndex(int index)
        {
            // Same bounds and null rules as the primary helper, applied to TestMark.
            return Marks.Count >= index + 1 ? (Marks[index].TestMark.HasValue ? Marks[index].TestMark.ToString() : string.Empty) : string.Empty;
        }

        #endregion
    }
}

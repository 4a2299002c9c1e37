/*
 * Entity row holding a crime count for one boundary, one crime type and one CrimeDate.
 */
namespace CrimePred.Repository.DBContext
{
    using System;
    
    public partial class TotalCrimeByMonth
    {
        public int OID { get; set; }
        /// <summary>
        /// Filtered by an inclusive date range and used as the group key of the monthly HTML table.
        /// </summary>
        public System.DateTime CrimeDate { get; set; }
        public int TotalCrime { get; set; }
        public int fkLongLat { get; set; }
        public int fkTypeCrime { get; set; }
    
        public virtual dbLongLat LongLat { get; set; }
        public virtual dbTypeCrime TypeCrime { get; set; }
    }
}

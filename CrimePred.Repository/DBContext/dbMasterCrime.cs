/*
 * Entity for a single crime record, keeping its source text fields alongside links to a boundary
 * and a crime type.
 */
namespace CrimePred.Repository.DBContext
{
    using System;
    
    public partial class dbMasterCrime
    {
        public int OID { get; set; }
        public string Month { get; set; }
        public string FallsWithin { get; set; }
        /// <summary>
        /// Unlike the coordinates of dbLongLat, these may be null, so code reading them must handle
        /// a missing value.
        /// </summary>
        public Nullable<double> Longitude { get; set; }
        public Nullable<double> Latitude { get; set; }
        public string Location { get; set; }
        public string LSOA { get; set; }
        public string LSOAName { get; set; }
        public string CrimeType { get; set; }
        public string Outcome { get; set; }
        /// <summary>
        /// Together with fkTypeCrime, ties the record to one dbLongLat row and one dbTypeCrime row.
        /// </summary>
        public int fkLongLat { get; set; }
        public int fkTypeCrime { get; set; }
        public Nullable<System.DateTime> DatePeriod { get; set; }
    
        public virtual dbLongLat LongLat { get; set; }
        public virtual dbTypeCrime TypeCrime { get; set; }
    }
}

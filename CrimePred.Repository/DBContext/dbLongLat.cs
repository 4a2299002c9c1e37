/*
 * Entity for a named boundary point, with its coordinates and the crime rows that point at it.
 */
namespace CrimePred.Repository.DBContext
{
    using System.Collections.Generic;
    
    public partial class dbLongLat
    {
        /// <summary>
        /// New instances start with empty collections rather than null, so related rows can be
        /// added straight away.
        /// </summary>
        public dbLongLat()
        {
            this.MasterCrimes = new HashSet<dbMasterCrime>();
            this.TotalCrimes = new HashSet<TotalCrime>();
            this.TotalCrimeByMonths = new HashSet<TotalCrimeByMonth>();
        }
    
        /// <summary>
        /// Matched by fkLongLat in the crime tables and used as the key of the GetBoundaries
        /// dictionary.
        /// </summary>
        public int OID { get; set; }
        public double Longitude { get; set; }
        public double Latitude { get; set; }
        public string Name { get; set; }
    
        public virtual ICollection<dbMasterCrime> MasterCrimes { get; set; }
        public virtual ICollection<TotalCrime> TotalCrimes { get; set; }
        public virtual ICollection<TotalCrimeByMonth> TotalCrimeByMonths { get; set; }
    }
}

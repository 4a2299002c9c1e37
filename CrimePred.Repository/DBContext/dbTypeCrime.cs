/*
 * Entity for a crime type name and the crime rows that carry that type.
 */
namespace CrimePred.Repository.DBContext
{
    using System.Collections.Generic;
    
    public partial class dbTypeCrime
    {
        /// <summary>
        /// New instances start with empty collections rather than null, so related rows can be
        /// added directly.
        /// </summary>
        public dbTypeCrime()
        {
            this.MasterCrimes = new HashSet<dbMasterCrime>();
            this.TotalCrimes = new HashSet<TotalCrime>();
            this.TotalCrimeByMonths = new HashSet<TotalCrimeByMonth>();
        }
    
        public int OID { get; set; }
        /// <summary>
        /// Used as the crime label in both HTML tables and as the value in the GetCrimeType
        /// dictionary.
        /// </summary>
        public string Name { get; set; }
    
        public virtual ICollection<dbMasterCrime> MasterCrimes { get; set; }
        public virtual ICollection<TotalCrime> TotalCrimes { get; set; }
        public virtual ICollection<TotalCrimeByMonth> TotalCrimeByMonths { get; set; }
    }
}

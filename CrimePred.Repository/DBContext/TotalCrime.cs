/*
 * Entity row holding one all-time crime count for a pair of boundary and crime type.
 */
namespace CrimePred.Repository.DBContext
{
    public partial class TotalCrime
    {
        public int OID { get; set; }
        /// <summary>
        /// The count shown in the Total column of the totals table.
        /// </summary>
        public int TotalCrime1 { get; set; }
        public int fkTypeCrime { get; set; }
        public int fkLongLat { get; set; }
    
        public virtual dbLongLat LongLat { get; set; }
        public virtual dbTypeCrime TypeCrime { get; set; }
    }
}

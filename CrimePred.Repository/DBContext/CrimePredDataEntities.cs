/*
 * Entity Framework context with one DbSet per table, from which the repository creates and
 * disposes a fresh instance in each method.
 */
namespace CrimePred.Repository.DBContext
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.ComponentModel.DataAnnotations.Schema;

    public partial class CrimePredDataEntities : DbContext
    {
        /// <summary>
        /// The connection string is looked up by this name in the application configuration.
        /// </summary>
        public CrimePredDataEntities()
            : base("name=CrimePredDataEntities")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing here stops Code First from building the model, so the mapping must come
            // from the metadata named in the connection string.
            throw new UnintentionalCodeFirstException();
        }

        public virtual DbSet<dbMasterCrime> dbMasterCrimes { get; set; }
        public virtual DbSet<dbLongLat> dbLongLats { get; set; }
        public virtual DbSet<dbTypeCrime> dbTypeCrimes { get; set; }
        public virtual DbSet<TotalCrime> TotalCrimes { get; set; }
        public virtual DbSet<TotalCrimeByMonth> TotalCrimeByMonths { get; set; } 
    }
}

/*
 * Entity Framework context built from the connection string named DatabaseEntities11, with one set
 * per table. The admin, doctor and patient classes each create and dispose one per call.
 */
namespace FINAL_EAD_PEOJECT.Models
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public partial class DatabaseEntities11 : DbContext
    {
        public DatabaseEntities11()
            : base("name=DatabaseEntities11")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // The model comes from the database-first mapping named in that connection string;
            // building it code first throws here.
            throw new UnintentionalCodeFirstException();
        }
    
        public DbSet<Admin> Admins { get; set; }
        public DbSet<Appionment> Appionments { get; set; }
        public DbSet<Doctor_Data> Doctor_Data { get; set; }
        public DbSet<Doctor_Register> Doctor_Register { get; set; }
        public DbSet<login> logins { get; set; }
        public DbSet<User_Data> User_Data { get; set; }
        public DbSet<User_Register> User_Register { get; set; }
    }
}

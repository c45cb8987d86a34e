/*
 * Entity Framework Core context that reads four lookup row shapes from SQL Server. When no options
 * were supplied earlier, OnConfiguring gets the connection string and session from the IConexion
 * service resolved through DraviVex.GalmeTix.Current, and attaches two connection interceptors.
 * OnModelCreating maps each row type with Clave0 as its single key.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace TorvoDex
{
    [System.Reflection.Obfuscation(Exclude = true)]
    internal class DbContextERP : DbContext, IDbContextERP
    {
        [System.Reflection.Obfuscation(Exclude = true)]
        public DbSet<RowComboClaveString> CombosString { get; set; }
        [System.Reflection.Obfuscation(Exclude = true)]
        public DbSet<RowComboClaveInt> CombosInt { get; set; }

        [System.Reflection.Obfuscation(Exclude = true)]
        public DbSet<RowGridComboString> GridCombosString { get; set; }
        [System.Reflection.Obfuscation(Exclude = true)]
        public DbSet<RowGridComboInt> GridCombosInt { get; set; }



        protected override void OnConfiguring(
            global::Microsoft.EntityFrameworkCore.DbContextOptionsBuilder optionsBuilder)
        {
            // Options configured before this point are left as they are; only an unconfigured
            // builder gets the SQL Server provider and the interceptors.
            if (!optionsBuilder.IsConfigured)
            {
                IConexion connecionSql = DraviVex.GalmeTix.Current.GetService<IConexion>();

                optionsBuilder.UseSqlServer(connecionSql.ConnectionString);
                // The session document id is read once here and passed by value, so the
                // interceptor uses that same id for every connection this context opens.
                optionsBuilder.AddInterceptors(new SaveChangesInterceptorTablets(connecionSql.Sesion.IdDocSesion),
                                               new DbConnectionInterceptorSetQuotedOff());
            }
        }

        protected override void OnModelCreating(
            global::Microsoft.EntityFrameworkCore.ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<RowComboClaveString>(entity =>
            {
                // Clave0 alone is the key, so in tracked queries rows that share a Clave0 value
                // resolve to one entity instance.
                entity.HasKey(e => new { e.Clave0 });

                // IsUnicode(false) maps these strings to non-Unicode (varchar) columns.
                entity.Property(e => e.Clave0).IsUnicode(false);

                entity.Property(e => e.Descrip1).IsUnicode(false);

                entity.Property(e => e.Descrip2).IsUnicode(false);
            });

            modelBuilder.Entity<RowComboClaveInt>(entity =>
            {
                entity.HasKey(e => new { e.Clave0 });

                entity.Property(e => e.Clave0);

                entity.Property(e => e.Descrip1).IsUnicode(false);

                entity.Property(e => e.Descrip2).IsUnicode(false);
            });

            modelBuilder.Entity<RowGridComboString>(entity =>
            {
                entity.HasKey(e => new { e.Clave0 });

                entity.Property(e => e.Clave0).IsUnicode(false);

                entity.Property(e => e.Descrip1).IsUnicode(false);

                entity.Property(e => e.Descrip2).IsUnicode(false);
            });

            modelBuilder.Entity<RowGridComboInt>(entity =>
            {
                entity.HasKey(e => new { e.Clave0 });

                entity.Property(e => e.Clave0);

                // Descrip1 is an int on this type, so unlike the other Descrip1 mappings it takes
                // no Unicode setting.
                entity.Property(e => e.Descrip1);

                entity.Property(e => e.Descrip2).IsUnicode(false);
            });

        }
    }
}

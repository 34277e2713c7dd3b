/*
 * An EF Core context over SQLite that exposes the LoveMember table.
 */
using Microsoft.EntityFrameworkCore;
namespace Melvito.Baihe.Jiaoyou.Infrastructure.Entities
{
    public class XDataEntities : DbContext
    {
        public DbSet<LoveMember> LoveMember { get; set; }

        public XDataEntities(string connectionString) : base(new DbContextOptionsBuilder<XDataEntities>().UseSqlite(connectionString).Options)
        {
            // Creates the database file and its tables when none exists; an existing database is
            // left as it is.
            Database.EnsureCreated();
        }
    }
}

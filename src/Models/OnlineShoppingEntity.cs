using System.Configuration;
using Microsoft.EntityFrameworkCore;

namespace OnlineShoping.Models
{
    public class OnlineShoppingEntity : DbContext
    {
        public DbSet<Item> Items { get; set; }
        public DbSet<User> Users { get; set; }
        public DbSet<Mail> Mails { get; set; }
        public DbSet<Post> Posts { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            optionsBuilder.UseSqlite(ConfigurationManager.ConnectionStrings["OnlineShoppingEntity"].ConnectionString);
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<User>().HasKey(u => u.UserName);
            modelBuilder.Entity<Post>().HasKey(p => p.Email);
        }
    }
}

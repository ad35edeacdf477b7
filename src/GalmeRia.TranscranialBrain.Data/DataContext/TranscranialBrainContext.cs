/*
 * EF Core context with the ASP.NET Identity tables for Users, plus Devices, Patients and Treats;
 * the example program deletes and recreates its database on each run.
 */
using GalmeRia.TranscranialBrain.Data.Models;
using Microsoft.AspNetCore.Identity.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;

namespace GalmeRia.TranscranialBrain.Data.DataContext
{
    public class TranscranialBrainContext : IdentityDbContext<Users>
    {
        public TranscranialBrainContext(DbContextOptions<TranscranialBrainContext> options) : base(options)
        {
        }

        public DbSet<Device> Devices { get; set; }
        public DbSet<Patient> Patients { get; set; }
        public DbSet<Treat> Treats { get; set; }
    }
}

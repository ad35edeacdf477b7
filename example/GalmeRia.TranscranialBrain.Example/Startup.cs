/*
 * Registers the application's services on the given collection and returns that same collection so
 * calls can be chained. An SQLite-backed Entity Framework context also serves as Identity's user
 * and role store, while option classes are bound from configuration sections. Repositories, the
 * unit of work, business services and the client are scoped, so within one scope they share one
 * context instance.
 */
using GalmeRia.TranscranialBrain.Business;
using GalmeRia.TranscranialBrain.Business.Imp;
using GalmeRia.TranscranialBrain.Common.Mappings;
using GalmeRia.TranscranialBrain.Common.Settings;
using GalmeRia.TranscranialBrain.Data.DataContext;
using GalmeRia.TranscranialBrain.Data.Models;
using GalmeRia.TranscranialBrain.Data.Repositories;
using GalmeRia.TranscranialBrain.Data.Repositories.Imp;
using GalmeRia.TranscranialBrain.Infra.Driver;
using GalmeRia.TranscranialBrain.Infra.Driver.Imp;
using GalmeRia.TranscranialBrain.Infra.Email.Imp;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Identity.UI.Services;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace GalmeRia.TranscranialBrain.Example
{
    /// <summary>The host's part: registers the libraries' classes as the web application's start-up did.</summary>
    public static class Startup
    {
        public static IServiceCollection ConfigureServices(IServiceCollection services, IConfiguration configuration)
        {
            // Reads the connection string named "TranscranialBrain"; AddDbContext registers the
            // context as scoped by default.
            services.AddDbContext<TranscranialBrainContext>(options => options.UseSqlite(configuration.GetConnectionString("TranscranialBrain")));
            // AddIdentityCore adds user management without cookie or UI setup; AddRoles enables
            // role management.
            services.AddIdentityCore<Users>()
                .AddRoles<IdentityRole>()
                .AddEntityFrameworkStores<TranscranialBrainContext>();
            // Profiles are found by scanning the assembly that contains Maps.
            services.AddAutoMapper(typeof(Maps));
            // nameof ties the section key to the class name, so renaming the class changes the key
            // it reads.
            services.Configure<AppSettings>(configuration.GetSection(nameof(AppSettings)));
            services.Configure<MailSettings>(configuration.GetSection(nameof(MailSettings)));

            services.AddScoped<IUserRepository, UserRepository>();
            services.AddScoped<ITreatRepository, TreatRepository>();
            services.AddScoped<IPatientRepository, PatientRepository>();
            services.AddScoped<IDeviceRepository, DeviceRepository>();
            services.AddScoped<IUnitOfWork, UnitOfWork>();

            services.AddScoped<IDeviceBusiness, DeviceBusiness>();
            services.AddScoped<IPatientBusiness, PatientBusiness>();
            services.AddScoped<IPlaceBusiness, PlaceBusiness>();
            services.AddScoped<ITreatBusiness, TreatBusiness>();
            services.AddScoped<IUserBusiness, UserBusiness>();

            services.AddScoped<IGalmeRiaClient, GalmeRiaClient>();
            // Resolving EmailSender and resolving IEmailSender each create a separate new
            // instance.
            services.AddTransient<EmailSender>();
            services.AddTransient<IEmailSender, EmailSender>();
            return services;
        }
    }
}

/*
 * Bundles the Identity role and user managers with one repository per entity; the business classes
 * change data through a repository and then call Save.
 */
using GalmeRia.TranscranialBrain.Data.Models;
using Microsoft.AspNetCore.Identity;
using System;

namespace GalmeRia.TranscranialBrain.Data.Repositories
{
    public interface IUnitOfWork : IDisposable
    {
        RoleManager<IdentityRole> RoleManager { get; }
        UserManager<Users> UserManager { get; }
        IUserRepository UserRepository { get; }
        ITreatRepository TreatRepository { get; }
        IPatientRepository PatientRepository { get; }
        IDeviceRepository DeviceRepository { get; }
        void Save();
    }
}

/*
 * Groups the Identity role and user managers and the user, treat, patient and device repositories
 * behind one object that also owns a context. Repository Add, Update and Remove calls only stage
 * changes. Save writes whatever this context is tracking in one SaveChanges call, so staged
 * changes persist only if the repository shares this context instance.
 */
using GalmeRia.TranscranialBrain.Data.DataContext;
using GalmeRia.TranscranialBrain.Data.Models;
using Microsoft.AspNetCore.Identity;

namespace GalmeRia.TranscranialBrain.Data.Repositories.Imp
{
    public class UnitOfWork : IUnitOfWork
    {
        internal readonly TranscranialBrainContext _context;
        public RoleManager<IdentityRole> RoleManager { get; }
        public UserManager<Users> UserManager { get; }
        public IUserRepository UserRepository { get; }

        public ITreatRepository TreatRepository { get; }

        public IPatientRepository PatientRepository { get; }

        public IDeviceRepository DeviceRepository { get; }

        public UnitOfWork(TranscranialBrainContext context, RoleManager<IdentityRole> roleManager, UserManager<Users> userManager,
                          IUserRepository userRepository, ITreatRepository treatRepository, IPatientRepository patientRepository,
                          IDeviceRepository deviceRepository)
        {
            _context = context;
            RoleManager = roleManager;
            UserManager = userManager;
            UserRepository = userRepository;
            TreatRepository = treatRepository;
            PatientRepository = patientRepository;
            DeviceRepository = deviceRepository;
        }

        public void Save()
        {
            _context.SaveChanges();
        }
        /// <summary>
        /// Disposes the context; calling Save afterwards throws, and so would any repository
        /// holding that same instance.
        /// </summary>
        public void Dispose()
        {
            _context.Dispose();
        }
    }
}

using System;
using System.Linq;
using System.Threading.Tasks;
using GalmeRia.TranscranialBrain.Business;
using GalmeRia.TranscranialBrain.Common.Models.View;
using GalmeRia.TranscranialBrain.Data.Models;
using GalmeRia.TranscranialBrain.Data.Models.Enums;
using GalmeRia.TranscranialBrain.Data.Repositories;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace GalmeRia.TranscranialBrain.Tests
{
    public class BusinessTests
    {
        /// <summary>
        /// The message that every failed lookup in these business classes is expected to carry.
        /// </summary>
        private const string NotFound = "Data was not found.";

        /// <summary>
        /// Adds two devices, then checks ordering, top, text search, update and removal on the same
        /// provider, each step building on the previous rows.
        /// </summary>
        [Fact]
        public void Devices_AreListedNewestFirst_FoundByText_UpdatedAndRemoved()
        {
            var devices = Wiring.Create().GetRequiredService<IDeviceBusiness>();
            var first = devices.Add(new DeviceViewModel { DeviceName = "GalmeRia TB-1", ClientAddress = "http://127.0.0.1:5080", HardwareInfo = "ADS1115" }, Wiring.Session()).Data;
            var second = devices.Add(new DeviceViewModel { DeviceName = "GalmeRia TB-2", ClientAddress = "http://127.0.0.1:5081", HardwareInfo = "ADS1115" }, Wiring.Session()).Data;

            // BaseBusiness.Add copies the session's Email into CreatedBy.
            Assert.Equal("doktor@galmeria.local", first.CreatedBy);
            Assert.Equal(new[] { second.Id, first.Id }, devices.GetAll(0).Data.Select(p => p.Id));
            // A top of 1 keeps only the newest, which is the second device added.
            Assert.Equal(new[] { second.Id }, devices.GetAll(1).Data.Select(p => p.Id));
            Assert.Equal(new[] { first.Id }, devices.GetAllWithFilter(0, "TB-1").Data.Select(p => p.Id));
            // ":5081" occurs only in the second device's address, so this shows the filter also
            // reaches ClientAddress.
            Assert.Equal(new[] { second.Id }, devices.GetAllWithFilter(0, ":5081").Data.Select(p => p.Id));

            first.HardwareInfo = "ADS1115 rev.2";
            // first is the model that Add returned, so it carries the Id and Created that Update
            // writes back.
            devices.Update(first, Wiring.Session());
            Assert.Equal("ADS1115 rev.2", devices.GetFromId(first.Id).Data.HardwareInfo);

            Assert.Equal(second.Id, devices.Remove(second.Id, Wiring.Session()).Data.Id);
            Assert.False(devices.GetFromId(second.Id).IsSuccess);
        }

        /// <summary>
        /// Uses an id, "yok", that was never added, for every business call that looks one up,
        /// including Remove and ChangeStatus.
        /// </summary>
        [Fact]
        public void UnknownIds_GiveFailedResults()
        {
            var services = Wiring.Create();
            var removed = services.GetRequiredService<IDeviceBusiness>().Remove("yok", Wiring.Session());

            Assert.False(removed.IsSuccess);
            Assert.Equal(NotFound, removed.Message);
            Assert.Equal(NotFound, services.GetRequiredService<IDeviceBusiness>().GetFromId("yok").Message);
            Assert.Equal(NotFound, services.GetRequiredService<IPatientBusiness>().GetFromId("yok").Message);
            Assert.Equal(NotFound, services.GetRequiredService<ITreatBusiness>().GetFromId("yok").Message);
            Assert.Equal(NotFound, services.GetRequiredService<ITreatBusiness>().ChangeStatus("yok", TreatStatuses.Stopped, "doktor@galmeria.local").Message);
        }

        [Fact]
        public void Patients_AreFoundByText_AndUpdated()
        {
            var patients = Wiring.Create().GetRequiredService<IPatientBusiness>();
            var first = patients.Add(new PatientViewModel { IdentityNumber = "10000000146", FirstName = "Mehmet", LastName = "Demir", Province = "Ankara", District = "Çankaya" }, Wiring.Session()).Data;
            var second = patients.Add(new PatientViewModel { IdentityNumber = "20000000046", FirstName = "Zeynep", LastName = "Kaya" }, Wiring.Session()).Data;

            Assert.Equal(new[] { second.Id, first.Id }, patients.GetAll(0).Data.Select(p => p.Id));
            Assert.Equal(new[] { first.Id }, patients.GetAllWithFilter(0, "Dem").Data.Select(p => p.Id));
            // "200000" occurs in 20000000046 but not in 10000000146, so only the second patient
            // matches.
            Assert.Equal(new[] { second.Id }, patients.GetAllWithFilter(0, "200000").Data.Select(p => p.Id));

            first.Problems = "Depresyon";
            patients.Update(first, Wiring.Session());
            var read = patients.GetFromId(first.Id).Data;
            Assert.Equal("Depresyon", read.Problems);
            // District was never edited; checking it shows that Update, which writes the whole
            // model, kept a field the edit did not touch.
            Assert.Equal("Çankaya", read.District);
        }

        /// <summary>
        /// The doctor is created first because the treatment is added under a session holding
        /// doctor.Id, and TreaterName is expected to be that doctor's full name.
        /// </summary>
        [Fact]
        public async Task Treatment_IsActiveForItsPatientAndDevice_UntilStopped()
        {
            var services = Wiring.Create();
            var doctor = await AddDoctor(services, "Ayşe");
            var (deviceId, patientId) = (AddDevice(services), AddPatient(services));
            var treats = services.GetRequiredService<ITreatBusiness>();

            var treat = treats.Add(Treat(patientId, deviceId), Wiring.Session(doctor.Id)).Data;
            // Voltage goes from the helper's 2 to 1.5, so reading 1.5 back shows that Update saved
            // it.
            treat.Voltage = 1.5;
            treats.Update(treat, Wiring.Session(doctor.Id));
            var read = treats.GetFromId(treat.Id).Data;
            Assert.Equal(1.5, read.Voltage);
            Assert.Equal("Ayşe Yılmaz", read.TreaterName);

            Assert.Equal(treat.Id, treats.GetActiveTreat(patientId).Data.Id);
            Assert.Equal(treat.Id, treats.GetActiveDeviceTreat(deviceId).Data.Id);
            // Stopping the treatment is expected to end its being active for both its patient and
            // its device.
            Assert.Equal(TreatStatuses.Stopped, treats.ChangeStatus(treat.Id, TreatStatuses.Stopped, doctor.Email).Data.TreatStatus);
            Assert.False(treats.GetActiveTreat(patientId).IsSuccess);
            Assert.False(treats.GetActiveDeviceTreat(deviceId).IsSuccess);
        }

        /// <summary>
        /// Adds three treatments each for patients A and B. Top 2 for patient B must give added[5]
        /// then added[4], and top 0 with a null patient must give all six.
        /// </summary>
        [Fact]
        public async Task TreatmentList_TakesTopOfOnePatient_NewestFirst()
        {
            var services = Wiring.Create();
            var session = Wiring.Session((await AddDoctor(services, "Ayşe")).Id);
            var (deviceId, patientA, patientB) = (AddDevice(services), AddPatient(services), AddPatient(services));
            var treats = services.GetRequiredService<ITreatBusiness>();
            // Select is lazy, so it is ToList that runs the six Adds, in array order, before the
            // asserts.
            var added = new[] { patientA, patientA, patientA, patientB, patientB, patientB }
                .Select(patient => treats.Add(Treat(patient, deviceId), session).Data.Id).ToList();

            Assert.Equal(new[] { added[5], added[4] }, treats.GetAll(2, patientB).Data.Select(p => p.Id));
            Assert.Equal(6, treats.GetAll(0, null).Data.Count);
        }

        [Fact]
        public async Task Users_AreListed()
        {
            var services = Wiring.Create();
            await AddDoctor(services, "Ayşe");
            await AddDoctor(services, "Ali");

            // The names are sorted before comparing because the order that GetAll returns is not
            // asserted.
            Assert.Equal(new[] { "Ali Yılmaz", "Ayşe Yılmaz" }, services.GetRequiredService<IUserBusiness>().GetAll().Data.Select(p => p.FullName).OrderBy(p => p));
        }

        [Fact]
        public void Places_GiveProvincesAndDistricts()
        {
            var places = Wiring.Create().GetRequiredService<IPlaceBusiness>();

            Assert.Equal(new[] { "Türkiye" }, places.GetCountries().Data);
            // The 81 provinces and the districts come from the embedded Places.json; "Atlantis"
            // fails on lookup, while "" fails before any lookup.
            Assert.Equal(81, places.GetProvinces("Türkiye").Data.Count);
            Assert.Contains("Çankaya", places.GetDistricts("Ankara").Data);
            Assert.Contains("Keçiören", places.GetDistricts("Ankara").Data);
            Assert.Contains("Karşıyaka", places.GetDistricts("İzmir").Data);
            Assert.Contains("Bornova", places.GetDistricts("İzmir").Data);
            Assert.Equal(NotFound, places.GetDistricts("Atlantis").Message);
            Assert.False(places.GetDistricts("").IsSuccess);
            Assert.False(places.GetProvinces("Atlantis").IsSuccess);
        }

        /// <summary>
        /// Each doctor gets a fresh Guid user name because Identity rejects a duplicate user name;
        /// the shared e-mail still succeeds, as the Users test shows.
        /// </summary>
        private static async Task<Users> AddDoctor(IServiceProvider services, string firstName)
        {
            var doctor = new Users { UserName = $"doktor-{Guid.NewGuid():N}", Email = "doktor@galmeria.local", FirstName = firstName, LastName = "Yılmaz" };
            Assert.True((await services.GetRequiredService<IUnitOfWork>().UserManager.CreateAsync(doctor)).Succeeded);
            return doctor;
        }

        /// <summary>
        /// Only the name is set; the returned Id is what treatments link to.
        /// </summary>
        private static string AddDevice(IServiceProvider services) =>
            services.GetRequiredService<IDeviceBusiness>().Add(new DeviceViewModel { DeviceName = "GalmeRia TB-1" }, Wiring.Session()).Data.Id;

        private static string AddPatient(IServiceProvider services) =>
            services.GetRequiredService<IPatientBusiness>().Add(new PatientViewModel { IdentityNumber = "10000000146" }, Wiring.Session()).Data.Id;

        /// <summary>
        /// Started is the status the active-treatment test expects to find, and that test
        /// overwrites Voltage 2 to check Update.
        /// </summary>
        private static TreatViewModel Treat(string patientId, string deviceId) =>
            new TreatViewModel { PatientId = patientId, DeviceId = deviceId, TreatStatus = TreatStatuses.Started, ElectrodNumber = "1", Voltage = 2, SessionDurationMin = 20 };
    }
}

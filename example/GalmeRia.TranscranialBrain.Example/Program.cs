// Runs what the libraries offer, the way their web application called them. Start the two stand-ins in stubs/
// first (see the README): the GalmeRia device at Example:DeviceAddress and the SMTP server at MailSettings.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using GalmeRia.TranscranialBrain.Business;
using GalmeRia.TranscranialBrain.Common.Extensions;
using GalmeRia.TranscranialBrain.Common.Models.Driver.Requests;
using GalmeRia.TranscranialBrain.Common.Models.View;
using GalmeRia.TranscranialBrain.Common.SessionOperations;
using GalmeRia.TranscranialBrain.Data.DataContext;
using GalmeRia.TranscranialBrain.Data.Models;
using GalmeRia.TranscranialBrain.Data.Models.Enums;
using GalmeRia.TranscranialBrain.Data.Repositories;
using GalmeRia.TranscranialBrain.Example;
using GalmeRia.TranscranialBrain.Infra.Driver;
using GalmeRia.TranscranialBrain.Infra.Email.Imp;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

// Builds the host, wipes and recreates the database, then calls the services one area at a time:
// enum lists, users, places, devices, patients, a treatment, the device client and e-mail. Later
// steps reuse earlier results. The doctor becomes the session whose e-mail stamps the records, the
// Ankara district list supplies the patient's district, and the device and treatment supply both
// the treatment's links and the device-call arguments. Every service is resolved from the one
// scope created at the start.
var builder = Host.CreateApplicationBuilder(new HostApplicationBuilderSettings { Args = args, ContentRootPath = AppContext.BaseDirectory });
// ContentRootPath is the output folder, so appsettings.json is looked for next to the built
// program whatever the working directory is.
Startup.ConfigureServices(builder.Services, builder.Configuration);
using var host = builder.Build();
// Scoped registrations have to be resolved from a scope; this one lives until the program ends and
// is disposed with it.
using var scope = host.Services.CreateScope();
var services = scope.ServiceProvider;
var context = services.GetRequiredService<TranscranialBrainContext>();
// Deleting and recreating gives an empty schema on every run, so the rows added below never meet
// an earlier run's rows; without it, a second run's CreateAsync would fail on the duplicate user
// name.
context.Database.EnsureDeleted();
context.Database.EnsureCreated();

Console.WriteLine("== Enum lists");
// default(TreatStatuses) is Waiting, the zero member, used here as a value to call the extension
// on.
Console.WriteLine("Tedavi durumları: " + string.Join(", ", default(TreatStatuses).GetEnumList()));
Console.WriteLine("Stopped içindeki değerler: " + string.Join(", ", TreatStatuses.Stopped.GetHasExpandEnumList()));

Console.WriteLine("== Users");
var unitOfWork = services.GetRequiredService<IUnitOfWork>();
var doctor = new Users { UserName = "doktor@galmeria.local", Email = "doktor@galmeria.local", FirstName = "Ayşe", LastName = "Yılmaz" };
// IdentityUser gives doctor its Id when it is constructed, and the session below takes that Id
// whether or not Succeeded is true.
Console.WriteLine("Kullanıcı oluşturuldu: " + (await unitOfWork.UserManager.CreateAsync(doctor, "Doktor.123")).Succeeded);
foreach (var user in services.GetRequiredService<IUserBusiness>().GetAll().Data)
{
    Console.WriteLine($"Kullanıcı: {user.FullName} <{user.Email}>");
}
// The session plays the logged-in doctor: its Email becomes CreatedBy and UpdatedBy on the devices
// and patients added or updated below.
var session = new SessionContext { LoginId = doctor.Id, Email = doctor.Email, FirstName = doctor.FirstName, LastName = doctor.LastName };

Console.WriteLine("== Places");
var places = services.GetRequiredService<IPlaceBusiness>();
// First() takes the first country in the place data, which the tests expect to be Türkiye, and
// throws if there is none.
var country = places.GetCountries().Data.First();
Console.WriteLine($"{country}: {places.GetProvinces(country).Data.Count} il");
// Districts are found by province name alone; this list is reused to pick the patient's district.
var districts = places.GetDistricts("Ankara").Data;
Console.WriteLine("Ankara ilçeleri: " + string.Join(", ", districts));

Console.WriteLine("== Devices");
var devices = services.GetRequiredService<IDeviceBusiness>();
// The device and every client call below use this configured address, so the device must be
// listening there; the spare's address is never contacted.
var deviceAddress = builder.Configuration["Example:DeviceAddress"];
var device = devices.Add(new DeviceViewModel { DeviceName = "GalmeRia TB-1", ClientAddress = deviceAddress, HardwareInfo = "ADS1115", StartType = TransmissionType.Linear, StopType = TransmissionType.Exponential, IsActive = true, LicenseDate = DateTime.Today.AddYears(1) }, session).Data;
var spare = devices.Add(new DeviceViewModel { DeviceName = "GalmeRia TB-2", ClientAddress = "http://127.0.0.1:5081", HardwareInfo = "ADS1115", IsActive = false, LicenseDate = DateTime.Today }, session).Data;
Console.WriteLine($"Eklendi: {device.DeviceName} ({device.Id}), {spare.DeviceName} ({spare.Id})");
Console.WriteLine("'TB-1' ile bulunan: " + string.Join(", ", devices.GetAllWithFilter(0, "TB-1").Data.Select(p => p.DeviceName)));
device.HardwareInfo = "ADS1115 rev.2";
// device is the model that Add returned, so it still carries the Id and Created that Update writes
// back with the new hardware info.
devices.Update(device, session);
Console.WriteLine("Güncellendi: " + devices.GetFromId(device.Id).Data.HardwareInfo);
Console.WriteLine("Silindi: " + devices.Remove(spare.Id, session).Data.DeviceName);
// After Remove, GetFromId finds nothing and reports IsSuccess false with "Data was not found.".
var removed = devices.GetFromId(spare.Id);
Console.WriteLine($"Silinen bulundu mu: {removed.IsSuccess} ({removed.Message})");
Console.WriteLine("Cihazlar: " + string.Join(", ", devices.GetAll(0).Data.Select(p => p.DeviceName)));

Console.WriteLine("== Patients");
var patients = services.GetRequiredService<IPatientBusiness>();
// First throws if Ankara's list lacks Çankaya, which ends the run here.
var patient = patients.Add(new PatientViewModel { IdentityNumber = "10000000146", FirstName = "Mehmet", LastName = "Demir", Gender = Genders.Male, MartialStatus = MartialStatuses.Married, Country = country, Province = "Ankara", District = districts.First(p => p == "Çankaya"), Email = "mehmet.demir@example.com" }, session).Data;
var other = patients.Add(new PatientViewModel { IdentityNumber = "20000000046", FirstName = "Zeynep", LastName = "Kaya", Gender = Genders.Female, Country = country, Province = "İzmir", District = "Bornova" }, session).Data;
Console.WriteLine($"Eklendi: {patient.FullName} ({patient.Id}), {other.FullName} ({other.Id})");
Console.WriteLine("'Dem' ile bulunan: " + string.Join(", ", patients.GetAllWithFilter(0, "Dem").Data.Select(p => p.FullName)));
patient.Problems = "Depresyon";
patients.Update(patient, session);
Console.WriteLine("Güncellendi: " + patients.GetFromId(patient.Id).Data.Problems);
Console.WriteLine("Hastalar: " + string.Join(", ", patients.GetAll(0).Data.Select(p => p.FullName)));

Console.WriteLine("== Treatment");
var treats = services.GetRequiredService<ITreatBusiness>();
// The voltage, gain, frequency, shape, electrode and duration set here are read back from treat by
// the tDCS and tACS requests below.
var treat = treats.Add(new TreatViewModel { PatientId = patient.Id, DeviceId = device.Id, TreatStatus = TreatStatuses.Started, TreatMode = TreatModes.Active, TreatType = TreatTypes.Tdcs, SignalType = SignalTypes.Anodal, ShapeType = ShapeTypes.Sine, ElectrodNumber = "1", Voltage = 1.5, Gain = 1, Frequency = 10, SessionDurationMin = 20 }, session).Data;
// TreaterName is not set on the model; the tests expect it to be the full name of the user whose
// Id is the session's LoginId.
Console.WriteLine($"Eklendi: {treat.Id}, tedavi eden {treats.GetFromId(treat.Id).Data.TreaterName}");
Console.WriteLine($"Hastanın aktif tedavisi: {treats.GetActiveTreat(patient.Id).Data?.Id}; cihazın aktif tedavisi: {treats.GetActiveDeviceTreat(device.Id).Data?.Id}");

Console.WriteLine("== Device");
var client = services.GetRequiredService<IGalmeRiaClient>();
var health = await client.Health(device.ClientAddress);
Console.WriteLine($"Sağlık: {health.HealthStatus} - {health.Message}");
var written = await client.Tdcs(device.ClientAddress, treat.Id, new TdcsWriteRequest { Voltage = treat.Voltage, ElectrodNumber = treat.ElectrodNumber, TimeMinute = treat.SessionDurationMin, StartType = device.StartType, StopType = device.StopType });
Console.WriteLine("tDCS: " + written.Message);
var read = await client.Read(device.ClientAddress);
Console.WriteLine($"Okuma: şiddet {read.Strength}, direnç {read.Resistance}, çalışıyor {read.ProcessStatus} - {read.Message}");
written = await client.Tacs(device.ClientAddress, treat.Id, new TacsWriteRequest { Gain = treat.Gain, Frequency = treat.Frequency, Shape = treat.ShapeType, ElectrodNumber = treat.ElectrodNumber, TimeMinute = treat.SessionDurationMin, StartType = device.StartType, StopType = device.StopType });
Console.WriteLine("tACS: " + written.Message);
Console.WriteLine($"Okuma: şiddet {(await client.Read(device.ClientAddress)).Strength}");
// The device is stopped before the record is set to Stopped, and the read after it shows the
// strength the device reports once stopped.
Console.WriteLine("Durduruldu: " + await client.Stop(device.ClientAddress));
Console.WriteLine($"Okuma: şiddet {(await client.Read(device.ClientAddress)).Strength}");
// ChangeStatus takes the e-mail string, not the session; once the status is Stopped, neither
// active-treatment lookup on the next line succeeds, as the tests also check.
Console.WriteLine("Tedavi durumu: " + treats.ChangeStatus(treat.Id, TreatStatuses.Stopped, session.Email).Data.TreatStatus);
Console.WriteLine($"Hastanın aktif tedavisi var mı: {treats.GetActiveTreat(patient.Id).IsSuccess}; cihazın: {treats.GetActiveDeviceTreat(device.Id).IsSuccess}");
// Lists at most 10 treatments of this patient, newest first; the tests check that order with a top
// of 2.
Console.WriteLine("Tedaviler: " + string.Join(", ", treats.GetAll(10, patient.Id).Data.Select(p => $"{p.PatientName} / {p.DeviceName} / {p.TreatStatus}")));

Console.WriteLine("== E-mail");
var sender = services.GetRequiredService<EmailSender>();
var summary = $"<p>Sayın {patient.FullName}, {treat.SessionDurationMin} dakikalık tDCS seansınız tamamlandı.</p>";
await sender.SendEmailAsync(patient.Email, "Seans özeti", summary);
var bytes = Encoding.UTF8.GetBytes($"Hasta: {patient.FullName}\nCihaz: {device.DeviceName}\nVoltaj: {treat.Voltage}\n");
// In the initializer, Headers must come before ContentType, because FormFile stores ContentType in
// its headers and has none until they are set.
var attachment = new FormFile(new MemoryStream(bytes), 0, bytes.Length, "file", "seans.txt") { Headers = new HeaderDictionary(), ContentType = "text/plain" };
await sender.SendEmailAsync(patient.Email, "Seans raporu", summary, new List<IFormFile> { attachment });
Console.WriteLine($"Gönderildi: {patient.Email} (özet, ve ek ile rapor)");

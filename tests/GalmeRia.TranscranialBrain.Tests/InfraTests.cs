/*
 * Exercises the device client and the email sender against real local servers. The device tests
 * start a device host on a free loopback port, then write tDCS and tACS commands, read the
 * strength back and stop it, or call a port with no listener to get the connection-failure
 * messages. The email test starts a mail server that saves each message as an .eml file in a temp
 * folder, points the sender at its port through configuration, and reads the saved message back.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using GalmeRia.TranscranialBrain.Common.Models.Driver.Requests;
using GalmeRia.TranscranialBrain.Data.Models.Enums;
using GalmeRia.TranscranialBrain.Infra.Driver;
using GalmeRia.TranscranialBrain.Infra.Email.Imp;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Diagnostics.HealthChecks;
using Newtonsoft.Json;
using Xunit;

namespace GalmeRia.TranscranialBrain.Tests
{
    public class InfraTests
    {
        [Fact]
        public async Task Device_IsWrittenReadAndStopped()
        {
            var address = $"http://127.0.0.1:{Wiring.FreePort()}";
            // Await using stops and disposes the host when the test ends, even if an assertion
            // fails.
            await using var device = GalmeRiaDevice.Create(new[] { "--urls", address });
            await device.StartAsync();
            // The client comes from the example's registration and takes the device address per
            // call rather than from configuration.
            var client = Wiring.Create().GetRequiredService<IGalmeRiaClient>();

            var health = await client.Health(address);
            Assert.Equal(HealthStatus.Healthy, health.HealthStatus);
            Assert.Equal("Cihaz ile başarılı bir şekilde bağlantı kuruldu.", health.Message);
            var written = await client.Tdcs(address, "treat-1", new TdcsWriteRequest { Voltage = 1.5, StartType = TransmissionType.Linear });
            Assert.Equal("Komut başarılı bir şekilde cihaza gönderildi.", written.Message);
            var read = await client.Read(address);
            Assert.Equal(HttpStatusCode.OK, read.StatusCode);
            Assert.Equal(1.5, read.Strength);
            // After a write, the device reports a running process and the strength equals the tDCS
            // voltage.
            Assert.True(read.ProcessStatus);
            var tacs = new TacsWriteRequest { Gain = 0.5, Frequency = 10, Shape = ShapeTypes.Square };
            // The shape enum must serialize as its name, not its number.
            Assert.Contains("\"Shape\":\"Square\"", JsonConvert.SerializeObject(tacs));
            Assert.Equal(HttpStatusCode.OK, (await client.Tacs(address, "treat-1", tacs)).StatusCode);
            // A later tACS write replaces the strength with its gain.
            Assert.Equal(0.5, (await client.Read(address)).Strength);

            Assert.True(await client.Stop(address));
            // Stopping resets the reported strength to zero.
            Assert.Equal(0, (await client.Read(address)).Strength);
        }

        [Fact]
        public async Task Device_WhereNothingListens_FailsToConnect()
        {
            // The port was free when chosen and nothing is started on it, so every call meets a
            // refused connection.
            var address = $"http://127.0.0.1:{Wiring.FreePort()}";
            var client = Wiring.Create().GetRequiredService<IGalmeRiaClient>();

            Assert.Equal("Cihaz bağlantısı başarısız.", (await client.Health(address)).Message);
            Assert.Equal("Cihaz bağlantısı başarısız.", (await client.Read(address)).Message);
            Assert.Equal("Cihaz bağlantısı başarısız.", (await client.Tdcs(address, "treat-1", new TdcsWriteRequest())).Message);
            // Stop reports the failure by returning false, not by throwing.
            Assert.False(await client.Stop(address));
        }

        [Fact]
        public async Task Email_ArrivesWithItsAttachment()
        {
            var port = Wiring.FreePort();
            var folder = Directory.CreateTempSubdirectory("galmeria-mail").FullName;
            // The server task is discarded rather than awaited, so it keeps running in the
            // background while the sender connects.
            _ = MailServer.Start(port, "klinik@galmeria.local", "klinik-sifre", folder);
            var sender = Wiring.Create(("MailSettings:Port", port.ToString())).GetRequiredService<EmailSender>();
            var bytes = Encoding.UTF8.GetBytes("Voltaj: 1.5");
            // Headers must be set before ContentType, because the FormFile ContentType setter
            // writes into Headers.
            var report = new FormFile(new MemoryStream(bytes), 0, bytes.Length, "file", "seans.txt") { Headers = new HeaderDictionary(), ContentType = "text/plain" };

            await sender.SendEmailAsync("hasta@example.com", "Seans raporu", "<p>Seansınız tamamlandı.</p>", new List<IFormFile> { report });

            // Single also asserts that exactly one message was saved.
            var message = File.ReadAllText(Directory.GetFiles(folder, "*.eml").Single());
            Assert.Contains("Subject: Seans raporu", message);
            Assert.Contains("To: hasta@example.com", message);
            Assert.Contains("filename=seans.txt", message);
        }
    }
}

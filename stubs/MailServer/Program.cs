// Stand-in for the clinic's SMTP server, not a real mail server: a small SMTP server on 127.0.0.1, built on the
// SmtpServer package, for EmailSender to talk to on machines that have no mail server. It offers STARTTLS with a
// self-signed certificate for "localhost" that it makes once and trusts in the current user's root store, accepts
// login only with the user and password it was started with, and writes each message it receives as a .eml file.
// Usage: dotnet run --project stubs/MailServer -- <port> <user> <password> <folder>
using System;
using System.Buffers;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using SmtpServer;
using SmtpServer.Authentication;
using SmtpServer.ComponentModel;
using SmtpServer.Protocol;
using SmtpServer.Storage;

var running = MailServer.Start(int.Parse(args[0]), args[1], args[2], args[3]);
Console.WriteLine($"SMTP stand-in listening on 127.0.0.1:{args[0]}, messages go to {Path.GetFullPath(args[3])}");
await running;

public static class MailServer
{
    private const string Subject = "CN=localhost, O=GalmeRia SMTP stand-in";

    /// <summary>Starts listening at once; the task ends when the server stops.</summary>
    public static Task Start(int port, string user, string password, string folder)
    {
        Directory.CreateDirectory(folder);
        var options = new SmtpServerOptionsBuilder()
            .ServerName("localhost")
            .Endpoint(b => b.Endpoint(new IPEndPoint(IPAddress.Loopback, port))
                .AuthenticationRequired(true)
                .AllowUnsecureAuthentication(false)
                .Certificate(TrustedCertificate()))
            .Build();
        var services = new ServiceProvider();
        services.Add(new DelegatingUserAuthenticator((u, p) => u == user && p == password));
        services.Add(new EmlStore(folder));
        return new SmtpServer.SmtpServer(options, services).StartAsync(CancellationToken.None);
    }

    private static X509Certificate2 TrustedCertificate()
    {
        // Kept in a file and reused, so that a second stand-in (the tests) leaves a running one's certificate trusted.
        var file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "galmeria-smtp-stand-in.pfx");
        if (File.Exists(file) && X509CertificateLoader.LoadPkcs12FromFile(file, null) is var saved && saved.NotAfter > DateTime.Now.AddDays(1))
        {
            return saved;
        }

        using var key = RSA.Create(2048);
        var request = new CertificateRequest(Subject, key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        var names = new SubjectAlternativeNameBuilder();
        names.AddDnsName("localhost");
        request.CertificateExtensions.Add(names.Build());
        using var certificate = request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(1));

        using var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
        store.Open(OpenFlags.ReadWrite);
        store.RemoveRange(store.Certificates.Find(X509FindType.FindBySubjectDistinguishedName, Subject, false));
        store.Add(X509CertificateLoader.LoadCertificate(certificate.RawData));
        File.WriteAllBytes(file, certificate.Export(X509ContentType.Pfx));
        return X509CertificateLoader.LoadPkcs12FromFile(file, null);
    }

    private class EmlStore(string folder) : MessageStore
    {
        public override async Task<SmtpResponse> SaveAsync(ISessionContext context, IMessageTransaction transaction, ReadOnlySequence<byte> buffer, CancellationToken cancellationToken)
        {
            var file = Path.Combine(folder, $"{DateTime.Now:yyyyMMdd-HHmmss-fff}-{Guid.NewGuid():N}.eml");
            await File.WriteAllBytesAsync(file, buffer.ToArray(), cancellationToken);
            return SmtpResponse.Ok;
        }
    }
}

/*
 * Builds the example app's service registration for tests. Each Create call reads
 * appsettings.json, lets the caller override single keys, and points the connection string at a
 * new SQLite file whose schema is created up front. FreePort supplies unused loopback ports for
 * in-process servers, and Session builds a session context with a fixed email.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using GalmeRia.TranscranialBrain.Common.SessionOperations;
using GalmeRia.TranscranialBrain.Data.DataContext;
using GalmeRia.TranscranialBrain.Example;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace GalmeRia.TranscranialBrain.Tests
{
    /// <summary>The example's registration over its appsettings.json, on a fresh SQLite database.</summary>
    internal static class Wiring
    {
        public static IServiceProvider Create(params (string Key, string Value)[] settings)
        {
            // A new file per call keeps every test's data separate.
            var database = Path.Combine(Path.GetTempPath(), $"galmeria-{Guid.NewGuid():N}.db");
            var configuration = new ConfigurationBuilder()
                .AddJsonFile("appsettings.json")
                .AddInMemoryCollection(settings.Append(("ConnectionStrings:TranscranialBrain", $"Data Source={database};Pooling=False"))
                    .Select(p => new KeyValuePair<string, string>(p.Item1, p.Item2)))
                .Build();
            // Services come from a scope so that scoped ones, such as the database context, can be
            // resolved.
            var services = Startup.ConfigureServices(new ServiceCollection(), configuration).BuildServiceProvider().CreateScope().ServiceProvider;
            // EnsureCreated builds the tables straight from the model, without migrations.
            services.GetRequiredService<TranscranialBrainContext>().Database.EnsureCreated();
            return services;
        }

        public static SessionContext Session(string loginId = null) => new SessionContext { LoginId = loginId, Email = "doktor@galmeria.local" };

        public static int FreePort()
        {
            // Port 0 makes the OS pick a free ephemeral port, which is read back and released by
            // stopping the listener.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}

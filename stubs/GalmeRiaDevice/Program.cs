// Stand-in for a GalmeRia transcranial stimulation device, not the device: a minimal REST API with the routes that
// GalmeRiaClient calls, for machines that have no device. It keeps one stimulation session in memory (its strength
// and when it ends) and answers reads from it; its electrodes are a plain fixed load.
// Usage: dotnet run --project stubs/GalmeRiaDevice -- --urls http://127.0.0.1:5080
using System;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Diagnostics.HealthChecks;

GalmeRiaDevice.Create(args).Run();

public static class GalmeRiaDevice
{
    private const double ElectrodeLoad = 1000;
    private static readonly string[] Transmissions = { "Direct", "Linear", "Exponential" };
    private static readonly string[] Shapes = { "Sine", "Square", "Triangle" };
    private static readonly JsonSerializerOptions AsWritten = new JsonSerializerOptions();

    public static WebApplication Create(string[] args)
    {
        var app = WebApplication.CreateBuilder(args).Build();
        var session = new Session();

        app.MapGet("/health", () => Results.Json(HealthStatus.Healthy, AsWritten));
        app.MapPost("/api/Device/TDCS_Write", (HttpRequest request) => session.Start(request.Query, "Voltage"));
        app.MapPost("/api/Device/TACS_Write", (HttpRequest request) => session.Start(request.Query, "Gain"));
        app.MapGet("/api/Device/Ads1115_CalculateResult", () => session.Read());
        app.MapDelete("/api/Device/TXCS_Stop", () => session.Stop());
        return app;
    }

    private class Session
    {
        private double _strength;
        private DateTime _end = DateTime.MinValue;

        public IResult Start(IQueryCollection query, string strengthName)
        {
            bool Number(string name, out double value) => double.TryParse(query[name], NumberStyles.Float, CultureInfo.InvariantCulture, out value);
            bool OneOf(string name, string[] values) => values.Contains((string)query[name]);

            var tacs = strengthName == "Gain";
            if (!Number(strengthName, out var strength) || !Number("TimeMinute", out var minutes) || !Number("ExponantialPower", out _)
                || string.IsNullOrEmpty(query["ElectrodNumber"]) || !OneOf("StartType", Transmissions) || !OneOf("StopType", Transmissions)
                || (tacs && (!Number("Frequency", out _) || !OneOf("Shape", Shapes))))
            {
                return Results.BadRequest();
            }

            lock (this)
            {
                _strength = strength;
                _end = DateTime.Now.AddMinutes(minutes);
            }
            return Results.Ok();
        }

        public IResult Read()
        {
            lock (this)
            {
                var running = DateTime.Now < _end;
                return Results.Json(new { Strength = running ? _strength : 0, Resistance = ElectrodeLoad, ProcessStatus = running, LastReadTime = DateTime.Now }, AsWritten);
            }
        }

        public IResult Stop()
        {
            lock (this)
            {
                _end = DateTime.MinValue;
            }
            return Results.Ok();
        }
    }
}

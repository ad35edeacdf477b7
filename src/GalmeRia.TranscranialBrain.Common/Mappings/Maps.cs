using AutoMapper;
using GalmeRia.TranscranialBrain.Common.Models.Driver.Response;
using GalmeRia.TranscranialBrain.Common.Models.View;
using GalmeRia.TranscranialBrain.Data.Models;
using GalmeRia.TranscranialBrain.Data.Models.Enums;
using Microsoft.Extensions.Diagnostics.HealthChecks;
using RestSharp;
using System.Net;

namespace GalmeRia.TranscranialBrain.Common.Mappings
{
    public class Maps : Profile
    {
        private const string SPLITTER = "\n";
        public Maps()
        {
            CreateMap<Users, UserViewModel>().ReverseMap();

            CreateMap<Device, DeviceViewModel>().ReverseMap();

            // When a navigation is not loaded, TreaterName and PatientName become a single space
            // and DeviceName null.
            CreateMap<Treat, TreatViewModel>().AfterMap((s, d) =>
            {
                d.TreaterName = s.Treater?.FirstName + " " + s.Treater?.LastName;
                d.DeviceName = s.Device?.DeviceName;
                d.PatientName = s.Patient?.FirstName + " " + s.Patient?.LastName;
            }).ReverseMap();

            CreateMap<Patient, PatientViewModel>().ReverseMap();


            // The message depends only on the status code. Anything but 200, such as 201 or 500,
            // reads as a failed connection.
            CreateMap<IRestResponse, TxcsResponseModel>().ConvertUsing((s, d) =>
            {
                d = new TxcsResponseModel
                {
                    StatusCode = s.StatusCode
                };
                if (d.StatusCode == HttpStatusCode.OK)
                {
                    d.Message = "Komut başarılı bir şekilde cihaza gönderildi.";
                }
                else
                {
                    d.Message = "Cihaz bağlantısı başarısız.";
                }

                return d;
            });

            // On 200 the deserialised body becomes the result, keeping its readings; only
            // StatusCode and Message are overwritten.
            CreateMap<IRestResponse<ReadResponseModel>, ReadResponseModel>().ConvertUsing((s, d) =>
            {
                d = new ReadResponseModel
                {
                    StatusCode = s.StatusCode
                };
                if (d.StatusCode == HttpStatusCode.OK)
                {
                    d = s.Data;
                    d.StatusCode = s.StatusCode;
                    d.Message = "Cihaz 'dan başarılı bir şekilde veriler okundu.";
                }
                else
                {
                    d.Message = "Cihaz bağlantısı başarısız.";
                }

                return d;
            });

            // HealthStatus is copied even on failure. When no body was read it is the enum
            // default, Unhealthy.
            CreateMap<IRestResponse<HealthStatus>, HealthResponseModel>().ConvertUsing((s, d) =>
            {
                d = new HealthResponseModel
                {
                    StatusCode = s.StatusCode,
                    HealthStatus = s.Data
                };
                if (d.StatusCode == HttpStatusCode.OK)
                {
                    d.Message = "Cihaz ile başarılı bir şekilde bağlantı kuruldu.";
                }
                else
                {
                    d.Message = "Cihaz bağlantısı başarısız.";
                }

                return d;
            });
        }
    }
}

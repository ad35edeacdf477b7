/*
 * Talks to a device's HTTP API through RestSharp, creating a new client for each call with a 5000
 * ms timeout against the supplied address. Health and Read fetch data with GET. Stop sends a
 * DELETE and reports success only for HTTP 200. Tacs and Tdcs each add their own query parameters
 * and then hand off to SendCommand, which appends the shared parameters, posts the request and
 * maps the raw response through AutoMapper. When AppSettings has an Endpoint, it is sent as a
 * per-job StopUrl that points back at this application.
 */
using System.Net;
using System.Threading.Tasks;
using AutoMapper;
using GalmeRia.TranscranialBrain.Common.Models.Driver.Requests;
using GalmeRia.TranscranialBrain.Common.Models.Driver.Response;
using GalmeRia.TranscranialBrain.Common.Settings;
using Microsoft.Extensions.Options;
using RestSharp;

namespace GalmeRia.TranscranialBrain.Infra.Driver.Imp
{
    public class GalmeRiaClient : IGalmeRiaClient
    {
        /// <summary>
        /// Formatted with the configured endpoint and the job id, so endpoint E and job 42 give
        /// "E/api/DeviceComm/42".
        /// </summary>
        private const string StopUrlPattern = "{0}/api/DeviceComm/{1}";
        private readonly IOptions<AppSettings> _appSettings;
        private readonly IMapper _mapper;

        public GalmeRiaClient(IOptions<AppSettings> appSettings, IMapper mapper)
        {
            _appSettings = appSettings;
            _mapper = mapper;
        }

        public async Task<HealthResponseModel> Health(string clientAddress)
        {
            RestClient client = new RestClient(clientAddress) { Timeout = 5000 };
            RestRequest restRequest = new RestRequest("health", Method.GET);
            // The body is deserialized as a HealthStatus, and the whole response, not just its
            // data, is passed to the mapper.
            var result = await client.ExecuteAsync<Microsoft.Extensions.Diagnostics.HealthChecks.HealthStatus>(restRequest);
            return _mapper.Map<HealthResponseModel>(result);
        }

        public async Task<ReadResponseModel> Read(string clientAddress)
        {
            RestClient client = new RestClient(clientAddress) { Timeout = 5000 };
            RestRequest restRequest = new RestRequest("/api/Device/Ads1115_CalculateResult", Method.GET);
            var result = await client.ExecuteAsync<ReadResponseModel>(restRequest);
            return _mapper.Map<ReadResponseModel>(result);
        }

        public async Task<bool> Stop(string clientAddress)
        {
            RestClient client = new RestClient(clientAddress) { Timeout = 5000 };
            RestRequest request = new RestRequest("/api/Device/TXCS_Stop", Method.DELETE);
            var result = await client.ExecuteAsync(request);
            // Any status other than 200 gives false instead of an exception.
            return result.StatusCode == HttpStatusCode.OK;
        }

        public async Task<TxcsResponseModel> Tacs(string clientAddress, string jobId, TacsWriteRequest request)
        {
            IRestClient client = new RestClient(clientAddress) { Timeout = 5000 };
            RestRequest restRequest = new RestRequest("/api/Device/TACS_Write", Method.POST);
            restRequest.AddQueryParameter("Frequency", request.Frequency.ToString());
            // ToString follows the current culture, which may write a decimal comma. Swapping it
            // for a period and turning off encoding sends 1.5 rather than 1,5.
            restRequest.AddQueryParameter("Gain", request.Gain.ToString().Replace(",","."), false);
            restRequest.AddQueryParameter("Shape", request.Shape.ToString());
            return await SendCommand(jobId, client, restRequest, request);
        }

        public async Task<TxcsResponseModel> Tdcs(string clientAddress, string jobId, TdcsWriteRequest request)
        {
            IRestClient client = new RestClient(clientAddress) { Timeout = 5000 };
            RestRequest restRequest = new RestRequest("/api/Device/TDCS_Write", Method.POST);
            restRequest.AddQueryParameter("Voltage", request.Voltage.ToString().Replace(",","."), false);
            return await SendCommand(jobId, client, restRequest, request);
        }

        private async Task<TxcsResponseModel> SendCommand(string jobId, IRestClient client, RestRequest restRequest, BaseRequest request)
        {
            // Runs after the caller has added its mode-specific parameters, so the executed
            // request carries both those and these common values.
            restRequest.AddQueryParameter("ElectrodNumber", request.ElectrodNumber);
            restRequest.AddQueryParameter("ExponantialPower", request.ExponantialPower.ToString().Replace(",", "."), false);
            restRequest.AddQueryParameter("StartType", request.StartType.ToString());
            restRequest.AddQueryParameter("StopType", request.StopType.ToString());
            restRequest.AddQueryParameter("TimeMinute", request.TimeMinute.ToString());
            // If no endpoint is configured, the StopUrl parameter is left out entirely.
            if (!string.IsNullOrEmpty(_appSettings.Value.Endpoint))
            {
                restRequest.AddQueryParameter("StopUrl", string.Format(StopUrlPattern, _appSettings.Value.Endpoint, jobId));
            }
            var result = await client.ExecuteAsync(restRequest);
            return _mapper.Map<TxcsResponseModel>(result);
        }

    }
}

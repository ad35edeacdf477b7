/*
 * Declares the calls the application makes to a device at a given client address: a health check,
 * a result read, starting a tACS or tDCS run under a job id, and stopping a run.
 */
using System.Threading.Tasks;
using GalmeRia.TranscranialBrain.Common.Models.Driver.Requests;
using GalmeRia.TranscranialBrain.Common.Models.Driver.Response;

namespace GalmeRia.TranscranialBrain.Infra.Driver
{
    public interface IGalmeRiaClient
    {
        Task<HealthResponseModel> Health(string clientAddress);
        Task<ReadResponseModel> Read(string clientAddress);
        Task<TxcsResponseModel> Tacs(string clientAddress, string jobId, TacsWriteRequest request);
        Task<TxcsResponseModel> Tdcs(string clientAddress, string jobId, TdcsWriteRequest request);
        Task<bool> Stop(string clientAddress);
    }
}

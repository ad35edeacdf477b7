/*
 * Declares the device operations of the business layer. It covers capped listing with or without a
 * filter string, lookup by string id, and add, update and remove calls that take the caller's
 * session context. Each result is wrapped in a Result.
 */
using GalmeRia.TranscranialBrain.Common.Models.View;

using GalmeRia.TranscranialBrain.Common.Models.Result.Imp;
using GalmeRia.TranscranialBrain.Common.SessionOperations;

using System.Collections.Generic;

namespace GalmeRia.TranscranialBrain.Business
{
    public interface IDeviceBusiness
    {
        Result<List<DeviceViewModel>> GetAll(int top);
        Result<List<DeviceViewModel>> GetAllWithFilter(int top, string filter);

        Result<DeviceViewModel> GetFromId(string id);

        Result<DeviceViewModel> Add(DeviceViewModel model, ISessionContext user);
        Result<DeviceViewModel> Update(DeviceViewModel model, ISessionContext user);
        Result<DeviceViewModel> Remove(string id, ISessionContext sessionContext);
    }
}

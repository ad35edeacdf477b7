/*
 * Adds a text search and Remove to the shared base. Remove loads the row by id first, so an
 * unknown id gives the not-found failure and leaves the store untouched. A row that is found is
 * removed, saved and returned mapped.
 */
using AutoMapper;
using GalmeRia.TranscranialBrain.Common.Models.View;
using GalmeRia.TranscranialBrain.Common.Models.Result.Imp;
using GalmeRia.TranscranialBrain.Data.Models;
using GalmeRia.TranscranialBrain.Data.Repositories;
using GalmeRia.TranscranialBrain.Common.SessionOperations;

using System.Collections.Generic;

namespace GalmeRia.TranscranialBrain.Business.Imp
{
    public class DeviceBusiness : BaseBusiness<Device, DeviceViewModel>, IDeviceBusiness
    {
        public DeviceBusiness(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper, unitOfWork.DeviceRepository)
        {
        }

        public override Result<List<DeviceViewModel>> GetAllWithFilter(int top, string filter)
        {
            // A null or empty filter matches every device; otherwise "TB-1" hits a name and
            // ":5081" an address, as the tests check.
            return GetAllWhere(top, p => string.IsNullOrEmpty(filter) || p.DeviceName.Contains(filter) || p.ClientAddress.Contains(filter) || p.HardwareInfo.Contains(filter));
        }

        public Result<DeviceViewModel> Remove(string id, ISessionContext sessionContext)
        {
            var data = _repository.Get(id);
            if (data != null)
            {
                _repository.Remove(data);
                _unitOfWork.Save();
                return new Result<DeviceViewModel>(true, "", _mapper.Map<DeviceViewModel>(data));
            }

            return new Result<DeviceViewModel>(false, "Data was not found.");
        }
    }
}

using AutoMapper;
using GalmeRia.TranscranialBrain.Common.Models.View;
using GalmeRia.TranscranialBrain.Common.Models.Result.Imp;
using GalmeRia.TranscranialBrain.Data.Models;
using GalmeRia.TranscranialBrain.Data.Repositories;
using GalmeRia.TranscranialBrain.Common.SessionOperations;

using System;
using System.Linq;
using System.Collections.Generic;

namespace GalmeRia.TranscranialBrain.Business.Imp
{
    public class DeviceBusiness : IDeviceBusiness
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;

        public DeviceBusiness(IUnitOfWork unitOfWork, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        public Result<List<DeviceViewModel>> GetAll(int top)
        {
            return GetAllWithFilter(top, null);
        }

        public Result<List<DeviceViewModel>> GetAllWithFilter(int top, string filter)
        {
            var result = _unitOfWork.DeviceRepository.GetAll(top, p => string.IsNullOrEmpty(filter) || p.DeviceName.Contains(filter) || p.ClientAddress.Contains(filter) || p.HardwareInfo.Contains(filter), p => p.OrderByDescending(o => o.Created)).ToList();
            if (result != null)
            {
                return new Result<List<DeviceViewModel>>(true, "", _mapper.Map<List<DeviceViewModel>>(result));
            }

            return new Result<List<DeviceViewModel>>(false, "Data was not found.");
        }

        public Result<DeviceViewModel> GetFromId(string id)
        {
            var result = _unitOfWork.DeviceRepository.Get(id);
            if (result != null)
            {
                return new Result<DeviceViewModel>(true, "", _mapper.Map<DeviceViewModel>(result));
            }

            return new Result<DeviceViewModel>(false, "Data was not found.");
        }

        public Result<DeviceViewModel> Add(DeviceViewModel model, ISessionContext user)
        {
            var now = DateTime.Now;

            var data = _mapper.Map<Device>(model);
            data.Created = now;
            data.CreatedBy = user.Email;
            data.Updated = now;
            data.UpdatedBy = user.Email;

            _unitOfWork.DeviceRepository.Add(data);
            _unitOfWork.Save();
            _unitOfWork.DeviceRepository.EntityStateChange(data, Microsoft.EntityFrameworkCore.EntityState.Detached);

            return new Result<DeviceViewModel>(true, "", _mapper.Map<DeviceViewModel>(data));
        }

        public Result<DeviceViewModel> Update(DeviceViewModel model, ISessionContext user)
        {
            var data = _mapper.Map<Device>(model);
            data.Updated = DateTime.Now;
            data.UpdatedBy = user.Email;

            _unitOfWork.DeviceRepository.Update(data);
            _unitOfWork.Save();
            _unitOfWork.DeviceRepository.EntityStateChange(data, Microsoft.EntityFrameworkCore.EntityState.Detached);

            return new Result<DeviceViewModel>(true, "", _mapper.Map<DeviceViewModel>(data));
        }

        public Result<DeviceViewModel> Remove(string id, ISessionContext sessionContext)
        {
            var data = _unitOfWork.DeviceRepository.Get(id);
            if (data != null)
            {
                _unitOfWork.DeviceRepository.Remove(data);
                _unitOfWork.Save();
                return new Result<DeviceViewModel>(true, "", _mapper.Map<DeviceViewModel>(data));
            }

            return new Result<DeviceViewModel>(false, "Data was not found.");
        }
    }
}

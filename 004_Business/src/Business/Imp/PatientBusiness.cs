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
    public class PatientBusiness : IPatientBusiness
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;

        public PatientBusiness(IUnitOfWork unitOfWork, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        public Result<List<PatientViewModel>> GetAll(int top)
        {
            return GetAllWithFilter(top, null);
        }

        public Result<List<PatientViewModel>> GetAllWithFilter(int top, string filter)
        {
            var result = _unitOfWork.PatientRepository.GetAll(top, p => string.IsNullOrEmpty(filter) || p.IdentityNumber.Contains(filter) || p.FirstName.Contains(filter) || p.LastName.Contains(filter), p => p.OrderByDescending(o => o.Created)).ToList();
            if (result != null)
            {
                return new Result<List<PatientViewModel>>(true, "", _mapper.Map<List<PatientViewModel>>(result));
            }

            return new Result<List<PatientViewModel>>(false, "Data was not found.");
        }

        public Result<PatientViewModel> GetFromId(string id)
        {
            var result = _unitOfWork.PatientRepository.Get(id);
            if (result != null)
            {
                return new Result<PatientViewModel>(true, "", _mapper.Map<PatientViewModel>(result));
            }

            return new Result<PatientViewModel>(false, "Data was not found.");
        }

        public Result<PatientViewModel> Add(PatientViewModel model, ISessionContext user)
        {
            var now = DateTime.Now;

            var data = _mapper.Map<Patient>(model);
            data.Created = now;
            data.CreatedBy = user.Email;
            data.Updated = now;
            data.UpdatedBy = user.Email;

            _unitOfWork.PatientRepository.Add(data);
            _unitOfWork.Save();
            _unitOfWork.PatientRepository.EntityStateChange(data, Microsoft.EntityFrameworkCore.EntityState.Detached);

            return new Result<PatientViewModel>(true, "", _mapper.Map<PatientViewModel>(data));
        }

        public Result<PatientViewModel> Update(PatientViewModel model, ISessionContext user)
        {
            var data = _mapper.Map<Patient>(model);
            data.Updated = DateTime.Now;
            data.UpdatedBy = user.Email;

            _unitOfWork.PatientRepository.Update(data);
            _unitOfWork.Save();
            _unitOfWork.PatientRepository.EntityStateChange(data, Microsoft.EntityFrameworkCore.EntityState.Detached);

            return new Result<PatientViewModel>(true, "", _mapper.Map<PatientViewModel>(data));
        }
    }
}

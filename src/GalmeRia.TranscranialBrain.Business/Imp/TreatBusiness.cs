/*
 * Implements the treatment calls over the unit of work's treatment repository, mapping between
 * Treat entities and TreatViewModel with AutoMapper. Reads load the treater, patient and device
 * navigations. Writes stamp audit fields, save through the unit of work, then detach the entity
 * before mapping it back. A missing entity comes back as a Result with success false and "Data was
 * not found."
 */
using AutoMapper;
using GalmeRia.TranscranialBrain.Common.Models.View;
using GalmeRia.TranscranialBrain.Common.Models.Result.Imp;
using GalmeRia.TranscranialBrain.Data.Models;
using GalmeRia.TranscranialBrain.Data.Models.Enums;
using GalmeRia.TranscranialBrain.Data.Repositories;
using GalmeRia.TranscranialBrain.Common.SessionOperations;

using System;
using System.Linq;
using System.Collections.Generic;

namespace GalmeRia.TranscranialBrain.Business.Imp
{
    public class TreatBusiness : ITreatBusiness
    {
        /// <summary>
        /// Comma-separated navigation names passed as includeProperties on every repository read in
        /// this class, so mapped view models carry treater, patient and device data.
        /// </summary>
        private const string IncludeSet = "Treater,Patient,Device";

        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;

        public TreatBusiness(IUnitOfWork unitOfWork, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        public Result<List<TreatViewModel>> GetAll(int top, string patinetId)
        {
            // A null or empty patinetId makes the predicate true for every row, so treatments of
            // all patients are listed. top is passed straight to the repository.
            var data = _unitOfWork.TreatRepository.GetAll(top, p => string.IsNullOrEmpty(patinetId) || p.PatientId == patinetId, includeProperties: IncludeSet, orderBy: p => p.OrderByDescending(o => o.Created));

            // Sorts again by Created descending in memory and materializes the list. With no
            // matches, the empty list is mapped and returned with success true.
            var result = data.OrderByDescending(p => p.Created).ToList();

            if (result != null)
            {
                return new Result<List<TreatViewModel>>(true, "", _mapper.Map<List<TreatViewModel>>(result));
            }

            return new Result<List<TreatViewModel>>(false, "Data was not found.");
        }

        public Result<TreatViewModel> GetActiveDeviceTreat(string deviceId)
        {
            // A null or empty deviceId skips the query and falls through to the not-found result.
            if (!string.IsNullOrEmpty(deviceId))
            {
                // Only a treatment whose status is Started counts as active for the device.
                var result = _unitOfWork.TreatRepository.GetFirstOrDefault(p => p.DeviceId == deviceId && p.TreatStatus == TreatStatuses.Started, includeProperties: IncludeSet);
                if (result != null)
                {
                    return new Result<TreatViewModel>(true, "", _mapper.Map<TreatViewModel>(result));
                }
            }

            return new Result<TreatViewModel>(false, "Data was not found.");
        }

        public Result<TreatViewModel> GetActiveTreat(string patinetId)
        {
            if (!string.IsNullOrEmpty(patinetId))
            {
                // Same as the device lookup, but matched on PatientId; a null or empty id returns
                // not-found without querying.
                var result = _unitOfWork.TreatRepository.GetFirstOrDefault(p => p.PatientId == patinetId && p.TreatStatus == TreatStatuses.Started, includeProperties: IncludeSet);
                if (result != null)
                {
                    return new Result<TreatViewModel>(true, "", _mapper.Map<TreatViewModel>(result));
                }
            }

            return new Result<TreatViewModel>(false, "Data was not found.");
        }

        public Result<TreatViewModel> GetFromId(string id)
        {
            var result = _unitOfWork.TreatRepository.Get(id, IncludeSet);
            if (result != null)
            {
                return new Result<TreatViewModel>(true, "", _mapper.Map<TreatViewModel>(result));
            }

            return new Result<TreatViewModel>(false, "Data was not found.");
        }

        public Result<TreatViewModel> Add(TreatViewModel model, ISessionContext user)
        {
            // One timestamp is taken so Created and Updated are identical on a new record.
            var now = DateTime.Now;

            var data = _mapper.Map<Treat>(model);
            // The treater is set to the logged-in user, overriding any TreaterId mapped from the
            // model.
            data.TreaterId = user.LoginId;

            data.Created = now;
            data.CreatedBy = user.Email;
            data.Updated = now;
            data.UpdatedBy = user.Email;

            _unitOfWork.TreatRepository.Add(data);
            _unitOfWork.Save();
            // After Save, the context stops tracking this instance, so a later Update can attach
            // another instance with the same key.
            _unitOfWork.TreatRepository.EntityStateChange(data, Microsoft.EntityFrameworkCore.EntityState.Detached);

            return new Result<TreatViewModel>(true, "", _mapper.Map<TreatViewModel>(data));
        }

        public Result<TreatViewModel> Update(TreatViewModel model, ISessionContext user)
        {
            // The entity is rebuilt from the model rather than reloaded. Created, CreatedBy and
            // TreaterId are whatever the mapping produced; only Updated and UpdatedBy are set
            // here.
            var data = _mapper.Map<Treat>(model);
            data.Updated = DateTime.Now;
            data.UpdatedBy = user.Email;

            _unitOfWork.TreatRepository.Update(data);
            _unitOfWork.Save();
            _unitOfWork.TreatRepository.EntityStateChange(data, Microsoft.EntityFrameworkCore.EntityState.Detached);

            return new Result<TreatViewModel>(true, "", _mapper.Map<TreatViewModel>(data));
        }

        public Result<TreatViewModel> ChangeStatus(string id, TreatStatuses treatStatuses, string user)
        {
            var now = DateTime.Now;

            // Unlike Update, this loads the stored entity first, so only status and audit fields
            // change. An unknown id returns before any write.
            var data = _unitOfWork.TreatRepository.Get(id, includeProperties: IncludeSet);
            if (data == null)
            {
                return new Result<TreatViewModel>(false, "Data was not found.");
            }

            data.TreatStatus = treatStatuses;
            data.Updated = now;
            // Takes the raw user string as given, not a session email.
            data.UpdatedBy = user;

            _unitOfWork.TreatRepository.Update(data);
            _unitOfWork.Save();
            _unitOfWork.TreatRepository.EntityStateChange(data, Microsoft.EntityFrameworkCore.EntityState.Detached);

            return new Result<TreatViewModel>(true, "", _mapper.Map<TreatViewModel>(data));
        }

    }
}

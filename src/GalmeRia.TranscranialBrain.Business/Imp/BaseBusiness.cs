/*
 * A subclass passes its repository to the constructor and supplies GetAllWithFilter, which turns a
 * text filter into a predicate for GetAllWhere. Every public method wraps its answer in a Result,
 * and GetFromId fails with "Data was not found." for an unknown id. Add and Update map the model
 * to a new entity, stamp the session e-mail and the time, and pass it to the repository. They then
 * call Save on the unit of work and detach the entity before mapping it back.
 */
using AutoMapper;
using GalmeRia.TranscranialBrain.Common.Models.Result.Imp;
using GalmeRia.TranscranialBrain.Data.Models;
using GalmeRia.TranscranialBrain.Data.Repositories;
using GalmeRia.TranscranialBrain.Common.SessionOperations;

using System;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;

namespace GalmeRia.TranscranialBrain.Business.Imp
{
    /// <summary>
    /// Lists, reads, adds and updates the entities of one repository of the unit of work, newest first, stamping their dates.
    /// </summary>
    public abstract class BaseBusiness<TEntity, TModel> where TEntity : BaseEntityStringWithDate, new() where TModel : class, new()
    {
        protected readonly IUnitOfWork _unitOfWork;
        protected readonly IMapper _mapper;
        protected readonly IRepositoryBase<TEntity> _repository;

        protected BaseBusiness(IUnitOfWork unitOfWork, IMapper mapper, IRepositoryBase<TEntity> repository)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
            _repository = repository;
        }

        public Result<List<TModel>> GetAll(int top)
        {
            // A top of 0 passes through unchanged; the tests expect GetAll(0) to list every row
            // and GetAll(1) only the newest.
            return GetAllWithFilter(top, null);
        }

        public abstract Result<List<TModel>> GetAllWithFilter(int top, string filter);

        protected Result<List<TModel>> GetAllWhere(int top, Expression<Func<TEntity, bool>> filter)
        {
            // Sorting on Created descending means that, of two devices added in turn, the second
            // is listed first.
            var result = _repository.GetAll(top, filter, p => p.OrderByDescending(o => o.Created)).ToList();
            if (result != null)
            {
                return new Result<List<TModel>>(true, "", _mapper.Map<List<TModel>>(result));
            }

            return new Result<List<TModel>>(false, "Data was not found.");
        }

        public Result<TModel> GetFromId(string id)
        {
            var result = _repository.Get(id);
            if (result != null)
            {
                return new Result<TModel>(true, "", _mapper.Map<TModel>(result));
            }

            return new Result<TModel>(false, "Data was not found.");
        }

        public Result<TModel> Add(TModel model, ISessionContext user)
        {
            // One timestamp serves both fields, so a new record has Created equal to Updated.
            var now = DateTime.Now;

            var data = _mapper.Map<TEntity>(model);
            data.Created = now;
            data.CreatedBy = user.Email;
            data.Updated = now;
            data.UpdatedBy = user.Email;

            _repository.Add(data);
            _unitOfWork.Save();
            // Marking the saved instance Detached stops the context tracking it, so a later Update
            // that hands in a new instance with the same Id is not met by this tracked copy.
            _repository.EntityStateChange(data, Microsoft.EntityFrameworkCore.EntityState.Detached);

            return new Result<TModel>(true, "", _mapper.Map<TModel>(data));
        }

        public Result<TModel> Update(TModel model, ISessionContext user)
        {
            // The entity is built from the model alone, not loaded from the store, so the model
            // must carry the Id and every value to keep; the tests pass the model that Add
            // returned.
            var data = _mapper.Map<TEntity>(model);
            data.Updated = DateTime.Now;
            data.UpdatedBy = user.Email;

            _repository.Update(data);
            _unitOfWork.Save();
            _repository.EntityStateChange(data, Microsoft.EntityFrameworkCore.EntityState.Detached);

            return new Result<TModel>(true, "", _mapper.Map<TModel>(data));
        }
    }
}

/*
 * Reads every user through the unit of work's user repository and maps the entities to
 * UserViewModel with AutoMapper. The list is returned wrapped in a Result.
 */
using AutoMapper;
using GalmeRia.TranscranialBrain.Common.Models.View;
using GalmeRia.TranscranialBrain.Common.Models.Result.Imp;
using GalmeRia.TranscranialBrain.Data.Repositories;

using System.Linq;
using System.Collections.Generic;

namespace GalmeRia.TranscranialBrain.Business.Imp
{
    public class UserBusiness : IUserBusiness
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;

        public UserBusiness(IUnitOfWork unitOfWork, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        public Result<List<UserViewModel>> GetAll()
        {
            // No top or filter is passed here. An empty store gives an empty list, which is mapped
            // and returned with success true.
            var result = _unitOfWork.UserRepository.GetAll().ToList();
            if (result != null)
            {
                return new Result<List<UserViewModel>>(true, "", _mapper.Map<List<UserViewModel>>(result));
            }

            return new Result<List<UserViewModel>>(false, "Data was not found.");
        }

    }
}

/*
 * Adds only a text search to the shared base, matching the filter inside the identity number,
 * first name or last name, with null or empty matching all. For example, "Dem" finds Demir and
 * "200000" finds identity number 20000000046.
 */
using AutoMapper;
using GalmeRia.TranscranialBrain.Common.Models.View;
using GalmeRia.TranscranialBrain.Common.Models.Result.Imp;
using GalmeRia.TranscranialBrain.Data.Models;
using GalmeRia.TranscranialBrain.Data.Repositories;

using System.Collections.Generic;

namespace GalmeRia.TranscranialBrain.Business.Imp
{
    public class PatientBusiness : BaseBusiness<Patient, PatientViewModel>, IPatientBusiness
    {
        public PatientBusiness(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper, unitOfWork.PatientRepository)
        {
        }

        public override Result<List<PatientViewModel>> GetAllWithFilter(int top, string filter)
        {
            return GetAllWhere(top, p => string.IsNullOrEmpty(filter) || p.IdentityNumber.Contains(filter) || p.FirstName.Contains(filter) || p.LastName.Contains(filter));
        }
    }
}

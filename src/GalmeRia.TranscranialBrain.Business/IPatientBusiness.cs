/*
 * Declares the patient operations of the business layer. It covers capped listing, filtered
 * listing, lookup by string id, and add and update calls that take the session context. It has no
 * remove call.
 */
using GalmeRia.TranscranialBrain.Common.Models.View;

using GalmeRia.TranscranialBrain.Common.Models.Result.Imp;
using GalmeRia.TranscranialBrain.Common.SessionOperations;

using System.Collections.Generic;

namespace GalmeRia.TranscranialBrain.Business
{
    public interface IPatientBusiness
    {
        Result<List<PatientViewModel>> GetAll(int top);
        Result<List<PatientViewModel>> GetAllWithFilter(int top, string filter);

        Result<PatientViewModel> GetFromId(string id);

        Result<PatientViewModel> Add(PatientViewModel model, ISessionContext user);
        Result<PatientViewModel> Update(PatientViewModel model, ISessionContext user);
    }
}

/*
 * Declares the treatment operations. It covers listing for a patient, finding the started
 * treatment of a patient or device, lookup by id, add and update with the session context, and a
 * status change.
 */
using GalmeRia.TranscranialBrain.Common.Models.View;

using GalmeRia.TranscranialBrain.Common.Models.Result.Imp;
using GalmeRia.TranscranialBrain.Common.SessionOperations;

using System.Collections.Generic;
using GalmeRia.TranscranialBrain.Data.Models.Enums;

namespace GalmeRia.TranscranialBrain.Business
{
    public interface ITreatBusiness
    {
        Result<List<TreatViewModel>> GetAll(int top, string patinetId);
        Result<TreatViewModel> GetActiveTreat(string patinetId);
        Result<TreatViewModel> GetActiveDeviceTreat(string deviceId);
        Result<TreatViewModel> GetFromId(string id);

        Result<TreatViewModel> Add(TreatViewModel model, ISessionContext user);
        Result<TreatViewModel> Update(TreatViewModel model, ISessionContext user);
        /// <summary>
        /// Unlike Add and Update, the acting user arrives as a plain string, which the
        /// implementation stores as UpdatedBy.
        /// </summary>
        Result<TreatViewModel> ChangeStatus(string id, TreatStatuses treatStatuses, string user);
    }
}

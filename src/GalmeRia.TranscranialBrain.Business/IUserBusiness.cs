/*
 * Declares the single business call that lists users, wrapped in a Result.
 */
using GalmeRia.TranscranialBrain.Common.Models.View;
using GalmeRia.TranscranialBrain.Common.Models.Result.Imp;

using System.Collections.Generic;

namespace GalmeRia.TranscranialBrain.Business
{       
    public interface IUserBusiness
    {
        Result<List<UserViewModel>> GetAll();
    }
}

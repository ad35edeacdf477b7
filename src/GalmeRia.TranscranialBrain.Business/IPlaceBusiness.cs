/*
 * Declares cascading place lookups: all countries, then provinces of a country, then districts of
 * a province, each as strings.
 */
using GalmeRia.TranscranialBrain.Common.Models.Result.Imp;
using System.Collections.Generic;

namespace GalmeRia.TranscranialBrain.Business
{
    public interface IPlaceBusiness
    {
        Result<List<string>> GetCountries();
        Result<List<string>> GetProvinces(string country);
        Result<List<string>> GetDistricts(string province);
    }
}

/*
 * Answers country, province and district lookups from a nested map of country to province to
 * district list. The map is read once from the embedded resource Places.json when the class is
 * first used. Each answer is a new list copied from the map. GetProvinces and GetDistricts fail
 * with "Data was not found." for a null, empty or unknown name.
 */
using GalmeRia.TranscranialBrain.Common.Models.Result.Imp;

using System.Linq;
using System.Collections.Generic;
using System.Text.Json;

namespace GalmeRia.TranscranialBrain.Business.Imp
{
    public class PlaceBusiness : IPlaceBusiness
    {
        private static readonly Dictionary<string, Dictionary<string, List<string>>> Places = Load();

        private static Dictionary<string, Dictionary<string, List<string>>> Load()
        {
            using var stream = typeof(PlaceBusiness).Assembly.GetManifestResourceStream("Places.json");
            return JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, List<string>>>>(stream);
        }

        public Result<List<string>> GetCountries()
        {
            return new Result<List<string>>(true, "", Places.Keys.ToList());
        }

        public Result<List<string>> GetProvinces(string country)
        {
            if (!string.IsNullOrEmpty(country) && Places.TryGetValue(country, out var provinces))
            {
                return new Result<List<string>>(true, "", provinces.Keys.ToList());
            }

            return new Result<List<string>>(false, "Data was not found.");
        }

        public Result<List<string>> GetDistricts(string province)
        {
            // Districts are searched by province name across all countries and the first match in
            // the map's enumeration is taken, so "Ankara" gives its list and "Atlantis" fails.
            var districts = string.IsNullOrEmpty(province) ? null : Places.Values.Where(p => p.ContainsKey(province)).Select(p => p[province]).FirstOrDefault();
            if (districts != null)
            {
                return new Result<List<string>>(true, "", districts.ToList());
            }

            return new Result<List<string>>(false, "Data was not found.");
        }
    }
}

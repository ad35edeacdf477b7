/*
 * Gives Patient the generic repository's query and change methods over the injected context,
 * adding nothing of its own.
 */
using GalmeRia.TranscranialBrain.Data.DataContext;
using GalmeRia.TranscranialBrain.Data.Models;

namespace GalmeRia.TranscranialBrain.Data.Repositories.Imp
{
    public class PatientRepository : Repository<Patient>, IPatientRepository
    {
        public PatientRepository(TranscranialBrainContext context) : base(context)
        {
        }
    }
}

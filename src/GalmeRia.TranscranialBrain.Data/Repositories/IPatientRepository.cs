/*
 * Repository for Patient rows, adding nothing to IRepositoryBase<Patient>.
 */
using GalmeRia.TranscranialBrain.Data.Models;

namespace GalmeRia.TranscranialBrain.Data.Repositories
{
    public interface IPatientRepository : IRepositoryBase<Patient>
    {
    }
}

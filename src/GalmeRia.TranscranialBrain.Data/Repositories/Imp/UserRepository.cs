/*
 * Gives Users the generic repository's query and change methods over the injected context, adding
 * nothing.
 */
using GalmeRia.TranscranialBrain.Data.DataContext;
using GalmeRia.TranscranialBrain.Data.Models;

namespace GalmeRia.TranscranialBrain.Data.Repositories.Imp
{
    public class UserRepository : Repository<Users>, IUserRepository
    {
        public UserRepository(TranscranialBrainContext context) : base(context)
        {
        }
    }
}

/*
 * Identity and role data for the logged-in user, exposed through ISessionContext. IsAdmin is
 * nullable, so callers must handle an unset state, and Roles starts null.
 */
using System.Collections.Generic;

namespace GalmeRia.TranscranialBrain.Common.SessionOperations
{
    public class SessionContext : ISessionContext
    {
        public string LoginId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public List<string> Roles { get; set; }
        public bool? IsAdmin { get; set; }
    }
}

/*
 * Extends the Identity user with first and last names.
 */
using Microsoft.AspNetCore.Identity;
using System.ComponentModel.DataAnnotations;

namespace GalmeRia.TranscranialBrain.Data.Models
{
    public class Users : IdentityUser
    {
        [MaxLength(100)]
        public string FirstName { get; set; }

        [MaxLength(100)]
        public string LastName { get; set; }
        public override string ToString()
        {
            // Empty FirstName returns UserName; FirstName "Ada" with a null LastName gives "Ada "
            // with a trailing space.
            if (string.IsNullOrEmpty(FirstName)) { return UserName; }            
            return FirstName+" "+LastName;
        }
    }
}

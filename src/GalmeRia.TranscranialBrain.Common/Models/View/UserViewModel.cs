/*
 * Form and list model for an application user: Id, user name, first and last name, email and
 * phone.
 */
using System.ComponentModel.DataAnnotations;

namespace GalmeRia.TranscranialBrain.Common.Models.View
{
    public class UserViewModel 
    {
        [Display(Name = "Kullanıcı No")]
        public string Id { get; set; }
        [Display(Name = "Kullanıcı Adı")]
        public string UserName { get; set; }
        [Display(Name = "Adı")]
        public string FirstName { get; set; }
        [Display(Name = "Soyadı")]
        public string LastName { get; set; }
        /// <summary>
        /// Read-only concatenation with a space; a null part becomes empty.
        /// </summary>
        [Display(Name = "Tam Adı")]
        public string FullName { get { return FirstName + " " + LastName; } }
        [Display(Name = "Email")]
        public string Email { get; set; }
        [Display(Name = "Telefon")]
        public string PhoneNumber { get; set; }
    }
}

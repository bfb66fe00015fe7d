/*
 * Holds the posted login credentials. Both are required, so an empty value fails validation.
 */
using System.ComponentModel.DataAnnotations;

namespace Talbera.Web.Models.Login
{
    public class LoginViewModel
    {
        [Required]
        public string Login { get; set; }

        [Required]
        public string Password { get; set; }
    }
}

/*
 * Registration and account entity, looked up by UserName. Its validation attributes drive the
 * registration form, and the Remote rule calls HomeController.CheckUserName while the name is
 * typed. Password, Question and Answer are compared as stored strings by the login and recovery
 * lookups.
 */
using System.Web;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace OnlineShoping.Models
{
    public class User
    {
        [DataType(DataType.EmailAddress,ErrorMessage="This must be a valid email address")]
        [Required(ErrorMessage="Email Address is required")]
        public string Email { get; set; }

        [Required(ErrorMessage = "Password is required")]
        public string Password { get; set; }

        /// <summary>
        /// Has no validation attribute because the Register action assigns it; Login sends "Admin"
        /// to the admin area.
        /// </summary>
        public string Category { get; set; }

        [Required(ErrorMessage="First Name is required")]
        public string FirstName { get;set; }

        [Required(ErrorMessage = "Last Name is required")]
        public string LastName { get; set; }

        [Required(ErrorMessage = "Question is required")]
        public string Question {get;set;}

        [Required(ErrorMessage = "Answer is required")]
        public string Answer { get; set; }

        /// <summary>
        /// Holds the app-relative path of the saved upload, which Register sets from the file
        /// rather than from a form field.
        /// </summary>
        [Required(ErrorMessage = "Picture is required")]
        public string Picture { get; set; }

        [Required(ErrorMessage="User Name is required")]
        [Remote("CheckUserName", "Home", ErrorMessage = "User Name already exists")]
        public string UserName { get; set; }
    }
}

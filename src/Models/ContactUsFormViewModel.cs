/*
 * Holds the contact form fields bound from the post. Its data annotations feed the controller's
 * ModelState check, so every string field except Message must be supplied, and Email must look
 * like an address.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;
using Umbraco.Core.Models.PublishedContent;

namespace SollaTor.Models
{
    public class ContactUsFormViewModel
    {
        [Required(ErrorMessage = "Please enter your name")]
        public string FirstName { get; set; }
        [Required(ErrorMessage = "Please enter your last name")]
        public string LastName { get; set; }
        [Required(ErrorMessage = "Please enter your email")]
        [EmailAddress(ErrorMessage = "Email does not exsist")]
        public string Email { get; set; }
        [Required(ErrorMessage = "Please enter your phone number")]
        public string Phone { get; set; }
        [Required]
        public string RequestType { get; set; }
        [Required(ErrorMessage = "Please enter what you would be interested in")]
        public string Subject { get; set; }
        /// <summary>
        /// Message has no validation, so it may be left empty. In the mail body a null value adds
        /// nothing after its label.
        /// </summary>
        public string Message { get; set; }
        public bool SentEmail { get; set; }
        public IPublishedContent Content { get; set; }
    }
}

/*
 * Handles the contact form posted from an Umbraco page. Model binding validates the fields, and
 * valid input is HTML-encoded into an HTML email body. The email goes over SMTP to a recipient
 * read from app settings. A TempData flag is then set before redirecting back to the page. A
 * separate GET action sets the same flag without sending anything.
 */
using SollaTor.Models;
using System;
using System.Configuration;
using System.Net.Mail;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using Umbraco.Web.Mvc;

namespace SollaTor.Controllers
{
    public class ContactController : SurfaceController
    {
        // GET: Contact
        public ActionResult Index()
        {
            return View();
        }

        [HttpPost]
        public async Task<ActionResult> ContactNewsletter(ContactUsFormViewModel model)
        {
            // Invalid input re-renders the current page so the validation messages show, and no
            // mail is sent.
            if (!ModelState.IsValid)
                return CurrentUmbracoPage();


            using SmtpClient smtp = new SmtpClient();
            smtp.Host = "mail.contact-site.example";
            smtp.Credentials = new System.Net.NetworkCredential("SMTP_USERNAME", "SMTP_PASSWORD");
            smtp.Port = 587;


            using MailMessage msg = new MailMessage();

            var builder = new StringBuilder();

            builder.Append("<b>Date: </b>" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "<br/>");
            // Every user field is HTML-encoded because the body is sent as HTML. Inside the mailto
            // href, the email uses attribute encoding instead.
            builder.Append("<b>Name: </b>" + HttpUtility.HtmlEncode(model.FirstName) + " " + HttpUtility.HtmlEncode(model.LastName) + "<br/>");
            builder.Append("<b>Email: </b><a href=\"mailto:" + HttpUtility.HtmlAttributeEncode(model.Email) + "\">" + HttpUtility.HtmlEncode(model.Email) + "</a><br/>");
            builder.Append("<b>Phone: </b>" + HttpUtility.HtmlEncode(model.Phone) + "<br/>");
            builder.Append("<b>Request Type: </b>" + HttpUtility.HtmlEncode(model.RequestType) + "<br/>");
            builder.Append("<b>Interests: </b>" + HttpUtility.HtmlEncode(model.Subject) + "<br/>");
            builder.Append("<b>Message: </b>" + HttpUtility.HtmlEncode(model.Message) + "<br/>");


            // The recipient comes from the ContactRecipient app setting, which must hold a valid
            // address for Add to succeed.
            msg.To.Add(ConfigurationManager.AppSettings["ContactRecipient"]);
            msg.From = new MailAddress("sender@mailer.example");
            msg.Subject = "New Contact";
            msg.IsBodyHtml = true;
            msg.Body = builder.ToString();
            await smtp.SendMailAsync(msg);

            // TempData survives the redirect for one read, so the page rendered after this
            // post-redirect-get can show a confirmation.
            TempData["NewsletterSubscribe"] = true;

            return RedirectToCurrentUmbracoPage();
        }

        [HttpGet]
        public void ChangeValueForView()
        {
            TempData["NewsletterSubscribe"] = true;
        }
    }
}

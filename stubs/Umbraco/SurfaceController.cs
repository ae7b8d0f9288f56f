// Stand-in for Umbraco 8's SurfaceController, which no registry serves here. The current page is
// Index of the same controller, the page that holds the form.
using System.Web.Mvc;

namespace Umbraco.Web.Mvc
{
    public abstract class SurfaceController : Controller
    {
        protected ActionResult CurrentUmbracoPage()
        {
            return View("Index");
        }

        protected ActionResult RedirectToCurrentUmbracoPage()
        {
            return RedirectToAction("Index");
        }
    }
}

using System.Web;
using System.Web.Mvc;

namespace MvcDeveloper.Controllers
{
    /// <summary>
    /// Shows the help topics.
    /// </summary>
    public class HelpController : Controller
    {
        /// <summary>
        /// Shows a page that names the help topic and links to its address.
        /// </summary>
        /// <param name="topic">
        /// The help topic.
        /// </param>
        /// <returns>
        /// The help topic's page.
        /// </returns>
        public ActionResult Show(string topic)
        {
            string url = Url.Action("Show", "Help", new { topic = topic });

            return Content(string.Format(
                "<html><body><h1>{0}</h1><a href=\"{1}\">{1}</a></body></html>",
                HttpUtility.HtmlEncode(topic),
                HttpUtility.HtmlEncode(url)), "text/html");
        }
    }
}

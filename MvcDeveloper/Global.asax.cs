using MvcDeveloper.Infrastructure.Routing;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace MvcDeveloper
{
    /// <summary>
    /// The back end's application.
    /// </summary>
    public class MvcApplication : HttpApplication
    {
        /// <summary>
        /// Registers the help route when the application starts.
        /// </summary>
        protected void Application_Start()
        {
            RouteTable.Routes.Add(new HelpRoute(
                "/Help/Show/{topic}",
                "~/LegacyContent/{filename}.html",
                new MvcRouteHandler()));
        }
    }
}

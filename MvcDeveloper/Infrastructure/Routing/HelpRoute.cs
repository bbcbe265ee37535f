using System;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Routing;

namespace MvcDeveloper.Infrastructure.Routing
{
    /// <summary>
    /// Routes the MVC and the legacy help addresses to one help topic, and makes its MVC address.
    /// </summary>
    public class HelpRoute : RouteBase
    {
        /// <summary>
        /// The MVC URL pattern and the controller, action and topic parameter that it names.
        /// </summary>
        private readonly string _mvcUrl, _controller, _action, _topic;

        /// <summary>
        /// The MVC and the legacy request path patterns, the parameter's value in their first group.
        /// </summary>
        private readonly Regex _mvcPattern, _legacyPattern;

        /// <summary>
        /// The handler of the matched requests.
        /// </summary>
        private readonly IRouteHandler _routeHandler;

        /// <summary>
        /// Initializes a new instance of the <see cref="HelpRoute"/> class.
        /// </summary>
        /// <param name="mvcUrl">
        /// The MVC URL pattern, such as "/Help/Show/{topic}".
        /// </param>
        /// <param name="legacyUrl">
        /// The legacy URL pattern with one parameter, such as "~/LegacyContent/{filename}.html".
        /// </param>
        /// <param name="routeHandler">
        /// The handler of the matched requests.
        /// </param>
        public HelpRoute(string mvcUrl, string legacyUrl, IRouteHandler routeHandler)
        {
            string[] segments = mvcUrl.Trim('/').Split('/');

            _mvcUrl = mvcUrl;
            _controller = segments[0];
            _action = segments[1];
            _topic = segments[2].Trim('{', '}');
            _mvcPattern = CreatePattern(mvcUrl);
            _legacyPattern = CreatePattern(legacyUrl);
            _routeHandler = routeHandler;
        }

        /// <summary>
        /// Gets the route data of a request for the MVC or the legacy address.
        /// </summary>
        /// <param name="httpContext">
        /// The HTTP request's context.
        /// </param>
        /// <returns>
        /// The route data, or null when the request fits neither pattern.
        /// </returns>
        public override RouteData GetRouteData(HttpContextBase httpContext)
        {
            string path = httpContext.Request.AppRelativeCurrentExecutionFilePath;
            Match match = _mvcPattern.Match(path);

            if (!match.Success)
            {
                match = _legacyPattern.Match(path);
            }

            if (!match.Success)
            {
                return null;
            }

            RouteData routeData = new RouteData(this, _routeHandler);
            routeData.Values.Add("controller", _controller);
            routeData.Values.Add("action", _action);
            routeData.Values.Add(_topic, match.Groups[1].Value);

            return routeData;
        }

        /// <summary>
        /// Gets the MVC address of a help topic.
        /// </summary>
        /// <param name="requestContext">
        /// The request's context.
        /// </param>
        /// <param name="values">
        /// The route values: controller, action and topic.
        /// </param>
        /// <returns>
        /// The MVC address, or null when the values are not for a help topic.
        /// </returns>
        public override VirtualPathData GetVirtualPath(RequestContext requestContext, RouteValueDictionary values)
        {
            object topic;

            if (!_controller.Equals(values["controller"] as string, StringComparison.OrdinalIgnoreCase)
                || !_action.Equals(values["action"] as string, StringComparison.OrdinalIgnoreCase)
                || !values.TryGetValue(_topic, out topic))
            {
                return null;
            }

            return new VirtualPathData(this, _mvcUrl.Replace("{" + _topic + "}", Convert.ToString(topic)));
        }

        /// <summary>
        /// Creates the case-insensitive pattern of the application relative paths of a URL pattern.
        /// </summary>
        private static Regex CreatePattern(string url)
        {
            string pattern = Regex.Escape("~/" + url.TrimStart('~', '/'));

            return new Regex("^" + Regex.Replace(pattern, @"\\\{\w+}", "([^/]+)") + "$", RegexOptions.IgnoreCase);
        }
    }
}

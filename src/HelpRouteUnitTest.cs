using Microsoft.VisualStudio.TestTools.UnitTesting;
using MvcDeveloper.Infrastructure.Routing;
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace MvcDeveloper.UnitTests
{
    [TestClass]
    public class HelpRouteUnitTest
    {
        /// <summary>
        /// The <see cref="HelpRoute"/> instance reference.
        /// </summary>
        private HelpRoute _helpRoute = null;

        /// <summary>
        /// Initializes <see cref="HelpRoute"/> instance.
        /// </summary>
        [TestInitialize]
        public void Initialize_HelpRoute()
        {
            // Both the MVC pattern and the legacy .html pattern go to one route, so each test
            // checks that the two address forms agree.
            _helpRoute = new HelpRoute(
                "/Help/Show/{topic}",
                "~/LegacyContent/{filename}.html",
                new MvcRouteHandler());
        }

        /// <summary>
        /// Cleanup the allocated and initialized instance.
        /// </summary>
        [TestCleanup]
        public void Cleanup_HelpRoute()
        {
            _helpRoute = null;
        }

        /// <summary>
        /// Test <see cref="HelpRoute"/> GetRouteData operation.
        /// </summary>
        [TestMethod]
        public void GetRouteData_RequestWithLegacyUrl_ReturnValidRouteData()
        {
            // The legacy file name "RouteBase" must come back as the topic value, giving the same
            // MVC address as the next test.
            HttpContextBase httpContextBase = GetFakeHttpContext("~/LegacyContent/RouteBase.html");

            RouteData routeData = _helpRoute.GetRouteData(httpContextBase);

            // Assert
            Assert.IsNotNull(routeData);
            // Case-insensitive because the route values come from the request path, whose casing
            // need not match the expected text.
            Assert.IsTrue(StringComparer.InvariantCultureIgnoreCase.Compare("/Help/Show/RouteBase", routeData.Values.GenerateMvcUrl("topic")) == 0);
        }

        /// <summary>
        /// Test <see cref="HelpRoute"/> GetRouteData operation.
        /// </summary>
        [TestMethod]
        public void GetRouteData_RequestWithMvcUrl_ReturnValidRouteData()
        {
            HttpContextBase httpContextBase = GetFakeHttpContext("~/Help/Show/RouteBase");

            RouteData routeData = _helpRoute.GetRouteData(httpContextBase);

            // Assert
            Assert.IsNotNull(routeData);
            Assert.IsTrue(StringComparer.InvariantCultureIgnoreCase.Compare("/Help/Show/RouteBase", routeData.Values.GenerateMvcUrl("topic")) == 0);
        }

        /// <summary>
        /// Test <see cref="HelpRoute"/> GetRouteData operation with paths that fit neither pattern.
        /// </summary>
        [TestMethod]
        public void GetRouteData_RequestWithOtherUrl_ReturnNull()
        {
            Assert.IsNull(_helpRoute.GetRouteData(GetFakeHttpContext("~/LegacyContent/")));
            Assert.IsNull(_helpRoute.GetRouteData(GetFakeHttpContext("~/Other/Page")));
        }

        /// <summary>
        /// Test <see cref="HelpRoute"/> GetVirtualPath operation.
        /// </summary>
        [TestMethod]
        public void GetVirtualPath_RequestWithMvcUrl_ReturnValidVirtualPathData()
        {
            // An empty RouteData means no ambient values, so the address is built from routeValues
            // alone.
            RequestContext requestContext = new RequestContext(GetFakeHttpContext("~/Help/Show/RouteBase"), new RouteData());

            RouteValueDictionary routeValues = new RouteValueDictionary();
            routeValues.Add("controller", "Help");
            routeValues.Add("action", "Show");
            routeValues.Add("topic", "RouteBase");

            VirtualPathData virtualPathData = _helpRoute.GetVirtualPath(requestContext, routeValues);

            // Assert
            Assert.IsNotNull(virtualPathData);
            // Exact, case-sensitive match: generation uses the supplied values verbatim, and the
            // leading "/" shows the "~" form is not returned.
            Assert.AreEqual<string>("/Help/Show/RouteBase", virtualPathData.VirtualPath);
        }

        /// <summary>
        /// Test <see cref="HelpRoute"/> GetVirtualPath operation with values for another controller.
        /// </summary>
        [TestMethod]
        public void GetVirtualPath_ValuesForOtherController_ReturnNull()
        {
            RequestContext requestContext = new RequestContext(GetFakeHttpContext(), new RouteData());

            Assert.IsNull(_helpRoute.GetVirtualPath(requestContext, new RouteValueDictionary(new { controller = "Home", action = "Show", topic = "RouteBase" })));
        }

        /// <summary>
        /// Gets the fake <see cref="HttpContextBase"/> instance.
        /// </summary>
        /// <param name="url">
        /// The application relative request URL.
        /// </param>
        /// <param name="httpMethod">
        /// The HTTP method of the request.
        /// </param>
        /// <returns>
        /// The fake <see cref="HttpContextBase"/> instance.
        /// </returns>
        private HttpContextBase GetFakeHttpContext(string url = null, string httpMethod = "GET")
        {
            // The route reads only AppRelativeCurrentExecutionFilePath and HttpMethod here; any
            // other request member left unset on the stub returns its default value.
            System.Web.Fakes.StubHttpRequestBase request = new System.Web.Fakes.StubHttpRequestBase()
            {
                AppRelativeCurrentExecutionFilePathGet = () => url,
                HttpMethodGet = () => httpMethod
            };

            // Identity path modifier, so GetVirtualPath output is compared without any
            // cookieless-session or app-path rewriting.
            System.Web.Fakes.StubHttpResponseBase response = new System.Web.Fakes.StubHttpResponseBase()
            {
                ApplyAppPathModifierString = (str) => str
            };

            HttpContextBase httpContext = new System.Web.Fakes.StubHttpContextBase()
            {
                RequestGet = () => request,
                ResponseGet = () => response
            };

            return httpContext;
        }
    }
}

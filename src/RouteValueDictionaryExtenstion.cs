using System.Text;
using System.Web.Routing;

namespace MvcDeveloper.UnitTests
{
    /// <summary>
    /// Generates the ASP.NET MVC URL from the <see cref="RouteValueDictionary"/> object.
    /// </summary>
    public static class RouteValueDictionaryExtenstion
    {
        /// <summary>
        /// Generates the ASP.NET MVC URL from the <see cref="RouteValueDictionary"/> object.
        /// </summary>
        /// <param name="values">
        /// The <see cref="RouteValueDictionary"/> object instance.
        /// </param>
        /// <param name="urlParameters">
        /// The routing parameters.
        /// </param>
        /// <returns>
        /// Generated ASP.NET MVC route string URL.
        /// </returns>
        public static string GenerateMvcUrl(this RouteValueDictionary values, params string[] urlParameters)
        {
            StringBuilder urlBuilder = new StringBuilder();

            // Returns empty only when both keys are missing; if just one is present, the indexer
            // below returns null for the other, which is written as an empty segment.
            if (!values.ContainsKey("controller") && !values.ContainsKey("action"))
            {
                return string.Empty;
            }

            urlBuilder.AppendFormat("/{0}/{1}", values["controller"], values["action"]);

            // Parameters are appended in the order given, not dictionary order, and names with no
            // route value are skipped, so "topic" yields "/Help/Show/RouteBase".
            foreach (string parameter in urlParameters)
            {
                if (values.ContainsKey(parameter))
                {
                    urlBuilder.AppendFormat("/{0}", values[parameter]);
                }
            }

            return urlBuilder.ToString();
        }
    }
}

// Stand-in for the System.Web stubs that Visual Studio's Fakes generator writes, which no
// package registry serves. Each stub has only the delegates the unit tests set; a member whose
// delegate is left unset returns its default value.
namespace System.Web.Fakes
{
    /// <summary>
    /// Stub of <see cref="HttpRequestBase"/>.
    /// </summary>
    public class StubHttpRequestBase : HttpRequestBase
    {
        /// <summary>
        /// Backs <see cref="AppRelativeCurrentExecutionFilePath"/>.
        /// </summary>
        public Func<string> AppRelativeCurrentExecutionFilePathGet { get; set; }

        /// <summary>
        /// Backs <see cref="HttpMethod"/>.
        /// </summary>
        public Func<string> HttpMethodGet { get; set; }

        /// <inheritdoc/>
        public override string AppRelativeCurrentExecutionFilePath
        {
            get { return AppRelativeCurrentExecutionFilePathGet?.Invoke(); }
        }

        /// <inheritdoc/>
        public override string HttpMethod
        {
            get { return HttpMethodGet?.Invoke(); }
        }
    }

    /// <summary>
    /// Stub of <see cref="HttpResponseBase"/>.
    /// </summary>
    public class StubHttpResponseBase : HttpResponseBase
    {
        /// <summary>
        /// Backs <see cref="ApplyAppPathModifier"/>.
        /// </summary>
        public Func<string, string> ApplyAppPathModifierString { get; set; }

        /// <inheritdoc/>
        public override string ApplyAppPathModifier(string virtualPath)
        {
            return ApplyAppPathModifierString?.Invoke(virtualPath);
        }
    }

    /// <summary>
    /// Stub of <see cref="HttpContextBase"/>.
    /// </summary>
    public class StubHttpContextBase : HttpContextBase
    {
        /// <summary>
        /// Backs <see cref="Request"/>.
        /// </summary>
        public Func<HttpRequestBase> RequestGet { get; set; }

        /// <summary>
        /// Backs <see cref="Response"/>.
        /// </summary>
        public Func<HttpResponseBase> ResponseGet { get; set; }

        /// <inheritdoc/>
        public override HttpRequestBase Request
        {
            get { return RequestGet?.Invoke(); }
        }

        /// <inheritdoc/>
        public override HttpResponseBase Response
        {
            get { return ResponseGet?.Invoke(); }
        }
    }
}

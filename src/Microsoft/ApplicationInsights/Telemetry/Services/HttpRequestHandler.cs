/*
 * Builds and sends form-encoded POST requests to the collector.
 * ConvertToDataCollectionServerFormat produces the body, FireHttpPostRequest writes it into a new
 * request, and GetResponse completes the exchange and disposes the response. Requests come from
 * WebRequest.Create unless a subclass passes another factory.
 */
namespace Microsoft.ApplicationInsights.Telemetry.Services
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Web;

    internal partial class HttpRequestHandler : IHttpRequestHandler
    {
        private const string SessionDataPrefix = "sessionData=";
        private const string WebRequestContentType = "application/x-www-form-urlencoded";
        private readonly Func<Uri, WebRequest> _webRequestCreator;

        public HttpRequestHandler()
            : this(WebRequest.Create)
        {
        }

        protected HttpRequestHandler(Func<Uri, WebRequest> webRequestCreator)
        {
            _webRequestCreator = webRequestCreator;
        }

        public string ConvertToDataCollectionServerFormat(string webRequestData)
        {
            // The payload is URL-encoded behind the field name, so "a b&c" becomes
            // "sessionData=a+b%26c". Null gives just "sessionData=".
            return SessionDataPrefix + (webRequestData != null ? HttpUtility.UrlEncode(webRequestData) : string.Empty);
        }

        public WebRequest FireHttpPostRequest(Uri collectorUri, string webRequestBody, string authorizationHeader)
        {
            var webRequest = _webRequestCreator(collectorUri);
            webRequest.Method = "POST";

            webRequest.Headers[HttpRequestHeader.Authorization] = authorizationHeader;
            webRequest.ContentType = WebRequestContentType;
            webRequest.Proxy = WebRequest.DefaultWebProxy;

            byte[] payLoadByteArray = Encoding.UTF8.GetBytes(webRequestBody);
            // ContentLength is the UTF-8 byte count, not the character count, and is set before
            // the request stream is opened.
            webRequest.ContentLength = payLoadByteArray.Length;

            using (Stream webRequestStream = webRequest.GetRequestStream())
            {
                webRequestStream.Write(payLoadByteArray, 0, payLoadByteArray.Length);
            }

            return webRequest;
        }

        public void GetResponse(WebRequest webRequest)
        {
            // For HTTP requests an error status comes out of GetResponse as a WebException, which
            // the caller's retry logic sees.
            using (WebResponse webResponse = webRequest.GetResponse())
            {
                var response = webResponse as HttpWebResponse;
                if (Logger.Instance.IsInformationTracingOn && response != null)
                {
                    Logger.Instance.TraceInformation(
                        "HttpStatusCode = {0}, HttpResponse = {1}", (int)response.StatusCode, response.StatusDescription);
                }
            }
        }
    }
}

/*
 * Declares three HTTP operations: posting a string body with an authorization header to a
 * collector URI, converting request data into the collection server format, and reading the
 * response of the returned WebRequest.
 */
using System;
using System.Net;

namespace Microsoft.ApplicationInsights.Telemetry.Services
{
    internal interface IHttpRequestHandler
    {
        WebRequest FireHttpPostRequest(Uri collectorUri, string webRequestBody, string authorizationHeader);
        string ConvertToDataCollectionServerFormat(string webRequestData);
        void GetResponse(WebRequest webRequest);
    }
}

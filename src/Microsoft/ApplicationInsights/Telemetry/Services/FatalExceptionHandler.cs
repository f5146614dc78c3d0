/*
 * Classifies upload exceptions by HTTP status code, with one rule set for whether to retry and
 * another for whether to keep uploading files. Only a WebException with a ProtocolError status and
 * a response is judged by its status code. Every other exception, such as a timeout or a
 * name-resolution failure, counts as not fatal, except the exact InvalidOperationException type
 * for continuing uploads. The retry set includes every code of the continue-upload set.
 */
namespace Microsoft.ApplicationInsights.Telemetry.Services
{
    using System;
    using System.Net;

    /// <summary>
    /// Determines whether a given exception qualifies as a fatal error not to retry a telemetry upload.
    /// </summary>
    internal static class FatalExceptionHandler
    {
        /// <summary>
        /// Determines whether a network exception is a fatal error.
        /// </summary>
        /// <param name="exception">The exception being handled.</param>
        /// <returns><c>true</c> if fatal.</returns>
        public static bool IsFatalNetworkException(Exception exception)
        {
            // A null exception returns false, since the cast to WebException yields null.
            return IsFatal(exception, IsFatalStatusCodeForRetry);
        }

        public static bool IsFatalForContinuingFileUpload(Exception exception)
        {
            // Matches only the exact InvalidOperationException type, not derived types. This is
            // the type NetworkActionRetryer throws when no network is available. A null exception
            // throws NullReferenceException from GetType.
            return exception.GetType() == typeof(InvalidOperationException) || IsFatal(exception, IsFatalStatusCodeForContinueUpload);
        }

        private static bool IsFatal(Exception exception, Func<HttpStatusCode, bool> isFatalStatusCode)
        {
            var webException = exception as WebException;
            if (webException != null && webException.Status == WebExceptionStatus.ProtocolError && webException.Response != null)
            {
                // The response of a ProtocolError is treated as an HttpWebResponse to read its
                // status code.
                var response = (HttpWebResponse)webException.Response;
                return isFatalStatusCode(response.StatusCode);
            }

            return false;
        }

        /// <summary>
        /// These codes stop further file uploads. Codes outside this list, such as 500 or 503,
        /// return false.
        /// </summary>
        private static bool IsFatalStatusCodeForContinueUpload(HttpStatusCode statusCode)
        {
            switch (statusCode)
            {
                case HttpStatusCode.Unauthorized:
                case HttpStatusCode.NotFound:
                case HttpStatusCode.MethodNotAllowed:
                case HttpStatusCode.ProxyAuthenticationRequired:
                case HttpStatusCode.NotImplemented:
                case HttpStatusCode.BadGateway:
                case HttpStatusCode.HttpVersionNotSupported:
                    return true;
            }

            return false;
        }

        private static bool IsFatalStatusCodeForRetry(HttpStatusCode statusCode)
        {
            switch (statusCode)
            {
                case HttpStatusCode.BadRequest:
                case HttpStatusCode.Forbidden:
                case HttpStatusCode.NotAcceptable:
                case HttpStatusCode.LengthRequired:
                case HttpStatusCode.RequestEntityTooLarge:
                case HttpStatusCode.UnsupportedMediaType:
                case HttpStatusCode.ExpectationFailed:
                    return true;
            }

            // For example, 400 is fatal for retry but not for continuing uploads, while 401 is
            // fatal for both.
            return IsFatalStatusCodeForContinueUpload(statusCode);
        }
    }
}

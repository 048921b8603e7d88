namespace ALRITRA.Frameworks.Core.Domain {
    /// <summary>
    /// A set of common response codes for services.
    /// Will be automatically converted between client and server.
    /// </summary>
    /// <remarks>Note that clients have to explicitly link their code to this assebly for the discovery to work.</remarks>
    /// <example> var success = CommonResponseCodes.Success;</example>
    public static class CommonResponseCodes {
        /// <summary>
        /// The name and value are shared with other code in this assembly. Every code's number is
        /// distinct, success codes are zero or above, and failures are negative.
        /// </summary>
        internal const string cBadResponseCodeName = "BAD_RESPONSE_CODE";
        internal const int cBadResponseCodeValue = -2;

        /// <summary>
        /// A common response code, applicable to most operations.
        /// </summary>
        /// <remarks>This variant allows callers to distinguish between a successful first-time call, and an idempotent retry.</remarks>
        public static readonly ResponseCode TrivialSuccess = new ResponseCode("TRIVIAL_SUCCESS", 1);

        /// <summary>
        /// A common response code, applicable to most operations.
        /// </summary>
        public static readonly ResponseCode Success = new ResponseCode("SUCCESS", 0);

        /// <summary>
        /// A common response code, applicable to most operations.
        /// </summary>
        public static readonly ResponseCode InternalError = new ResponseCode("INTERNAL_ERROR", -1);

        /// <summary>
        /// A common response code, applicable to most operations.
        /// </summary>
        public static readonly ResponseCode BadResponseCode = new ResponseCode(cBadResponseCodeName, cBadResponseCodeValue);

        /// <summary>
        /// A common response code, applicable to most operations.
        /// </summary>
        public static readonly ResponseCode BadParameter = new ResponseCode("BAD_PARAMETER", -3);

        /// <summary>
        /// A common response code, applicable to most operations.
        /// </summary>
        public static readonly ResponseCode BadCredentials = new ResponseCode("BAD_CREDENTIALS", -4);

        /// <summary>
        /// A common response code, applicable to most operations.
        /// </summary>
        public static readonly ResponseCode EndpointNotFound = new ResponseCode("ENDPOINT_NOT_FOUND", -5);

        /// <summary>
        /// A common response code, applicable to most operations.
        /// </summary>
        public static readonly ResponseCode TimedOut = new ResponseCode("TIMED_OUT", -6);

        /// <summary>
        /// A common response code, applicable to most operations.
        /// </summary>
        public static readonly ResponseCode NotSupported = new ResponseCode("NOT_SUPPORTED", -7);
    }
}

using System;

namespace Ixvevo.Bridge.Client.Error
{
    /// <summary>
    /// A failure of a client call, carrying the service's error code.
    /// </summary>
    public sealed class ServiceErrorException : Exception
    {
        /// <summary>
        /// The service error code, 0 when the call failed before the service answered.
        /// </summary>
        public int ErrorCode { get; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="funcName">The function that failed.</param>
        /// <param name="message">What went wrong.</param>
        /// <param name="innerException">The exception that caused the failure, if any.</param>
        /// <param name="errorCode">The service error code.</param>
        public ServiceErrorException(string funcName, string message, Exception innerException, int errorCode)
            : base($"{funcName}: {message}", innerException)
        {
            ErrorCode = errorCode;
        }
    }
}

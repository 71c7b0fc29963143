using System;
using System.Collections.Generic;
using System.Diagnostics.Tracing;
using Ixvevo.Bridge.Client.Error;
using Ixvevo.Bridge.Logging;

namespace Ixvevo.Bridge.Client.Utils
{
    /// <summary>
    /// Builds the exceptions of a client SDK and logs them.
    /// </summary>
    public sealed class UtilHelper
    {
        #region Private Fields

        /// <summary>
        /// The log that failures are written to.
        /// </summary>
        readonly SystemInformationEventSource logger;

        #endregion Private Fields

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="logger">The log that failures are written to.</param>
        /// <param name="errorMessages">The messages of the service's errors, keyed by their codes.</param>
        public UtilHelper(SystemInformationEventSource logger, Dictionary<int, string> errorMessages)
        {
            this.logger = logger;
            ErrorHelper = new RpcErrorHelper(errorMessages);
        }

        #endregion Constructor

        #region Public Members

        /// <summary>
        /// The helper for the error codes that the service answers.
        /// </summary>
        public RpcErrorHelper ErrorHelper { get; }

        /// <summary>
        /// Writes a failure to the log and returns the exception for the caller to throw.
        /// </summary>
        /// <param name="funcName">The function that failed.</param>
        /// <param name="message">What went wrong.</param>
        /// <param name="innerException">The exception that caused the failure, if any.</param>
        /// <param name="hpHsaError">The service error code, 0 when the failure is not the service's.</param>
        /// <param name="severity">The level that the failure is logged at.</param>
        /// <returns>The exception that describes the failure.</returns>
        public ServiceErrorException GenerateException(string funcName, string message, Exception innerException, int hpHsaError = 0, EventLevel severity = EventLevel.Error)
        {
            logger.Failure(severity, funcName, message, hpHsaError);
            return new ServiceErrorException(funcName, message, innerException, hpHsaError);
        }

        #endregion Public Members
    }
}

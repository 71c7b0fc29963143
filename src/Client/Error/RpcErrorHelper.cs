using System.Collections.Generic;

namespace Ixvevo.Bridge.Client.Error
{
    /// <summary>
    /// Handles the error codes that a service answers through the Rpc layer.
    /// </summary>
    public sealed class RpcErrorHelper
    {
        /// <summary>
        /// The messages of the service's errors, keyed by their codes.
        /// </summary>
        readonly Dictionary<int, string> errorMessages;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="errorMessages">The messages of the service's errors, keyed by their codes.</param>
        public RpcErrorHelper(Dictionary<int, string> errorMessages)
        {
            this.errorMessages = errorMessages;
        }

        /// <summary>
        /// Gets the message of an error code, formatted with the path that the request named.
        /// </summary>
        /// <param name="errorCode">The code that the service answered.</param>
        /// <param name="path">The path of the request.</param>
        /// <returns>The message of the code.</returns>
        public string GetErrorMessage(int errorCode, string path)
        {
            return errorMessages.TryGetValue(errorCode, out string message) ? string.Format(message, path) : $"service error {errorCode}";
        }
    }
}

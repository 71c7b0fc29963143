using Ixvevo.Bridge.Client.SDKs.FileSystemSDK.Enums;
using Ixvevo.Bridge.Client.Utils;
using Ixvevo.Bridge.Logging;
using Newtonsoft.Json;
using System;

namespace Ixvevo.Bridge.Client.SDKs.FileSystemSDK.JsonObjects
{
    /// <summary>
    /// Passes in a path and returns whether or not it exists.
    /// </summary>
    public sealed class CheckPathExistsRequest
    {
        /// <summary>
        /// A path to check.
        /// </summary>
        [JsonProperty(PropertyName = Constants.PathJsonName)]
        public string Path { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="inPath">A path to check.</param>
        public CheckPathExistsRequest(string inPath)
        {
            // The type name is used as the function name in the generated exception so errors can
            // be traced to this request.
            string funcName = nameof(CheckPathExistsRequest);
            UtilHelper utilHelper = new UtilHelper(SystemInformationEventSource.Log, FileSystemServiceErrors.ErrorMessages);

            // An empty path is rejected as well as a null one, and both raise the same argument
            // exception.
            if (string.IsNullOrEmpty(inPath))
            {
                ArgumentNullException e = new ArgumentNullException(nameof(Path));
                throw utilHelper.GenerateException(funcName, e.Message, e);
            }

            // The path is stored only after it has passed the check, so a built request always
            // carries a non-empty path.
            Path = inPath;
        }
    }
}

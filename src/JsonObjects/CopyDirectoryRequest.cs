using Ixvevo.Bridge.Client.SDKs.FileSystemSDK.Enums;
using Ixvevo.Bridge.Client.Utils;
using Ixvevo.Bridge.Logging;
using Newtonsoft.Json;
using System;

namespace Ixvevo.Bridge.Client.SDKs.FileSystemSDK.JsonObjects
{
    /// <summary>
    /// Represents a copy directory request to the File System SDK.
    /// </summary>
    public sealed class CopyDirectoryRequest
    {
        #region Public Properties

        /// <summary>
        /// The directory to copy from.
        /// </summary>
        [JsonProperty(PropertyName = Constants.PathJsonName)]
        public string Path { get; set; }

        /// <summary>
        /// The directory to copy to.
        /// </summary>
        [JsonProperty(PropertyName = Constants.DstPathJsonName)]
        public string DstPath { get; set; }

        #endregion Public Properties

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="inPath">The directory to copy from.</param>
        /// <param name="dstPath">The directory to copy to.</param>
        public CopyDirectoryRequest(string inPath, string dstPath)
        {
            // The type name is recorded in any exception so the failing request can be identified,
            // including when it is used for file copies.
            string funcName = nameof(CopyDirectoryRequest);
            UtilHelper utilHelper = new UtilHelper(SystemInformationEventSource.Log, FileSystemServiceErrors.ErrorMessages);

            // The source is checked before the destination, so when both are missing only the
            // source is reported.
            if (string.IsNullOrEmpty(inPath))
            {
                // The parameter name given is that of the property, so the message names the
                // JSON-mapped field rather than the constructor argument.
                ArgumentNullException e = new ArgumentNullException(nameof(Path));
                throw utilHelper.GenerateException(funcName, e.Message, e);
            }

            // An empty destination is rejected just like a null one, since a copy needs a target.
            if (string.IsNullOrEmpty(dstPath))
            {
                ArgumentNullException e = new ArgumentNullException(nameof(DstPath));
                throw utilHelper.GenerateException(funcName, e.Message, e);
            }

            // Both values are assigned only after both checks pass, so a built request never
            // carries a partial pair.
            Path = inPath;
            DstPath = dstPath;
        }

        #endregion Constructor  
    }
}

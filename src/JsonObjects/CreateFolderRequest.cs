/*
 * Request payload naming a folder to create; the constructor rejects a null or empty path and
 * stores it under the path JSON key.
 */
using System;
using Newtonsoft.Json;
using System.Diagnostics.Tracing;
using Ixvevo.Bridge.Client.SDKs.FileSystemSDK.Enums;
using Ixvevo.Bridge.Client.Utils;
using Ixvevo.Bridge.Logging;

namespace Ixvevo.Bridge.Client.SDKs.FileSystemSDK.JsonObjects
{
	public sealed class CreateFolderRequest
	{
		public CreateFolderRequest(string inPath)
		{
			const string methodName = nameof(CreateFolderRequest);
			var utilHelper = new UtilHelper(SystemInformationEventSource.Log, FileSystemServiceErrors.ErrorMessages);

			// Empty is rejected as well as null; the exception names Path, and what is thrown is
			// whatever GenerateException builds from it.
			if (string.IsNullOrEmpty(inPath)) {
				var exc = new ArgumentNullException(nameof(Path));
				throw utilHelper.GenerateException(methodName, exc.Message, exc, hpHsaError: 0, severity: EventLevel.Warning);
			}

			Path = inPath;
		}

		[JsonProperty(PropertyName = Constants.PathJsonName)]
		public string Path { get; set;}
	}
}

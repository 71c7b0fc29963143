/*
 * Request payload naming the path whose file system object details are wanted; a null or empty
 * path makes the constructor throw the exception built by UtilHelper.
 */
using System;
using Newtonsoft.Json;
using System.Diagnostics.Tracing;
using Ixvevo.Bridge.Client.SDKs.FileSystemSDK.Enums;
using Ixvevo.Bridge.Client.Utils;
using Ixvevo.Bridge.Logging;




namespace Ixvevo.Bridge.Client.SDKs.FileSystemSDK.JsonObjects
{
	public sealed class GetFileSystemObjectRequest
	{
		public GetFileSystemObjectRequest(string inPath)
		{
			const string methodName = nameof(GetFileSystemObjectRequest);
			var utilHelper = new UtilHelper(SystemInformationEventSource.Log, FileSystemServiceErrors.ErrorMessages);

			if (string.IsNullOrEmpty(inPath)) {
				var exc = new ArgumentNullException(nameof(Path));
				throw utilHelper.GenerateException(methodName, exc.Message, exc, hpHsaError: 0, severity: EventLevel.Warning);
			}

			Path = inPath;
		}

		/// <summary>
		/// Private, so the path is set only by the constructor and reaches JSON only through
		/// JsonProperty.
		/// </summary>
		[JsonProperty(PropertyName=Constants.PathJsonName)]
		private string Path;
	}
}

/*
 * Request payload naming a text file to read; the constructor refuses a null or empty path with a
 * Warning-level exception from UtilHelper.
 */
using System;
using Newtonsoft.Json;
using System.Diagnostics.Tracing;
using Ixvevo.Bridge.Client.SDKs.FileSystemSDK.Enums;
using Ixvevo.Bridge.Client.Utils;
using Ixvevo.Bridge.Logging;



namespace Ixvevo.Bridge.Client.SDKs.FileSystemSDK.JsonObjects
{
	public sealed class ReadTextFileRequest
	{
		public ReadTextFileRequest(string inPath)
		{
			const string methodName = nameof(ReadTextFileRequest);
			var utilHelper = new UtilHelper(SystemInformationEventSource.Log, FileSystemServiceErrors.ErrorMessages);

			if (string.IsNullOrEmpty(inPath)) {
				var exc = new ArgumentNullException(nameof(Path));
				throw utilHelper.GenerateException(methodName, exc.Message, exc, hpHsaError: 0, severity: EventLevel.Warning);
			}

			Path = inPath;
		}

		/// <summary>
		/// The setter is public, so the non-empty check covers only values passed to the
		/// constructor.
		/// </summary>
		[JsonProperty(PropertyName = Constants.PathJsonName)]
		public string Path { get; set; }
	}
}

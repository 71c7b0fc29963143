/*
 * Request payload for listing a directory, with a flag for recursive search; the constructor
 * rejects a null or empty path before storing both values.
 */
using System;
using Newtonsoft.Json;
using System.Diagnostics.Tracing;
using Ixvevo.Bridge.Client.SDKs.FileSystemSDK.Enums;
using Ixvevo.Bridge.Logging;
using Ixvevo.Bridge.Client.Utils;


namespace Ixvevo.Bridge.Client.SDKs.FileSystemSDK.JsonObjects
{
	public sealed class EnumerateDirectoryRequest
	{
		public EnumerateDirectoryRequest(string inPath, bool inDoRecursiveSearch)
		{
			const string methodName = nameof(EnumerateDirectoryRequest);
			var utilHelper = new UtilHelper(SystemInformationEventSource.Log, FileSystemServiceErrors.ErrorMessages);

			// Each construction creates a UtilHelper tied to the shared event source and error
			// map, but it is used only on this failing branch.
			if (string.IsNullOrEmpty(inPath)) {
				var exc = new ArgumentNullException(nameof(Path));
				throw utilHelper.GenerateException(methodName, exc.Message, exc, hpHsaError: 0, severity: EventLevel.Warning);
			}

			Path = inPath;
			doRecursiveSearch = inDoRecursiveSearch;
		}

		/// <summary>
		/// Private, yet serialized through JsonProperty, and set only by the constructor.
		/// </summary>
		[JsonProperty(PropertyName = Constants.doRecursiveSearch)]
		private bool doRecursiveSearch;

		[JsonProperty(PropertyName = Constants.PathJsonName)]
		public string Path { get; set; }
	}
}

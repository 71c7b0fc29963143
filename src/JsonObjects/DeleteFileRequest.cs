/*
 * Request payload for deleting a file system object, carrying the path and a flag for deleting the
 * parent object; the constructor rejects a null or empty path.
 */
using System;
using Newtonsoft.Json;
using System.Diagnostics.Tracing;
using Ixvevo.Bridge.Client.SDKs.FileSystemSDK.Enums;
using Ixvevo.Bridge.Logging;
using Ixvevo.Bridge.Client.Utils;




namespace Ixvevo.Bridge.Client.SDKs.FileSystemSDK.JsonObjects
{
	public sealed class DeleteFileRequest
	{
		public DeleteFileRequest(string inPath,bool inDeleteParentObject)
		{
			const string methodName = nameof(DeleteFileRequest);
			var utilHelper = new UtilHelper(SystemInformationEventSource.Log, FileSystemServiceErrors.ErrorMessages);

			if (string.IsNullOrEmpty(inPath)) {
				var exc = new ArgumentNullException(nameof(Path));
				throw utilHelper.GenerateException(methodName, exc.Message, exc, hpHsaError: 0, severity: EventLevel.Warning);
			}

			Path = inPath;
			deleteParentObject = inDeleteParentObject;
		}

		/// <summary>
		/// Both members are private fields; Newtonsoft still serializes them because they carry
		/// JsonProperty, and this type offers no way to read them back.
		/// </summary>
		[JsonProperty(PropertyName=Constants.PathJsonName)]
		private string Path;

		[JsonProperty(PropertyName = Constants.deleteParentObject)]
		private bool deleteParentObject;
	}
}

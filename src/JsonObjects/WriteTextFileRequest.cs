/*
 * Request payload for writing text to a file: path, contents, encoding and write mode. The
 * constructor checks the path and then the contents, throws on the first that is null or empty,
 * and otherwise stores all four.
 */
using System;
using Newtonsoft.Json;
using System.Diagnostics.Tracing;
using Ixvevo.Bridge.Client.SDKs.FileSystemSDK.Enums;
using Ixvevo.Bridge.Logging;
using Ixvevo.Bridge.Client.Utils;




namespace Ixvevo.Bridge.Client.SDKs.FileSystemSDK.JsonObjects
{
	public sealed class WriteTextFileRequest
	{
		/// <summary>
		/// Called with only a path and contents, e.g. ("a.txt", "hi"), it fills in UTF8 and
		/// OverWrite.
		/// </summary>
		public WriteTextFileRequest(string inPath, string inWriteContents, TextEncodings inEncoding = TextEncodings.UTF8, WriteMode inWriteMode = WriteMode.OverWrite)
		{
			const string methodName = nameof(WriteTextFileRequest);
			var utilHelper = new UtilHelper(SystemInformationEventSource.Log, FileSystemServiceErrors.ErrorMessages);

			if (string.IsNullOrEmpty(inPath)) {
				var exc = new ArgumentNullException(nameof(Path));
				throw utilHelper.GenerateException(methodName, exc.Message, exc, hpHsaError: 0, severity: EventLevel.Warning);
			}
			// Empty contents are refused, so an empty file cannot be written through this request;
			// if both strings are empty, only the path error is raised.
			if (string.IsNullOrEmpty(inWriteContents)) {
				var exc1 = new ArgumentNullException(nameof(WriteContents));
				throw utilHelper.GenerateException(methodName, exc1.Message, exc1, hpHsaError: 0, severity: EventLevel.Warning);
			}

			Path = inPath;
			WriteContents = inWriteContents;
			Encoding = inEncoding;
			WriteMode = inWriteMode;
		}

		[JsonProperty(PropertyName = Constants.PathJsonName)]
		public string Path { get; set; }

		[JsonProperty(PropertyName = Constants.WriteContentsJsonName)]
		public string WriteContents { get; set; }

		/// <summary>
		/// No converter is attached here, so under Newtonsoft defaults UTF8 is written as 2.
		/// </summary>
		[JsonProperty(PropertyName = Constants.EncodingJsonName)]
		public TextEncodings Encoding { get; set; }

		[JsonProperty(PropertyName = Constants.WriteModeJsonName)]
		public WriteMode WriteMode { get; set; }
	}
}

/*
 * Deserialized properties of a file system object; version, size, dates and certificate subject
 * all stay strings, with no parsing done here.
 */
using Newtonsoft.Json;

namespace Ixvevo.Bridge.Client.SDKs.FileSystemSDK.JsonObjects
{
	public sealed class FileSystemObjectResult
	{
		public FileSystemObjectResult() { }

		[JsonProperty(PropertyName = Constants.FileVersion)]
		public string FileVersion { get; set; }

		[JsonProperty(PropertyName = Constants.FileSize)]
		public string FileSize { get; set; }

		[JsonProperty(PropertyName = Constants.CreationDate)]
		public string CreationDate { get; set; }

		[JsonProperty(PropertyName = Constants.ModifiedDate)]
		public string ModifiedDate { get; set; }

		/// <summary>
		/// A public field rather than a property; Newtonsoft maps it the same way.
		/// </summary>
		[JsonProperty(PropertyName = Constants.CertSubject)]
		public string CertSubject;
	}

}

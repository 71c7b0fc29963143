using Newtonsoft.Json;

namespace Ixvevo.Bridge.Client.SDKs.FileSystemSDK.JsonObjects
{
	public sealed class FileSystemObjectResult
	{
		public FileSystemObjectResult() { }

		/// <summary>
		/// Every detail, size included, is kept as the service's string, with no parsing here.
		/// </summary>
		[JsonProperty(PropertyName = "fileVersion")]
		public string FileVersion { get; set; }

		[JsonProperty(PropertyName = "fileSize")]
		public string FileSize { get; set; }

		[JsonProperty(PropertyName = "creationDate")]
		public string CreationDate { get; set; }

		[JsonProperty(PropertyName = "modifiedDate")]
		public string ModifiedDate { get; set; }

		/// <summary>
		/// CertSubject is a field rather than a property but still maps through JsonProperty.
		/// </summary>
		[JsonProperty(PropertyName = "certSubject")]
		public string CertSubject;
	}

}

/*
 * Deserialized tree of enumeration results: each node has a path, a directory flag and its own
 * list of child nodes.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Ixvevo.Bridge.Client.SDKs.FileSystemSDK.JsonObjects
{
	public class EnumerateDirectoryResult
	{
		public EnumerateDirectoryResult() { }

		[JsonProperty(PropertyName = Constants.PathJsonName)]
		public string Path { get; set; }

		[JsonProperty(PropertyName = Constants.isDirectory)]
		public bool IsDirectory { get; set; }

		/// <summary>
		/// Stays null when the JSON omits this key, so walking the tree needs a null check.
		/// </summary>
		[JsonProperty(PropertyName = Constants.foundSubItems)]
		public List<EnumerateDirectoryResult> FoundSubItems { get; set; }
	}
}

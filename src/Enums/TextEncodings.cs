/*
 * Text encodings for write requests; ANSI is 0, so it is the default value.
 */
namespace Ixvevo.Bridge.Client.SDKs.FileSystemSDK.Enums
{
	public enum TextEncodings
	{
		ANSI = 0,
		UTF8 = (0x01 << 1),
		UTF16 = (0x01 << 2),
		UTF16BE = (0x01 << 3)
	}
}

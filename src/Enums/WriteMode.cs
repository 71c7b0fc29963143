/*
 * How a write treats existing content; OverWrite is 0, so it is default(WriteMode).
 */
namespace Ixvevo.Bridge.Client.SDKs.FileSystemSDK.Enums
{
	public enum WriteMode
	{
		OverWrite = 0,
		Append = (0x01 << 1)
	}

}

/*
 * Command identifiers for file system operations, each a single distinct bit, from 2 for
 * CheckPathExist up to 512 for CopyFile.
 */
namespace Ixvevo.Bridge.Client.SDKs.FileSystemSDK.Enums
{
	enum FileSystemCommands
	{
		CheckPathExist = (0x01 << 1),
		ReadTextFile = (0x01 << 2),
		WriteTextFile = (0x01 << 3),
		EnumerateDirectory = (0x01 << 4),
		CopyDirectory = (0x01 << 5),
		GetFileSystemObject = (0x01 << 6),
		CreateFolder = (0x01<<7),
		DeleteFileSystemObject = (0x01<<8),
		CopyFile = (0x01<<9)
	}
}

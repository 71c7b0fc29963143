// A calling program of the FileSystem SDK: runs each FileSystemHelper call once in the folder named on
// the command line, against the running file system service, and prints what each returns.
using System;
using System.IO;
using Ixvevo.Bridge.Client.Error;
using Ixvevo.Bridge.Client.SDKs.FileSystemSDK;
using Ixvevo.Bridge.Client.SDKs.FileSystemSDK.Enums;
using Ixvevo.Bridge.Client.SDKs.FileSystemSDK.JsonObjects;

// GetFullPath resolves a relative argument against this program's working directory, so the
// service, which has its own, gets absolute paths.
string folder = Path.GetFullPath(args.Length > 0 ? args[0] : "example-output");
// Layout: folder/work/notes.txt, notes-copy.txt beside it, and folder/work-copy as the copy of
// work.
string work = Path.Combine(folder, "work"), file = Path.Combine(work, "notes.txt");
string fileCopy = Path.Combine(work, "notes-copy.txt"), workCopy = Path.Combine(folder, "work-copy");

Console.WriteLine($"CreateFolderAsync({work}): {await FileSystemHelper.CreateFolderAsync(work)}");
Console.WriteLine($"WriteTextFileAsync({file}): {await FileSystemHelper.WriteTextFileAsync(file, "first line\n")}");
Console.WriteLine($"WriteTextFileAsync({file}, Append): {await FileSystemHelper.WriteTextFileAsync(file, "second line\n", TextEncodings.UTF8, WriteMode.Append)}");
Console.WriteLine($"ReadTextFileAsync({file}):\n{await FileSystemHelper.ReadTextFileAsync(file)}");
Console.WriteLine($"CheckPathExistsAsync({file}): {await FileSystemHelper.CheckPathExistsAsync(file)}");

FileSystemObjectResult details = await FileSystemHelper.GetFileSystemObjectAsync(file);
Console.WriteLine($"GetFileSystemObjectAsync({file}): version '{details.FileVersion}', size {details.FileSize}, " +
    $"created {details.CreationDate}, modified {details.ModifiedDate}, signer '{details.CertSubject}'");

Console.WriteLine($"CopyFileAsync({file}, {fileCopy}): {await FileSystemHelper.CopyFileAsync(file, fileCopy)}");
// Runs after the file copy, so work-copy holds notes.txt and notes-copy.txt.
Console.WriteLine($"CopyDirectoryAsync({work}, {workCopy}): {await FileSystemHelper.CopyDirectoryAsync(work, workCopy)}");

// Indents each level two more spaces; FoundSubItems is null for a file or an unlisted folder,
// which ends the recursion, so with false work/ and work-copy/ print with nothing beneath.
void Print(EnumerateDirectoryResult item, string indent)
{
    Console.WriteLine($"{indent}{item.Path}{(item.IsDirectory ? "/" : "")}");
    item.FoundSubItems?.ForEach(subItem => Print(subItem, indent + "  "));
}
Console.WriteLine($"EnumerateDirectory({folder}, false):");
Print(await FileSystemHelper.EnumerateDirectory(folder, false), "  ");
Console.WriteLine($"EnumerateDirectory({folder}, true):");
Print(await FileSystemHelper.EnumerateDirectory(folder, true), "  ");

string copiedFile = Path.Combine(workCopy, "notes.txt");
Console.WriteLine($"DeleteFileSystemObjectAsync({fileCopy}, false): {await FileSystemHelper.DeleteFileSystemObjectAsync(fileCopy, false)}");
// With true, the parent folder work-copy is deleted too, so the check below prints False.
Console.WriteLine($"DeleteFileSystemObjectAsync({copiedFile}, true): {await FileSystemHelper.DeleteFileSystemObjectAsync(copiedFile, true)}");
Console.WriteLine($"CheckPathExistsAsync({workCopy}): {await FileSystemHelper.CheckPathExistsAsync(workCopy)}");

try
{
    // An empty path fails as a ServiceErrorException; code 0 marks a failure raised before the
    // service answered.
    await FileSystemHelper.ReadTextFileAsync("");
}
catch (ServiceErrorException e)
{
    Console.WriteLine($"ReadTextFileAsync(\"\"): error {e.ErrorCode}: {e.Message}");
}

// Drops the connection; as the tests show, a later call would connect again.
FileSystemHelper.CloseConnection();
Console.WriteLine("CloseConnection: done");

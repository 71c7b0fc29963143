// Stand-in for the file system service, the separate program that answers FileSystemHelper on the
// machines it is made for and that is not available here. It listens on the named pipe of the SDK's
// endpoint and does the real work on this machine's file system.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using Ixvevo.Bridge.Client.SDKs.FileSystemSDK;
using Ixvevo.Bridge.Client.SDKs.FileSystemSDK.Enums;
using Ixvevo.Bridge.Client.SDKs.FileSystemSDK.JsonObjects;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using static Ixvevo.Bridge.Client.SDKs.FileSystemSDK.Enums.FileSystemCommands;
using static Ixvevo.Bridge.Client.SDKs.FileSystemSDK.Enums.FileSystemServiceErrors;

namespace FileSystemService
{
    public static class Program
    {
        /// <summary>
        /// The endpoint that FileSystemHelper connects to.
        /// </summary>
        public const string EndpointName = "HPSysInfoRpcEndpoint";

        /// <summary>
        /// The name that FileSystemHelper gives this service.
        /// </summary>
        const string ServiceName = "FileSystemService";

        /// <summary>
        /// The Windows code page that ANSI text is written in.
        /// </summary>
        static readonly Encoding Ansi = CodePagesEncodingProvider.Instance.GetEncoding(1252);

        /// <summary>
        /// Serves on the SDK's endpoint, or on the pipe named on the command line.
        /// </summary>
        static Task Main(string[] args)
        {
            string pipeName = args.Length > 0 ? args[0] : EndpointName;
            Console.WriteLine($"FileSystemService stand-in listening on pipe {pipeName}");
            return ServeAsync(pipeName);
        }

        /// <summary>
        /// Accepts connections on the pipe for as long as the process runs, serving each on its own.
        /// </summary>
        public static async Task ServeAsync(string pipeName)
        {
            while (true)
            {
                var pipe = new NamedPipeServerStream(pipeName, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances,
                    PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
                await pipe.WaitForConnectionAsync().ConfigureAwait(false);
                _ = Task.Run(() => Serve(pipe));
            }
        }

        /// <summary>
        /// Answers the calls of one connection until the client closes it. A call is the service name,
        /// the command number and the JSON request; a reply is the status code and {"result": ...}.
        /// </summary>
        static void Serve(NamedPipeServerStream pipe)
        {
            using (pipe)
            using (var reader = new BinaryReader(pipe, Encoding.UTF8))
            using (var writer = new BinaryWriter(pipe, Encoding.UTF8))
            {
                try
                {
                    while (true)
                    {
                        (int status, JToken result) = Answer(reader.ReadString(), reader.ReadUInt32(), reader.ReadString());
                        writer.Write(status);
                        writer.Write(new JObject { [Constants.ResultJsonName] = result }.ToString(Formatting.None));
                        writer.Flush();
                    }
                }
                catch (IOException)
                {
                    // The client closed the connection.
                }
            }
        }

        /// <summary>
        /// Checks a call and runs it, turning its failures into the service's error codes.
        /// </summary>
        static (int, JToken) Answer(string serviceName, uint number, string json)
        {
            var command = (FileSystemCommands)number;
            if (serviceName != ServiceName || !Enum.IsDefined(command))
            {
                return (FunctionNotFoundError, null);
            }

            JObject request;
            try
            {
                request = JObject.Parse(json);
            }
            catch (JsonException)
            {
                return (FailedToParseJsonError, null);
            }

            string path = (string)request[Constants.PathJsonName];
            if (string.IsNullOrEmpty(path))
            {
                return (PathNullError, null);
            }

            try
            {
                return Run(command, path, request);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                bool reads = command == ReadTextFile || command == EnumerateDirectory || command == GetFileSystemObject;
                return (command == CopyDirectory ? CopyDirectoryFailError : reads ? FileReadError : FileWriteError, null);
            }
            catch (Exception)
            {
                return (InternalError, null);
            }
        }

        /// <summary>
        /// Runs one command on the file system.
        /// </summary>
        static (int, JToken) Run(FileSystemCommands command, string path, JObject request)
        {
            bool isFile = File.Exists(path), isDirectory = Directory.Exists(path);
            string dstPath = (string)request[Constants.DstPathJsonName];

            switch (command)
            {
                case CheckPathExist:
                    return (HpHsaSuccess, isFile || isDirectory);
                case WriteTextFile:
                    return WriteText(path, request);
                case CreateFolder:
                    Directory.CreateDirectory(path);
                    return (HpHsaSuccess, true);
            }

            if (!isFile && !isDirectory)
            {
                return (PathNotFoundError, null);
            }

            switch (command)
            {
                case ReadTextFile:
                    return isDirectory ? (NotAFileError, null) : (HpHsaSuccess, ReadText(path));
                case EnumerateDirectory:
                    return isFile ? (NotADirectoryError, null) : (HpHsaSuccess, JToken.FromObject(List(path, true, (bool)request[Constants.doRecursiveSearch])));
                case CopyDirectory:
                    CopyTree(path, dstPath);
                    return (HpHsaSuccess, true);
                case GetFileSystemObject:
                    return isDirectory ? (NotAFileError, null) : (HpHsaSuccess, JToken.FromObject(Details(path)));
                case DeleteFileSystemObject:
                    if (isFile)
                    {
                        File.Delete(path);
                    }
                    else
                    {
                        Directory.Delete(path, true);
                    }
                    string parent = Parent(path);
                    if ((bool)request[Constants.deleteParentObject] && parent != null)
                    {
                        Directory.Delete(parent, true);
                    }
                    return (HpHsaSuccess, true);
                default:
                    if (isDirectory)
                    {
                        return (NotAFileError, null);
                    }
                    File.Copy(path, dstPath, true);
                    return (HpHsaSuccess, true);
            }
        }

        /// <summary>
        /// The folder that holds a path, or null for a root.
        /// </summary>
        static string Parent(string path)
        {
            return Path.GetDirectoryName(Path.TrimEndingDirectorySeparator(Path.GetFullPath(path)));
        }

        /// <summary>
        /// Writes the request's contents in its encoding, replacing or appending by its write mode.
        /// </summary>
        static (int, JToken) WriteText(string path, JObject request)
        {
            string contents = (string)request[Constants.WriteContentsJsonName];
            Encoding encoding = (TextEncodings)(int)request[Constants.EncodingJsonName] switch
            {
                TextEncodings.ANSI => Ansi,
                TextEncodings.UTF8 => Encoding.UTF8,
                TextEncodings.UTF16 => Encoding.Unicode,
                TextEncodings.UTF16BE => Encoding.BigEndianUnicode,
                _ => null
            };
            if (encoding == null)
            {
                return (TextEncodingNullError, null);
            }
            if (!Directory.Exists(Parent(path)))
            {
                return (ParentPathNotFoundError, null);
            }

            if ((WriteMode)(int)request[Constants.WriteModeJsonName] == WriteMode.Append)
            {
                File.AppendAllText(path, contents, encoding);
            }
            else
            {
                File.WriteAllText(path, contents, encoding);
            }
            return (HpHsaSuccess, true);
        }

        /// <summary>
        /// Reads a text file in the encoding of its byte-order mark; without one, as UTF-8 where its
        /// bytes are UTF-8, else as ANSI.
        /// </summary>
        static string ReadText(string path)
        {
            byte[] bytes = File.ReadAllBytes(path);
            try
            {
                return new StreamReader(new MemoryStream(bytes), new UTF8Encoding(false, true), true).ReadToEnd();
            }
            catch (DecoderFallbackException)
            {
                return Ansi.GetString(bytes);
            }
        }

        /// <summary>
        /// Describes a file system object and, for a folder when asked, its entries, each level below
        /// it too when recursive.
        /// </summary>
        static EnumerateDirectoryResult List(string path, bool listEntries, bool recursive)
        {
            bool isDirectory = Directory.Exists(path);
            return new EnumerateDirectoryResult
            {
                Path = path,
                IsDirectory = isDirectory,
                FoundSubItems = isDirectory && listEntries
                    ? Directory.GetFileSystemEntries(path).OrderBy(entry => entry, StringComparer.Ordinal).Select(entry => List(entry, recursive, recursive)).ToList()
                    : null
            };
        }

        /// <summary>
        /// Copies a folder with all its entries, listing them all before the first copy.
        /// </summary>
        static void CopyTree(string path, string dstPath)
        {
            string[] folders = Directory.GetDirectories(path, "*", SearchOption.AllDirectories);
            string[] files = Directory.GetFiles(path, "*", SearchOption.AllDirectories);
            Directory.CreateDirectory(dstPath);
            foreach (string folder in folders)
            {
                Directory.CreateDirectory(Path.Combine(dstPath, Path.GetRelativePath(path, folder)));
            }
            foreach (string file in files)
            {
                File.Copy(file, Path.Combine(dstPath, Path.GetRelativePath(path, file)), true);
            }
        }

        /// <summary>
        /// The details of a file.
        /// </summary>
        static FileSystemObjectResult Details(string path)
        {
            var info = new FileInfo(path);
            return new FileSystemObjectResult
            {
                FileVersion = FileVersionInfo.GetVersionInfo(path).FileVersion ?? string.Empty,
                FileSize = info.Length.ToString(CultureInfo.InvariantCulture),
                CreationDate = info.CreationTime.ToString("o", CultureInfo.InvariantCulture),
                ModifiedDate = info.LastWriteTime.ToString("o", CultureInfo.InvariantCulture),
                CertSubject = CertificateSubject(path)
            };
        }

        /// <summary>
        /// The subject of the certificate that a file holds, or empty where .NET reads none from it.
        /// </summary>
        static string CertificateSubject(string path)
        {
            try
            {
                using X509Certificate2 certificate = X509CertificateLoader.LoadCertificateFromFile(path);
                return certificate.Subject;
            }
            catch (CryptographicException)
            {
                return string.Empty;
            }
        }
    }
}

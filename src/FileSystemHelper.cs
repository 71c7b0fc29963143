using Ixvevo.Bridge.Client.Error;
using Ixvevo.Bridge.Client.SDKs.FileSystemSDK.Enums;
using Ixvevo.Bridge.Logging;
using Ixvevo.Bridge.Client.SDKs.FileSystemSDK.JsonObjects;
using System.Threading.Tasks;
using Ixvevo.Bridge.Client.Utils;
using Ixvevo.Bridge.Client.SDKs.FileSystemSDK;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Ixvevo.Bridge.Client.SDKs.FileSystemSDK
{
    /// <summary>
    /// A helper class to do FileSystem operations.
    /// </summary>

    public static class FileSystemHelper
    {
        #region Private Fields

        /// <summary>
        /// The name of an FileSystem service.
        /// </summary>
        const string FileSystemServiceName = "FileSystemService";

        /// <summary>
        /// Name of the Rpc client end point that is defined in app.config.
        /// </summary>
        const string RpcClientEndPointName = "HPSysInfoRpcEndpoint";

        #endregion Private Fields

        #region Private Static Fields

        /// <summary>
        /// The HSA Rpc client.
        /// </summary>
        static RpcClient client;

        /// <summary>
        /// This is for handling errors from the Rpc layer.
        /// </summary>
        static RpcErrorHelper errorHelper;

        /// <summary>
        /// Logging interface for the class.
        /// </summary>
        static SystemInformationEventSource logger;

        /// <summary>
        /// Utility helper class for the FileSystem service.
        /// </summary>
        static UtilHelper utilHelper;

        #endregion Private Static Fields

        #region Constructor

        /// <summary>
        /// Static constructor.
        /// </summary>
        static FileSystemHelper()
        {
            // The error helper and util helper share one error message table, so service errors
            // and local validation errors map through the same codes.
            errorHelper = new RpcErrorHelper(FileSystemServiceErrors.ErrorMessages);
            logger = SystemInformationEventSource.Log;
            utilHelper = new UtilHelper(logger, FileSystemServiceErrors.ErrorMessages);
            // The endpoint is resolved once when the class is first used, and every method below
            // reuses this single client for the lifetime of the process.
            client = RpcClient.GetClientForEndpoint(RpcClientEndPointName);
        }

        #endregion Constructor

        #region Public Static Methods

        /// <summary>
        /// Method to close the connection to the Rpc client.
        /// </summary>
        public static void CloseConnection()
        {
            // This closes the shared client for every caller; the static constructor does not run
            // again, so later calls go through the same closed client.
            client.CloseConnection();
        }

        /// <summary>
        /// Tests the passed in path and returns whether or not it exists.
        /// </summary>
        /// <param name="path">The path of the file system object to test.</param>
        /// <returns>true if it exists, otherwise false.</returns>
        public static async Task<bool> CheckPathExistsAsync(string path)
        {
            // Serialize the request into json.
            string jsonString = JsonConvert.SerializeObject(new CheckPathExistsRequest(path));

            // Make the Rpc call to the service.
            bool result = await RpcClientUtil.RunCustomCapabilityCommandAsync<bool>(client, utilHelper, logger, FileSystemServiceName, jsonString,
                (uint)FileSystemCommands.CheckPathExist).ConfigureAwait(false);

            // The request constructor throws before any call is made when the path is null or
            // empty, so an invalid path never reaches the service.
            return result;
        }

        /// <summary>
        /// Reads the contents of a text file an returns them.
        /// </summary>
        /// <param name="path">The path of the file to read from.</param>
        /// <returns>The contents of the text file.</returns>
        public static async Task<string> ReadTextFileAsync(string path)
        {
            // Serialize the request into json.
            string jsonString = JsonConvert.SerializeObject(new ReadTextFileRequest(path));

            // Make the Rpc call to the service.
            string contents = await RpcClientUtil.RunCustomCapabilityCommandAsync<string>(client, utilHelper, logger, FileSystemServiceName, jsonString,
                (uint)FileSystemCommands.ReadTextFile).ConfigureAwait(false);

            // Whatever the service sends back as a string is returned unchanged, including an
            // empty string for an empty file.
            return contents;
        }

        /// <summary>
        /// Writes the contents of writeContents with the specified encoding to the file system object specified in path.
        /// If the file system object exists already it overwrite the existing contents (so use with caution).
        /// </summary>
        /// <param name="path">The path of the file system object to write to.</param>
        /// <param name="writeContents">The contents to write into the file system object.</param>
        /// <param name="encoding">The text encoding to use when writing the file system object.</param>
        /// <param name="writeMode">Whether or not to overwrite the existing contents or append to them.</param>
        /// <returns>true if the write was successful, otherwise false.</returns>
        public static async Task<bool> WriteTextFileAsync(string path, string writeContents, TextEncodings encoding = TextEncodings.UTF8, WriteMode writeMode = WriteMode.OverWrite)
        {
            // Serialize the request into json.
            string jsonString = JsonConvert.SerializeObject(new WriteTextFileRequest(path, writeContents, encoding, writeMode));

            // Make the Rpc call to the service.
            bool result = await RpcClientUtil.RunCustomCapabilityCommandAsync<bool>(client, utilHelper, logger, FileSystemServiceName, jsonString,
                (uint)FileSystemCommands.WriteTextFile).ConfigureAwait(false);

            // With the default arguments the file is written as UTF8 and any existing contents are
            // replaced.
            return result;
        }

        /// <summary>
        /// Enumerate a directory returning the contents of that directory.
        /// </summary>
        /// <param name="path">The path of the directory to enumerate.</param>
        /// <param name="doRecursiveSearch">true to search recursively through child system objects, false otherwise.</param>
        public static async Task<EnumerateDirectoryResult> EnumerateDirectory(string path, bool doRecursiveSearch)
        {
            // The recursive flag is sent in the request, so the service decides how deep the
            // listing goes.
            string jsonString = JsonConvert.SerializeObject(new EnumerateDirectoryRequest(path, doRecursiveSearch));
            JToken jResult = await RpcClientUtil.RunCustomCapabilityCommandAsync<JToken>(client, utilHelper, logger, FileSystemServiceName, jsonString,
                (uint)FileSystemCommands.EnumerateDirectory).ConfigureAwait(false);

            // If the service replies with a null token, this line throws rather than returning an
            // empty result.
            return jResult.ToObject<EnumerateDirectoryResult>();
        }

        /// <summary>
        /// Create a new folder in the file system.
        /// </summary>
        /// <param name="path">The full path of the new folder to create.</param>
        /// <returns>true on success, false otherwise.</returns>
        public static async Task<bool> CreateFolderAsync(string path)
        {
            // Serialize the request into json.
            string jsonString = JsonConvert.SerializeObject(new CreateFolderRequest(path));

            // Make the Rpc call to the service.
            bool result = await RpcClientUtil.RunCustomCapabilityCommandAsync<bool>(client, utilHelper, logger, FileSystemServiceName, jsonString,
                (uint)FileSystemCommands.CreateFolder).ConfigureAwait(false);

            // The service decides whether creating a folder that already exists counts as success.
            return result;
        }

        /// <summary>
        /// Copies a specified directory (including all of its entries) from the specified source path to the specified destination path.
        /// </summary>
        /// <param name="path">The directory to copy.</param>
        /// <param name="dstPath">The path and directory name to which to copy the directory.</param>
        /// <returns>true if the operation was successful, otherwise false.</returns>
        public static async Task<bool> CopyDirectoryAsync(string path, string dstPath)
        {
            // Serialize the request into json.
            string jsonString = JsonConvert.SerializeObject(new CopyDirectoryRequest(path, dstPath));

            // Make the Rpc call to the service.
            bool result = await RpcClientUtil.RunCustomCapabilityCommandAsync<bool>(client, utilHelper, logger, FileSystemServiceName, jsonString,
                (uint)FileSystemCommands.CopyDirectory).ConfigureAwait(false);

            // Both paths must be non-empty or the request constructor throws before the call is
            // made.
            return result;
        }

        /// <summary>
        /// Copies a specified file to the specified destination path.
        /// </summary>
        /// <param name="path">The file to copy.</param>
        /// <param name="dstPath">The path to copy the file to.</param>
        /// <returns>true if the operation was successful, otherwise false.</returns>
        public static async Task<bool> CopyFileAsync(string path, string dstPath)
        {
            // Serialize the request into json.
            string jsonString = JsonConvert.SerializeObject(new CopyDirectoryRequest(path, dstPath));

            // Make the Rpc call to the service.
            bool result = await RpcClientUtil.RunCustomCapabilityCommandAsync<bool>(client, utilHelper, logger, FileSystemServiceName, jsonString,
                (uint)FileSystemCommands.CopyFile).ConfigureAwait(false);

            // The copy directory request is reused because a file copy needs the same two fields;
            // only the service code sent differs.
            return result;
        }

        /// <summary>
        /// Gets the information of the specified file system object.
        /// </summary>
        /// <param name="path">The file system object to get information for.</param>
        /// <returns>The file system object results.</returns>
        public static async Task<FileSystemObjectResult> GetFileSystemObjectAsync(string path)
        {
            string jsonString = JsonConvert.SerializeObject(new GetFileSystemObjectRequest(path));
            JToken jResult = await RpcClientUtil.RunCustomCapabilityCommandAsync<JToken>(client, utilHelper, logger, FileSystemServiceName, jsonString,
                (uint)FileSystemCommands.GetFileSystemObject).ConfigureAwait(false);

            // A null reply from the service throws here instead of giving a null result.
            return jResult.ToObject<FileSystemObjectResult>();
        }

        /// <summary>
        /// Deletes a file systems object.
        /// </summary>
        /// <param name="path">The path of the file system to delete</param>
        /// <param name="deleteParentObject">Whether or not to delete the parent object as well.</param>
        public static async Task<bool> DeleteFileSystemObjectAsync(string path, bool deleteParentObject)
        {
            // Serialize the request into json.
            string jsonString = JsonConvert.SerializeObject(new DeleteFileRequest(path, deleteParentObject));

            // Make the Rpc call to the service.
            bool result = await RpcClientUtil.RunCustomCapabilityCommandAsync<bool>(client, utilHelper, logger, FileSystemServiceName, jsonString,
                (uint)FileSystemCommands.DeleteFileSystemObject).ConfigureAwait(false);

            // When the flag is true the parent object is removed as well, so callers should pass
            // it only when that is intended.
            return result;
        }

        #endregion Public Static Methods
    }
}

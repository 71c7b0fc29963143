namespace Ixvevo.Bridge.Client.SDKs.FileSystemSDK
{
    /// <summary>
    /// A class to hold constants for the FileSystem SDK.
    /// </summary>
    internal class Constants
    {
        /// <summary>
        /// JSON lookup key for a path.
        /// </summary>
        public const string PathJsonName = "path";

        /// <summary>
        /// JSON lookup key for a destination path.
        /// </summary>
        public const string DstPathJsonName = "dstpath";

        /// <summary>
        /// JSON lookup key for a result.
        /// </summary>
        public const string ResultJsonName = "result";

        /// <summary>
        /// JSON lookup key for write contents.
        /// </summary>
        public const string WriteContentsJsonName = "writeContents";

        /// <summary>
        /// JSON lookup key for an encoding.
        /// </summary>
        public const string EncodingJsonName = "encoding";

        /// <summary>
        /// JSON lookup key for a write mode.
        /// </summary>
        public const string WriteModeJsonName = "writeMode";


        /// <summary>
        /// JSON lookup key for the file version.
        /// </summary>
        public const string FileVersion = "fileVersion";

        /// <summary>
        /// JSON lookup key for the file size.
        /// </summary>
        public const string FileSize = "fileSize";

        /// <summary>
        /// JSON lookup key for the creation date.
        /// </summary>
        public const string CreationDate = "creationDate";

        /// <summary>
        /// JSON lookup key for the modified date.
        /// </summary>
        public const string ModifiedDate = "modifiedDate";

        /// <summary>
        /// JSON lookup key for the certificate subject.
        /// </summary>
        public const string CertSubject = "certSubject";

        /// <summary>
        /// JSON lookup key for the deleteParentObject flag.
        /// </summary>
        public const string deleteParentObject = "deleteParentObject";

        /// <summary>
        /// JSON lookup key for the doRecursiveSearch flag.
        /// </summary>
        public const string doRecursiveSearch = "doRecursiveSearch";

        /// <summary>
        /// JSON lookup key for the isDirectory flag.
        /// </summary>
        public const string isDirectory = "isDirectory";

        /// <summary>
        /// JSON lookup key for found sub items.
        /// </summary>
        public const string foundSubItems = "foundSubItems";
    }
}

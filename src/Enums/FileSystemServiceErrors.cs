/*
 * Holds the error vocabulary for file system service results. It has three fixed strings for
 * result-handling failures and a set of numeric codes, each built by passing a consecutive index
 * from 0 to 18 through ErrorParser.ServiceApplicationErrorCode. A map then links those codes to
 * message text. The request classes pass this map to each UtilHelper they create.
 */
using System.Collections.Generic;
using Ixvevo.Bridge.Client.Error;

namespace Ixvevo.Bridge.Client.SDKs.FileSystemSDK.Enums
{
	/// <summary>
	/// Holds only static and const members, so nothing here depends on an instance.
	/// </summary>
	public sealed class FileSystemServiceErrors
	{
		//result errors
		public const string ResultEmptyErrorMessage = "result message is empty";
		public const string ResultDeserializeErrorMessage = "unable to deserialize result object";
		public const string ResultBadFormatMessage = "unable to retrieve result";

		/// <summary>
		/// Index 0 gives the success code, which has no entry in ErrorMessages below.
		/// </summary>
		public static int HpHsaSuccess = ErrorParser.ServiceApplicationErrorCode(0);
		public static int FunctionNotFoundError = ErrorParser.ServiceApplicationErrorCode(1);
		public static int InternalError = ErrorParser.ServiceApplicationErrorCode(2);
		public static int PathNullError = ErrorParser.ServiceApplicationErrorCode(3);
		public static int NotAFileError = ErrorParser.ServiceApplicationErrorCode(4);
		public static int FileReadError = ErrorParser.ServiceApplicationErrorCode(5);
		public static int PathNotFoundError = ErrorParser.ServiceApplicationErrorCode(6);
		public static int FileWriteError = ErrorParser.ServiceApplicationErrorCode(7);
		public static int WriteContentsEmptyError = ErrorParser.ServiceApplicationErrorCode(8);
		public static int TextEncodingNullError = ErrorParser.ServiceApplicationErrorCode(9);
		public static int WriteModeNullError = ErrorParser.ServiceApplicationErrorCode(10);
		public static int PathNotAllowedError = ErrorParser.ServiceApplicationErrorCode(11);
		public static int ParentPathNotFoundError = ErrorParser.ServiceApplicationErrorCode(12);
		public static int NotADirectoryError = ErrorParser.ServiceApplicationErrorCode(13);
		public static int FailedToParseJsonError = ErrorParser.ServiceApplicationErrorCode(14);
		public static int MaxPathError = ErrorParser.ServiceApplicationErrorCode(15);
		public static int NotACertFileError = ErrorParser.ServiceApplicationErrorCode(16);
		public static int SymbolicLinkIsNotSupportedError = ErrorParser.ServiceApplicationErrorCode(17);
		public static int CopyDirectoryFailError = ErrorParser.ServiceApplicationErrorCode(18);

		/// <summary>
		/// Static initializers run in textual order, so every code above is already assigned when
		/// this map is built; moved above them, each key would still be 0 and the second Add would
		/// throw. The collection initializer calls Add, so any two codes that come out equal also
		/// throw, during type initialization. Messages with {0} take the path as a format argument,
		/// e.g. PathNotFoundError with C:\x gives "unable to do operation path C:\x doesn't exist".
		/// </summary>
		public static Dictionary<int, string> ErrorMessages = new Dictionary<int, string>
		{
			{ FunctionNotFoundError, "function is not supported" },
			{ InternalError, "internal service error" },
			{ PathNullError, "unable to do operation with null path" },
			{ NotAFileError, "unable to do operation to path {0}. not a file." },
			{ FileReadError, "unable to read file at path {0}" },
			{ PathNotFoundError, "unable to do operation path {0} doesn't exist" },
			{ FileWriteError, "unable to write file at path {0}" },
			{ WriteContentsEmptyError, "unable to write file with empty write contents" },
			{ TextEncodingNullError, "unable to do operation with null text encoding" },
			{ WriteModeNullError, "unable to do operation with null writeMode" },
			{ PathNotAllowedError, "unable to do operation with path {0} it is not allowed" },
			{ ParentPathNotFoundError, "unable to do operation because parent path doesn't exist" },
			{ NotADirectoryError, "provided path is not a directory" },
			{ FailedToParseJsonError, "unable to parse json" },
			{ NotACertFileError, "provided file is not a certificate file" },
			{ MaxPathError, "provide path length is more than MAX_PATH value" },
			{ SymbolicLinkIsNotSupportedError, "Symbolic link is not supported" },
			{CopyDirectoryFailError, "unable to copy directory"}
		};
	}
}

using System;
using System.Collections.Concurrent;
using System.Diagnostics.Tracing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using Ixvevo.Bridge.Client.Error;
using Ixvevo.Bridge.Client.SDKs.FileSystemSDK.Enums;
using Ixvevo.Bridge.Client.SDKs.FileSystemSDK.JsonObjects;
using Ixvevo.Bridge.Logging;
using Xunit;

namespace Ixvevo.Bridge.Client.SDKs.FileSystemSDK.Tests
{
    /// <summary>
    /// Runs the calls of FileSystemHelper on a temporary folder, against the stand-in service, which
    /// serves on the SDK's endpoint inside the test process.
    /// </summary>
    public sealed class FileSystemHelperTests : IDisposable
    {
        static FileSystemHelperTests()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            _ = FileSystemService.Program.ServeAsync(FileSystemService.Program.EndpointName);
        }

        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own empty folder, which
        /// Dispose deletes with all its contents.
        /// </summary>
        readonly string folder = Directory.CreateTempSubdirectory().FullName;

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        string In(string name)
        {
            return Path.Combine(folder, name);
        }

        #region Calls

        [Fact]
        public async Task CheckPathExistsTellsWhetherThePathIsThere()
        {
            Assert.True(await FileSystemHelper.CheckPathExistsAsync(folder));
            Assert.False(await FileSystemHelper.CheckPathExistsAsync(In("missing")));
        }

        [Fact]
        public async Task ReadTextFileReturnsTheText()
        {
            File.WriteAllText(In("a.txt"), "some text");
            Assert.Equal("some text", await FileSystemHelper.ReadTextFileAsync(In("a.txt")));
        }

        [Theory]
        [InlineData(TextEncodings.ANSI, 1252)]
        [InlineData(TextEncodings.UTF8, 65001)]
        [InlineData(TextEncodings.UTF16, 1200)]
        [InlineData(TextEncodings.UTF16BE, 1201)]
        public async Task WriteTextFileWritesInTheEncodingAndReadsBack(TextEncodings encoding, int codePage)
        {
            Encoding expected = Encoding.GetEncoding(codePage);
            Assert.True(await FileSystemHelper.WriteTextFileAsync(In("a.txt"), "caf\u00e9", encoding));
            // The file must be the encoding's preamble followed by the text: a byte-order mark for
            // the UTF encodings, none for code page 1252.
            Assert.Equal(expected.GetPreamble().Concat(expected.GetBytes("caf\u00e9")), File.ReadAllBytes(In("a.txt")));
            Assert.Equal("caf\u00e9", await FileSystemHelper.ReadTextFileAsync(In("a.txt")));
        }

        [Fact]
        public async Task EnumerateDirectoryListsOneLevelOrEveryLevel()
        {
            Directory.CreateDirectory(In("sub/deeper"));
            File.WriteAllText(In("sub/b.txt"), "b");
            File.WriteAllText(In("a.txt"), "a");

            EnumerateDirectoryResult flat = await FileSystemHelper.EnumerateDirectory(folder, false);
            // Entries are sorted ordinally, so a.txt comes before sub.
            Assert.Equal(new[] { In("a.txt"), In("sub") }, flat.FoundSubItems.Select(item => item.Path));
            Assert.Equal(new[] { false, true }, flat.FoundSubItems.Select(item => item.IsDirectory));
            // Not recursive: sub is described, but its entries are not listed, so its list is
            // null.
            Assert.Null(flat.FoundSubItems[1].FoundSubItems);

            EnumerateDirectoryResult sub = (await FileSystemHelper.EnumerateDirectory(folder, true)).FoundSubItems[1];
            Assert.Equal(new[] { In("sub/b.txt"), In("sub/deeper") }, sub.FoundSubItems.Select(item => item.Path));
            // Recursive: the empty folder deeper gets an empty list, not null.
            Assert.Empty(sub.FoundSubItems[1].FoundSubItems);
        }

        [Fact]
        public async Task CopyDirectoryCopiesEveryEntry()
        {
            Directory.CreateDirectory(In("from/sub"));
            File.WriteAllText(In("from/sub/a.txt"), "a");
            Assert.True(await FileSystemHelper.CopyDirectoryAsync(In("from"), In("to")));
            Assert.Equal("a", File.ReadAllText(In("to/sub/a.txt")));
        }

        [Fact]
        public async Task GetFileSystemObjectGivesTheDetails()
        {
            using (RSA key = RSA.Create())
            {
                var request = new CertificateRequest("CN=Test Signer", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                using X509Certificate2 certificate = request.CreateSelfSigned(DateTimeOffset.Now, DateTimeOffset.Now.AddDays(1));
                File.WriteAllBytes(In("signer.cer"), certificate.RawData);
            }

            FileSystemObjectResult details = await FileSystemHelper.GetFileSystemObjectAsync(In("signer.cer"));
            Assert.Equal(new FileInfo(In("signer.cer")).Length.ToString(), details.FileSize);
            // Dates travel as round-trip strings that the client leaves unparsed, so parsing them
            // gives back the file's local times exactly.
            Assert.Equal(File.GetLastWriteTime(In("signer.cer")), DateTime.Parse(details.ModifiedDate));
            Assert.Equal(File.GetCreationTime(In("signer.cer")), DateTime.Parse(details.CreationDate));
            Assert.Equal("CN=Test Signer", details.CertSubject);

            // The SDK's own assembly has a file version and holds no certificate that the loader
            // reads, so its subject is empty.
            FileSystemObjectResult sdk = await FileSystemHelper.GetFileSystemObjectAsync(typeof(FileSystemHelper).Assembly.Location);
            Assert.Equal("1.0.0.0", sdk.FileVersion);
            Assert.Equal(string.Empty, sdk.CertSubject);
        }

        [Fact]
        public async Task CreateFolderCreatesIt()
        {
            Assert.True(await FileSystemHelper.CreateFolderAsync(In("new/nested")));
            Assert.True(Directory.Exists(In("new/nested")));
        }

        [Fact]
        public async Task DeleteFileSystemObjectDeletesTheParentOnlyWhenAsked()
        {
            Directory.CreateDirectory(In("keep"));
            Directory.CreateDirectory(In("drop"));
            File.WriteAllText(In("keep/a.txt"), "a");
            File.WriteAllText(In("drop/b.txt"), "b");

            Assert.True(await FileSystemHelper.DeleteFileSystemObjectAsync(In("keep/a.txt"), false));
            Assert.True(await FileSystemHelper.DeleteFileSystemObjectAsync(In("drop/b.txt"), true));
            Assert.False(File.Exists(In("keep/a.txt")));
            Assert.True(Directory.Exists(In("keep")));
            Assert.False(Directory.Exists(In("drop")));
        }

        [Fact]
        public async Task CopyFileCopiesIt()
        {
            File.WriteAllText(In("a.txt"), "a");
            Assert.True(await FileSystemHelper.CopyFileAsync(In("a.txt"), In("b.txt")));
            Assert.Equal("a", File.ReadAllText(In("b.txt")));
        }

        [Fact]
        public async Task CloseConnectionLetsALaterCallConnectAgain()
        {
            Assert.True(await FileSystemHelper.CheckPathExistsAsync(folder));
            FileSystemHelper.CloseConnection();
            Assert.True(await FileSystemHelper.CheckPathExistsAsync(folder));
        }

        #endregion Calls

        #region Modes and failures

        [Fact]
        public async Task WriteTextFileReplacesOrAppendsByWriteMode()
        {
            // No write mode is given, so the file is replaced, as the third write shows.
            await FileSystemHelper.WriteTextFileAsync(In("a.txt"), "one");
            await FileSystemHelper.WriteTextFileAsync(In("a.txt"), "two", TextEncodings.UTF8, WriteMode.Append);
            Assert.Equal("onetwo", File.ReadAllText(In("a.txt")));
            await FileSystemHelper.WriteTextFileAsync(In("a.txt"), "three");
            Assert.Equal("three", File.ReadAllText(In("a.txt")));
        }

        [Fact]
        public async Task AServiceErrorCarriesItsCodeAndItsMessageWithThePath()
        {
            var e = await Assert.ThrowsAsync<ServiceErrorException>(() => FileSystemHelper.ReadTextFileAsync(In("missing.txt")));
            Assert.Equal(FileSystemServiceErrors.PathNotFoundError, e.ErrorCode);
            // EndsWith, because the exception's message starts with the failing function's name
            // and a colon.
            Assert.EndsWith($"unable to do operation path {In("missing.txt")} doesn't exist", e.Message);
        }

        [Fact]
        public async Task AnEmptyArgumentIsRefusedAndLoggedBeforeAnythingIsSent()
        {
            // Created before the calls, so it is already subscribed when their failures are
            // written.
            using var listener = new FailureListener();
            var read = await Assert.ThrowsAsync<ServiceErrorException>(() => FileSystemHelper.ReadTextFileAsync(""));
            var write = await Assert.ThrowsAsync<ServiceErrorException>(() => FileSystemHelper.WriteTextFileAsync(In("a.txt"), ""));
            var copy = await Assert.ThrowsAsync<ServiceErrorException>(() => FileSystemHelper.CopyFileAsync(In("a.txt"), null));

            // Code 0: the service, had it been asked, would have answered PathNullError.
            Assert.Equal(new[] { 0, 0, 0 }, new[] { read.ErrorCode, write.ErrorCode, copy.ErrorCode });
            Assert.StartsWith("ReadTextFileRequest: ", read.Message);
            Assert.StartsWith("WriteTextFileRequest: ", write.Message);
            Assert.IsType<ArgumentNullException>(read.InnerException);
            // GenerateException logs before it returns the exception, so the entries are already
            // queued here.
            Assert.Contains(("ReadTextFileRequest", EventLevel.Warning), listener.Failures);
            Assert.Contains(("CopyDirectoryRequest", EventLevel.Error), listener.Failures);
        }

        [Fact]
        public async Task ACallWhereNothingListensFailsAfterTheConnectTimeout()
        {
            // No server holds this pipe, so the connect waits 2000 ms and fails with RpcClient's
            // TimeoutException.
            RpcClient client = RpcClient.GetClientForEndpoint("NoServiceListensHere");
            await Assert.ThrowsAsync<TimeoutException>(() => client.CallAsync("FileSystemService", 2, "{}"));
        }

        /// <summary>
        /// Collects the failures written to the SDK's log.
        /// </summary>
        sealed class FailureListener : EventListener
        {
            /// <summary>
            /// The name of the failing function and the level of each event, from whichever thread
            /// wrote it.
            /// </summary>
            public readonly ConcurrentQueue<(string, EventLevel)> Failures = new ConcurrentQueue<(string, EventLevel)>();

            /// <summary>
            /// Called for every source, including those created before the listener; only the SDK's
            /// source is enabled, at Verbose so every level passes.
            /// </summary>
            protected override void OnEventSourceCreated(EventSource eventSource)
            {
                if (eventSource is SystemInformationEventSource)
                {
                    EnableEvents(eventSource, EventLevel.Verbose);
                }
            }

            protected override void OnEventWritten(EventWrittenEventArgs e)
            {
                // Self-describing events carry the anonymous object's property names, so the
                // function name is found by name.
                Failures.Enqueue(((string)e.Payload[e.PayloadNames.IndexOf("FuncName")], e.Level));
            }
        }

        #endregion Modes and failures
    }
}

using System;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Ixvevo.Bridge.Client
{
    /// <summary>
    /// A client of the local services. It reaches them through the named pipe that bears the endpoint's
    /// name, opens its connection at its first call and keeps it, one call at a time.
    /// </summary>
    public sealed class RpcClient
    {
        #region Private Fields

        /// <summary>
        /// How long a call waits for the service to accept its connection.
        /// </summary>
        const int ConnectTimeoutMilliseconds = 2000;

        /// <summary>
        /// The name of the endpoint, which is the name of its pipe.
        /// </summary>
        readonly string endpointName;

        /// <summary>
        /// Lets one call at a time use the connection.
        /// </summary>
        readonly SemaphoreSlim gate = new SemaphoreSlim(1, 1);

        /// <summary>
        /// The open connection, or null.
        /// </summary>
        NamedPipeClientStream pipe;

        #endregion Private Fields

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="endpointName">The name of the endpoint.</param>
        RpcClient(string endpointName)
        {
            this.endpointName = endpointName;
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Gets a client for the named endpoint.
        /// </summary>
        /// <param name="endpointName">The name of the endpoint.</param>
        /// <returns>A client that connects at its first call.</returns>
        public static RpcClient GetClientForEndpoint(string endpointName)
        {
            return new RpcClient(endpointName);
        }

        /// <summary>
        /// Sends a command to a service and waits for its reply.
        /// </summary>
        /// <param name="serviceName">The name of the service.</param>
        /// <param name="command">The number of the command.</param>
        /// <param name="request">The JSON request.</param>
        /// <returns>The status code and the JSON reply of the service.</returns>
        public async Task<(int Status, string Reply)> CallAsync(string serviceName, uint command, string request)
        {
            await gate.WaitAsync().ConfigureAwait(false);
            try
            {
                if (pipe == null)
                {
                    var newPipe = new NamedPipeClientStream(".", endpointName, PipeDirection.InOut, PipeOptions.Asynchronous);
                    try
                    {
                        await newPipe.ConnectAsync(ConnectTimeoutMilliseconds).ConfigureAwait(false);
                    }
                    catch (TimeoutException e)
                    {
                        newPipe.Dispose();
                        throw new TimeoutException($"no service answers on endpoint {endpointName} within {ConnectTimeoutMilliseconds} ms", e);
                    }
                    pipe = newPipe;
                }

                var writer = new BinaryWriter(pipe, Encoding.UTF8, true);
                writer.Write(serviceName);
                writer.Write(command);
                writer.Write(request);
                writer.Flush();

                var reader = new BinaryReader(pipe, Encoding.UTF8, true);
                return (reader.ReadInt32(), reader.ReadString());
            }
            catch (IOException)
            {
                // A broken connection is dropped, so the next call opens a new one.
                Disconnect();
                throw;
            }
            finally
            {
                gate.Release();
            }
        }

        /// <summary>
        /// Closes the connection; a later call opens it again.
        /// </summary>
        public void CloseConnection()
        {
            gate.Wait();
            try
            {
                Disconnect();
            }
            finally
            {
                gate.Release();
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Disposes the connection, if one is open.
        /// </summary>
        void Disconnect()
        {
            pipe?.Dispose();
            pipe = null;
        }

        #endregion Private Methods
    }
}

using System.Threading.Tasks;
using Ixvevo.Bridge.Client.Error;
using Ixvevo.Bridge.Client.SDKs.FileSystemSDK;
using Ixvevo.Bridge.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Ixvevo.Bridge.Client.Utils
{
    /// <summary>
    /// Runs the commands of a client SDK on its service.
    /// </summary>
    public static class RpcClientUtil
    {
        /// <summary>
        /// Sends a JSON request to a service and returns the result of its reply.
        /// </summary>
        /// <typeparam name="T">The type of the result.</typeparam>
        /// <param name="client">The client that reaches the service.</param>
        /// <param name="utilHelper">Builds the exception of an error that the service answers.</param>
        /// <param name="logger">The log of the SDK.</param>
        /// <param name="serviceName">The name of the service.</param>
        /// <param name="jsonString">The JSON request.</param>
        /// <param name="command">The number of the command.</param>
        /// <returns>The "result" value of the reply.</returns>
        public static async Task<T> RunCustomCapabilityCommandAsync<T>(RpcClient client, UtilHelper utilHelper, SystemInformationEventSource logger, string serviceName, string jsonString, uint command)
        {
            (int status, string reply) = await client.CallAsync(serviceName, command, jsonString).ConfigureAwait(false);

            if (status != ErrorParser.ServiceApplicationErrorCode(0))
            {
                string path = (string)JObject.Parse(jsonString)[Constants.PathJsonName];
                throw utilHelper.GenerateException($"{serviceName} command {command}", utilHelper.ErrorHelper.GetErrorMessage(status, path), null, status);
            }

            // Dates stay the strings that the service sent.
            var settings = new JsonSerializerSettings { DateParseHandling = DateParseHandling.None };
            return JsonConvert.DeserializeObject<JObject>(reply, settings).Value<T>(Constants.ResultJsonName);
        }
    }
}

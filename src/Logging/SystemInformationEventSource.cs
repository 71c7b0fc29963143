using System.Diagnostics.Tracing;

namespace Ixvevo.Bridge.Logging
{
    /// <summary>
    /// The event source that the client SDKs write their failures to.
    /// </summary>
    [EventSource(Name = "Ixvevo-Bridge-SystemInformation")]
    public sealed class SystemInformationEventSource : EventSource
    {
        /// <summary>
        /// The one instance that every caller logs to.
        /// </summary>
        public static readonly SystemInformationEventSource Log = new SystemInformationEventSource();

        /// <summary>
        /// Self-describing events let each failure carry the level that its caller chooses.
        /// </summary>
        SystemInformationEventSource() : base(EventSourceSettings.EtwSelfDescribingEventFormat) { }

        /// <summary>
        /// Writes a failure at the given level.
        /// </summary>
        /// <param name="level">The severity of the failure.</param>
        /// <param name="funcName">The function that failed.</param>
        /// <param name="message">What went wrong.</param>
        /// <param name="errorCode">The service error code, 0 when the failure is not the service's.</param>
        [NonEvent]
        public void Failure(EventLevel level, string funcName, string message, int errorCode)
        {
            if (IsEnabled(level, EventKeywords.None))
            {
                Write("Failure", new EventSourceOptions { Level = level }, new { FuncName = funcName, Message = message, ErrorCode = errorCode });
            }
        }
    }
}

namespace Ixvevo.Bridge.Client.Error
{
    /// <summary>
    /// Turns the raw error indexes of a service application into the codes that the client reports.
    /// </summary>
    public static class ErrorParser
    {
        /// <summary>
        /// Service application codes lie in their own range above this base, so none of them is 0,
        /// which stands for "no service error".
        /// </summary>
        const int ServiceApplicationErrorBase = 0x20040000;

        /// <summary>
        /// Gets the code of a service application error.
        /// </summary>
        /// <param name="index">The raw index of the error, 0 for success.</param>
        /// <returns>A code that no other index shares.</returns>
        public static int ServiceApplicationErrorCode(int index)
        {
            return ServiceApplicationErrorBase + index;
        }
    }
}

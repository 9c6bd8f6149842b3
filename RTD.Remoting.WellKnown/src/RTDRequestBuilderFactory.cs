/*
 * Hands every caller the same single RTDRequestBuilder, created once when the class is
 * initialized, behind the IRTDRequestBuilder interface.
 */
using RTD.Remoting.WellKnown;

namespace RTD.Remoting.WellKnown
{
    public class RTDRequestBuilderFactory
    {
        private static readonly IRTDRequestBuilder theInstance = new RTDRequestBuilder();

        /// <summary>
        /// Return the shared request builder
        /// </summary>
        public static IRTDRequestBuilder Create()
        {
            return theInstance;
        }
    }
}

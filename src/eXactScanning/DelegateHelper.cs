using eXactScanning;

namespace eXactScanning
{
    public class DelegateHelper
    {

        /// <summary>
        /// Copying the delegate before the null check keeps a concurrent unsubscribe from nulling
        /// it between the test and the call.
        /// </summary>
        public static void FireGenericEventWithIntHandler(GenericEventWithIntHandler eventWithIntHandler, int packetIndex)
        {
            GenericEventWithIntHandler copy = eventWithIntHandler;
            if (copy != null)
            {
                copy(packetIndex);
            }
        }
    }
}

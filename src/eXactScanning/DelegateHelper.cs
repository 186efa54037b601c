/*
 * Invokes an int-taking handler with the packet index, and does nothing when the handler is null
 * because nothing is subscribed.
 */
using eXactScanning;

namespace eXactScanning
{
    public class DelegateHelper
    {

        public static void FireGenericEventWithIntHandler(GenericEventWithIntHandler eventWithIntHandler, int packetIndex)
        {
            if (eventWithIntHandler != null)
            {
                eventWithIntHandler(packetIndex);
            }
        }
    }
}

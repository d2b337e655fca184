using System.ComponentModel;

namespace OpcXml.Da10
{
    /// <summary>
    /// XML-DA 1.0 service; its Dispose raises the Disposed event that ends a watched call.
    /// </summary>
    public class Service : Component
    {
        /// <summary>
        /// Set from a watcher's timer when a call's callback did not come within its timeout.
        /// </summary>
        public volatile bool BeginInvokedDoNotCalledCallbackInTime;
    }
}

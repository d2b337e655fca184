/*
 * Tracks one asynchronous begin-invoke call until it completes, times out or its service is
 * disposed. The first of these three events to arrive ends the watch by disposing the watcher.
 * Only a timeout sets the flag on the service recording that the callback came late. Every entry
 * point checks _disposed before and after locking this instance, so later events return without
 * acting.
 */
using System;

namespace OpcXml.Da10
{
    internal class BeginInvokeWatcher : IDisposable
    {
        private readonly Service _service;

        private readonly AsyncCallback _callback;

        private readonly int _timeout;

        private volatile System.Threading.Timer _timer;

        private volatile bool _disposed;

        /// <summary>
        /// Subscribing lets disposal of the service end this watch; Dispose(bool) removes the
        /// handler again.
        /// </summary>
        public BeginInvokeWatcher(Service service, AsyncCallback callback, int timeout)
        {
            lock (this)
            {
                _service = service;
                _callback = callback;
                _timeout = timeout;
                if (_service != null)
                {
                    _service.Disposed += _service_Disposed;
                }
            }
        }

        private void _service_Disposed(object sender, EventArgs e)
        {
            if (_disposed)
                return;

            lock (this)
            {
                if (_disposed)
                    return;

                Dispose();
            }
        }

        /// <summary>
        /// Runs the caller's callback under the lock, so a timer firing at the same moment waits
        /// and then sees _disposed.
        /// </summary>
        public void OnCompleted(IAsyncResult handle)
        {
            if (_disposed)
                return;

            lock (this)
            {
                if (_disposed)
                    return;

                try
                {
                    if (_callback != null)
                    {
                        _callback(handle);
                    }
                }
                finally
                {
                    // Disposing in finally stops the timer even when the callback throws, so a
                    // late timeout flag is never raised for a completed call.
                    Dispose();
                }
            }
        }

        /// <summary>
        /// Without Start no timer exists, and only completion or service disposal ends the watch.
        /// </summary>
        public void Start()
        {
            if (_disposed)
                return;

            lock (this)
            {
                if (_disposed)
                    return;

                // An infinite period makes the timer fire once, after _timeout milliseconds.
                _timer = new System.Threading.Timer(OnTimer, null, _timeout, System.Threading.Timeout.Infinite);
            }
        }

        private void OnTimer(object state)
        {
            if (_disposed)
                return;

            lock (this)
            {
                if (_disposed)
                    return;

                if (_service != null)
                {
                    // Reached only when neither completion nor service disposal came first.
                    _service.BeginInvokedDoNotCalledCallbackInTime = true;
                }

                Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            lock (this)
            {
                if (_disposed)
                    return;

                // Set before releasing anything, so calls arriving while cleanup runs stop at
                // their _disposed checks.
                _disposed = true;

                if (_timer != null)
                {
                    _timer.Dispose();
                    _timer = null;
                }

                if (_service != null)
                {
                    _service.Disposed -= _service_Disposed;
                }
            }
        }
    }
}

/*
 * Drives a BeginInvokeWatcher over a Service with a 100 ms timeout and checks the outcomes:
 * completion in time calls back once, no completion flags the service, disposal ends the watch, a
 * throwing callback still stops the timer, and an ended watch can be collected. xUnit makes a
 * fresh instance per test, so the service and counters are never shared.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using OpcXml.Da10;
using Xunit;

namespace OpcXml.Tests
{
    public class BeginInvokeWatcherTests
    {
        private const int Timeout = 100;

        private readonly Service _service = new Service();

        private readonly IAsyncResult _handle = Task.CompletedTask;

        private IAsyncResult _received;

        private int _calls;

        private BeginInvokeWatcher StartWatcher(AsyncCallback callback = null)
        {
            // The default callback records the handle and counts calls, so tests can check how
            // often and with what it ran.
            var watcher = new BeginInvokeWatcher(_service, callback ?? (handle => { _received = handle; _calls++; }), Timeout);
            watcher.Start();
            return watcher;
        }

        [Fact]
        public void CompletionInTimeCallsBackOnceAndLeavesServiceUnflagged()
        {
            var watcher = StartWatcher();
            watcher.OnCompleted(_handle);
            watcher.OnCompleted(_handle);
            // Waiting three timeouts would let a still-running timer fire, so an unset flag shows
            // it was stopped.
            Thread.Sleep(Timeout * 3);
            Assert.Equal(1, _calls);
            Assert.Same(_handle, _received);
            Assert.False(_service.BeginInvokedDoNotCalledCallbackInTime);
        }

        /// <summary>
        /// NoInlining keeps the watcher local out of the test's frame, so nothing on the stack
        /// roots it during GC.Collect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private WeakReference CompletedWatcher()
        {
            var watcher = StartWatcher();
            watcher.OnCompleted(_handle);
            return new WeakReference(watcher);
        }

        [Fact]
        public void EndedWatchIsNotKeptByTheLiveService()
        {
            var watcher = CompletedWatcher();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
            Assert.False(watcher.IsAlive);
        }

        [Fact]
        public void NoCompletionInTimeFlagsServiceAndDropsLateCallback()
        {
            var watcher = StartWatcher();
            // Polls up to ten seconds instead of sleeping a fixed time, since timer firing is not
            // exact.
            Assert.True(SpinWait.SpinUntil(() => _service.BeginInvokedDoNotCalledCallbackInTime, 10000));
            watcher.OnCompleted(_handle);
            Assert.Equal(0, _calls);
        }

        [Fact]
        public void ServiceDisposalEndsTheWatch()
        {
            var watcher = StartWatcher();
            _service.Dispose();
            watcher.OnCompleted(_handle);
            Thread.Sleep(Timeout * 3);
            Assert.Equal(0, _calls);
            Assert.False(_service.BeginInvokedDoNotCalledCallbackInTime);
        }

        [Fact]
        public void ThrowingCallbackStillStopsTheTimer()
        {
            var watcher = StartWatcher(handle => throw new InvalidOperationException());
            Assert.Throws<InvalidOperationException>(() => watcher.OnCompleted(_handle));
            Thread.Sleep(Timeout * 3);
            Assert.False(_service.BeginInvokedDoNotCalledCallbackInTime);
        }
    }
}

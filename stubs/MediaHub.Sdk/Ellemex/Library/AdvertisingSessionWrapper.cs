// Stand-in for the host program's SDK (MediaHub.Sdk): a plain ad session that runs what it monitors.
using System;

namespace Ellemex.Library
{
    public sealed class AdvertisingSessionWrapper : IDisposable
    {
        private AdvertisingSessionWrapper()
        {
        }

        public static AdvertisingSessionWrapper Create()
        {
            return new AdvertisingSessionWrapper();
        }

        /// <summary>
        /// The stand-in never retries, so the handler is not kept.
        /// </summary>
        public AdvertisingSessionWrapper PrepareOnRetry(Action onRetry)
        {
            return this;
        }

        /// <summary>
        /// Runs the action at once, on the calling thread. It never times out.
        /// </summary>
        public void Monitor(Action action)
        {
            action();
        }

        public void Dispose()
        {
        }
    }
}

using System;

namespace EVRALIX
{
    public static class IDisposableExtensions
    {
        /// <summary>
        /// Disposes the object when there is one.
        /// </summary>
        public static void SafeDispose(this IDisposable obj)
        {
            if (obj != null)
                obj.Dispose();
        }
    }
}

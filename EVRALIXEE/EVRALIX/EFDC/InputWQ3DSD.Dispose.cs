/*
 * Makes InputWQ3DSD disposable; its Dispose method does no work.
 */
using System;

namespace EVRALIX.EFDC
{
    public partial class InputWQ3DSD : IDisposable
    {
        /// <summary>
        /// Static, so one value is shared by every instance.
        /// </summary>
        static string fname = string.Empty;

        public void Dispose()
        {

        }
    }
}

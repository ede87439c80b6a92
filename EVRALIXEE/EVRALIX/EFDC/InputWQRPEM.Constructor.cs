/*
 * Gives InputWQRPEM a parameterless constructor and a Dispose that both do nothing.
 */
using System;

namespace EVRALIX.EFDC
{
    public partial class InputWQRPEM : IDisposable
    {
        #region
        public void Dispose()
        {
        }

        #endregion


        #region 构造函数

        public InputWQRPEM()
        {
        }

        #endregion
    }
}

using System;
using System.Windows.Forms;

namespace EVRALIX.EFDC
{
    public partial class InputWQ3DWC : IDisposable
    {
    }
}

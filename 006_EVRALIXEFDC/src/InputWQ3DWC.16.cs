using System;
using EVRALIX.EFDC.Model;
using System.Windows.Forms;
using EVRALIX.EFDC.Model.WaterQuality;
using EVRALIX.EFDC.Model.WaterQuality.Kinetics;

namespace EVRALIX.EFDC
{
    public partial class InputWQ3DWC : IDisposable
    {
    }
}

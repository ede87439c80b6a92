/*
 * Groups parameters that display model-versus-observed calibration stations. They share
 * dimensionless units, the Calibration group and plan and 3D view options. The base class draws a
 * labeled station layer, and the three subclasses differ only in their parameter ID and display
 * names.
 */
namespace EVRALIX.EFDC.Parameter
{
  public class Calibration : Parameter
  {
    public Calibration(Model model, Parameters id) : base(model, id)
    {
      Group = Group.Calibration;

      m_NC = 1;
      m_NK = 1;
      m_units = new Units[2];
      m_units[0] = new UnitDimensionless();
      m_units[1] = new UnitDimensionless();
      this.ViewOpt = VIEW_2DH | VIEW_3D;
    }

    /// <summary>
    /// Creates the station layer on first use, renames it only if the user has not changed its
    /// name, and reformats its stations on every call.
    /// </summary>
    public override void BuildLayer2DH(ref EFDC_Layer layer, double time, int timeIdx, LayerOptions lyrOpts)
    {
      if (layer == null)
      {
        layer = new CalibrationStationLayer(0, m_model);
        layer.Name = Name;
      }
      layer.Parameter = this;
      layer.Group = this.Group;

      layer.IsLabeled = true;
      if (layer.IsUserChanged == false) { layer.Name = Name; }
      (layer as CalibrationStationLayer).FormatStation(null);
    }
  }
}

namespace EVRALIX.EFDC.Parameter
{
  public class CalibrationTS : Calibration
  {
    public CalibrationTS(Model model) : base(model, Parameters.CalTS)
    {
      Name = "Model vs Observed Time Series";
      Desc = "Model vs Observed Time Series";
    }
  }
}

namespace EVRALIX.EFDC.Parameter
{
  public class CalibrationHF : Calibration
  {
    public CalibrationHF(Model model) : base(model, Parameters.CalHF)
    {
      Name = "Model (HF_HYD.OUT) vs Observed";
      Desc = "Model (HF_HYD.OUT) vs Observed";
    }
  }
}

namespace EVRALIX.EFDC.Parameter
{
  public class CalibrationVP : Calibration
  {
    public CalibrationVP(Model model) : base(model, Parameters.CalVP)
    {
      Name = "Model (VPKG.OUT) vs Observed";
      Desc = "Model (VPKG.OUT) vs Observed";
    }
  }
}

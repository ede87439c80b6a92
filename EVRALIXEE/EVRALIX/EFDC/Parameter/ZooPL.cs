/*
 * Defines the zooplankton water-quality parameter, with one component per zooplankton class. It
 * also builds layer and legend names from the selected class and, when asked, the vertical layer
 * option.
 */
namespace EVRALIX.EFDC.Parameter
{
    public class ZooPL : WaterQuality
    {
        public ZooPL(EVRALIX.EFDC.Model model)
            : base(model, Parameters.WQ_Zoo)
        {
            Name = "ZOO_P";
            Desc = "PHOSPHORUS ASSOCIATED WITH ZOOPLANKTON BIOMASS";
            Abbr = "P-Zoo";
            m_editable = true;
            m_units = new Units[] { new UnitCarbonMilligramPerLiter(), new UnitCarbonMilligramPerLiter() };
            // The component count follows the number of zooplankton classes and falls back to zero
            // when the module or its class list is absent.
            this.m_NC = (m_model.ZoopModule != null && m_model.ZoopModule.Classes != null) ? m_model.ZoopModule.Classes.Count : 0;
        }

        public override void BuildLayer2DH(ref EFDC_Layer layer, double time, int timeIdx,
            LayerOptions lyrOpts)
        {
            base.BuildLayer2DH(ref layer, time, timeIdx, lyrOpts);
            // A name the user has changed is kept; otherwise the layer is renamed from its class,
            // with the layer-level suffix included.
            if (layer != null && !layer.IsUserChanged)
            {
                layer.Name = GetLyrName(m_model, lyrOpts, false, true);
            }
        }

        public static string NameWithUnit(WQBioGrowthFactorOptions BioOpt, EVRALIX.EFDC.Model model, LayerOptions lyrOpts,
            bool isLegend = false)
        {
            // unit stays empty, so the result is just the class-based name from GetLyrName.
            string unit = "";
            string str = GetLyrName(model, lyrOpts, isLegend);
            return str + unit;
        }

        public static string GetLyrName(EVRALIX.EFDC.Model model, LayerOptions lyrOpts, bool isLegend = false,
            bool uselyr = false)
        {
            string str = "";
            string lyrName = uselyr ? VerticalAggregation.LayerName(lyrOpts.LayerOption, model.Grid.KC, lyrOpts.Level) : "";
            // ClassOption is 1-based; 0 selects no class and gives an empty name.
            int j = (lyrOpts.ClassOption > 0) ? lyrOpts.ClassOption - 1 : 0;
            if (lyrOpts.ClassOption == 0)
            {
                str = "";
            }
            else
            {
                str = "";
                // The "ZOO-" prefix is added only when the class name does not contain "zoo" in
                // any letter case. Example: a class named Rotifer with uselyr false gives
                // "ZOO-Rotifer", while "Zooplankton1" stays as it is.
                if (model.ZoopModule.Classes[j].Name.ToLower().IndexOf("zoo") == -1)
                {
                    str = "ZOO-";
                }

                str += model.ZoopModule.Classes[j].Name + lyrName;
            }

            return str;
        }
    }
}

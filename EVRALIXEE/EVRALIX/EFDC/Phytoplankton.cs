/*
 * Holds phytoplankton settings in two shapes: PhytoplanktonClass, the per-class model object
 * derived from WaterColumnClass, and PhytoplanktonGroup, its Json form written through
 * Newtonsoft.Json. PhytoplanktonData reads the model's PhytoModule and turns each active class
 * into a group, and PhytoplanktonClass(int, PhytoplanktonGroup) turns a group back into a class.
 * In both directions the growth, metabolism, predation, death, stoichiometry and vel_lim objects
 * are assigned by reference, so the class and the group share them. The per-zone arrays instead go
 * through DeepCopyByExpressionTrees.DeepClone. Fields marked JsonIgnore stay in memory but are
 * left out of the Json.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace EVRALIX.EFDC
{
/// <summary>
/// PhytoplanktonData Json structure defintion for serialization
/// </summary>
public class PhytoplanktonData
{
    public float version;
    /// <summary>
    /// Stays 1 after the parameterless constructor, even though groups is empty; only the model
    /// constructor resets it to the real list length.
    /// </summary>
    public int number_of_groups;
    /// <summary>
    /// Copied from the module in the model constructor but kept out of the Json, along with
    /// growth_kinetic_flag.
    /// </summary>
    [JsonIgnore]
    public int initial_flag;
    [JsonIgnore]
    public int growth_kinetic_flag;
    public List<PhytoplanktonGroup> groups;
    public PhytoplanktonData()
    {
        version = 1.0f;
        number_of_groups = 1;
        groups = new List<PhytoplanktonGroup>();
    }
    /// <summary>
    /// Needs a non-null model and model.PhytoModule, because both are dereferenced without checks;
    /// this() runs first and creates the groups list.
    /// </summary>
    public PhytoplanktonData(Model model) : this()
    {
        PhytoplanktonModule phyto = model.PhytoModule;
        groups.Clear();
        // If Classes is null, groups stays empty and number_of_groups becomes 0.
        if (phyto.Classes != null)
        {
            // index counts only active classes, so it is a 1-based position among them: with
            // classes [active, inactive, active], the two groups get index 1 and 2. The class's
            // own group_index is copied separately by the group constructor.
            int index = 0;
            foreach (PhytoplanktonClass p in phyto.Classes)
            {
                if (p.IsActive)
                {
                    index++;
                    PhytoplanktonGroup grp = new PhytoplanktonGroup(p);
                    grp.index = index;
                    groups.Add(grp);
                }
            }
        }
        number_of_groups = groups.Count;
        initial_flag = phyto.initial_flag;
        growth_kinetic_flag = phyto.growth_kinetic_flag;
    }
}
/// <summary>
/// Json-serializable counterpart of PhytoplanktonClass, with matching field names in snake case
/// except initial_conditions, which maps to the class's IC.
/// </summary>
public class PhytoplanktonGroup
{
    public string name;
    public int index;
    public int group_index;
    public int mobility_flag;
    public int salinity_toxicity_flag;
    public int vegetative_limit;
    public int winter_bloom_flag;
    public int silica_active_flag;
    public float settling_velocity;
    public float carbon_to_chla_ratio;
    public float carbon_to_biomass_ratio;
    public float O2_to_C_ratio;
    public float O2_to_N_ratio;
    public float Bmin;

    /// <summary>
    /// Every zone array is JsonIgnore and the parameterless constructor does not create any of
    /// them, so a group built from Json has them all null.
    /// </summary>
    [JsonIgnore]
    public float[] max_growth_zone;
    [JsonIgnore]
    public float[] max_metabolism_zone;
    [JsonIgnore]
    public float[] max_predation_zone;
    [JsonIgnore]
    public float[] optimal_depth_zone;
    [JsonIgnore]
    public float[] settling_zone;
    [JsonIgnore]
    public float[] KHRa_zone;
    [JsonIgnore]
    public float[] plant_density_zone;
    [JsonIgnore]
    public float[] initial_biomass_zone;
    [JsonIgnore]
    public float[] minimum_biomass_zone;
    [JsonIgnore]
    public float[] KDCalgm_zone;
    [JsonIgnore]
    public float[,] velocity_limitation_zone;

    [JsonIgnore]
    public float initial_conditions;

    public PhytoplanktonGrowth growth;
    public PhytoplanktonMetabolism metabolism;
    public PhytoplanktonPredation predation;
    public PhytoplanktonDeath death;

    public Stoichiometry stoichiometry;

    public int macroalgae_growth_velocity_limit;

    public Velocity_Limitation vel_lim;

    /// <summary>
    /// Gives every nested section its own default instance, so a group not built from a class has
    /// no null sub-objects.
    /// </summary>
    public PhytoplanktonGroup()
    {
        name = "phyto1";
        index = 1;
        mobility_flag = 1;
        carbon_to_biomass_ratio = 3.8f;
        O2_to_C_ratio = 2.67f;
        O2_to_N_ratio = 4.33f;
        Bmin = 0.01f;
        growth = new PhytoplanktonGrowth();
        metabolism = new PhytoplanktonMetabolism();
        predation = new PhytoplanktonPredation();
        death = new PhytoplanktonDeath();
        stoichiometry = new Stoichiometry();
        vel_lim = new Velocity_Limitation();
    }

    /// <summary>
    /// The defaults set first are all overwritten below by the same fields from grp, name included.
    /// </summary>
    public PhytoplanktonGroup(PhytoplanktonClass grp)
    {
        name = "phyto1";
        index = 1;
        mobility_flag = 1;
        carbon_to_biomass_ratio = 3.8f;
        O2_to_C_ratio = 2.67f;
        O2_to_N_ratio = 4.33f;
        Bmin = 0.01f;

        // scalars
        name = grp.Name;
        group_index = grp.group_index;
        mobility_flag = grp.mobility_flag;
        silica_active_flag = grp.silica_active_flag;
        salinity_toxicity_flag = grp.salinity_toxicity_flag;
        winter_bloom_flag = grp.winter_bloom_flag;
        carbon_to_biomass_ratio = grp.carbon_to_biomass_ratio;
        Bmin = grp.Bmin;
        vegetative_limit = grp.vegetative_limit;
        settling_velocity = grp.settling_velocity;
        carbon_to_chla_ratio = grp.carbon_to_chla_ratio;
        O2_to_C_ratio = grp.O2_to_C_ratio;
        O2_to_N_ratio = grp.O2_to_N_ratio;
        initial_conditions = grp.IC;
        // Reference assignments: changing growth or any other shared section through the group
        // also changes it on the source class.
        stoichiometry = grp.stoichiometry;
        growth = grp.growth;
        metabolism = grp.metabolism;
        predation = grp.predation;
        death = grp.death;
        vel_lim = grp.vel_lim;
        macroalgae_growth_velocity_limit = grp.macroalgae_growth_velocity_limit;

        // arrays
        settling_zone = DeepCopyByExpressionTrees.DeepClone(grp.settling_zone);
        max_growth_zone = DeepCopyByExpressionTrees.DeepClone(grp.max_growth_zone);
        max_metabolism_zone = DeepCopyByExpressionTrees.DeepClone(grp.max_metabolism_zone);
        max_predation_zone = DeepCopyByExpressionTrees.DeepClone(grp.max_predation_zone);
        optimal_depth_zone = DeepCopyByExpressionTrees.DeepClone(grp.optimal_depth_zone);
        KDCalgm_zone = DeepCopyByExpressionTrees.DeepClone(grp.KDCalgm_zone);
        KHRa_zone = DeepCopyByExpressionTrees.DeepClone(grp.KHRa_zone);
        plant_density_zone = DeepCopyByExpressionTrees.DeepClone(grp.plant_density_zone);
        initial_biomass_zone = DeepCopyByExpressionTrees.DeepClone(grp.initial_biomass_zone);
        minimum_biomass_zone = DeepCopyByExpressionTrees.DeepClone(grp.minimum_biomass_zone);
        velocity_limitation_zone = DeepCopyByExpressionTrees.DeepClone(grp.velocity_limitation_zone);
    }
}
/// <summary>
/// Growth defaults come from field initializers; only the nested optimal_growth object needs the
/// constructor.
/// </summary>
public class PhytoplanktonGrowth
{
    public float max_growth_rate = (float)1.8;
    public float photosynthesis_O2_to_C_ratio = (float)2.67;
    public float phosphorus_half_saturation = (float)0.001;
    public float nitrogen_half_saturation = (float)0.01;
    public float silica_half_saturation = (float)0.05;
    public float CO2_half_saturation = (float)0.01;
    public float halved_microsystis_growth_salinity = 1;
    public float optimal_depth = (float)0.065;
    public float plant_density_half_saturation_factor = (float)6.5;
    public float minimum_biomass = (float)0.01;
    public OptimalTemperature optimal_growth;
    public PhytoplanktonGrowth()
    {
        optimal_growth = new OptimalTemperature();
    }
}
/// <summary>
/// Metabolism defaults; the constructor overrides the phosphorus and nitrogen split after creating
/// the component objects.
/// </summary>
public class PhytoplanktonMetabolism
{
    public float reference_rate = (float)0.186;
    public float reference_temperature = (float)20.0;
    public float effect_of_temperature = (float)0.069;
    public float respiration_O2_to_C_ratio = (float)2.67;
    public float half_sat_DOC_excretion = (float)0.5;
    public CarbonComponents fraction_of_carbon;
    public PhosphorusComponents fraction_of_phosphorus;
    public NitrogenComponents fraction_of_nitrogen;
    public SilicaComponents fraction_of_silica;
    public PhytoplanktonMetabolism()
    {
        // Carbon and silica keep whatever CarbonComponents(false) and SilicaComponents(false) set.
        // Phosphorus and nitrogen are then sent wholly to DOP and DON (1.0 each, the other parts
        // 0), so each split sums to 1.
        fraction_of_carbon = new CarbonComponents(false);
        fraction_of_phosphorus = new PhosphorusComponents(false);
        fraction_of_phosphorus.RPOP = 0.0f;
        fraction_of_phosphorus.LPOP = 0.0f;
        fraction_of_phosphorus.DOP = 1.0f;
        fraction_of_phosphorus.PO4 = 0.0f;
        fraction_of_nitrogen = new NitrogenComponents(false);
        fraction_of_nitrogen.RPON = 0.0f;
        fraction_of_nitrogen.LPON = 0.0f;
        fraction_of_nitrogen.DON = 1.0f;
        fraction_of_nitrogen.NH4 = 0.0f;
        fraction_of_silica = new SilicaComponents(false);
    }
}
/// <summary>
/// Predation defaults hold two OptimalTemperature fields, and each gets its own instance in the
/// constructor.
/// </summary>
public class PhytoplanktonPredation
{
    public float predation_rate = (float)0.01;
    public OptimalTemperature optimal_predation;
    public OptimalTemperature optimal_temperature;
    public CarbonComponents fraction_of_carbon;
    public PhosphorusComponents fraction_of_phosphorus;
    public NitrogenComponents fraction_of_nitrogen;
    public SilicaComponents fraction_of_silica;
    public PhytoplanktonPredation()
    {
        optimal_predation = new OptimalTemperature();
        fraction_of_carbon = new CarbonComponents(false);
        fraction_of_phosphorus = new PhosphorusComponents(false);
        // Phosphorus split 0.1 + 0.2 + 0.5 + 0.2 and nitrogen split 0.35 + 0.55 + 0.1 + 0.0 both
        // add up to 1.0.
        fraction_of_phosphorus.RPOP = 0.1f;
        fraction_of_phosphorus.LPOP = 0.2f;
        fraction_of_phosphorus.DOP = 0.5f;
        fraction_of_phosphorus.PO4 = 0.2f;
        fraction_of_nitrogen = new NitrogenComponents(false);
        fraction_of_nitrogen.RPON = 0.35f;
        fraction_of_nitrogen.LPON = 0.55f;
        fraction_of_nitrogen.DON = 0.1f;
        fraction_of_nitrogen.NH4 = 0.00f;
        fraction_of_silica = new SilicaComponents(false);
        optimal_temperature = new OptimalTemperature();
    }
}
public class PhytoplanktonDeath
{
    public PhytoplanktonSediment fraction_to_sediment_diagenesis;
    public PhytoplanktonDeath()
    {
        fraction_to_sediment_diagenesis = new PhytoplanktonSediment();
    }
}
/// <summary>
/// Each array has three fractions adding to 1.0 (0.6 + 0.3 + 0.1). Field initializers give every
/// instance its own arrays, so changing one group's fractions does not affect another's.
/// </summary>
public class PhytoplanktonSediment
{
    public float[] PON = { 0.6f, 0.3f, 0.1f };
    public float[] POP = { 0.6f, 0.3f, 0.1f };
    public float[] POC = { 0.6f, 0.3f, 0.1f };
}

/// <summary>
/// Default velocity-limitation parameters, copied by reference between class and group like the
/// other sections.
/// </summary>
public class Velocity_Limitation
{
    public float half_saturation_velocity = (float)0.25;
    public float mininum_velocity = (float)0.15;
    public float lf_param_a = (float)1.0;
    public float lf_param_b = (float)12.0;
    public float lf_param_c = (float)0.3;
    public float lf_param_d = (float)0.25;
    public float lf_param_e = (float)2.0;
}
/// <summary>
/// Model-side phytoplanktonic class that holds one algal class's flags, ratios, nested process
/// sections and per-zone arrays; it is built fresh by id or from a deserialized group.
/// </summary>
public class PhytoplanktonClass : WaterColumnClass
{
    public int CDGM = -1;
    public int mobility_flag = 1;
    /// <summary>Macroalgae are the fixed (non-mobile) algae: mobility_flag 0.</summary>
    public bool IsMacroalgae => mobility_flag == 0;
    public int group_index;
    public int salinity_toxicity_flag;
    public int vegetative_limit;
    public int winter_bloom_flag;
    public int silica_active_flag;

    public float settling_velocity;
    public float carbon_to_chla_ratio;
    public float carbon_to_biomass_ratio = (float)3.8;
    public float O2_to_C_ratio = (float)2.67;
    public float O2_to_N_ratio = (float)4.33;
    public float Bmin = (float)0.01;

    [JsonIgnore]
    public float[] max_growth_zone;
    [JsonIgnore]
    public float[] max_predation_zone;
    [JsonIgnore]
    public float[] max_metabolism_zone;
    [JsonIgnore]
    public float[] optimal_depth_zone;
    [JsonIgnore]
    public float[] settling_zone;
    [JsonIgnore]
    public float[] KHRa_zone;
    [JsonIgnore]
    public float[] plant_density_zone;
    [JsonIgnore]
    public float[] initial_biomass_zone;
    [JsonIgnore]
    public float[] minimum_biomass_zone;
    [JsonIgnore]
    public float[] KDCalgm_zone;
    [JsonIgnore]
    public float[,] velocity_limitation_zone;

    public PhytoplanktonGrowth growth;
    public PhytoplanktonMetabolism metabolism;
    public PhytoplanktonPredation predation;
    public PhytoplanktonDeath death;

    public Stoichiometry stoichiometry;

    public int macroalgae_growth_velocity_limit;

    public Velocity_Limitation vel_lim;


    /// <summary>
    /// Default name follows the id, so id 3 gives "Phyto3". nwqz defaults to 0, which is passed to
    /// ResizeArrays, so the zone arrays start with zero length unless a zone count is given.
    /// </summary>
    public PhytoplanktonClass(int id, int nwqz = 0) : base(id)
    {
        Name = $"Phyto{id}";
        Units = new UnitCarbonMilligramPerLiter();
        UnitLabel = "Mg/L";
        stoichiometry = new Stoichiometry();
        growth = new PhytoplanktonGrowth();
        metabolism = new PhytoplanktonMetabolism();
        predation = new PhytoplanktonPredation();
        death = new PhytoplanktonDeath();
        vel_lim = new Velocity_Limitation();
        ResizeArrays(nwqz);
    }

    /// <summary>
    /// Sizes each 1D zone array to nwqz and velocity_limitation_zone to 7 rows by nwqz columns. The
    /// 7 rows match the rows 0–6 that Init_BioZones fills.
    /// </summary>
    public void ResizeArrays(int nwqz)
    {
        ArrayResize.Resize1D(ref settling_zone, nwqz);
        ArrayResize.Resize1D(ref max_growth_zone, nwqz);
        ArrayResize.Resize1D(ref max_metabolism_zone, nwqz);
        ArrayResize.Resize1D(ref max_predation_zone, nwqz);
        ArrayResize.Resize1D(ref optimal_depth_zone, nwqz);
        ArrayResize.Resize1D(ref initial_biomass_zone, nwqz);
        ArrayResize.Resize1D(ref minimum_biomass_zone, nwqz);
        ArrayResize.Resize1D(ref KDCalgm_zone, nwqz);
        ArrayResize.Resize1D(ref KHRa_zone, nwqz);
        ArrayResize.Resize1D(ref plant_density_zone, nwqz);
        ArrayResize.Resize2D(ref velocity_limitation_zone, 7, nwqz);
    }

    /// <summary>
    /// Loops over wq.NWQZ, not the nwqz argument, so ResizeArrays must already have sized the
    /// arrays to at least wq.NWQZ, or indexing throws. plant_density_zone is not filled here.
    /// </summary>
    public void Init_BioZones(int nwqz, WaterQualityModule wq)
    {
        for (int l = 0; l < wq.NWQZ; l++)
        {
            // Mobile classes (mobility_flag > 0) start at 2.5 and non-mobile ones at 1.0. All
            // other zone values are the same constant for every zone.
            max_growth_zone[l] = (this.mobility_flag > 0 ? 2.5f : 1.0f);
            max_metabolism_zone[l] = 0.01f;
            max_predation_zone[l] = 0.01f;
            optimal_depth_zone[l] = 1.0f;
            settling_zone[l] = 0.02f;
            initial_biomass_zone[l] = 0.01f;
            minimum_biomass_zone[l] = 0.01f;
            KDCalgm_zone[l] = 0.0f;
            KHRa_zone[l] = 0.5f;

            // Each zone's seven velocity-limitation rows come from column 0 of WQALGMP rows 1, 2,
            // 4, 5, 6, 7 and 8, skipping row 3, so every zone gets identical values.
            velocity_limitation_zone[0, l] = wq.WQALGMP[1, 0];
            velocity_limitation_zone[1, l] = wq.WQALGMP[2, 0];
            velocity_limitation_zone[2, l] = wq.WQALGMP[4, 0];
            velocity_limitation_zone[3, l] = wq.WQALGMP[5, 0];
            velocity_limitation_zone[4, l] = wq.WQALGMP[6, 0];
            velocity_limitation_zone[5, l] = wq.WQALGMP[7, 0];
            velocity_limitation_zone[6, l] = wq.WQALGMP[8, 0];
        }
    }

    /// <summary>
    /// this(id) runs first with nwqz 0, building default sections and empty arrays, and most of
    /// them are then replaced from grp.
    /// </summary>
    public PhytoplanktonClass(int id, PhytoplanktonGroup grp) :this(id)
    {
        Name = grp.name;
        winter_bloom_flag = grp.winter_bloom_flag;
        mobility_flag = grp.mobility_flag;

        if (mobility_flag == 0)
        {
            stoichiometry.factor_to_modify_C_to_P_ratio = (float)0.5;
        }

        group_index = grp.group_index;
        salinity_toxicity_flag = grp.salinity_toxicity_flag;
        vegetative_limit = grp.vegetative_limit;
        settling_velocity = grp.settling_velocity;
        silica_active_flag = grp.silica_active_flag;
        carbon_to_chla_ratio = grp.carbon_to_chla_ratio;
        carbon_to_biomass_ratio = grp.carbon_to_biomass_ratio;
        O2_to_C_ratio = grp.O2_to_C_ratio;
        O2_to_N_ratio = grp.O2_to_N_ratio;
        Bmin = grp.Bmin;

        // The group's initial_conditions becomes the base-class IC; it is JsonIgnore on the group,
        // so after a Json round trip it holds its default value.
        IC = grp.initial_conditions;

        // From here on the class shares the group's section objects by reference instead of
        // keeping the defaults made by this(id).
        stoichiometry = grp.stoichiometry;
        growth = grp.growth;
        metabolism = grp.metabolism;
        predation = grp.predation;
        death = grp.death;
        vel_lim = grp.vel_lim;
        macroalgae_growth_velocity_limit = grp.macroalgae_growth_velocity_limit;

        // Zone arrays go through DeepClone like in the group constructor; after a Json round trip
        // the group's arrays are null, because they are not serialized.
        settling_zone = DeepCopyByExpressionTrees.DeepClone(grp.settling_zone);
        max_growth_zone = DeepCopyByExpressionTrees.DeepClone(grp.max_growth_zone);
        max_metabolism_zone = DeepCopyByExpressionTrees.DeepClone(grp.max_metabolism_zone);
        max_predation_zone = DeepCopyByExpressionTrees.DeepClone(grp.max_predation_zone);
        optimal_depth_zone = DeepCopyByExpressionTrees.DeepClone(grp.optimal_depth_zone);
        KDCalgm_zone = DeepCopyByExpressionTrees.DeepClone(grp.KDCalgm_zone);
        KHRa_zone = DeepCopyByExpressionTrees.DeepClone(grp.KHRa_zone);
        plant_density_zone = DeepCopyByExpressionTrees.DeepClone(grp.plant_density_zone);
        initial_biomass_zone = DeepCopyByExpressionTrees.DeepClone(grp.initial_biomass_zone);
        minimum_biomass_zone = DeepCopyByExpressionTrees.DeepClone(grp.minimum_biomass_zone);
        velocity_limitation_zone = DeepCopyByExpressionTrees.DeepClone(grp.velocity_limitation_zone);
    }
    /// <summary>
    /// Shows the class by its Name, for example "Phyto3" for a class built by id 3 that was never
    /// renamed.
    /// </summary>
    public override string ToString()
    {
        return Name;
    }
}
}

/*
 * Defines zooplankton settings that are serialized to JSON with Newtonsoft. ZooplanktonData
 * gathers one ZooplanktonGroup per class in the model's zooplankton module, and each group or
 * class bundles grazing, metabolism, predation and death parameter blocks. Converting between
 * ZooplanktonClass and ZooplanktonGroup passes these blocks by reference, so both sides share and
 * edit the same objects. The rate arrays are excluded from JSON by JsonIgnore. Defaults come from
 * each block's constructor, and the algae utilization list is kept at the algae count through the
 * nalgae arguments and ResizeArraysGrazing.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace EVRALIX.EFDC
{
    public class ZooplanktonData
    {
        
        public float version;
        public int number_of_groups;
        public int number_of_time_series;
        public int source_load_option;
        public int number_point_sources;
        public List<ZooplanktonGroup> groups;
        public List<PointSource> point_sources;
        

        /// <summary>
        /// Constructor
        /// </summary>
        public ZooplanktonData(Model model)
        {
            // Only number_of_groups, groups and source_load_option are filled here;
            // number_of_time_series, number_point_sources and point_sources keep their defaults of
            // 0 and null.
            version = 1;
            number_of_groups = 1;
            if (model != null)
            {
                var module  = model.ZoopModule;
                // The capacity is only a size hint; the list ends with one entry per module class,
                // e.g. a module with two classes gives two groups and number_of_groups 2.
                groups      = new List<ZooplanktonGroup>(model.NALGAE);
                foreach (var zoo in module.Classes)
                {
                    groups.Add(new ZooplanktonGroup(zoo));
                }
                number_of_groups    = groups.Count;
                source_load_option  = module.source_load_option;
            }
            else
            {
                // Without a model the list is empty but not null, while number_of_groups stays at
                // the 1 set above.
                groups = new List<ZooplanktonGroup>();
            }
        }


    }

    public class ZooplanktonGroup
    {
        public string name;
        public int index;
        public int predator_flag;
        public int prey_flag;
        public Stoichiometry_Zoo stoichiometry;             // zoop_stoi
        public ZooplanktonGrazing grazing;
        public ZooplanktonMetabolism metabolism;
        public ZooplanktonPredation predation;
        public ZooplanktonDeath death;

        /// <summary>
        /// These rate arrays are left out of JSON, so a serialized group carries only the parameter
        /// blocks; they are filled only when a group is built from a ZooplanktonClass.
        /// </summary>
        [JsonIgnoreAttribute]
        public float[] max_grazing_ration;                  // zoo_pgmax
        [JsonIgnoreAttribute]
        public float[] metabolism_rate;                     // metabolism_ratemax
        [JsonIgnoreAttribute]
        public float[] predation_rate;                      // zoop_pred

        /// <summary>
        /// Chains to the parameterless constructor for the other blocks, then adds a grazing block
        /// whose algae list has nalgae zero entries; the parameterless constructor alone leaves
        /// grazing null.
        /// </summary>
        public ZooplanktonGroup(int nalgae = 0):this()
        {

            grazing     = new ZooplanktonGrazing(nalgae);
        }

        public ZooplanktonGroup()
        {
            name                = "Unknown";
            index               = 1;
            stoichiometry       = new Stoichiometry_Zoo();
            metabolism          = new ZooplanktonMetabolism();
            predation           = new ZooplanktonPredation();
            death               = new ZooplanktonDeath();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="cls"></param>
        public ZooplanktonGroup(ZooplanktonClass cls)
        {
            // Blocks are assigned by reference, so later edits through the group also change the
            // source class. The three rate arrays are deep-cloned instead, so writing them does
            // not touch the class. index is not taken from the class and stays 1.
            name                    = "Unknown";
            index                   = 1;
            name                    = cls.Name;
            predator_flag           = cls.predator_flag;
            prey_flag               = cls.prey_flag;
            stoichiometry           = cls.stoichiometry;                        // Shallow-copy
            grazing                 = cls.grazing;
            metabolism              = cls.metabolism;
            predation               = cls.predation;
            death                   = cls.death;

            max_grazing_ration      = DeepCopyByExpressionTrees.DeepClone(cls.max_grazing_ration_zn, null);
            metabolism_rate         = DeepCopyByExpressionTrees.DeepClone(cls.metabolism_rate_zn, null);
            predation_rate          = DeepCopyByExpressionTrees.DeepClone(cls.predation_rate_zn, null);
        }

    }


    public class ZooplanktonGrazing
    {

        public float carbon_threshold;                          // zoo_xthrz
        public float halved_grazing_prey_density;               // zoo_cgrz
        public float maximum_ration;                            // union, zoo_pgmax
        public float utilization_of_LPOC;                       // zoog_drol
        public float utilization_of_RPOC;                       // zoog_dror
        public float utilization_of_DOC;                        // zoog_drod
        public List<float> utilization_of_algae;                // zoog_dra(k)
        public OptimalTemperature optimal_grazing;
        public float utilization_of_ZOOPL;                      // zoog_druf

        public ZooplanktonGrazing(int nalgae)
        {

            // Defaults for a new grazing block; utilization_of_ZOOPL is not assigned and starts at
            // 0.
            carbon_threshold                        = 0.01f;
            halved_grazing_prey_density             = 0.175f;
            maximum_ration                          = 1.75f;
            utilization_of_LPOC                     = 0.1f;
            utilization_of_RPOC                     = 0.1f;
            utilization_of_DOC                      = 0.1f;

            // One zero factor per algae group, in order; with nalgae 0 the list is empty but not
            // null.
            utilization_of_algae                    = new List<float>();
            for(int i = 0; i < nalgae; i++)
            {
                utilization_of_algae.Add(0.0f);
            }
            optimal_grazing                         = new OptimalTemperature();

        }

    }


    public class ZooplanktonMetabolism
    {
       
            
        public float reference_temperature;
        public float reference_rate;
        public float effect_of_temperature;
        public PhosphorusComponents fraction_of_phosphorus;
        public NitrogenComponents fraction_of_nitrogen;

        public ZooplanktonMetabolism()
        {
            
            // The nitrogen and phosphorus fractions are each split evenly between their two
            // assigned components, so each assigned pair sums to 1.
            reference_temperature                           = 20f;
            reference_rate                                  = 0.186f;
            effect_of_temperature                           = 0.069f;
            fraction_of_phosphorus                          = new PhosphorusComponents(false);          // zoomr_frpo4 && zoomr_frd
            fraction_of_nitrogen                            = new NitrogenComponents(false);
            fraction_of_nitrogen.DON                        = 0.5f;                                     // zoomr_frdon
            fraction_of_nitrogen.NH4                        = 0.5f;                                     // zoomr_frnh4
            fraction_of_phosphorus.DOP                      = 0.5f;
            fraction_of_phosphorus.PO4                      = 0.5f;
        }

    }



    public class ZooplanktonPredation
    {
        
        public float reference_temperature;
        public float reference_rate;
        public float effect_of_temperature;
        public CarbonComponents fraction_of_carbon;
        public PhosphorusComponents fraction_of_phosphorus;
        public NitrogenComponents fraction_of_nitrogen;
        public SilicaComponents fraction_of_silica;

        public ZooplanktonPredation()
        {
            // Only the scalar rates get values here; the four fraction blocks keep what their
            // constructors set when given false.
            reference_temperature                       = 20f;
            reference_rate                              = 0.2f;
            effect_of_temperature                       = 0.069f;
            fraction_of_carbon                          = new CarbonComponents(false);                          // zoop_frlpoc, zoop_frrpoc, zoop_frdoc
            fraction_of_phosphorus                      = new PhosphorusComponents(false);                      // zoop_frro4, zoop_frd
            fraction_of_nitrogen                        = new NitrogenComponents(false);                        // zoop_frdon, zoo_frnh4
            fraction_of_silica                          = new SilicaComponents(false);                          // zoop_frsu, zoop_frsa
        }

    }

    public class ZooplanktonDeath
    {
        public float critical_DO;               // zoor_cdo
        public float zero_DO_rate;              // zoor_roxr
            
        public CarbonComponents fraction_of_carbon;
        public PhosphorusComponents fraction_of_phosphorus;
        public NitrogenComponents fraction_of_nitrogen;
        public SilicaComponents fraction_of_silica;

        public ZooplanktonDeath()
        {
            
            // Only the thresholds are set; unlike the metabolism block, no fraction shares are
            // filled in explicitly, so each fraction block is exactly what its constructor with
            // false produces.
            critical_DO                     = 2.0f;
            zero_DO_rate                    = 4.0f;
            fraction_of_carbon              = new CarbonComponents(false);                          // zoor_frlpoc, zoor_frrpoc, zoor_frdoc
            fraction_of_phosphorus          = new PhosphorusComponents(false);                      // zoor_frrpop, zoor_frd
            fraction_of_nitrogen            = new NitrogenComponents(false);                        // zoor_frdon, zoor_frnh4
            fraction_of_silica              = new SilicaComponents(false);                          // zoor_frsu, zoor_frsa

        }
    }

    /// <summary>
    /// Extends the water-column class with point-source series in ZOOQSR, the zooplankton parameter
    /// blocks and three rate arrays sized through ResizeArrays.
    /// </summary>
    public class ZooplanktonClass: WaterColumnClass
    {

        public List<WaterQualityDataSeries> ZOOQSR;             // Point Sources.
        public int predator_flag;                               // zoop_avail
        public int prey_flag;                                   // zoo_avail  
        public Stoichiometry_Zoo stoichiometry;                 // zoop_stoi
        public ZooplanktonGrazing grazing;
        public ZooplanktonMetabolism metabolism;
        public ZooplanktonPredation predation;
        public ZooplanktonDeath death;

        [JsonIgnoreAttribute]
        public float[] max_grazing_ration_zn;                  // zoo_pgmax
        [JsonIgnoreAttribute]
        public float[] metabolism_rate_zn;                     // metabolism_ratemax
        [JsonIgnoreAttribute]
        public float[] predation_rate_zn;                      // zoop_pred


        public float[] WQGZ;

        /// <param name="id"></param>
        /// <param name="nwqz"></param>
        /// <param name="nalgae"></param>
        public ZooplanktonClass(int id, int nwqz = 0, int nalgae = 0):base(id)
        {

            ZOOQSR                              = new List<WaterQualityDataSeries>();

            // The default name comes from the id, e.g. id 2 gives "zoo_2"; units are carbon
            // milligrams per liter.
            Name                                = string.Format("zoo_{0}", id);
            Units                               = new UnitCarbonMilligramPerLiter();
            UnitLabel                           = "MgC/L";

            predator_flag                       = 0;                                    // 0: Zooplankton is a prey for another zooplankton
            prey_flag                           = 0;                                    // 0: Zooplankton cannot grow at the expense of phytoplankton
            stoichiometry                       = new Stoichiometry_Zoo();
            grazing                             = new ZooplanktonGrazing(nalgae);
            metabolism                          = new ZooplanktonMetabolism();
            predation                           = new ZooplanktonPredation();
            death                               = new ZooplanktonDeath();

            // Sizes the three rate arrays to nwqz through ArrayResize.Resize1D.
            ResizeArrays(nwqz);
        }

        /// <param name="id"></param>
        /// <param name="nwqz"></param>
        /// <param name="grp"></param>
        /// <param name="nalgae"></param>
        public ZooplanktonClass(int id, int nwqz, ZooplanktonGroup grp, int nalgae = 0):this(id, nwqz, nalgae)
        {
            // The chained constructor first builds fresh defaults and sized arrays. These
            // assignments then replace the name, flags and every block with the group's own
            // objects. The rate arrays keep the nwqz size and are not taken from the group.
            Name                                = grp.name;
            predator_flag                       = grp.predator_flag;
            prey_flag                           = grp.prey_flag;
            stoichiometry                       = grp.stoichiometry;            // Shallow-copy, no need for deep-copy
            grazing                             = grp.grazing;
            metabolism                          = grp.metabolism;
            predation                           = grp.predation;
            death                               = grp.death;
        }

        /// <param name="nwqz"></param>
        public void ResizeArrays(int nwqz)
        {
            ArrayResize.Resize1D(ref max_grazing_ration_zn, nwqz);          // zoo_pgmax
            ArrayResize.Resize1D(ref metabolism_rate_zn, nwqz);             // metabolism_ratemax
            ArrayResize.Resize1D(ref predation_rate_zn, nwqz);              // zoop_pred
        }

        /// <param name="nalgae"></param>
        public void ResizeArraysGrazing(int nalgae)
        {
            // Keeps one utilization factor per algae group: missing entries are appended as 0,
            // surplus ones are removed from the end, and a matching count changes nothing. For
            // example, 5 entries with nalgae 3 removes indexes 4 then 3. Because grazing may be
            // shared with a ZooplanktonGroup, the change shows there too.
            if (grazing.utilization_of_algae.Count < nalgae)                // upsize
            {
                for (int i = grazing.utilization_of_algae.Count; i < nalgae; i++)
                {
                    grazing.utilization_of_algae.Add(0.0f);
                }
            }
            else if (grazing.utilization_of_algae.Count > nalgae)           // downsize
            {
                for (int i = grazing.utilization_of_algae.Count; i > nalgae; i--)
                {
                    grazing.utilization_of_algae.RemoveAt(i-1);
                }

            }
        }

        /// <summary>
        /// String conversion yields Name, which after the group constructor is the group's name
        /// rather than zoo_{id}.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }


    }

}

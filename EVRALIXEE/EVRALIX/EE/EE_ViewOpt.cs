/*
 * Defines integer codes for the entries of a two-level view menu and fills a caller's dictionary
 * with a display label for each code. Each group gets a base code at a multiple of 1000, and its
 * entries sit at that base plus an offset under 1000. Integer division by 1000 therefore recovers
 * the group: 9501 / 1000 * 1000 gives 9000. InitializeOptions clears the dictionary and then adds
 * one label for every constant declared here, so the constants and the method must be kept in step
 * when an entry is added or renumbered.
 */
using System.Collections.Generic;

namespace EVRALIX.EE
{
    /// <summary>
    /// Holds only constants and a static method, so it is used without creating an instance.
    /// </summary>
    public class EE_ViewOpt
    {
        /// <summary>
        /// Codes from 1000 to 1999 belong to this group; entries step by 100 from the base, so the
        /// first is 1100 and the last 1600.
        /// </summary>
        public const int VIEW_GRID = 1000; //! Grid
        public const int VIEW_GRD_GRID = VIEW_GRID + 100;
        public const int VIEW_GRD_MASK = VIEW_GRID + 200;
        public const int VIEW_GRD_BOUNDARY = VIEW_GRID + 300;
        public const int VIEW_GRD_NSCON = VIEW_GRID + 400;
        public const int VIEW_GRD_ORTHO = VIEW_GRID + 500;
        public const int VIEW_GRD_ANGLE = VIEW_GRID + 600;
        public const int VIEW_BOTTOM = 2000; //! Bathymetry
        /// <summary>
        /// This group's entries may add 101 rather than 100, so the level entry is 2101 while
        /// roughness is 2200; either offset keeps the code inside the 2000 block.
        /// </summary>
        public const int VIEW_BOT_LEV = VIEW_BOTTOM + 101;
        public const int VIEW_BOT_ROUGH = VIEW_BOTTOM + 200;
        public const int VIEW_WSEL = 3000; //! Water Surface Elevation
        public const int VIEW_WSEL_LEV = VIEW_WSEL + 101;
        public const int VIEW_WSEL_DEPTH = VIEW_WSEL + 201;
        public const int VIEW_FIXPAR = 5000; //! Other 2D Properties
        public const int VIEW_WINDWEIGHT = VIEW_FIXPAR + 100;
        public const int VIEW_ATMWEIGHT = VIEW_FIXPAR + 200;
        public const int VIEW_SHELTER = VIEW_FIXPAR + 300;
        public const int VIEW_SHADING = VIEW_FIXPAR + 400;
        /// <summary>
        /// Entries run 6100, 6200, then 6400 up to 6700, leaving 6300 without a code; any new entry
        /// needs an offset under 1000 that no sibling uses, or the dictionary add for it will
        /// throw.
        /// </summary>
        public const int VIEW_METRICS = 6000; //! Model Metrics
        public const int VIEW_CFLDT = VIEW_METRICS + 100;
        public const int VIEW_COURANT = VIEW_METRICS + 200;
        public const int VIEW_CELERITY = VIEW_METRICS + 400;
        public const int VIEW_FROUDE = VIEW_METRICS + 500;
        public const int VIEW_RICHARDSON = VIEW_METRICS + 600;
        public const int VIEW_DENS = VIEW_METRICS + 700;
        public const int VIEW_VELOLITY = 7000; //! Flow velocities - one layer
        public const int VIEW_VEL_VEC = VIEW_VELOLITY + 101;
        public const int VIEW_VEL_MAG = VIEW_VELOLITY + 201;
        public const int VIEW_VEL_DIR = VIEW_VELOLITY + 301;
        public const int VIEW_VEL_VERTICAL = VIEW_VELOLITY + 401;
        public const int VIEW_VEL_ROW = VIEW_VELOLITY + 501;
        /// <summary>
        /// Offsets here add a running last digit as well as the hundreds, giving 8001, 8102, 8203,
        /// 8304, 8405 and 8506; all stay below 9000, so dividing by 1000 still yields this group.
        /// </summary>
        public const int VIEW_BED_SED = 8000; //! Bed Properties
        public const int VIEW_BED_HBED = VIEW_BED_SED + 1;
        public const int VIEW_BED_BDENBED = VIEW_BED_SED + 102;
        public const int VIEW_BED_PORBED = VIEW_BED_SED + 203;
        public const int VIEW_BED_SEDB = VIEW_BED_SED + 304;
        public const int VIEW_BED_SNDB = VIEW_BED_SED + 405;
        public const int VIEW_BED_TOXB = VIEW_BED_SED + 506;
        /// <summary>
        /// This base value has its own label, like the other group bases, so a lookup for
        /// 9000 in the filled dictionary finds the group name.
        /// </summary>
        public const int VIEW_BED_SHEAR = 9000; //! Bed Stress
        public const int VIEW_SHEAR_TOT = VIEW_BED_SHEAR + 101;
        public const int VIEW_SHEAR_SED = VIEW_BED_SHEAR + 201;
        public const int VIEW_SHEAR_SND = VIEW_BED_SHEAR + 301;
        public const int VIEW_SHEAR_CUR = VIEW_BED_SHEAR + 401;
        public const int VIEW_SHEAR_WAV = VIEW_BED_SHEAR + 501;
        public const int VIEW_VOLUMES = 10000; //! Volume Sources
        public const int VIEW_VOL_EVAP = VIEW_VOLUMES + 101;
        public const int VIEW_VOL_RAIN = VIEW_VOLUMES + 201;
        public const int VIEW_VOL_ICE = VIEW_VOLUMES + 301;
        public const int VIEW_VOL_TEMP = VIEW_VOLUMES + 401;
        /// <summary>
        /// This block and the 12000 block use the same offsets, 101 to 901, so a layer entry and
        /// its depth counterpart differ by exactly 1000, for example 11101 and 12101 for salinity.
        /// </summary>
        public const int VIEW_BYLAYER = 11000; //! Water Properties One Layer
        public const int VIEW_LYR_SALT = VIEW_BYLAYER + 101;
        public const int VIEW_LYR_TEMP = VIEW_BYLAYER + 201;
        public const int VIEW_LYR_SED = VIEW_BYLAYER + 301;
        public const int VIEW_LYR_TOXICS = VIEW_BYLAYER + 401;
        public const int VIEW_LYR_DYE = VIEW_BYLAYER + 501;
        public const int VIEW_LYR_EXTCOEF = VIEW_BYLAYER + 601;
        public const int VIEW_LYR_SECCHI = VIEW_BYLAYER + 701;
        public const int VIEW_LYR_IRRADWATER = VIEW_BYLAYER + 801;
        public const int VIEW_LYR_IRRADBED = VIEW_BYLAYER + 901;
        public const int VIEW_BYDEPTH = 12000; //! Water Properties One Depth
        public const int VIEW_DEP_SALT = VIEW_BYDEPTH + 101;
        public const int VIEW_DEP_TEMP = VIEW_BYDEPTH + 201;
        public const int VIEW_DEP_SED = VIEW_BYDEPTH + 301;
        public const int VIEW_DEP_TOXICS = VIEW_BYDEPTH + 401;
        public const int VIEW_DEP_DYE = VIEW_BYDEPTH + 501;
        public const int VIEW_DEP_EXTCOEF = VIEW_BYDEPTH + 601;
        public const int VIEW_DEP_SECCHI = VIEW_BYDEPTH + 701;
        public const int VIEW_DEP_IRRADWATER = VIEW_BYDEPTH + 801;
        public const int VIEW_DEP_IRRADBED = VIEW_BYDEPTH + 901;
        /// <summary>
        /// Only the base code exists for this group, so it appears in the dictionary as a single
        /// entry with no children.
        /// </summary>
        public const int VIEW_LPT = 13000; //! Lagrangian Particle Tracking 
        public const int VIEW_WAVES = 14000; //! Waves
        public const int VIEW_WAV_VEC = VIEW_WAVES + 101;
        public const int VIEW_WAV_HS = VIEW_WAVES + 201;
        public const int VIEW_WAV_DIR = VIEW_WAVES + 301;
        public const int VIEW_WAV_PERIOD = VIEW_WAVES + 401;
        public const int VIEW_WAV_LENGTH = VIEW_WAVES + 501;

        /// <summary>
        /// Fills the given dictionary in place with the label for every code above, keyed by code.
        /// The dictionary must already exist, because the first call on it would fail on a null
        /// reference.
        /// </summary>
        public static void InitializeOptions(ref Dictionary<int, string> treeMenu)
        {
            // Clearing first lets the method be called again on a filled dictionary:
            // Dictionary.Add throws ArgumentException on a key already present, so without this a
            // second call would fail at the first add.
            treeMenu.Clear();
            // Group bases get labels too, so looking up a base such as 1000 returns the group
            // heading rather than failing.
            treeMenu.Add(VIEW_GRID, "Grid");
            treeMenu.Add(VIEW_GRD_GRID, "Cell centers");
            treeMenu.Add(VIEW_GRD_MASK, "I.B. & Mask");
            treeMenu.Add(VIEW_GRD_BOUNDARY, "Bndries & Segments");
            treeMenu.Add(VIEW_GRD_NSCON, "Connectivity");
            treeMenu.Add(VIEW_GRD_ORTHO, "Orthogonality");
            treeMenu.Add(VIEW_GRD_ANGLE, "90 deg Devinations");
            // Labels may repeat, as here where 2000 and 2101 both read Bathymetry; only keys have
            // to be unique.
            treeMenu.Add(VIEW_BOTTOM, "Bathymetry");
            treeMenu.Add(VIEW_BOT_LEV, "Bathymetry");
            treeMenu.Add(VIEW_BOT_ROUGH, "Roughness");
            treeMenu.Add(VIEW_WSEL, "Surface Elevation");
            treeMenu.Add(VIEW_WSEL_LEV, "Surface Elevation");
            treeMenu.Add(VIEW_WSEL_DEPTH, "Depth from surface");
            treeMenu.Add(VIEW_FIXPAR, "...");
            treeMenu.Add(VIEW_WINDWEIGHT, "Wind Weight");
            treeMenu.Add(VIEW_ATMWEIGHT, "Atm Weight");
            treeMenu.Add(VIEW_SHELTER, "Shelter Angle");
            treeMenu.Add(VIEW_SHADING, "Shading Coefficents");
            treeMenu.Add(VIEW_METRICS, "Model Metrics");
            treeMenu.Add(VIEW_CFLDT, "Upwind Velocities");
            treeMenu.Add(VIEW_COURANT, "Courant Number");
            treeMenu.Add(VIEW_CELERITY, "Surface Wave Celerity");
            treeMenu.Add(VIEW_FROUDE, "Froude Number");
            treeMenu.Add(VIEW_RICHARDSON, "Richardson Number");
            treeMenu.Add(VIEW_DENS, "Internal Density");
            treeMenu.Add(VIEW_VELOLITY, "Velocities - One Layer");
            treeMenu.Add(VIEW_VEL_VEC, "Velocity Vector");
            treeMenu.Add(VIEW_VEL_MAG, "Velocity Magnitude");
            treeMenu.Add(VIEW_VEL_DIR, "Velocity Direction");
            treeMenu.Add(VIEW_VEL_VERTICAL, "Vertical Velocity");
            treeMenu.Add(VIEW_VEL_ROW, "Profiles at Row");
            treeMenu.Add(VIEW_BED_SED, "Bed Properties");
            treeMenu.Add(VIEW_BED_HBED, "Layer Heights");
            treeMenu.Add(VIEW_BED_BDENBED, "Bulk Density");
            treeMenu.Add(VIEW_BED_SEDB, "Sediment Concentrations");
            treeMenu.Add(VIEW_BED_SNDB, "Sand Concentrations");
            // Porosity is added after the two concentration entries though its code, 8203, is
            // lower; lookups by key are unaffected, but insertion order and numeric order differ
            // in this group.
            treeMenu.Add(VIEW_BED_PORBED, "Porosity");
            treeMenu.Add(VIEW_BED_TOXB, "Toxics Mass");
            treeMenu.Add(VIEW_BED_SHEAR, "Bed Stress");
            treeMenu.Add(VIEW_SHEAR_TOT, "Total Tau");
            treeMenu.Add(VIEW_SHEAR_SED, "Cohesives Tau");
            treeMenu.Add(VIEW_SHEAR_SND, "Non-Cohesives Tau");
            treeMenu.Add(VIEW_SHEAR_CUR, "Current Tau");
            treeMenu.Add(VIEW_SHEAR_WAV, "Wave Tau");
            treeMenu.Add(VIEW_VOLUMES, "Volume Sources");
            treeMenu.Add(VIEW_VOL_EVAP, "Evaporation");
            treeMenu.Add(VIEW_VOL_RAIN, "Precipitation");
            treeMenu.Add(VIEW_VOL_ICE, "Ice Cover");
            treeMenu.Add(VIEW_VOL_TEMP, "Heat Sources");
            treeMenu.Add(VIEW_BYLAYER, "Water Properties - One Layer");
            treeMenu.Add(VIEW_LYR_SALT, "Salinity");
            treeMenu.Add(VIEW_LYR_TEMP, "Temperature");
            treeMenu.Add(VIEW_LYR_SED, "Sediment Conc.");
            treeMenu.Add(VIEW_LYR_TOXICS, "Toxics Conc.");
            treeMenu.Add(VIEW_LYR_DYE, "Dye Conc.");
            treeMenu.Add(VIEW_LYR_EXTCOEF, "Light Extn. Coef.");
            treeMenu.Add(VIEW_LYR_SECCHI, "Secchi Disk Dist.");
            treeMenu.Add(VIEW_LYR_IRRADWATER, "Secchi Disk Dist. (Est.)");
            treeMenu.Add(VIEW_LYR_IRRADBED, "Irradiance at the Water/Bed Interface");
            // The depth group's labels mirror the layer group's one for one, so the child text
            // alone does not tell the two apart; the base label does.
            treeMenu.Add(VIEW_BYDEPTH, "Water Properties - one depth");
            treeMenu.Add(VIEW_DEP_SALT, "Salinity");
            treeMenu.Add(VIEW_DEP_TEMP, "Temperature");
            treeMenu.Add(VIEW_DEP_SED, "Sediment Conc.");
            treeMenu.Add(VIEW_DEP_TOXICS, "Toxics Conc.");
            treeMenu.Add(VIEW_DEP_DYE, "Dye Conc.");
            treeMenu.Add(VIEW_DEP_EXTCOEF, "Light Extn. Coef.");
            treeMenu.Add(VIEW_DEP_SECCHI, "Secchi Disk Dist.");
            treeMenu.Add(VIEW_DEP_IRRADWATER, "Secchi Disk Dist. (Est.)");
            treeMenu.Add(VIEW_DEP_IRRADBED, "Irradiance at the Water/Bed Interface");
            // The lone particle-tracking code is added without children, matching its constant.
            treeMenu.Add(VIEW_LPT, "Particle Tracking");
            treeMenu.Add(VIEW_WAVES, "Waves");
            treeMenu.Add(VIEW_WAV_VEC, "Wave Vector");
            treeMenu.Add(VIEW_WAV_HS, "Wave Height (Hs)");
            treeMenu.Add(VIEW_WAV_DIR, "Wave Direction");
            treeMenu.Add(VIEW_WAV_PERIOD, "Wave Period (Ts)");
            // Last entry; 14501 is the highest code the dictionary holds after this call.
            treeMenu.Add(VIEW_WAV_LENGTH, "Mean Wave Length");
        }
    }
}

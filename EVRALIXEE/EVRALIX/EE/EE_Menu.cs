/*
 * Builds and refreshes a Windows Forms TreeView menu for a model. Each node's text is the resource
 * string named after a MainMenuItems member in the given culture, and its Tag is that member's int
 * value. InitiateTreeMenu lays out the skeleton by grouping enum values by numeric range.
 * UpdateTreeMenu and UpdateTreeMenuNode rebuild whole top-level subtrees from the model's module
 * switches, series lists and boundary groups, while UpdateTreeMenuSpecificNode refreshes only the
 * lists touched by one selected item. Nodes are found again by Tag through GetNode, and several
 * refresh paths reach data nodes by fixed top-level index (4 and 5) and fixed tag numbers, so the
 * skeleton's order and the enum values must stay aligned.
 */
using EVRALIX.EFDC;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace EVRALIX.EE
{
    /// <summary>
    /// Holds only static members; all state comes from the TreeView and Model passed to each call,
    /// apart from the one static field below.
    /// </summary>
    public class EE_Menu
    {
        /// <summary>
        /// Set by InitiateTreeMenu; every other method here takes the model as a parameter, and
        /// those parameters hide this field inside their bodies.
        /// </summary>
        private static Model model;

        /// <summary>
        /// Builds the skeleton tree from every MainMenuItems value that has a resource string,
        /// using the size of the numeric value to pick the level: multiples of 1,000,000 are top
        /// nodes, multiples of 10,000 within a top node's million are its children, and any other
        /// value within a child's ten thousand is a grandchild. Module and data lists are not
        /// filled here; UpdateTreeMenu does that afterwards.
        /// </summary>
        public static void InitiateTreeMenu(TreeView menu, Model model, CultureInfo ci)
        {
            Type modelMenuType = typeof(MainMenuItems);
            EE_Menu.model = model;
           
            // Enum.GetValues returns the members in ascending order of value, and the foreach
            // casts each one to int, so the dictionary keys are the raw codes used in the range
            // tests below.
            Array menuItems = Enum.GetValues(modelMenuType);
            Dictionary<int, string> modelMenuTextDictionary = new Dictionary<int, string>();
            // The resource set is looked up by this base name in the executing assembly; the enum
            // member name is the key, and ci picks the language.
            ResourceManager rm = new ResourceManager(@"EVRALIX.EE.EE_Menu", Assembly.GetExecutingAssembly());
            foreach (int menuItem in menuItems)
            {
                string tagName = Enum.GetName(modelMenuType, menuItem);
                // If GetString or Add throws, for example on a second entry with a value already
                // added, the exception is swallowed and that item is simply left out of the
                // dictionary and so out of the tree.
                try
                {
                    tagName = rm.GetString(tagName, ci);
                    modelMenuTextDictionary.Add(menuItem, tagName);
                  
                }
                catch { }       
            }
     
            // Clearing first means a second call replaces the whole tree instead of appending a
            // duplicate skeleton.
            menu.Nodes.Clear();
            foreach (var item in modelMenuTextDictionary)
            {
                int key1000000 = item.Key;
                // Top-level test: 3000000 passes because 3000000 % 1000000 is 0, while 3010000
                // fails with remainder 10000.
                if (key1000000 % 1000000 == 0)
                {
                    TreeNode node = new TreeNode(item.Value);
                    node.Tag = key1000000;
                    // The top node with code 3000000 gets its own tooltip text; every other top
                    // node gets the generic one.
                    if (key1000000 == 3000000)
                    {
                        node.ToolTipText = "Right click on Boundaries for Boundary manager";
                    }
                    else
                    {
                        node.ToolTipText = "Right click to Edit";
                    }
                    // Scans the whole dictionary again for each top node, so building the tree
                    // costs the square of the item count per level; this is cheap at menu sizes.
                    foreach (var item2 in modelMenuTextDictionary)
                    {
                        int key10000 = item2.Key;
                        // Child test: for top node 3000000, key 3010000 passes (difference 10000,
                        // strictly between 0 and 1000000, and a multiple of 10000); 3000000 itself
                        // fails because the difference must be above 0, and 4000000 fails because
                        // it reaches the next million.
                        if (key10000 - key1000000 > 0 && key10000 - key1000000 < 1000000 && key10000 % 10000 == 0)
                        {
                            TreeNode node10000 = new TreeNode(item2.Value);
                            node10000.Tag =(int)key10000;

                            foreach (var item3 in modelMenuTextDictionary)
                            {
                                int key100 = item3.Key;
                                // Grandchild test needs no multiple: under 3010000 every key from
                                // 3010001 to 3019999 qualifies, and 3020000 does not because the
                                // difference must stay below 10000.
                                if (key100 - key10000 > 0 && key100 - key10000 < 10000)
                                {
                                    TreeNode node100 = new TreeNode(item3.Value);
                                    node100.Tag = key10000;
                                    node10000.Nodes.Add(node100);
                                
                                }
                            }
                            node.Nodes.Add(node10000);
                        }
                    }
               
                    // The top node is added only after its subtree is complete, so the TreeView
                    // receives each branch fully built.
                    menu.Nodes.Add(node);
                }         
            }
       
        }

        /// <summary>
        /// Appends one localized node under parentNode with Tag set to the item's int value and
        /// returns it, so callers can hang further items beneath it. A new ResourceManager is
        /// created on every call.
        /// </summary>
        private static TreeNode CreateMenuItemNode(TreeNode parentNode, MainMenuItems tag, CultureInfo ci)
        {
            TreeNode node = new TreeNode();
            string text = "";
            string tagName = Enum.GetName(typeof(MainMenuItems), tag);
            text = new ResourceManager(@"EVRALIX.EE.EE_Menu",
                System.Reflection.Assembly.GetExecutingAssembly()).GetString(tagName, ci);
            node.Text = text;
            node.Tag = (int)tag;
            parentNode.Nodes.Add(node);
            return node;
        }

        /// <summary>
        /// Finds the node tagged with the item's int value anywhere below parentNode and sets its
        /// Name to the enum member name. Such a node must exist, since the result of GetNode is
        /// used without a null check.
        /// </summary>
        private static TreeNode FindMenuItemNode(TreeNode parentNode, MainMenuItems tag, CultureInfo ci)
        {
            string tagname = Enum.GetName(typeof(MainMenuItems), tag);
            string tagName = new ResourceManager(@"EVRALIX.EE.EE_Menu",
                System.Reflection.Assembly.GetExecutingAssembly()).GetString(tagname, ci);
            TreeNode node = GetNode((int)tag, parentNode);
            node.Name = tagname;
            return node;
        }

        /// <summary>
        /// Adds the hydrodynamic module node under moduleNode with its eight fixed sub-items in a
        /// set order and returns it; nothing here depends on model state.
        /// </summary>
        private static TreeNode CreateHydrodynamicNode(TreeNode moduleNode, Model model, CultureInfo ci)
        {
            TreeNode hydNode = CreateMenuItemNode(moduleNode, MainMenuItems.HydrodynamicModule, ci);

            CreateMenuItemNode(hydNode, MainMenuItems.NumericalOptions, ci);
            CreateMenuItemNode(hydNode, MainMenuItems.Turbulence, ci);
            CreateMenuItemNode(hydNode, MainMenuItems.Roughness, ci);      
            CreateMenuItemNode(hydNode, MainMenuItems.WetDry, ci);
            CreateMenuItemNode(hydNode, MainMenuItems.HydWind, ci);
            CreateMenuItemNode(hydNode, MainMenuItems.CoriolisEffect, ci);
            CreateMenuItemNode(hydNode, MainMenuItems.DensityFactor, ci);
            CreateMenuItemNode(hydNode, MainMenuItems.Vegetation, ci);
            return hydNode;
        }

        /// <summary>
        /// Adds the Overrides node with one field node per model flag. The same ten flags, in the
        /// same order, are rebuilt in UpdateTreeMenuSpecificNode, so a field added here must be
        /// added there too.
        /// </summary>
        private static void CreateOverridesNode(TreeNode moduleNode, Model model, CultureInfo ci)
        {
            TreeNode overridesNode = CreateMenuItemNode(moduleNode, MainMenuItems.Overrides, ci);
            overridesNode.Nodes.Add(CreateFieldNode(model.TopoFlag, MainMenuItems.BathymetryField, ci));
            overridesNode.Nodes.Add(CreateFieldNode(model.RoughnessFlag, MainMenuItems.RoughnessField, ci));
            overridesNode.Nodes.Add(CreateFieldNode(model.PressureFlag, MainMenuItems.PressureField, ci));
            overridesNode.Nodes.Add(CreateFieldNode(model.RainfallFlag, MainMenuItems.PrecipitationField, ci));
            overridesNode.Nodes.Add(CreateFieldNode(model.AtmShadingFlag, MainMenuItems.ShadingField, ci));
            overridesNode.Nodes.Add(CreateFieldNode(model.EvaporationFlag, MainMenuItems.EvaporationField, ci));
            overridesNode.Nodes.Add(CreateFieldNode(model.SeepageFlag, MainMenuItems.GroundwaterField, ci));
            overridesNode.Nodes.Add(CreateFieldNode(model.VegetationFlag, MainMenuItems.VegetationField, ci));
            overridesNode.Nodes.Add(CreateFieldNode(model.WindFlag, MainMenuItems.WindVelocityField, ci));
            overridesNode.Nodes.Add(CreateFieldNode(model.WindShelterFlag, MainMenuItems.WindShelterField, ci));
        }


        /// <summary>
        /// Makes a detached field node; the caller adds it to a parent. A flag of 0 gives the "
        /// Field Flag" suffix in the default color, and any other value gives " Spatially Varying"
        /// in forest green.
        /// </summary>
        public static TreeNode CreateFieldNode(int flag, MainMenuItems tag, CultureInfo ci)
        {
            TreeNode node = new TreeNode();
            string text = "";
            string tagName = Enum.GetName(typeof(MainMenuItems), tag);
            string checkSpatialName = (flag == 0) ? " Field Flag" : " Spatially Varying";
            if (flag != 0)
                node.ForeColor = Color.ForestGreen;

            text = new ResourceManager(@"EVRALIX.EE.EE_Menu",
                System.Reflection.Assembly.GetExecutingAssembly()).GetString(tagName, ci);
            // Because the suffix already starts with a space, a localized text "Bathymetry" with
            // flag 1 becomes "Bathymetry ( Spatially Varying)".
            node.Text = text + " (" + checkSpatialName + ")";
            // The Tag is the item's own int value, so GetNode can find this field node by that
            // number later.
            node.Tag = (int)tag;
            return node;
        }
      
        /// <summary>
        /// Adds a header node for menuItem under parentNode, one child per non-null list entry, and
        /// a count suffix on the header. Works for any list type: Station entries show number, name
        /// and parameter name, and anything else shows its ToString text.
        /// </summary>
        private static TreeNode CreateStationNode<T>(TreeNode parentNode, CultureInfo ci, MainMenuItems menuItem, List<T> StationCollection)
        {
            TreeNode node = CreateMenuItemNode(parentNode, menuItem, ci);
            // One shared Arial font, matching the parent's size and style when it has a NodeFont
            // and 10 pt regular otherwise, is given to every child whose label contains any of - +
            // < >.
            Font f = parentNode.NodeFont != null
                ? new Font("Arial", parentNode.NodeFont.Size, parentNode.NodeFont.Style)
                : new Font("Arial", 10, FontStyle.Regular);
            bool fontUsed = false;
            // A null list gives a bare header with no children and no count suffix.
            if (StationCollection != null)
            {
                for (int i = 0; i < StationCollection.Count; i++)
                {
                    // Boxing to object lets the generic entry be tested against Station, since T
                    // carries no constraint.
                    object item = StationCollection[i];
                    if (item != null)
                    {
                        TreeNode subNodei=null;
                        if(item is Station)
                        {
                            Station sta = item as Station;
                            string paramName = sta.GetParamName(false);
                            // Labels are 1-based: the entry at index 0 named "Gauge" with
                            // parameter name "Flow" becomes "1:Gauge (Flow)"; an empty or null
                            // parameter name adds no suffix.
                            string stName = string.Format("{0}:{1}", i + 1, sta.Name);
                            if (!string.IsNullOrEmpty(paramName))
                            {
                                stName += string.Format(" ({0})", paramName);
                            }
                            subNodei = new TreeNode(stName);                            
                        }
                        else
                        {
                            subNodei = new TreeNode(string.Format("{0}:{1}", i + 1, item.ToString()));
                        }                        
                        // Each Count call passes the array's Contains method as the predicate, so
                        // it counts the label's characters that belong to that set; any count
                        // above 0 selects the shared font.
                        if (!string.IsNullOrEmpty(subNodei.Text) &&
                            (subNodei.Text.Count(new char[]{'-', '+'}.Contains) > 0 ||
                             subNodei.Text.Count(new char[]{'<', '>'}.Contains) > 0))
                        {
                            subNodei.NodeFont = f;
                            fontUsed = true;
                        }

                        // Child tags are the parent item's value plus the 1-based position: with a
                        // menu item value of 6010000, the third entry gets 6010003. Null entries
                        // are skipped but still use up their position, so numbers and tags stay
                        // tied to list indexes.
                        subNodei.Tag = (int)menuItem + (i + 1);
                        node.Nodes.Add(subNodei);
                    }
                }
                // The count includes null entries, since it is the list's Count and not the number
                // of children added.
                node.Text += string.Format(" ({0})", StationCollection.Count); ;
            }
            // When no child took the font it is disposed here; once assigned it stays owned by the
            // nodes that use it.
            if (!fontUsed)
            {
                f.Dispose();
            }
            return node;
        }

        /// <summary>
        /// Refills an existing node in place instead of creating a header: parentNode itself
        /// receives the children, and menuItem serves only to build child tags. Callers clear the
        /// node's children first, because this method only appends. The list must not be null,
        /// since its Count is read without a check.
        /// </summary>
        private static TreeNode CreateCohesiveDataNode<T>(TreeNode parentNode, CultureInfo ci, MainMenuItems menuItem, List<T> StationCollection)
        {
            TreeNode node = parentNode;
            Font f = parentNode.NodeFont != null
                ? new Font("Arial", parentNode.NodeFont.Size, parentNode.NodeFont.Style)
                : new Font("Arial", 10, FontStyle.Regular);
            bool fontUsed = false;
            for (int i = 0; i < StationCollection.Count; i++)
            {
                object item = StationCollection[i];
                if (item != null)
                {
                    TreeNode subNodei = null;
                    // Child labels, the 1-based numbering, the skipping of null entries and the
                    // font rule match CreateStationNode, with the character sets written as
                    // strings.
                    if(item is Station)
                    {
                        Station sta = item as Station;
                        string paramName = sta.GetParamName(false);
                        string stName = string.Format("{0}:{1}", i + 1, sta.Name);
                        if(!string.IsNullOrEmpty(paramName))
                        {
                            stName += string.Format(" ({0})", paramName);
                        }
                        subNodei = new TreeNode(stName);                        
                    }
                    else
                    {
                        subNodei = new TreeNode(string.Format("{0}:{1}", i + 1, item.ToString()));
                    }
                    // Tag is the menu item value plus the 1-based position, the same scheme as
                    // CreateStationNode, so refreshed children keep the tags a full rebuild would
                    // give.
                    subNodei.Tag = (int)menuItem + (i + 1);
                    if (!string.IsNullOrEmpty(subNodei.Text) && 
                        (subNodei.Text.Count("+-".Contains) > 0 || subNodei.Text.Count("<>".Contains) > 0))
                    {
                        subNodei.NodeFont = f;
                        fontUsed = true;
                    }
                    node.Nodes.Add(subNodei);
                }
            }

            // Any old count is removed by keeping only the text before the first "(", then the new
            // count is appended; a header "Flow Data (3)" refilled from a five-item list ends with
            // "(5)". Other parenthesized text in the header is dropped as well, such as the
            // "module params" label set for the sediment data node in UpdateTreeMenuNode.
            string Txt = node.Text;            
            if(node.Text.Contains("("))
            {
                Txt = node.Text.Split('(')[0];
            }

            node.Text = string.Format("{0} ({1})", Txt, StationCollection.Count); ;
            // As in CreateStationNode, the font is disposed only if no child label needed it.
            if (!fontUsed)
            {
                f.Dispose();
            }
            return node;
        }

        /// <summary>
        /// Adds a header for a boundary group with one child per entry, labeled by the entry's
        /// ToString text and tagged menu item value plus 1-based position, then appends the count.
        /// Unlike CreateStationNode, every entry and the list itself are dereferenced without a
        /// null check, so neither may be null.
        /// </summary>
        private static TreeNode CreateBcBaseNode<T>(TreeNode parentNode, CultureInfo ci, MainMenuItems menuItem, List<T> BcBaseCollection)
        {
            TreeNode node = CreateMenuItemNode(parentNode, menuItem, ci);
            for (int i = 0; i < BcBaseCollection.Count; i++)
            {
                TreeNode subNodei = new TreeNode(BcBaseCollection[i].ToString());
                subNodei.Tag = (int)menuItem + (i + 1);
                node.Nodes.Add(subNodei);
            }
            node.Text += string.Format(" ({0})", BcBaseCollection.Count); ;
            return node;
        }

        /// <summary>
        /// Rebuilds the subtree under one top-level node chosen by its Tag: active modules, initial
        /// conditions, external forcings, boundaries or outputs. A node whose tag matches none of
        /// these cases is left unchanged. Each case clears the children first, so repeated calls
        /// replace the branch rather than add to it.
        /// </summary>
        public static void UpdateTreeMenuNode(TreeView menu, Model model, CultureInfo ci, TreeNode root)
        {
            // Convert.ToInt32 turns the boxed int Tag back into a number before it is cast to the
            // enum for the switch.
            switch ((MainMenuItems)Convert.ToInt32(root.Tag))
            {
                // The hydrodynamic module is always listed; each other module node appears only
                // while its model switch is on, in the order written here.
                case MainMenuItems.Modules:
                    root.Nodes.Clear();                    
                    TreeNode hydNode = CreateHydrodynamicNode(root, model, ci);
                    
                    if (model.IsSalinityOn) { CreateMenuItemNode(root, MainMenuItems.SalinityModule, ci);}
                    if (model.IsTemperatureOn) { CreateMenuItemNode(root, MainMenuItems.TemperatureModule, ci);}
                    if (model.IsDyeOn) { CreateMenuItemNode(root, MainMenuItems.DyeModule, ci);}
                    if (model.IsSedimentOn) { CreateMenuItemNode(root, MainMenuItems.SedimentModule, ci);}
                    if (model.IsToxicsOn) { CreateMenuItemNode(root, MainMenuItems.ToxicModule, ci); }
                    // Water quality and shellfish farm get fixed sub-items, built in place through
                    // the nodes returned by CreateMenuItemNode.
                    if (model.IsWaterQualityOn)
                    {
                        TreeNode wqModuleNode = CreateMenuItemNode(root, MainMenuItems.WaterQualityModule, ci);
                        CreateMenuItemNode(wqModuleNode, MainMenuItems.Kinetics, ci);
                        CreateMenuItemNode(wqModuleNode, MainMenuItems.SedimentFluxes, ci);
                        CreateMenuItemNode(wqModuleNode, MainMenuItems.RPEM, ci);
                    }
                    if (model.IsShellfishFarmOn) {
                        TreeNode sfNode = CreateMenuItemNode(root, MainMenuItems.ShellfishFarm, ci);
                        CreateMenuItemNode(sfNode, MainMenuItems.ShellfishFarmModelSetting, ci);
                        CreateMenuItemNode(sfNode, MainMenuItems.ShellfishFarmSpecices, ci);
                        CreateMenuItemNode(sfNode, MainMenuItems.ShellfishFarmSettings, ci);
                        CreateMenuItemNode(sfNode, MainMenuItems.ShellfishFarmIC, ci);
                        CreateMenuItemNode(sfNode, MainMenuItems.ShellfishFarmHarvesting, ci);
                        CreateMenuItemNode(sfNode, MainMenuItems.ShellfishFarmPosition, ci);
                    }
                    if (model.IsZooplanktonOn) { CreateMenuItemNode(root, MainMenuItems.Zooplankton, ci); }
                    if (model.IsIceOn) { CreateMenuItemNode(root, MainMenuItems.IceModule, ci); }
                    if (model.IsWaveOn) { CreateMenuItemNode(root, MainMenuItems.WaveModule, ci); }
                    if (model.IsMHKOn) { CreateMenuItemNode(root, MainMenuItems.MHK, ci); }
                    if (model.IsPropWashOn) { CreateMenuItemNode(root, MainMenuItems.PropWash, ci); }
                    if(model.IsLPTOn) { CreateMenuItemNode(root, MainMenuItems.LPTModule, ci); }
                    if (model.IsEFDC_GVC) { CreateMenuItemNode(root, MainMenuItems.GVC, ci); }
                    break;

                // Bathymetry and water depth are always present; each remaining initial condition
                // depends on its module switch.
                case MainMenuItems.InitialCondition:
                    root.Nodes.Clear();
                    
                    CreateMenuItemNode(root, MainMenuItems.Bathymetry, ci);
                    CreateMenuItemNode(root, MainMenuItems.WaterDepth, ci);

                    if (model.IsSalinityOn) { CreateMenuItemNode(root, MainMenuItems.SalinityIC, ci); }
                    if (model.IsTemperatureOn) { CreateMenuItemNode(root, MainMenuItems.TemperatureIC, ci); }
                    if (model.IsDyeOn) { CreateMenuItemNode(root, MainMenuItems.DyeIC, ci); }
                    if (model.IsSedimentOn) { CreateMenuItemNode(root, MainMenuItems.SedimentWCIC, ci); }
                    if (model.IsSedimentOn) {
                        // The sediment bed initial condition needs both sediment on and a KB above
                        // 0; with KB of 0 only the water column entry is shown.
                        if (model.KB > 0)
                        { CreateMenuItemNode(root, MainMenuItems.SedimentBedIC, ci); }
                    }
                    if (model.IsToxicsOn)
                    {
                        CreateMenuItemNode(root, MainMenuItems.ToxicWCIC, ci);
                        CreateMenuItemNode(root, MainMenuItems.ToxicBedIC, ci);
                       
                    }
                    if (model.IsWaterQualityOn) { CreateMenuItemNode(root, MainMenuItems.WaterQualityIC, ci); }

                    if (model.IsIceOn) { CreateMenuItemNode(root, MainMenuItems.IceIC, ci); }

                    break;

                // Each forcing list gets a header with numbered children and a count, built by
                // CreateStationNode in the order shown; the positions of these headers are what
                // the fixed-tag lookups in UpdateTreeMenuSpecificNode search.
                case MainMenuItems.ExternalForcings:
                    root.Nodes.Clear();
                    CreateStationNode(root, ci, MainMenuItems.WindData, model.WindModule.WSER);

                    CreateStationNode(root, ci, MainMenuItems.AtmosphericData, model.AtmModule.ASER);

                    CreateStationNode(root, ci, MainMenuItems.LevelData, model.PSER);

                    CreateStationNode(root, ci, MainMenuItems.HarmonicData, model.HARSER);

                    CreateStationNode(root, ci, MainMenuItems.FlowData, model.QSER);

                    CreateStationNode(root, ci, MainMenuItems.WithdrawalReturnData, model.QWRSR);

                    CreateStationNode(root, ci, MainMenuItems.RatingCurveData, model.STRSER);

                    CreateStationNode(root, ci, MainMenuItems.StructureData, model.HYDSTR);

                    CreateStationNode(root, ci, MainMenuItems.ControlData, model.QCTLSER);

                    CreateStationNode(root, ci, MainMenuItems.GroundWaterData, model.GWSER);

                    CreateStationNode(root, ci, MainMenuItems.ControlRules, model.QCTRULES);

                    CreateStationNode(root, ci, MainMenuItems.SalinityData, model.SSER);

                    CreateStationNode(root, ci, MainMenuItems.TemperatureData, model.TSER);

                    CreateStationNode(root, ci, MainMenuItems.DyeData, model.DSER);

                    // With the ZLJ sediment option on, only the cohesive list is shown, and its
                    // header text is replaced with the list count and a module parameter label;
                    // otherwise both cohesive and noncohesive lists are built with the usual count
                    // suffix.
                    if (model.SedimentModule.IsSedZLJ)
                    {
                        TreeNode sedData = CreateStationNode(root, ci, MainMenuItems.CohesiveData, model.SDSER);
                        sedData.Text = "Sediment Data (" + model.SDSER.Count.ToString() + " module params)";
                    }
                    else
                    {
                        CreateStationNode(root, ci, MainMenuItems.CohesiveData, model.SDSER);
                        CreateStationNode(root, ci, MainMenuItems.NoncohesiveData, model.SNSER);
                    }

                    CreateStationNode(root, ci, MainMenuItems.ToxicData, model.TXSER);

                    CreateStationNode(root, ci, MainMenuItems.ToxicDry, model.TXDRY);

                    CreateStationNode(root, ci, MainMenuItems.ToxicWet, model.TXWET);

                    CreateStationNode(root, ci, MainMenuItems.WaterQualityData, model.WQModule.CWQSR);

                    CreateStationNode(root, ci, MainMenuItems.IceData, model.IceModule.ISER);

                    // The overrides group is the last child of this branch.
                    CreateOverridesNode(root, model, ci);

                    break;

                // Six boundary groups are rebuilt from the model's group lists, the last from the
                // groundwater module's classes.
                case MainMenuItems.Boundaries:
                    root.Nodes.Clear();
                    CreateBcBaseNode(root, ci, MainMenuItems.LevelBC, model.BcGroupLevel);
                    CreateBcBaseNode(root, ci, MainMenuItems.FlowBC, model.BcGroupFlow);
                    CreateBcBaseNode(root, ci, MainMenuItems.WithdrawalReturnBC, model.BcGroupWR);
                    CreateBcBaseNode(root, ci, MainMenuItems.StructureBC, model.BcGroupStruct);
                    CreateBcBaseNode(root, ci, MainMenuItems.JetPlumeBC, model.BcGroupJet);
                    CreateBcBaseNode(root, ci, MainMenuItems.GroundWaterBC, model.GroundwaterModule.Classes);
                    break;

                // Calibration lists come first; the boundary groups then reappear under a computed
                // flow node, labeled through their ToString text since they are not Station
                // entries.
                case MainMenuItems.Output:
                    root.Nodes.Clear();
          
                    CreateStationNode(root, ci, MainMenuItems.TimeSeriesCalibration, model.CalTS);
                    CreateStationNode(root, ci, MainMenuItems.HiFreqCalibration, model.CalHF);
                    CreateStationNode(root, ci, MainMenuItems.VProfilePlot, model.CalVP);
                    CreateStationNode(root, ci, MainMenuItems.TransectCalibration, model.CalFlux);
                    CreateStationNode(root, ci, MainMenuItems.CruiseTracks, model.CalTrack);

                    TreeNode compFlowNode = CreateMenuItemNode(root, MainMenuItems.ComputedFlow, ci);

                    // A computed output list is added only for a non-empty group, so an empty
                    // group leaves no empty header beneath the computed flow node.
                    if (model.BcGroupLevel.Count > 0)
                    {                        
                        CreateStationNode(compFlowNode, ci, MainMenuItems.OpenBoundaryFlow, model.BcGroupLevel);
                    }
                    if (model.BcGroupStruct.Count > 0)
                    {
                        CreateStationNode(compFlowNode, ci, MainMenuItems.StructureOutput, model.BcGroupStruct);
                    }
                    if (model.BcGroupWR.Count > 0)
                    {
                        CreateStationNode(compFlowNode, ci, MainMenuItems.WidthdrawalReturnOutput, model.BcGroupWR);
                    }
                    if (model.BcGroupJet.Count > 0)
                    {
                        CreateStationNode(compFlowNode, ci, MainMenuItems.JetPlumeOutput, model.BcGroupJet);
                    }

                    // The habitat analysis node with its two fixed sub-items always closes the
                    // output branch.
                    TreeNode habNode = CreateMenuItemNode(root, MainMenuItems.HabitatAnalysis, ci);
                    CreateMenuItemNode(habNode, MainMenuItems.HabitatSuitabilityAnalysis, ci);
                    CreateMenuItemNode(habNode, MainMenuItems.CriticalLimitsTimeSeries, ci);
                    break;
            }         
        }


        /// <summary>
        /// Refreshes only the lists affected by one item instead of a whole branch. Items with
        /// values up to 3130000 are handled as modules: the matching forcing lists are found by
        /// fixed tag under the sixth top-level node and refilled. Larger values are handled as data
        /// items, and in most cases root itself is cleared and refilled. A null root returns at
        /// once.
        /// </summary>
        public static void UpdateTreeMenuSpecificNode(TreeView menu, Model model, CultureInfo ci, TreeNode root)
        {
            // This early return also covers the case where UpdateTreeMenu passes the Parent of a
            // top-level node, which is null.
            if (root == null)
                return;
            MainMenuItems selectedItem = (MainMenuItems)Convert.ToInt32(root.Tag);
            TreeNode node = null;
            // For a tag above 6200000 and at most 6201000 (6200005 passes, 6200000 does not), root
            // is treated as one of the field nodes, and its parent's ten field nodes are rebuilt
            // with current flags. Execution then continues into the switches below.
            if ((int)root.Tag > 6200000 && (int)root.Tag <= 6201000) //specify between 6200000 to 6201000
            {
                // Clearing the parent removes root from the tree too; root is replaced by a fresh
                // node with the same tag.
                node = root.Parent;
                node.Nodes.Clear();
                node.Nodes.Add(CreateFieldNode(model.TopoFlag, MainMenuItems.BathymetryField, ci));
                node.Nodes.Add(CreateFieldNode(model.RoughnessFlag, MainMenuItems.RoughnessField, ci));
                node.Nodes.Add(CreateFieldNode(model.PressureFlag, MainMenuItems.PressureField, ci));
                node.Nodes.Add(CreateFieldNode(model.RainfallFlag, MainMenuItems.PrecipitationField, ci));
                node.Nodes.Add(CreateFieldNode(model.AtmShadingFlag, MainMenuItems.ShadingField, ci));
                node.Nodes.Add(CreateFieldNode(model.EvaporationFlag, MainMenuItems.EvaporationField, ci));
                node.Nodes.Add(CreateFieldNode(model.SeepageFlag, MainMenuItems.GroundwaterField, ci));
                node.Nodes.Add(CreateFieldNode(model.VegetationFlag, MainMenuItems.VegetationField, ci));
                node.Nodes.Add(CreateFieldNode(model.WindFlag, MainMenuItems.WindVelocityField, ci));
                node.Nodes.Add(CreateFieldNode(model.WindShelterFlag, MainMenuItems.WindShelterField, ci));
            }
            // The dividing value splits the enum into module-type items handled by the first
            // switch and data-type items handled by the second.
            if ((int)selectedItem <= 3130000)
            {
                switch (selectedItem)
                {
                    case MainMenuItems.HydrodynamicModule:
                        // menu.Nodes[5] is the sixth top-level node, so the tree must have at
                        // least six top-level nodes in the skeleton order. This case and the first
                        // lookup of the temperature case use the result without a null check, so
                        // those tagged nodes must exist.
                        node = GetNode(6010000, menu.Nodes[5]);
                        node.Nodes.Clear();
                        CreateCohesiveDataNode(node, ci, MainMenuItems.WindData, model.WindModule.WSER);
                        break;
                    case MainMenuItems.SalinityModule:
                        // Later lookups check for null, so a list whose node is absent from the
                        // tree is simply skipped.
                        node = GetNode(6080000, menu.Nodes[5]);
                        if (node != null)
                        {
                            node.Nodes.Clear();
                            CreateCohesiveDataNode(node, ci, MainMenuItems.SalinityData, model.SSER);
                        }

          
                        break;
                    case MainMenuItems.TemperatureModule:
                        node = GetNode(6020000, menu.Nodes[5]);
                        node.Nodes.Clear();
                        CreateCohesiveDataNode(node, ci, MainMenuItems.AtmosphericData, model.AtmModule.ASER);
                        node = GetNode(6090000, menu.Nodes[5]);
                        if (node != null)
                        {
                            node.Nodes.Clear();
                            CreateCohesiveDataNode(node, ci, MainMenuItems.TemperatureData, model.TSER);
                        }
                        // The ice list is cleared whenever its node is found but refilled only
                        // while the ice module is on, so switching ice off leaves the node with no
                        // children.
                        node = GetNode((int)MainMenuItems.IceData, menu.Nodes[5]);
                        if (node != null)
                        {
                            node.Nodes.Clear();                               
                            if (model.IsIceOn)
                            {
                                CreateCohesiveDataNode(node, ci, MainMenuItems.IceData, model.IceModule.ISER);
                            }
                        }

                        break;
                    case MainMenuItems.DyeModule:
                        node = GetNode(6100000, menu.Nodes[5]);
                        if (node != null)
                        {
                            node.Nodes.Clear();
                            CreateCohesiveDataNode(node, ci,MainMenuItems.DyeData, model.DSER);
                        }

                        break;
                    case MainMenuItems.SedimentModule:
                        node = GetNode(6110000, menu.Nodes[5]);
                        if (node != null)
                        {
                            node.Nodes.Clear();
                            CreateCohesiveDataNode(node, ci, MainMenuItems.CohesiveData, model.SDSER);
                        }
                        node = GetNode(6120000, menu.Nodes[5]);
                        if (node != null)
                        {
                            node.Nodes.Clear();
                            CreateCohesiveDataNode(node, ci, MainMenuItems.NoncohesiveData, model.SNSER);
                        }

                        break;
                    case MainMenuItems.ToxicModule:
                        node = GetNode(6130000, menu.Nodes[5]);
                        if (node != null)
                        {
                            node.Nodes.Clear();
                            CreateCohesiveDataNode(node, ci, MainMenuItems.ToxicData, model.TXSER);
                        }
                        node = GetNode(6210000, menu.Nodes[5]);
                        if (node != null)
                        {
                            node.Nodes.Clear();
                            CreateCohesiveDataNode(node, ci, MainMenuItems.ToxicDry, model.TXDRY);
                        }
                        node = GetNode(6220000, menu.Nodes[5]);
                        if (node != null)
                        {
                            node.Nodes.Clear();
                            CreateCohesiveDataNode(node, ci, MainMenuItems.ToxicWet, model.TXWET);
                        }
                        break;
                    case MainMenuItems.WaterQualityModule:
                        node = GetNode(6140000, menu.Nodes[5]);
                        if (node != null)
                        {
                            node.Nodes.Clear();
                            CreateCohesiveDataNode(node, ci, MainMenuItems.WaterQualityData, model.WQModule.CWQSR);
                        }

                        break;                      
                    // Wave and particle tracking modules have no dependent lists to refresh.
                    case MainMenuItems.WaveModule:
                        break;
                    case MainMenuItems.LPTModule:
                        break;
                }
            }
            else
            {
                // Data-type items: each case clears the selected node's children and refills them
                // from the matching model list through CreateCohesiveDataNode, which also rewrites
                // the count in the node's text.
                switch (selectedItem)
                {
   
                    case MainMenuItems.WindData:
                        root.Nodes.Clear();

                        CreateCohesiveDataNode(root, ci, MainMenuItems.WindData, model.WindModule.WSER);

                        break;
                    case MainMenuItems.AtmosphericData:
                        root.Nodes.Clear();
                        CreateCohesiveDataNode(root, ci, MainMenuItems.AtmosphericData, model.AtmModule.ASER);

                        break;
                    case MainMenuItems.LevelData:
                        root.Nodes.Clear();

                        CreateCohesiveDataNode(root, ci, MainMenuItems.LevelData, model.PSER);


                        break;
                    case MainMenuItems.HarmonicData:
                        root.Nodes.Clear();

                        CreateCohesiveDataNode(root, ci, MainMenuItems.HarmonicData, model.HARSER);


                        break;
                    case MainMenuItems.FlowData:
                        root.Nodes.Clear();

                        CreateCohesiveDataNode(root, ci, MainMenuItems.FlowData, model.QSER);


                        break;
                    case MainMenuItems.WithdrawalReturnData:
                        root.Nodes.Clear();

                        CreateCohesiveDataNode(root, ci, MainMenuItems.WithdrawalReturnData, model.QWRSR);


                        break;
                    case MainMenuItems.RatingCurveData:
                        root.Nodes.Clear();

                        CreateCohesiveDataNode(root, ci, MainMenuItems.RatingCurveData, model.STRSER);


                        break;
                    case MainMenuItems.StructureData:
                        root.Nodes.Clear();

                        CreateCohesiveDataNode(root, ci, MainMenuItems.StructureData, model.HYDSTR);
                        break;
                    case MainMenuItems.SalinityData:
                        root.Nodes.Clear();
                        CreateCohesiveDataNode(root, ci, MainMenuItems.SalinityData, model.SSER);


                        break;
                    case MainMenuItems.TemperatureData:
                        root.Nodes.Clear();

                        CreateCohesiveDataNode(root, ci, MainMenuItems.TemperatureData, model.TSER);


                        break;
                    case MainMenuItems.DyeData:
                        root.Nodes.Clear();

                        CreateCohesiveDataNode(root, ci, MainMenuItems.DyeData, model.DSER);


                        break;
                    case MainMenuItems.CohesiveData:
                        root.Nodes.Clear();

                        CreateCohesiveDataNode(root, ci, MainMenuItems.CohesiveData, model.SDSER);


                        break;
                    case MainMenuItems.NoncohesiveData:
                        root.Nodes.Clear();

                        CreateCohesiveDataNode(root, ci, MainMenuItems.NoncohesiveData, model.SNSER);


                        break;
                    case MainMenuItems.ToxicData:
                        root.Nodes.Clear();

                        CreateCohesiveDataNode(root, ci, MainMenuItems.ToxicData, model.TXSER);
                        break;
                    case MainMenuItems.ToxicDry:
                        root.Nodes.Clear();

                        CreateCohesiveDataNode(root, ci, MainMenuItems.ToxicDry, model.TXDRY);


                        break;
                    case MainMenuItems.ToxicWet:
                        root.Nodes.Clear();

                        CreateCohesiveDataNode(root, ci, MainMenuItems.ToxicWet, model.TXWET);


                        break;
                    case MainMenuItems.WaterQualityData:
                        root.Nodes.Clear();

                        CreateCohesiveDataNode(root, ci, MainMenuItems.WaterQualityData, model.WQModule.CWQSR);


                        break;
                    case MainMenuItems.IceData:
                        root.Nodes.Clear();

                        CreateCohesiveDataNode(root, ci, MainMenuItems.IceData, model.IceModule.ISER);


                        break;
                    case MainMenuItems.ControlData:
                        root.Nodes.Clear();

                        CreateCohesiveDataNode(root, ci, MainMenuItems.ControlData, model.QCTLSER);


                        break;
                    // Control rules are refreshed through the node found by tag under the sixth
                    // top-level node rather than through root itself.
                    case MainMenuItems.ControlRules:
                        node = GetNode(6180000, menu.Nodes[5]);
                        if (node != null)
                        {
                            node.Nodes.Clear();
                            CreateCohesiveDataNode(node, ci, MainMenuItems.ControlRules, model.QCTRULES);
                        }


                        break;
                    case MainMenuItems.GroundWaterData:
                        root.Nodes.Clear();

                        CreateCohesiveDataNode(root, ci, MainMenuItems.GroundWaterData, model.GWSER);
                        break;
                    // Boundaries rebuilds five group headers under root with CreateBcBaseNode.
                    case MainMenuItems.Boundaries:
                        root.Nodes.Clear();
                        CreateBcBaseNode(root, ci, MainMenuItems.LevelBC, model.BcGroupLevel);
                        CreateBcBaseNode(root, ci, MainMenuItems.FlowBC, model.BcGroupFlow);
                        CreateBcBaseNode(root, ci, MainMenuItems.WithdrawalReturnBC, model.BcGroupWR);
                        CreateBcBaseNode(root, ci, MainMenuItems.StructureBC, model.BcGroupStruct);
                        CreateBcBaseNode(root, ci, MainMenuItems.JetPlumeBC, model.BcGroupJet);
                        break;

                    case MainMenuItems.TimeSeriesCalibration:
                        root.Nodes.Clear();

                        CreateCohesiveDataNode(root, ci, MainMenuItems.TimeSeriesCalibration, model.CalTS);
                        break;

                    case MainMenuItems.HiFreqCalibration:
                        root.Nodes.Clear();

                        CreateCohesiveDataNode(root, ci, MainMenuItems.HiFreqCalibration, model.CalHF);
                        break;

                    case MainMenuItems.TransectCalibration:
                        root.Nodes.Clear();

                        CreateCohesiveDataNode(root, ci, MainMenuItems.TransectCalibration, model.CalFlux);
                        break;

                    // These output items have no list to rebuild and leave the tree unchanged.
                    case MainMenuItems.LProfilePlot:
                        break;

                    case MainMenuItems.VProfilePlot:
                        root.Nodes.Clear();

                        CreateCohesiveDataNode(root, ci, MainMenuItems.VProfilePlot, model.CalVP);
                        break;

                    case MainMenuItems.CruiseTracks:
                        root.Nodes.Clear();

                        CreateCohesiveDataNode(root, ci, MainMenuItems.CruiseTracks, model.CalTrack);
                        break;

                    case MainMenuItems.StructureOutput:
                        break;
                }
            }

           
        }

        /// <summary>
        /// Entry point for refreshing after model changes. With the default None, every top-level
        /// node's branch is rebuilt; otherwise only the lists linked to the given item are
        /// refreshed, starting from the tree's currently selected node.
        /// </summary>
        public static void UpdateTreeMenu(TreeView menu, Model model, CultureInfo ci, MainMenuItems selectedItem = MainMenuItems.None)
        {
            // The full rebuild goes through menu.Nodes one by one, so each top-level node's Tag
            // decides which branch, if any, is rebuilt.
            if (selectedItem == MainMenuItems.None) //Update all children's children!
            {
                foreach (TreeNode n_ in menu.Nodes)
                {
                    UpdateTreeMenuNode(menu, model, ci, n_);
                }
            }
            else
            { 
            //update specific item
                switch (selectedItem)
                {
                    // For every item listed here the selected node itself is the starting point; a
                    // null SelectedNode is tolerated because UpdateTreeMenuSpecificNode returns on
                    // null.
                    case MainMenuItems.WindData:
                    case MainMenuItems.AtmosphericData:
                    case MainMenuItems.LevelData:
                    case MainMenuItems.HarmonicData:
                    case MainMenuItems.FlowData:
                    case MainMenuItems.WithdrawalReturnData:
                    case MainMenuItems.RatingCurveData:
                    case MainMenuItems.StructureData:
                    case MainMenuItems.SalinityData:
                    case MainMenuItems.TemperatureData:
                    case MainMenuItems.DyeData:
                    case MainMenuItems.CohesiveData:
                    case MainMenuItems.NoncohesiveData:
                    case MainMenuItems.ToxicData:
                    case MainMenuItems.WaterQualityData:
                    case MainMenuItems.ToxicDry:
                    case MainMenuItems.ToxicWet:
                    case MainMenuItems.Boundaries:
                    case MainMenuItems.HydrodynamicModule:
                    case MainMenuItems.SalinityModule:
                    case MainMenuItems.TemperatureModule:
                    case MainMenuItems.DyeModule:
                    case MainMenuItems.SedimentModule:
                    case MainMenuItems.ToxicModule:
                    case MainMenuItems.WaterQualityModule:
                    case MainMenuItems.ShellfishFarm:
                    case MainMenuItems.Zooplankton:
                    case MainMenuItems.WaveModule:
                    case MainMenuItems.LPTModule:
                    case MainMenuItems.MHK:
                    case MainMenuItems.PropWash:
                    case MainMenuItems.TimeSeriesCalibration:
                    case MainMenuItems.TransectCalibration:
                    case MainMenuItems.LProfilePlot:
                    case MainMenuItems.VProfilePlot:
                    case MainMenuItems.HiFreqCalibration:
                    case MainMenuItems.CruiseTracks:
                    case MainMenuItems.StructureOutput:
                    case MainMenuItems.ControlRules:
                    case MainMenuItems.ControlData:
                    case MainMenuItems.GroundWaterData:
                    case MainMenuItems.IceData:
                    case MainMenuItems.ZooplanktonData:
                        // For the sediment module only, the whole branch under the fifth top-level
                        // node is rebuilt first, before the specific refresh runs on the selected
                        // node.
                        if (selectedItem == MainMenuItems.SedimentModule)
                        {
                            UpdateTreeMenuNode(menu, model, ci, menu.Nodes[4]);
                        }
                        
                        UpdateTreeMenuSpecificNode(menu, model, ci, menu.SelectedNode);
                        break;
                    default:
                        // Any other item refreshes from the selected node's parent; SelectedNode
                        // must not be null here because its Parent is read directly, and a
                        // top-level selection yields a null parent, so nothing is refreshed.
                        UpdateTreeMenuSpecificNode(menu, model, ci, menu.SelectedNode.Parent);
                        break;
                }
            }                      
                    
        }

        /// <summary>
        /// Depth-first, preorder search of rootNode's descendants, not rootNode itself, returning
        /// the first node whose Tag equals tag, or null. Tags are stored as boxed ints, so tag must
        /// be passed as an int: a boxed MainMenuItems value never equals a boxed int. Every visited
        /// node must have a non-null Tag, since Equals is called on it.
        /// </summary>
        public static TreeNode GetNode(object tag, TreeNode rootNode)
        {
            foreach (TreeNode n in rootNode.Nodes)
            {
                // A match at this level returns before its subtree is searched, so a parent wins
                // over any descendant with the same tag.
                if (n.Tag.Equals(tag))
                {
                    return n;
                }
                // still not found recursion!!
                TreeNode resultTN = GetNode(tag, n);
                // The recursive result is passed up only when found; otherwise the loop moves on
                // to the next sibling.
                if (resultTN != null)
                {
                    return resultTN;
                }
            }
            return null; //return either when not found
        }

        /// <summary>
        /// Searches the whole TreeView: each top-level node is tested first, then its descendants
        /// through the other overload, stopping at the first match. Returns null when no node
        /// carries the tag, and the same rules on int tags and non-null Tag values apply.
        /// </summary>
        public static TreeNode GetNode(TreeView _sourceTreeView, object tag)
        {
            TreeNode foundNode = null;
            foreach (TreeNode n_ in _sourceTreeView.Nodes)
            {
                // A top-level node is checked before its own subtree, so it wins over a descendant
                // with the same tag.
                if (n_.Tag.Equals(tag))
                {
                    return n_;
                }
                foundNode = GetNode(tag, n_);
                if (foundNode != null)
                {
                    // Breaking here keeps the found node; without it a later top-level node's null
                    // result would overwrite it.
                    break;
                }

            }
            return foundNode;
        }
    }
    

}

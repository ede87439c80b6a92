/*
 * Lets a user edit one of ten gridded model fields through a modal frmDataField dialog, chosen by
 * the menu item picked on a model tree node. OpenModelWindow stores the clicked node and culture,
 * then calls the Show method for that field. Each Show method reads one field and its flag from
 * the model and builds a default field when none exists. It opens the dialog and, only on OK,
 * writes the field and flag back and calls FinishEditTopo. FinishEditTopo replaces the stored tree
 * node with one built from the new flag, or rebuilds the parent's menu when no node is stored, and
 * then refreshes the report.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EVRALIX;
using EVRALIX.EE;
using EVRALIX.EFDC;
using EVRALIX.EFDC.Fields;


namespace EFDC_Explorer
{
    /// <summary>
    /// Opens the field data dialogs for the field nodes of the model tree
    /// and updates the tree node and the model afterwards.
    /// </summary>
    class BF_Menu
    {
        #region Private Fields
        /// <summary>
        /// Model whose field properties and flag properties are read and written by every Show
        /// method.
        /// </summary>
        private Model m_Model;
        /// <summary>
        /// Owner of every dialog; also rebuilds the menu and refreshes the report after an accepted
        /// edit.
        /// </summary>
        private frmModelControl _mdiParent;
        private TreeNode m_selectedNode; //Null when no tree node is selected
        /// <summary>
        /// Set by the constructor and replaced on each OpenModelWindow call; FinishEditTopo passes
        /// it on when building the new tree node.
        /// </summary>
        private System.Globalization.CultureInfo m_culture;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">Owner form of the dialogs</param>
        /// <param name="model">Model instance</param>
        /// <param name="culture">Culture used for the tree nodes</param>
        public BF_Menu(frmModelControl parent, Model model, System.Globalization.CultureInfo culture)
        {
            _mdiParent = parent;
            m_Model = model;
            m_culture = culture;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Opens the dialog matching the given menu item.
        /// </summary>
        public void OpenModelWindow(MainMenuItems mainMenuItem, TreeNode clickedNode, System.Globalization.CultureInfo culture)
        {
            // Kept so FinishEditTopo can replace this node after the dialog closes; a Show method
            // called directly works on the node from the latest OpenModelWindow call, or null if
            // none was made.
            m_selectedNode = clickedNode;
            m_culture = culture;

            switch (mainMenuItem)
            {
                case MainMenuItems.BathymetryField:
                    ShowFormFieldBathymetry(FieldDataType.Topography);
                    break;
                case MainMenuItems.RoughnessField:
                    ShowFormFieldRoughness(FieldDataType.Roughness);
                    break;
                case MainMenuItems.EvaporationField:
                    ShowFormFieldEvaporation(FieldDataType.Evaporation);
                    break;
                case MainMenuItems.PrecipitationField:
                    ShowFormFieldRainfall(FieldDataType.Rainfall);
                    break;
                case MainMenuItems.PressureField:
                    ShowFormFieldAtmoPressure(FieldDataType.Pressure);
                    break;
                case MainMenuItems.ShadingField:
                    ShowFormFieldAtmoShading(FieldDataType.AtmShading);
                    break;
                case MainMenuItems.GroundwaterField:
                    ShowFormFieldGroundwater(FieldDataType.Groundwater);
                    break;
                case MainMenuItems.VegetationField:
                    ShowFormFieldVigetation(FieldDataType.Vegetation);
                    break;
                case MainMenuItems.WindVelocityField:
                    ShowFormFieldWindVelocity(FieldDataType.Wind);
                    break;
                case MainMenuItems.WindShelterField:
                    ShowFormFieldWindShelter(FieldDataType.WindShelter);
                    break;
                // Any menu item other than the ten field items opens no dialog and changes
                // nothing.
                default:
                    break;
            }
        }//END OpenModelWindow(MainMenuItems, TreeNode)

        /// <summary>
        /// Begin the process of updating the tree node and mode instance. 
        /// </summary>
        public void FinishEditTopo(int fileFlag, MainMenuItems mainMenuItem)
        {
            // A stored node means the edit started from the tree, so that node is swapped; without
            // one the whole menu is rebuilt instead.
            if (m_selectedNode != null)
            {
                // The replacement node is built from the resulting flag, so a field turned off
                // (flag 0) and one turned on can produce different nodes.
                TreeNode newNode = EE_Menu.CreateFieldNode(fileFlag, mainMenuItem, m_culture);

                // Inserting at the old node's index before removing it leaves the new node in the
                // same place among its siblings; this step needs the stored node to have a parent
                // node and to belong to a tree view.
                m_selectedNode.Parent.Nodes.Insert(m_selectedNode.Index, newNode);
                // The new node is selected while the old one still exists, so removing the old
                // node does not move the selection to a neighbouring node.
                m_selectedNode.TreeView.SelectedNode = newNode;
                m_selectedNode.Remove();
            }
            else
            {
                _mdiParent.UpdateMenu();
            }

            // Runs in both branches, so the report shows the accepted change whether the tree node
            // or the menu was updated.
            _mdiParent.RefreshReport();
        }//END FinishEditTopo(int, MainMenuItems)

        #region Field Forms
        /// <summary>
        /// Edits the roughness field; the nine Show methods below follow the same steps, each with
        /// its own model property, flag and menu item.
        /// </summary>
        public void ShowFormFieldRoughness(FieldDataType DataType)
        {
            #region Hydrodynamics/Fields/Roughness
            EfdcField field = m_Model.Roughness;

            if (field == null)
            {
                // With no roughness field yet, a new one is built for this model, its file type
                // cast from the current flag; a flag of 0 yields the FieldFileType whose value is
                // 0.
                field = new EfdcField(m_Model, DataType, (FieldFileType)m_Model.RoughnessFlag);
            }

            frmDataField frm = new frmDataField(_mdiParent, m_Model, field, DataType);

            // The dialog opens enabled only when the flag is positive, so a flag of 0 or less
            // opens it disabled.
            frm.isFieldEnabled = m_Model.RoughnessFlag > 0;
            Utilities.SetControlCenter(_mdiParent, frm);

            // The model changes only when the dialog returns OK; on any other result the field and
            // flag stay as they were.
            if (frm.ShowDialog(_mdiParent) == DialogResult.OK)
            {
                // The edited field is stored even when the user turned it off, so its data remains
                // on the model while the flag reads 0.
                m_Model.Roughness = frm.Field;

                if (frm.isFieldEnabled)
                {
                    // When enabled, the flag takes the FileFlag of the field the dialog returns.
                    m_Model.RoughnessFlag = frm.Field.FileFlag;
                }
                else
                {
                    // Turning the field off forces the flag to 0, which the greater-than-zero test
                    // reads as disabled when the dialog is next opened.
                    m_Model.RoughnessFlag = 0;
                }

                // The flag just stored, either 0 or the field's FileFlag, decides the replacement
                // tree node.
                FinishEditTopo(m_Model.RoughnessFlag, MainMenuItems.RoughnessField);
            }
            // ShowDialog does not dispose a modal form, so the dialog is disposed here whether it
            // was accepted or not.
            frm.Dispose();
            #endregion
        }

        /// <summary>
        /// Edits the topography field, stored on Topo and TopoFlag and reported under the
        /// bathymetry menu item.
        /// </summary>
        public void ShowFormFieldBathymetry(FieldDataType DataType)
        {
            #region Hydrodynamics/Fields/Topography
            EfdcField field = m_Model.Topo;

            if (field == null)
            {
                field = new EfdcField(m_Model, DataType, (FieldFileType)m_Model.TopoFlag);
            }

            frmDataField frm = new frmDataField(_mdiParent, m_Model, field, DataType);

            // Same enabled rule as the other fields: only a positive TopoFlag opens the dialog
            // enabled.
            frm.isFieldEnabled = m_Model.TopoFlag > 0;
            Utilities.SetControlCenter(_mdiParent, frm);

            if (frm.ShowDialog(_mdiParent) == DialogResult.OK)
            {
                m_Model.Topo = frm.Field;

                if (frm.isFieldEnabled)
                {
                    m_Model.TopoFlag = frm.Field.FileFlag;
                }
                else
                {
                    m_Model.TopoFlag = 0;
                }

                // On OK, the stored TopoFlag (0 when turned off) builds the replacement bathymetry
                // node.
                FinishEditTopo(m_Model.TopoFlag, MainMenuItems.BathymetryField);
            }
            frm.Dispose();
            #endregion
        }

        /// <summary>
        /// Edits the atmospheric shading field kept on AtmShading and AtmShadingFlag.
        /// </summary>
        public void ShowFormFieldAtmoShading(FieldDataType DataType)
        {
            #region Hydrodynamics/Fields/Shading
            EfdcField field = m_Model.AtmShading;

            if (field == null)
            {
                field = new EfdcField(m_Model, DataType, (FieldFileType)m_Model.AtmShadingFlag);
            }

            frmDataField frm = new frmDataField(_mdiParent, m_Model, field, DataType);

            // A positive AtmShadingFlag opens the dialog enabled; 0 or less opens it disabled.
            frm.isFieldEnabled = m_Model.AtmShadingFlag > 0;
            Utilities.SetControlCenter(_mdiParent, frm);

            if (frm.ShowDialog(_mdiParent) == DialogResult.OK)
            {
                m_Model.AtmShading = frm.Field;

                if (frm.isFieldEnabled)
                {
                    m_Model.AtmShadingFlag = frm.Field.FileFlag;
                }
                else
                {
                    m_Model.AtmShadingFlag = 0;
                }

                // The shading node is rebuilt from the flag set on OK.
                FinishEditTopo(m_Model.AtmShadingFlag, MainMenuItems.ShadingField);
            }
            frm.Dispose();
            #endregion
        }

        /// <summary>
        /// Edits the atmospheric pressure field kept on Pressure and PressureFlag.
        /// </summary>
        public void ShowFormFieldAtmoPressure(FieldDataType DataType)
        {
            #region Hydrodynamics/Fields/Pressure
            EfdcField field = m_Model.Pressure;

            if (field == null)
            {
                field = new EfdcField(m_Model, DataType, (FieldFileType)m_Model.PressureFlag);
            }

            frmDataField frm = new frmDataField(_mdiParent, m_Model, field, DataType);

            // A positive PressureFlag opens the dialog enabled.
            frm.isFieldEnabled = m_Model.PressureFlag > 0;
            Utilities.SetControlCenter(_mdiParent, frm);

            if (frm.ShowDialog(_mdiParent) == DialogResult.OK)
            {
                m_Model.Pressure = frm.Field;

                if (frm.isFieldEnabled)
                {
                    m_Model.PressureFlag = frm.Field.FileFlag;
                }
                else
                {
                    m_Model.PressureFlag = 0;
                }

                // The pressure node is rebuilt from the flag set on OK.
                FinishEditTopo(m_Model.PressureFlag, MainMenuItems.PressureField);
            }
            frm.Dispose();
            #endregion
        }

        /// <summary>
        /// Edits the rainfall field, reported under the precipitation menu item.
        /// </summary>
        public void ShowFormFieldRainfall(FieldDataType DataType)
        {
            #region Hydrodynamics/Fields/Rainfall
            EfdcField field = m_Model.Rainfall;

            if (field == null)
            {
                field = new EfdcField(m_Model, DataType, (FieldFileType)m_Model.RainfallFlag);
            }

            frmDataField frm = new frmDataField(_mdiParent, m_Model, field, DataType);

            // A positive RainfallFlag opens the dialog enabled.
            frm.isFieldEnabled = m_Model.RainfallFlag > 0;
            Utilities.SetControlCenter(_mdiParent, frm);

            if (frm.ShowDialog(_mdiParent) == DialogResult.OK)
            {
                m_Model.Rainfall = frm.Field;

                if (frm.isFieldEnabled)
                {
                    m_Model.RainfallFlag = frm.Field.FileFlag;
                }
                else
                {
                    m_Model.RainfallFlag = 0;
                }

                // The precipitation node is rebuilt from the RainfallFlag set on OK.
                FinishEditTopo(m_Model.RainfallFlag, MainMenuItems.PrecipitationField);
            }
            frm.Dispose();
            #endregion
        }

        /// <summary>
        /// Edits the evaporation field kept on Evaporation and EvaporationFlag.
        /// </summary>
        public void ShowFormFieldEvaporation(FieldDataType DataType)
        {
            #region Hydrodynamics/Fields/Evaporation
            EfdcField field = m_Model.Evaporation;

            if (field == null)
            {
                field = new EfdcField(m_Model, DataType, (FieldFileType)m_Model.EvaporationFlag);
            }

            frmDataField frm = new frmDataField(_mdiParent, m_Model, field, DataType);

            // A positive EvaporationFlag opens the dialog enabled.
            frm.isFieldEnabled = m_Model.EvaporationFlag > 0;
            Utilities.SetControlCenter(_mdiParent, frm);

            if (frm.ShowDialog(_mdiParent) == DialogResult.OK)
            {
                m_Model.Evaporation = frm.Field;

                if (frm.isFieldEnabled)
                {
                    m_Model.EvaporationFlag = frm.Field.FileFlag;
                }
                else
                {
                    m_Model.EvaporationFlag = 0;
                }

                // The evaporation node is rebuilt from the flag set on OK.
                FinishEditTopo(m_Model.EvaporationFlag, MainMenuItems.EvaporationField);
            }
            frm.Dispose();
            #endregion
        }

        /// <summary>
        /// Edits the groundwater field, which the model stores on Seepage and SeepageFlag.
        /// </summary>
        public void ShowFormFieldGroundwater(FieldDataType DataType)
        {
            #region Hydrodynamics/Fields/Groundwater
            EfdcField field = m_Model.Seepage;

            if (field == null)
            {
                field = new EfdcField(m_Model, DataType, (FieldFileType)m_Model.SeepageFlag);
            }

            frmDataField frm = new frmDataField(_mdiParent, m_Model, field, DataType);

            // A positive SeepageFlag opens the dialog enabled.
            frm.isFieldEnabled = m_Model.SeepageFlag > 0;
            Utilities.SetControlCenter(_mdiParent, frm);

            if (frm.ShowDialog(_mdiParent) == DialogResult.OK)
            {
                m_Model.Seepage = frm.Field;

                if (frm.isFieldEnabled)
                {
                    m_Model.SeepageFlag = frm.Field.FileFlag;
                }
                else
                {
                    m_Model.SeepageFlag = 0;
                }

                // The groundwater node is rebuilt from the SeepageFlag set on OK.
                FinishEditTopo(m_Model.SeepageFlag, MainMenuItems.GroundwaterField);
            }
            frm.Dispose();
            #endregion
        }

        /// <summary>
        /// Edits the vegetation field kept on Vegetation and VegetationFlag.
        /// </summary>
        public void ShowFormFieldVigetation(FieldDataType DataType)
        {
            #region Hydrodynamics/Fields/Vegetation
            EfdcField field = m_Model.Vegetation;

            if (field == null)
            {
                field = new EfdcField(m_Model, DataType, (FieldFileType)m_Model.VegetationFlag);
            }

            frmDataField frm = new frmDataField(_mdiParent, m_Model, field, DataType);

            // A positive VegetationFlag opens the dialog enabled.
            frm.isFieldEnabled = m_Model.VegetationFlag > 0;
            Utilities.SetControlCenter(_mdiParent, frm);

            if (frm.ShowDialog(_mdiParent) == DialogResult.OK)
            {
                m_Model.Vegetation = frm.Field;

                if (frm.isFieldEnabled)
                {
                    m_Model.VegetationFlag = frm.Field.FileFlag;
                }
                else
                {
                    m_Model.VegetationFlag = 0;
                }

                // The vegetation node is rebuilt from the flag set on OK.
                FinishEditTopo(m_Model.VegetationFlag, MainMenuItems.VegetationField);
            }
            frm.Dispose();
            #endregion
        }

        /// <summary>
        /// Edits the wind field kept on Wind and WindFlag, reported under the wind velocity menu
        /// item.
        /// </summary>
        public void ShowFormFieldWindVelocity(FieldDataType DataType)
        {
            #region Hydrodynamics/Fields/WindVelocity
            EfdcField field = m_Model.Wind;

            if (field == null)
            {
                field = new EfdcField(m_Model, DataType, (FieldFileType)m_Model.WindFlag);
            }

            frmDataField frm = new frmDataField(_mdiParent, m_Model, field, DataType);

            // A positive WindFlag opens the dialog enabled.
            frm.isFieldEnabled = m_Model.WindFlag > 0;
            Utilities.SetControlCenter(_mdiParent, frm);

            if (frm.ShowDialog(_mdiParent) == DialogResult.OK)
            {
                m_Model.Wind = frm.Field;

                if (frm.isFieldEnabled)
                {
                    m_Model.WindFlag = frm.Field.FileFlag;
                }
                else
                {
                    m_Model.WindFlag = 0;
                }

                // The wind velocity node is rebuilt from the WindFlag set on OK.
                FinishEditTopo(m_Model.WindFlag, MainMenuItems.WindVelocityField);
            }
            frm.Dispose();
            #endregion
        }

        /// <summary>
        /// Edits the wind shelter field kept on WindShelter and WindShelterFlag.
        /// </summary>
        public void ShowFormFieldWindShelter(FieldDataType DataType)
        {
            #region Hydrodynamics/Fields/WindShelter
            EfdcField field = m_Model.WindShelter;

            if (field == null)
            {
                field = new EfdcField(m_Model, DataType, (FieldFileType)m_Model.WindShelterFlag);
            }

            frmDataField frm = new frmDataField(_mdiParent, m_Model, field, DataType);

            // A positive WindShelterFlag opens the dialog enabled.
            frm.isFieldEnabled = m_Model.WindShelterFlag > 0;
            Utilities.SetControlCenter(_mdiParent, frm);

            if (frm.ShowDialog(_mdiParent) == DialogResult.OK)
            {
                m_Model.WindShelter = frm.Field;

                if (frm.isFieldEnabled)
                {
                    m_Model.WindShelterFlag = frm.Field.FileFlag;
                }
                else
                {
                    m_Model.WindShelterFlag = 0;
                }

                // The wind shelter node is rebuilt from the flag set on OK.
                FinishEditTopo(m_Model.WindShelterFlag, MainMenuItems.WindShelterField);
            }
            frm.Dispose();
            #endregion
        }//END ShowFormFieldWindShelter()
        #endregion //Field Forms
        #endregion
    }
}//namespace EFDC_Explorer

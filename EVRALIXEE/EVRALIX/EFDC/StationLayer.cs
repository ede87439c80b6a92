/*
 * Provides two EFDC layers that work with station labels. StationLayer has no drawing of its own.
 * It lets the user restyle the label list of the wind, atmosphere or ice weighting map, chosen by
 * the layer's Parameter ID, and writes the edited list back to that module.
 * CalibrationStationLayer builds its own m_label_list from one of the model's calibration station
 * lists (CalTS, CalHF or CalVP, chosen by Parameter ID). It draws these labels in 2D and maps a
 * clicked label back to its station by position. FormatStation or AddLable must fill m_label_list
 * before drawing, querying or the properties dialog can do anything.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using OpenTK;

namespace EVRALIX.EFDC
{
    public class StationLayer : EFDC_Layer
    {
        public StationLayer(int id, Model model)
            : base(id)
        {
            InitContexMenu();
            m_type = LayerType.LIST_LSTATION;
            this.ID = id;
            m_model = model;
            // Bounds follow the full grid extent and are left untouched when no model is given.
            if (m_model != null)
            {
                this.Bounds.SetLimX(model.Grid.Xmin, model.Grid.Xmax);
                this.Bounds.SetLimY(model.Grid.Ymin, model.Grid.Ymax);
            }
        }
        #region Layer Handling
        //**********************************************************
        // Properties click
        public override void ChangePropertiesClick(object sender, EventArgs e)
        {
            frmStationLayer frmDataPoints = new frmStationLayer(this);
            frmDataPoints.Text = this.Name + " Properties";
            Utilities.SetControlCenter(this.Manager.Parent, frmDataPoints);
            frmDataPoints.ShowDialog(this.Manager.Parent);

            m_manager.RefreshData(null);
            OnPropertiesChanged(sender, e);
        }
        public void FormatWeightingStation(Form parent)
        {
            LabelList list = null;
            // The Parameter ID selects which module map supplies the labels; any other ID leaves
            // list null, and the method returns without showing a form.
            if (this.Parameter.ID == Parameters.WindStation)
            { list = m_model.WindModule.WindMap.LabelList; }
            else if (this.Parameter.ID == Parameters.AtmStation)
            { list = m_model.AtmModule.AtmMap.LabelList; }
            else if (this.Parameter.ID == Parameters.IceWeight)
            { list = m_model.IceModule.IceMap.LabelList; }

            if (list == null || list.Count == 0)
            { return; }

            // The first label is passed to the options form alongside the whole list.
            frmLabelOptions frm = new frmLabelOptions(list, list[0]);
            Utilities.SetControlCenter(parent, frm);
            DialogResult result = frm.ShowDialog(parent);
            if (result == DialogResult.OK)
            {
                // The edited list replaces the map's list only on OK; the same ID test as above
                // decides which module receives it.
                list = frm.Labels;

                if (this.Parameter.ID == Parameters.WindStation)
                { m_model.WindModule.WindMap.LabelList = list; }
                else if (this.Parameter.ID == Parameters.AtmStation)
                { m_model.AtmModule.AtmMap.LabelList = list; }
                else if (this.Parameter.ID == Parameters.IceWeight)
                { m_model.IceModule.IceMap.LabelList = list; }
            }
        }
        #endregion
    }

    public class CalibrationStationLayer : EFDC_Layer
    {
        public CalibrationStationLayer(int id, Model model)
            : base(id)
        {
            InitContexMenu();
            this.Name = "Calibration Station";
            m_type = LayerType.LIST_LSTATION;
            this.ID = id;
            m_model = model;
            if (m_model != null)
            {
                this.Bounds.SetLimX(model.Grid.Xmin, model.Grid.Xmax);
                this.Bounds.SetLimY(model.Grid.Ymin, model.Grid.Ymax);
            }
        }

        //**********************************************************
        // Properties click
        public override void ChangePropertiesClick(object sender, EventArgs e)
        {
            // Nothing happens until labels exist, for example after FormatStation.
            if (m_label_list == null || m_label_list.Count == 0)
                return;

            frmLabelOptions frm = new frmLabelOptions(m_label_list, m_label_list[0]);
            frm.Text = this.Name + " Properties";
            Utilities.SetControlCenter(this.Manager.Parent, frm);

            if (frm.ShowDialog(this.Manager.Parent) == DialogResult.OK)
            {
                // On OK the layer adopts the edited list and redraws, and then notifies listeners;
                // a cancelled dialog changes nothing.
                m_label_list = frm.Labels;
                ReDraw();
                m_manager.RefreshData(null);
                OnPropertiesChanged(sender, e);
            }
        }

        public LabelList GetLabels(List<Station> Calib)
        {
            TextLabel prototype = new TextLabel();
            prototype.Symbol = new SymbolObject(SymbolStyle.Circle, Color.Red);
            prototype.ShowSymbol = true;
            LabelList list = new LabelList();
            // Each station becomes a red circle label at its X, Y with Z 0. Its text is "Name : "
            // followed by the parameter name when there is one, so a station with no parameter
            // ends in ": ".
            foreach (Station station in Calib)
            {
                string label = string.Format("{0} : ", station.Name);
                if (station.Parameter != null)
                { label += string.Format("{0}", station.Parameter.Name); }
                TextLabel lbl = new TextLabel(station.X, station.Y, 0, label);
                lbl.Parent = this;
                lbl.Symbol = new SymbolObject(SymbolStyle.Circle, Color.Red);
                lbl.ShowSymbol = true;
                list.Add(lbl);
            }
            return list;
        }

        #region mouse query routines
        //********************************************************
        //*** Mouse query assist function
        //********************************************************

        //******************************************************************************
        // *** Identify Stations Type and Index
        public override object GetObjectAt(Point3D point, float tolerance)
        {
            TextLabel lbl = null;
            // The first label whose bounds contain the point within tolerance is used; finding the
            // station then rests on that label's position, not on the click point.
            foreach (TextLabel a_lbl in m_label_list.Labels)
            {
                if (a_lbl.IsPointInBounds(point, tolerance))
                { lbl = a_lbl; break; }
            }
            if (lbl != null)
                return GetStationAtPoint(lbl, tolerance);
            else
                return null;
        }

        /// <summary>
        /// Searches only the station list named by the Parameter ID and returns the first station
        /// within tolerance of the label on both axes. With tolerance 5, a station at (100,200)
        /// matches a label at (103,198). Any other ID returns null.
        /// </summary>
        public virtual object GetStationAtPoint(TextLabel obj, float tolerance)
        {
            if (this.Parameter.ID == Parameters.CalTS)
            {
                foreach (Station station in m_model.CalTS)
                {
                    if (Math.Abs(station.X - obj.Position.X) <= tolerance && Math.Abs(station.Y - obj.Position.Y) <= tolerance)
                    { return station; }
                }
            }
            else if (this.Parameter.ID == Parameters.CalHF)
            {
                foreach (Station station in m_model.CalHF)
                {
                    if (Math.Abs(station.X - obj.Position.X) <= tolerance && Math.Abs(station.Y - obj.Position.Y) <= tolerance)
                    { return station; }
                }
            }
            else if (this.Parameter.ID == Parameters.CalVP)
            {
                foreach (Station station in m_model.CalVP)
                {
                    if (Math.Abs(station.X - obj.Position.X) <= tolerance && Math.Abs(station.Y - obj.Position.Y) <= tolerance)
                    { return station; }
                }
            }
            return null;
        }

        public void FormatStation(Form parent)
        {
            // m_label_list is rebuilt from the matching calibration list; for any other Parameter
            // ID the existing list is kept.
            if (this.Parameter.ID == Parameters.CalTS)
            { m_label_list = GetLabels(m_model.CalTS); }
            else if (this.Parameter.ID == Parameters.CalHF)
            { m_label_list = GetLabels(m_model.CalHF); }
            else if (this.Parameter.ID == Parameters.CalVP)
            { m_label_list = GetLabels(m_model.CalVP); }

            if (m_label_list == null || m_label_list.Count == 0)
            { return; }
        }
        //************************************************************
        public void AddLable(Station stn)
        {
            string label = string.Format("{0} : ", stn.Name);
            if (stn.Parameter != null)
            { label += string.Format("{0}", stn.Parameter.Name); }
            TextLabel lbl = new TextLabel(stn.X, stn.Y, 0, label);
            lbl.Parent = this;
            lbl.Symbol = new SymbolObject(SymbolStyle.Circle, Color.Red);
            lbl.ShowSymbol = true;
            m_label_list.Add(lbl);
        }

        //*******************************************************
        // draw elements
        public void Draw(View2D viewer)
        {
            // A missing or empty label list draws nothing.
            if (m_label_list != null && m_label_list.Count > 0)
                m_label_list.Draw(viewer);
        }
        #endregion
    }
}

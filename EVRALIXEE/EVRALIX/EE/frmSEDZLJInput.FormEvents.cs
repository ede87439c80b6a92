#pragma warning disable 1591

using EVRALIX;
using EVRALIX.EE;
using EVRALIX.EFDC.Fields;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public partial class frmSEDZLJInput : Form
    {
        protected override void Dispose(bool disposing)
        {
            // components is released only on explicit disposal, not from the finalizer path.
            if (disposing && 
                (components != null))
            {
                components.Dispose();
            };

            base.Dispose(disposing);
        }

        private void cmbSedClass_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only selections made while the combo has focus are logged, so setting the index from
            // code records nothing.
            if (cmbSedClass.Focused)
                switch (cmbSedClass.SelectedIndex)
                {
                    case 0:
                        TrackLogs.InsertCode(65001, "");
                        break;

                    case 1:
                        TrackLogs.InsertCode(65002, "");
                        break;

                    case 2:
                        TrackLogs.InsertCode(65003, "");
                        break;
                }
        }

        private void grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // When m_NSEDFLUME is 3, every column after the second is greyed and locked; otherwise
            // the cell is unlocked again, since cells are reused and would keep a previous lock.
            if (m_NSEDFLUME == 3 && e.ColumnIndex > 1)
            {
                dg.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = Color.LightGray;
                dg.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = true;
            }
            else
                dg.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = false;
        }

        private void EditErosionRate(object sender, EventArgs e)
        {
            EditField(ref m_model.SedZLJ_ERate, ref m_model.SedZLJ_ERateFlag, FieldDataType.SedZLJ);
        }

        private void EditField(ref EfdcField field, ref int fileFlag, FieldDataType dataType)
        {
            // A missing field is created on first edit, so the caller's reference is never null
            // after this call.
            field = field ?? new EfdcField(m_model, dataType, 2, "");

            field.Type = dataType;
            field.FileFlag = fileFlag;

            frmDataField dlg = new frmDataField(m_parent, m_model, field, dataType);
            Utilities.SetControlCenter(this, dlg);
            // Only OK copies the edited field and its file flag back through the refs; cancelling
            // leaves both as they were, apart from the Type and FileFlag set above.
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                field = dlg.Field ;
                fileFlag = field.FileFlag;
            }
        }

        private void frmSEDZLJInput_Load(object sender, EventArgs e)
        {
            frmSEDZLJInput_LoadValues(sender, null);
        }

        private void frmSEDZLJInput_Closing(object sender, CancelEventArgs e)
        {
        }

        private void frmSEDZLJInput_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            Control c = (Control)sender;
            CommonLib.ShowHelp(this);
            e.Cancel = true;
        }

        private void grid_KeyDown(object sender, KeyEventArgs e)
        {
            DataGrid.dgvData_KeyDown(sender, e, YTDfkagTDN, null);
        }

        private void UpdateView()
        {
        }

        private void FillSettlingGrid()
        {
            DataTable l_dt1 = new DataTable("Settling Settings");

            l_dt1.Columns.Add("Layer");
            l_dt1.Columns.Add("Sand [cm/sec]");
            l_dt1.Columns.Add("Cohesive [cm/sec]");
            l_dt1.Columns.Add("Mixed Sand [cm/sec]");

            DataRow l_d7 = null;
            for (int l_i = 0; l_i < SettlingLayerCount; l_i++)
            {
                l_d7 = l_dt1.NewRow();   // Adds new row to datatable
                l_d7[0] = string.Format("Top Layer{0,5}", l_i + 1);
                l_dt1.Rows.Add(l_d7);
            }

            // The first loop's "Top Layer" labels are always overwritten here, so column 0 ends up
            // holding SettlingLayerNames entries; SettlingVelocities is indexed by sediment class first (0 sand, 1
            // cohesive, 2 mixed sand), then by layer, and each must have at least SettlingLayerCount
            // entries.
            for (int l_i = 0; l_i < SettlingLayerCount; l_i++)
            {
                l_dt1.Rows[l_i][0] = SettlingLayerNames[l_i];
                l_dt1.Rows[l_i][1] = SettlingVelocities[0][l_i];
                l_dt1.Rows[l_i][2] = SettlingVelocities[1][l_i];
                l_dt1.Rows[l_i][3] = SettlingVelocities[2][l_i];
            }

            dgvShearTable.AutoGenerateColumns = true;
            dgvShearTable.DataSource = l_dt1;
            dgvShearTable.Columns[0].Width = 70;
            dgvShearTable.Columns[0].ReadOnly = true;

            dgvShearTable.RowHeadersVisible = false;

            foreach (DataGridViewColumn l_c in dgvShearTable.Columns)
            {
                l_c.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        private void cmbTopoFlag_SelectedIndexChanged(object sender, EventArgs e)
        {
            // updating suppresses this handler while the combo is filled from code, so loading
            // does not overwrite TopoFlag.
            if (updating)
                return;

            m_model.TopoFlag = cmbTopoFlag.SelectedIndex;
            // kXHMMaKf5p is usable only for a nonzero topography option.
            kXHMMaKf5p.Enabled = (m_model.TopoFlag > 0);
        }
    }
}

#pragma warning restore 1591

using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX
{
    /// <summary>
    /// The floating property panel of the 2D view and the cell map: a caption, a two-column grid
    /// (name, value) that the selected object fills through its Properties(control, obj) method,
    /// and an Update button that hands the edited grid back to the object (OnUpdate). The caption
    /// moves the panel; the lower right corner resizes it.
    /// </summary>
    public class ObjectProperties : EvralixControl
    {
        private Label lblCaption;
        private DataGridView dgvProperties;
        private Panel pnlFooter;
        private Button btnUpdate;
        private Button btnHide;

        public ObjectProperties()
        {
            lblCaption = new Label { Dock = DockStyle.Top, Height = 20, Text = "Properties", TextAlign = ContentAlignment.MiddleLeft, BackColor = SystemColors.ActiveCaption };
            btnHide = new Button { Text = "x", Width = 20, Dock = DockStyle.Right, FlatStyle = FlatStyle.Flat };
            lblCaption.Controls.Add(btnHide);
            dgvProperties = new DataGridView
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersWidth = 30,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
            };
            dgvProperties.Columns.Add("colName", "Property");
            dgvProperties.Columns.Add("colValue", "Value");
            dgvProperties.Columns[0].ReadOnly = true;
            pnlFooter = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            btnUpdate = new Button { Text = "Update", Width = 75, Top = 3, Enabled = false };
            pnlFooter.Controls.Add(btnUpdate);
            pnlFooter.Resize += (s, e) => btnUpdate.Left = pnlFooter.Width - btnUpdate.Width - 6;
            Controls.Add(dgvProperties);
            Controls.Add(pnlFooter);
            Controls.Add(lblCaption);

            m_object = dgvProperties;
            m_label = lblCaption;
            m_button = btnUpdate;

            btnUpdate.Click += (s, e) => OnUpdate(this, e);
            btnHide.Click += (s, e) => Visible = false;
            dgvProperties.KeyDown += (s, e) => OnKeyDown(this, e);
            dgvProperties.CellValueChanged += OnValueChanged;
            lblCaption.MouseDown += StartChange;
            lblCaption.MouseMove += DoingChange;
            lblCaption.MouseUp += EndChange;
            pnlFooter.MouseDown += StartChange;
            pnlFooter.MouseMove += DoingChange;
            pnlFooter.MouseUp += EndChange;
        }

        /// <summary>True while the panel or its grid holds the keyboard focus (the view's keys then
        /// stay in the grid).</summary>
        public bool IsFocused => ContainsFocus;
    }
}

/*
 * Shows a fixed-size dialog of tabbed drain and weather input fields, all built by
 * InitializeComponent, which the constructor runs.
 */
using System;
using System.Windows.Forms;

namespace EVRALIX
{
    public partial class frmSeriesComments : Form
    {
        public frmSeriesComments()
        {
            // Control fields stay null until this creates them.
            InitializeComponent();
        }

        /// <summary>
        /// InitializeComponent subscribes these label Click handlers, so deleting one also needs
        /// its subscription deleted.
        /// </summary>
        private void lblDrnVol1_Click(object sender, EventArgs e)
        {
        }

        private void lblDrnVol2_Click(object sender, EventArgs e)
        {
        }

        private void lblDrnVol3_Click(object sender, EventArgs e)
        {
        }

        private void lblDrnVol4_Click(object sender, EventArgs e)
        {
        }

        private void lblWthrTemp2_Click(object sender, EventArgs e)
        {
        }

        private void lblWthrTemp3_Click(object sender, EventArgs e)
        {
        }

        private void lblWthrTemp4_Click(object sender, EventArgs e)
        {
        }

        private void lblWthrTemp5_Click(object sender, EventArgs e)
        {
        }
    }
}

namespace EVRALIX.EE
{
    using System.Windows.Forms;

    /// <summary>
    /// The original sediment model dialog's bed map and bed initial condition buttons: this piece
    /// joins the build together with frmInterp2D and frmIC_SedBed.
    /// </summary>
    public partial class frmSedORGInput : Form
    {
        /// <summary>Edits the bed map (cells below 0.5 off, the others on).</summary>
        partial void EditBedMap()
        {
            if (this.sedimentBed.BedMap == null)
            {
                this.sedimentBed.Initialize_BedMap();
            }

            float[] map = (float[]) this.sedimentBed.BedMap.Clone();
            using (frmInterp2D dialog = new frmInterp2D(this.model.Grid, map))
            {
                Utilities.SetControlCenter(this, dialog);
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                map = dialog.Results;
            }

            for (int i = 0; i < this.model.Grid.LC && i < map.Length; i++)
            {
                this.sedimentBed.BedMap[i] = (map[i] < 0.5f) ? 0 : 1;
            }
        }

        /// <summary>Opens the sediment bed initial conditions.</summary>
        partial void EditBedInitialConditions()
        {
            frmIC_SedBed dialog = new frmIC_SedBed(this.model, this.model.KB, this.model.NSED, this.model.NSND, this.classMax, null);
            Utilities.SetControlCenter(this, dialog);
            dialog.ShowDialog(this);
            dialog.Dispose();
        }
    }
}

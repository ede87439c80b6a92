using System.Windows.Forms;

namespace EVRALIX
{
	/// <summary>
	/// The toxics dialog's cell value editor (carbon fields, initial conditions): the values of the
	/// first layer are edited as a map and every layer of a cell takes the cell's new value. This
	/// piece joins the build together with frmInterp2D.
	/// </summary>
	public partial class frmToxicInput : Form
	{
		partial void EditCellValues(float[][] values, string title)
		{
			if (values == null || values.Length == 0) return;
			float[] map = new float[values.Length];
			for (int c = 0; c < values.Length; c++) map[c] = (values[c] != null && values[c].Length > 0) ? values[c][0] : 0f;
			EE.frmInterp2D dialog = new EE.frmInterp2D(m_model.Grid, map);
			dialog.Text = string.Format("{0}  <{1}> ", EFDC.Constants.InterpolationFormTitle, title);
			Utilities.SetControlCenter(this, dialog);
			if (dialog.ShowDialog(this) != DialogResult.OK) return;
			map = dialog.Results;
			for (int c = 0; c < values.Length && c < map.Length; c++)
			{
				for (int k = 0; values[c] != null && k < values[c].Length; k++) values[c][k] = map[c];
			}
		}
	}
}

/*
 * Forwards mouse move, mouse down, mouse click and paint events, passing sender and arguments
 * unchanged, to the matching picComment handlers.
 */
using System.Windows.Forms;

namespace EVRALIX
{
    public partial class frmPlotEEChart : Form
    {
        private void OnCommentMouseMove(object e, MouseEventArgs g)
		{
			picComment_MouseMove(e, g);
		}

		private void OnCommentMouseDown(object e, MouseEventArgs g)
		{
			picComment_MouseDown(e, g);
		}

		private void OnCommentMouseClick(object e, MouseEventArgs g)
		{
			picComment_MouseClick(e, g);
		}

		private void OnCommentPaint(object e, PaintEventArgs g)
		{
			picComment_Paint(e, g);
		}
	}
}

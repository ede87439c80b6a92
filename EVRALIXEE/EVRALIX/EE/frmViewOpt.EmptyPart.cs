using System.Windows.Forms;

namespace EVRALIX.EE {
	public partial class frmViewOpt : System.Windows.Forms.Form {
	}
}

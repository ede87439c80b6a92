/*
 * Lets a user pick an upstream grid cell, and for the Difference control type also a downstream
 * cell, for the control object of the bound BcStructCell, then writes the chosen column and row
 * indices back to that object. BindData copies the stored indices into the boxes and looks up each
 * cell to show its one-based ID, bottom, depth and surface level. Leave handlers on the ID, column
 * and row boxes resolve a cell from whichever box was typed in, refill the other boxes and set
 * that side's validity flag. btnOk_Click reads both flags and only then parses the column and row
 * boxes into the control object. BindData must run before the form is shown, because the handlers
 * read the grid and the cell that it stores.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using EVRALIX.EFDC;


namespace EVRALIX.EE {
	/// <summary>
	/// A modal dialog. The Ok and Cancel buttons carry DialogResult values from the designer, so
	/// clicking either closes the form unless a handler resets the result.
	/// </summary>
	public class frmBcStrCtrlLocation : System.Windows.Forms.Form {
		protected BoundaryGroup grp;

		/// <summary>
		/// Parent Form
		/// </summary>
		protected System.Windows.Forms.Form m_parent;

		/// <summary>
		/// Contains a reference to a model object.
		/// </summary>
		public Model Model {
			get { return m_model; }
			set { m_model = value; }
		}
		protected Model m_model;

		/// <summary>
		/// Contains a reference to a Boundary Condition Group in the model.
		/// </summary>
		public BoundaryGroup Group {
			get { return m_group; }
			set { m_group = value; }
		}
		protected BoundaryGroup m_group;

		public BcStructCell BcCell {
			get { return m_cell; }
			set { m_cell = value; }
		}
		protected BcStructCell m_cell;

		/// <summary>
		/// Set by BindData. It decides whether the downstream group is visible and whether OK saves
		/// the downstream indices or sets them to 0.
		/// </summary>
		protected ControlType m_controlType;
		#region Control Declarations

		private System.Windows.Forms.GroupBox grpLocation;
		private System.Windows.Forms.GroupBox grpDownstream;
		private System.Windows.Forms.TextBox txtDnTop;
		private System.Windows.Forms.Label lblDnId;
		private System.Windows.Forms.TextBox txtDnJ;
		private System.Windows.Forms.TextBox txtDnId;
		private System.Windows.Forms.Label lblDnI;
		private System.Windows.Forms.Label lblDnJ;
		private System.Windows.Forms.TextBox txtDnI;
		private System.Windows.Forms.Label lblDnTop;
		private System.Windows.Forms.Label lblDnDepth;
		private System.Windows.Forms.TextBox txtDnDepth;
		private System.Windows.Forms.TextBox txtDnBottom;
		private System.Windows.Forms.Label lblDnBottom;
		private System.Windows.Forms.GroupBox grpUpstream;
		private System.Windows.Forms.TextBox txtUpTop;
		private System.Windows.Forms.Label lblUpCellId;
		private System.Windows.Forms.TextBox txtUpId;
		private System.Windows.Forms.Label lblUpI;
		private System.Windows.Forms.TextBox txtUpJ;
		private System.Windows.Forms.Label lblUpJ;
		private System.Windows.Forms.TextBox txtUpI;
		private System.Windows.Forms.Label lblUpTop;
		private System.Windows.Forms.Label lblUpDepth;
		private System.Windows.Forms.TextBox txtUpDepth;
		private System.Windows.Forms.TextBox txtUpBottom;
		private System.Windows.Forms.Label lblUpBottom;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.ErrorProvider errorProvider;
		private System.Windows.Forms.Label lblUpId;
		private System.Windows.Forms.Label lblUpTop2;
		private System.Windows.Forms.Label lblUpDepth2;
		private System.Windows.Forms.Label lblUpBottom2;
		private System.ComponentModel.IContainer components;
		#endregion

		/// <summary>
		/// This leaves model, group and cell null, so BindData must be called before the form is
		/// shown. Otherwise the leave handlers and OK throw on m_model or m_cell.
		/// </summary>
		public frmBcStrCtrlLocation() {
			InitializeComponent();
			isValidData = true;
			// The window icon is taken from the running executable.
			this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
		}

		/// <summary>
		/// Binds at once, so the boxes are filled before the form is first shown.
		/// </summary>
		public frmBcStrCtrlLocation(Form parent, Model model, BoundaryGroup group, BcStructCell cell, ControlType controlType) {
			InitializeComponent();
			isValidData = true;
			this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
			m_parent = parent;
			BindData(model, group, cell, controlType);
		}

		/// <summary>
		/// This is the upstream flag. Both constructors set it to true, so an untouched dialog can
		/// be saved.
		/// </summary>
		protected bool isValidData;
		// The downstream boxes keep their own flag, so a good downstream entry does not clear a bad
		// upstream one.
		protected bool isValidDn = true;

		/// <summary>
		/// This may be called again on an existing form. It overwrites the bound objects and
		/// refills the boxes, but it does not reset the validity flags.
		/// </summary>
		public void BindData(Model model, BoundaryGroup group, BcStructCell cell, ControlType controlType) {
			m_model = model;
			m_group = group;
			m_cell = cell;
			m_controlType = controlType;

			// A control object is created only for these two types. For any other type,
			// m_cell.Control must already be set or the reads below throw.
			if ((controlType == ControlType.Difference) || (controlType == ControlType.Upstream)) {
				if (m_cell.Control == null) { m_cell.Control = new ControlStructure(); }
			}

			txtUpJ.Text = m_cell.Control.JREFUP.ToString();
			txtUpI.Text = m_cell.Control.IREFUP.ToString();

			// Lookup is by column (I) then row (J). ParseInt falls back to 0 for text that is not
			// a number. When the lookup returns null, the ID and level boxes keep whatever they
			// held before.
			Cell cUP = m_model.Grid.Cell(Utilities.ParseInt(txtUpI.Text, 0), Utilities.ParseInt(txtUpJ.Text, 0));
			if (cUP != null) {
				// Cell IDs are zero-based in the grid but one-based on screen. For example,
				// internal ID 0 shows as 1, and the ID leave handlers subtract 1 again before
				// lookup.
				txtUpId.Text = (cUP.ID + 1).ToString();
				// The surface level is bottom elevation plus water depth. For example, BELV 10.25
				// and Depth 1.50 show as 11.75.
				txtUpTop.Text = string.Format("{0:0.00}", cUP.BELV + cUP.Depth);
				txtUpDepth.Text = cUP.Depth.ToString("0.00");
				txtUpBottom.Text = cUP.BELV.ToString("0.00");
			}

			// Only Difference uses a downstream cell, so for every other type that group is
			// hidden.
			if (m_controlType == ControlType.Difference) { grpDownstream.Visible = true; }
			else { grpDownstream.Visible = false; }

			
			// The downstream boxes are filled even when the group is hidden, so they still show
			// the stored values if the same form is bound again with Difference.
			txtDnJ.Text = m_cell.Control.JREFDN.ToString();
			txtDnI.Text = m_cell.Control.IREFDN.ToString();

			Cell cDN = m_model.Grid.Cell(Utilities.ParseInt(txtDnI.Text, 0), Utilities.ParseInt(txtDnJ.Text, 0));
			if (cDN != null) {
				txtDnId.Text = (cDN.ID + 1).ToString();
				txtDnTop.Text = string.Format("{0:0.00}", cDN.BELV + cDN.Depth);
				txtDnDepth.Text = cDN.Depth.ToString("0.00");
				txtDnBottom.Text = cDN.BELV.ToString("0.00");
			}
		}

		#region Button Event Handlers

		/// <summary>
		/// isValidData (upstream) and isValidDn (downstream) start true, are set to false by the
		/// leave handlers of their side on a bad entry and are set back to true when a later entry
		/// on that side resolves to a cell. While either is false the dialog shows a message and
		/// stays open instead of closing with OK.
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e) {
			// Both flags are checked before anything is written to the control object.
			if (!isValidData || !isValidDn) {
				MessageBox.Show(this, "Please correct the cell location before saving.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				// btnOk has DialogResult.OK, so the form would close after this handler. Resetting
				// the result to None keeps the dialog open for correction.
				this.DialogResult = DialogResult.None;
			}
			// This is the complement of the check above. Only a fully valid dialog writes indices.
			if (isValidData && isValidDn) {
				// For types other than Difference and Upstream, the control object is not created
				// by BindData, so a null one is simply left untouched here.
				if (m_cell.Control != null) {
					// TryParse writes 0 to the field when the text is not a whole number, so
					// unparsable text overwrites the stored index with 0 rather than keeping the
					// old value.
					int.TryParse(txtUpJ.Text, out m_cell.Control.JREFUP);
					int.TryParse(txtUpI.Text, out m_cell.Control.IREFUP);
					if (m_controlType == ControlType.Difference) {
						int.TryParse(txtDnJ.Text, out m_cell.Control.JREFDN);
						int.TryParse(txtDnI.Text, out m_cell.Control.IREFDN);
					}
					else {
						// Downstream indices are cleared for single-cell types, so a hidden
						// downstream location is never saved.
						m_cell.Control.IREFDN = 0;
						m_cell.Control.JREFDN = 0;
					}
				}
			}			
		}

		#endregion

		#region Text Change Event Handlers

		/// <summary>
		/// Looks up the cell by its one-based ID and copies its column, row, depth, bottom and
		/// surface level into the boxes.
		/// </summary>
		private void txtUpId_Leave(object sender, System.EventArgs e) {
			// An empty ID box marks the side invalid without any error icon, so only the OK
			// message tells the user.
			if (txtUpId.Text.Trim() != "") {
				int id = -1;
				int.TryParse(txtUpId.Text, out id);

				// TryParse yields 0 on failure, so the id > 0 test already rejects unparsable
				// text. Valid IDs run from 1 to LC inclusive.
				if (id != -1 && id > 0 && id <= m_model.Grid.LC) {
					errorProvider.SetError(txtUpId, "");
					// The grid indexes cells from zero, so typed ID 5 looks up Cell(4). The range
					// test above guarantees the text parses, so the fallback of 1 is not used
					// here.
					Cell c = m_model.Grid.Cell(Utilities.ParseInt(txtUpId.Text, 1) - 1);

					// When the lookup returns null, the flag is left as it was and the other boxes
					// keep their text.
					if (c != null) {
						isValidData = true;
						txtUpTop.Text = string.Format("{0:0.00}", c.BELV + c.Depth);
						txtUpI.Text = c.Col.ToString();
						txtUpJ.Text = c.Row.ToString();

						txtUpDepth.Text = c.Depth.ToString("0.00");
						txtUpBottom.Text = c.BELV.ToString("0.00");

						errorProvider.SetError(txtUpId, "");
						errorProvider.SetError(txtUpI, "");
						errorProvider.SetError(txtUpJ, "");
					}
				}
				else {
					// The out-of-range branch sets no error text. The early return has no effect
					// because nothing follows the if.
					isValidData = false;
					return;
				}
			}
			else { isValidData = false; }
		}

		/// <summary>
		/// Resolves the cell from column and row. Only the column is range-checked against IC. The
		/// row is passed as typed, and a null lookup leaves every box unchanged.
		/// </summary>
		private void txtUpI_Leave(object sender, System.EventArgs e) {
			// Only the column text is trimmed, so a row box holding just spaces passes this check
			// and parses to 0 in the lookup.
			if (txtUpI.Text.Trim() != "" && txtUpJ.Text != "") {
				// Although this variable is named id, it holds the column index, which is checked
				// against IC below.
				int id = -1;
				int.TryParse(txtUpI.Text, out id);

				if (id != -1 && id > 0 && id <= m_model.Grid.IC) {
					errorProvider.SetError(txtUpI, "");

					// The row is not range-checked, so a row outside the grid depends on the grid
					// lookup returning null.
					Cell c = m_model.Grid.Cell(Utilities.ParseInt(txtUpI.Text, 0), Utilities.ParseInt(txtUpJ.Text, 0));

					if (c != null) {
						isValidData = true;
						txtUpTop.Text = string.Format("{0:0.00}", c.BELV + c.Depth);
						// The boxes are rewritten from the found cell, which normalises the typed
						// text. For example, column "007" becomes "7".
						txtUpI.Text = c.Col.ToString();
						txtUpJ.Text = c.Row.ToString();
						// The ID is shown one-based again, so the ID box agrees with the column
						// and row just entered.
						txtUpId.Text = (c.ID + 1).ToString();

						txtUpDepth.Text = c.Depth.ToString("0.00");
						txtUpBottom.Text = c.BELV.ToString("0.00");

						errorProvider.SetError(txtUpId, "");
						errorProvider.SetError(txtUpI, "");
						errorProvider.SetError(txtUpJ, "");
					}
				}
				else {
					isValidData = false;
					return;
				}
			}
			else { isValidData = false; }
		}

		/// <summary>
		/// This runs the same column-based check and lookup as txtUpI_Leave, and also rejects a row
		/// for which no cell is found.
		/// </summary>
		private void txtUpJ_Leave(object sender, System.EventArgs e) {
			if (txtUpI.Text.Trim() != "" && txtUpJ.Text != "") {
				int id = -1;
				int.TryParse(txtUpI.Text, out id);

				if (id != -1 && id > 0 && id <= m_model.Grid.IC) {
					errorProvider.SetError(txtUpI, "");

					// This is the same lookup as in txtUpI_Leave. Running it again on leaving the
					// row box picks up a row typed after the column.
					Cell c = m_model.Grid.Cell(Utilities.ParseInt(txtUpI.Text, 0), Utilities.ParseInt(txtUpJ.Text, 0));

					if (c != null) {
						isValidData = true;
						txtUpTop.Text = string.Format("{0:0.00}", c.BELV + c.Depth);
						txtUpI.Text = c.Col.ToString();
						txtUpJ.Text = c.Row.ToString();
						txtUpId.Text = (c.ID + 1).ToString();

						txtUpDepth.Text = c.Depth.ToString("0.00");
						txtUpBottom.Text = c.BELV.ToString("0.00");

						errorProvider.SetError(txtUpId, "");
						errorProvider.SetError(txtUpI, "");
						errorProvider.SetError(txtUpJ, "");
					}
					else {
						isValidData = false;
						errorProvider.SetError(txtUpJ, "No cell at this column and row.");
					}
				}
				else {
					isValidData = false;
					return;
				}
			}
			else { isValidData = false; }
		}

		/// <summary>
		/// This is the downstream counterpart of txtUpId_Leave, with the same one-based ID range of
		/// 1 to LC.
		/// </summary>
		private void txtDnId_Leave(object sender, System.EventArgs e) {
			// The downstream handlers change only isValidDn, so fixing the downstream cell never
			// clears an upstream error.
			if (txtDnId.Text.Trim() != "") {
				int id = -1;
				int.TryParse(txtDnId.Text, out id);

				if (id != -1 && id > 0 && id <= m_model.Grid.LC) {
					errorProvider.SetError(txtDnId, "");

					// Typed ID 1 looks up Cell(0), the first cell in the grid.
					Cell c = m_model.Grid.Cell(Utilities.ParseInt(txtDnId.Text, 1) - 1);

					if (c != null) {
						isValidDn = true;
						txtDnTop.Text = string.Format("{0:0.00}", c.BELV + c.Depth);
						txtDnI.Text = c.Col.ToString();
						txtDnJ.Text = c.Row.ToString();

						txtDnDepth.Text = c.Depth.ToString("0.00");
						txtDnBottom.Text = c.BELV.ToString("0.00");

						errorProvider.SetError(txtDnId, "");
						errorProvider.SetError(txtDnI, "");
						errorProvider.SetError(txtDnJ, "");
					}
				}
				else {
					isValidDn = false;
					return;
				}
			}
			else { isValidDn = false; }
		}

		/// <summary>
		/// This is the downstream counterpart of txtUpI_Leave. Only the column is checked against
		/// IC.
		/// </summary>
		private void txtDnI_Leave(object sender, System.EventArgs e) {
			// As upstream, only the column text is trimmed before the emptiness test.
			if (txtDnI.Text.Trim() != "" && txtDnJ.Text != "") {
				int id = -1;
				int.TryParse(txtDnI.Text, out id);

				if (id != -1 && id > 0 && id <= m_model.Grid.IC) {
					errorProvider.SetError(txtDnI, "");

					// Column first, then row, matching the argument order used in BindData.
					Cell c = m_model.Grid.Cell(Utilities.ParseInt(txtDnI.Text, 0), Utilities.ParseInt(txtDnJ.Text, 0));

					if (c != null) {
						isValidDn = true;
						txtDnTop.Text = string.Format("{0:0.00}", c.BELV + c.Depth);
						txtDnI.Text = c.Col.ToString();
						txtDnJ.Text = c.Row.ToString();
						txtDnId.Text = (c.ID + 1).ToString();

						txtDnDepth.Text = c.Depth.ToString("0.00");
						txtDnBottom.Text = c.BELV.ToString("0.00");

						errorProvider.SetError(txtDnId, "");
						errorProvider.SetError(txtDnI, "");
						errorProvider.SetError(txtDnJ, "");
					}
				}
				else {
					isValidDn = false;
					return;
				}
			}
			else { isValidDn = false; }
		}

		/// <summary>
		/// This repeats the column check and lookup of txtDnI_Leave when the row box loses focus,
		/// and also rejects a row for which no cell is found.
		/// </summary>
		private void txtDnJ_Leave(object sender, System.EventArgs e) {
			if (txtDnI.Text.Trim() != "" && txtDnJ.Text != "") {
				int id = -1;
				int.TryParse(txtDnI.Text, out id);

				if (id != -1 && id > 0 && id <= m_model.Grid.IC) {
					errorProvider.SetError(txtDnI, "");

					// Leaving the row box repeats the lookup, so a row typed after the column is
					// resolved here.
					Cell c = m_model.Grid.Cell(Utilities.ParseInt(txtDnI.Text, 0), Utilities.ParseInt(txtDnJ.Text, 0));

					if (c != null) {
						isValidDn = true;
						txtDnTop.Text = string.Format("{0:0.00}", c.BELV + c.Depth);
						txtDnI.Text = c.Col.ToString();
						txtDnJ.Text = c.Row.ToString();
						txtDnId.Text = (c.ID + 1).ToString();

						txtDnDepth.Text = c.Depth.ToString("0.00");
						txtDnBottom.Text = c.BELV.ToString("0.00");

						errorProvider.SetError(txtDnId, "");
						errorProvider.SetError(txtDnI, "");
						errorProvider.SetError(txtDnJ, "");
					}
					else {
						isValidDn = false;
						errorProvider.SetError(txtDnJ, "No cell at this column and row.");
					}
				}
				else {
					isValidDn = false;
					return;
				}
			}
			else { isValidDn = false; }
		}

		#endregion

		/// <summary>
		/// The components container owns the ErrorProvider, so disposing it also releases the
		/// provider.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.grpLocation = new System.Windows.Forms.GroupBox();
			this.grpDownstream = new System.Windows.Forms.GroupBox();
			this.txtDnTop = new System.Windows.Forms.TextBox();
			this.lblDnId = new System.Windows.Forms.Label();
			this.txtDnJ = new System.Windows.Forms.TextBox();
			this.txtDnId = new System.Windows.Forms.TextBox();
			this.lblDnI = new System.Windows.Forms.Label();
			this.lblDnJ = new System.Windows.Forms.Label();
			this.txtDnI = new System.Windows.Forms.TextBox();
			this.lblDnTop = new System.Windows.Forms.Label();
			this.lblDnDepth = new System.Windows.Forms.Label();
			this.txtDnDepth = new System.Windows.Forms.TextBox();
			this.txtDnBottom = new System.Windows.Forms.TextBox();
			this.lblDnBottom = new System.Windows.Forms.Label();
			this.grpUpstream = new System.Windows.Forms.GroupBox();
			this.txtUpTop = new System.Windows.Forms.TextBox();
			this.lblUpCellId = new System.Windows.Forms.Label();
			this.txtUpId = new System.Windows.Forms.TextBox();
			this.lblUpI = new System.Windows.Forms.Label();
			this.txtUpJ = new System.Windows.Forms.TextBox();
			this.lblUpJ = new System.Windows.Forms.Label();
			this.txtUpI = new System.Windows.Forms.TextBox();
			this.lblUpTop = new System.Windows.Forms.Label();
			this.lblUpDepth = new System.Windows.Forms.Label();
			this.txtUpDepth = new System.Windows.Forms.TextBox();
			this.txtUpBottom = new System.Windows.Forms.TextBox();
			this.lblUpBottom = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.lblUpBottom2 = new System.Windows.Forms.Label();
			this.lblUpDepth2 = new System.Windows.Forms.Label();
			this.lblUpTop2 = new System.Windows.Forms.Label();
			this.lblUpId = new System.Windows.Forms.Label();
			this.grpLocation.SuspendLayout();
			this.grpDownstream.SuspendLayout();
			this.grpUpstream.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// grpLocation
			// 
			this.grpLocation.Controls.Add(this.grpDownstream);
			this.grpLocation.Controls.Add(this.grpUpstream);
			this.grpLocation.Location = new System.Drawing.Point(12, 12);
			this.grpLocation.Name = "grpLocation";
			this.grpLocation.Size = new System.Drawing.Size(362, 210);
			this.grpLocation.TabIndex = 0;
			this.grpLocation.TabStop = false;
			this.grpLocation.Text = "Grid Location (DOWNSTREAM)";
			// 
			// grpDownstream
			// 
			this.grpDownstream.Controls.Add(this.txtDnTop);
			this.grpDownstream.Controls.Add(this.lblDnId);
			this.grpDownstream.Controls.Add(this.txtDnJ);
			this.grpDownstream.Controls.Add(this.txtDnId);
			this.grpDownstream.Controls.Add(this.lblDnI);
			this.grpDownstream.Controls.Add(this.lblDnJ);
			this.grpDownstream.Controls.Add(this.txtDnI);
			this.grpDownstream.Controls.Add(this.lblDnTop);
			this.grpDownstream.Controls.Add(this.lblDnDepth);
			this.grpDownstream.Controls.Add(this.txtDnDepth);
			this.grpDownstream.Controls.Add(this.txtDnBottom);
			this.grpDownstream.Controls.Add(this.lblDnBottom);
			this.grpDownstream.Location = new System.Drawing.Point(185, 19);
			this.grpDownstream.Name = "grpDownstream";
			this.grpDownstream.Size = new System.Drawing.Size(167, 175);
			this.grpDownstream.TabIndex = 2;
			this.grpDownstream.TabStop = false;
			this.grpDownstream.Text = "Downstream";
			// 
			// txtDnTop
			// 
			this.txtDnTop.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.txtDnTop.Location = new System.Drawing.Point(98, 148);
			this.txtDnTop.Name = "txtDnTop";
			this.txtDnTop.ReadOnly = true;
			this.txtDnTop.Size = new System.Drawing.Size(63, 20);
			this.txtDnTop.TabIndex = 11;
			this.txtDnTop.TabStop = false;
			// 
			// lblDnId
			// 
			this.lblDnId.Location = new System.Drawing.Point(81, 18);
			this.lblDnId.Name = "lblDnId";
			this.lblDnId.Size = new System.Drawing.Size(16, 20);
			this.lblDnId.TabIndex = 0;
			this.lblDnId.Text = "ID";
			this.lblDnId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtDnJ
			// 
			this.txtDnJ.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.txtDnJ.Location = new System.Drawing.Point(98, 70);
			this.txtDnJ.Name = "txtDnJ";
			this.txtDnJ.Size = new System.Drawing.Size(63, 20);
			this.txtDnJ.TabIndex = 5;
			this.txtDnJ.Leave += new System.EventHandler(this.txtDnJ_Leave);
			// 
			// txtDnId
			// 
			this.txtDnId.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.txtDnId.Location = new System.Drawing.Point(98, 18);
			this.txtDnId.Name = "txtDnId";
			this.txtDnId.Size = new System.Drawing.Size(63, 20);
			this.txtDnId.TabIndex = 1;
			this.txtDnId.Leave += new System.EventHandler(this.txtDnId_Leave);
			// 
			// lblDnI
			// 
			this.lblDnI.Location = new System.Drawing.Point(84, 44);
			this.lblDnI.Name = "lblDnI";
			this.lblDnI.Size = new System.Drawing.Size(13, 20);
			this.lblDnI.TabIndex = 2;
			this.lblDnI.Text = "I";
			this.lblDnI.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblDnJ
			// 
			this.lblDnJ.Location = new System.Drawing.Point(82, 70);
			this.lblDnJ.Name = "lblDnJ";
			this.lblDnJ.Size = new System.Drawing.Size(15, 20);
			this.lblDnJ.TabIndex = 4;
			this.lblDnJ.Text = "J";
			this.lblDnJ.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtDnI
			// 
			this.txtDnI.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.txtDnI.Location = new System.Drawing.Point(98, 44);
			this.txtDnI.Name = "txtDnI";
			this.txtDnI.Size = new System.Drawing.Size(63, 20);
			this.txtDnI.TabIndex = 3;
			this.txtDnI.Leave += new System.EventHandler(this.txtDnI_Leave);
			// 
			// lblDnTop
			// 
			this.lblDnTop.Location = new System.Drawing.Point(8, 148);
			this.lblDnTop.Name = "lblDnTop";
			this.lblDnTop.Size = new System.Drawing.Size(89, 20);
			this.lblDnTop.TabIndex = 10;
			this.lblDnTop.Text = "Strement Top";
			this.lblDnTop.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblDnDepth
			// 
			this.lblDnDepth.Location = new System.Drawing.Point(6, 122);
			this.lblDnDepth.Name = "lblDnDepth";
			this.lblDnDepth.Size = new System.Drawing.Size(91, 20);
			this.lblDnDepth.TabIndex = 8;
			this.lblDnDepth.Text = "Water Depth";
			this.lblDnDepth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtDnDepth
			// 
			this.txtDnDepth.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.txtDnDepth.Location = new System.Drawing.Point(98, 122);
			this.txtDnDepth.Name = "txtDnDepth";
			this.txtDnDepth.ReadOnly = true;
			this.txtDnDepth.Size = new System.Drawing.Size(63, 20);
			this.txtDnDepth.TabIndex = 9;
			this.txtDnDepth.TabStop = false;
			// 
			// txtDnBottom
			// 
			this.txtDnBottom.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.txtDnBottom.Location = new System.Drawing.Point(98, 96);
			this.txtDnBottom.Name = "txtDnBottom";
			this.txtDnBottom.ReadOnly = true;
			this.txtDnBottom.Size = new System.Drawing.Size(63, 20);
			this.txtDnBottom.TabIndex = 7;
			this.txtDnBottom.TabStop = false;
			// 
			// lblDnBottom
			// 
			this.lblDnBottom.Location = new System.Drawing.Point(6, 96);
			this.lblDnBottom.Name = "lblDnBottom";
			this.lblDnBottom.Size = new System.Drawing.Size(91, 20);
			this.lblDnBottom.TabIndex = 6;
			this.lblDnBottom.Text = "Bottom Depth";
			this.lblDnBottom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// grpUpstream
			// 
			this.grpUpstream.Controls.Add(this.txtUpTop);
			this.grpUpstream.Controls.Add(this.lblUpId);
			this.grpUpstream.Controls.Add(this.lblUpCellId);
			this.grpUpstream.Controls.Add(this.txtUpId);
			this.grpUpstream.Controls.Add(this.lblUpI);
			this.grpUpstream.Controls.Add(this.txtUpJ);
			this.grpUpstream.Controls.Add(this.lblUpJ);
			this.grpUpstream.Controls.Add(this.txtUpI);
			this.grpUpstream.Controls.Add(this.lblUpTop2);
			this.grpUpstream.Controls.Add(this.lblUpDepth2);
			this.grpUpstream.Controls.Add(this.lblUpTop);
			this.grpUpstream.Controls.Add(this.lblUpDepth);
			this.grpUpstream.Controls.Add(this.txtUpDepth);
			this.grpUpstream.Controls.Add(this.lblUpBottom2);
			this.grpUpstream.Controls.Add(this.txtUpBottom);
			this.grpUpstream.Controls.Add(this.lblUpBottom);
			this.grpUpstream.Location = new System.Drawing.Point(6, 19);
			this.grpUpstream.Name = "grpUpstream";
			this.grpUpstream.Size = new System.Drawing.Size(173, 175);
			this.grpUpstream.TabIndex = 1;
			this.grpUpstream.TabStop = false;
			this.grpUpstream.Text = "Upstream";
			// 
			// txtUpTop
			// 
			this.txtUpTop.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.txtUpTop.Location = new System.Drawing.Point(105, 148);
			this.txtUpTop.Name = "txtUpTop";
			this.txtUpTop.ReadOnly = true;
			this.txtUpTop.Size = new System.Drawing.Size(63, 20);
			this.txtUpTop.TabIndex = 11;
			this.txtUpTop.TabStop = false;
			// 
			// lblUpCellId
			// 
			this.lblUpCellId.Location = new System.Drawing.Point(29, 18);
			this.lblUpCellId.Name = "lblUpCellId";
			this.lblUpCellId.Size = new System.Drawing.Size(62, 20);
			this.lblUpCellId.TabIndex = 0;
			this.lblUpCellId.Text = "Cell ID";
			this.lblUpCellId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtUpId
			// 
			this.txtUpId.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.txtUpId.Location = new System.Drawing.Point(105, 18);
			this.txtUpId.Name = "txtUpId";
			this.txtUpId.Size = new System.Drawing.Size(63, 20);
			this.txtUpId.TabIndex = 1;
			this.txtUpId.Leave += new System.EventHandler(this.txtUpId_Leave);
			// 
			// lblUpI
			// 
			this.lblUpI.Location = new System.Drawing.Point(6, 44);
			this.lblUpI.Name = "lblUpI";
			this.lblUpI.Size = new System.Drawing.Size(99, 20);
			this.lblUpI.TabIndex = 2;
			this.lblUpI.Text = "Column  (I) Index";
			this.lblUpI.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtUpJ
			// 
			this.txtUpJ.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.txtUpJ.Location = new System.Drawing.Point(105, 70);
			this.txtUpJ.Name = "txtUpJ";
			this.txtUpJ.Size = new System.Drawing.Size(63, 20);
			this.txtUpJ.TabIndex = 5;
			this.txtUpJ.Leave += new System.EventHandler(this.txtUpJ_Leave);
			// 
			// lblUpJ
			// 
			this.lblUpJ.Location = new System.Drawing.Point(6, 70);
			this.lblUpJ.Name = "lblUpJ";
			this.lblUpJ.Size = new System.Drawing.Size(99, 20);
			this.lblUpJ.TabIndex = 4;
			this.lblUpJ.Text = "Row     (J) Index";
			this.lblUpJ.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtUpI
			// 
			this.txtUpI.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.txtUpI.Location = new System.Drawing.Point(105, 44);
			this.txtUpI.Name = "txtUpI";
			this.txtUpI.Size = new System.Drawing.Size(63, 20);
			this.txtUpI.TabIndex = 3;
			this.txtUpI.Leave += new System.EventHandler(this.txtUpI_Leave);
			// 
			// lblUpTop
			// 
			this.lblUpTop.Location = new System.Drawing.Point(3, 148);
			this.lblUpTop.Name = "lblUpTop";
			this.lblUpTop.Size = new System.Drawing.Size(99, 20);
			this.lblUpTop.TabIndex = 10;
			this.lblUpTop.Text = "Strement  Top";
			this.lblUpTop.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblUpDepth
			// 
			this.lblUpDepth.Location = new System.Drawing.Point(18, 126);
			this.lblUpDepth.Name = "lblUpDepth";
			this.lblUpDepth.Size = new System.Drawing.Size(73, 20);
			this.lblUpDepth.TabIndex = 8;
			this.lblUpDepth.Text = "Water Depth";
			this.lblUpDepth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtUpDepth
			// 
			this.txtUpDepth.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.txtUpDepth.Location = new System.Drawing.Point(105, 122);
			this.txtUpDepth.Name = "txtUpDepth";
			this.txtUpDepth.ReadOnly = true;
			this.txtUpDepth.Size = new System.Drawing.Size(63, 20);
			this.txtUpDepth.TabIndex = 9;
			this.txtUpDepth.TabStop = false;
			// 
			// txtUpBottom
			// 
			this.txtUpBottom.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.txtUpBottom.Location = new System.Drawing.Point(105, 96);
			this.txtUpBottom.Name = "txtUpBottom";
			this.txtUpBottom.ReadOnly = true;
			this.txtUpBottom.Size = new System.Drawing.Size(63, 20);
			this.txtUpBottom.TabIndex = 7;
			this.txtUpBottom.TabStop = false;
			// 
			// lblUpBottom
			// 
			this.lblUpBottom.Location = new System.Drawing.Point(6, 96);
			this.lblUpBottom.Name = "lblUpBottom";
			this.lblUpBottom.Size = new System.Drawing.Size(85, 20);
			this.lblUpBottom.TabIndex = 6;
			this.lblUpBottom.Text = "Bottom Depth";
			this.lblUpBottom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(300, 229);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(217, 229);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 4;
			this.btnOk.Text = "Ok";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// lblUpBottom2
			// 
			this.lblUpBottom2.Location = new System.Drawing.Point(6, 95);
			this.lblUpBottom2.Name = "lblUpBottom2";
			this.lblUpBottom2.Size = new System.Drawing.Size(99, 20);
			this.lblUpBottom2.TabIndex = 6;
			this.lblUpBottom2.Text = "Bottom Depth";
			this.lblUpBottom2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblUpDepth2
			// 
			this.lblUpDepth2.Location = new System.Drawing.Point(6, 125);
			this.lblUpDepth2.Name = "lblUpDepth2";
			this.lblUpDepth2.Size = new System.Drawing.Size(99, 20);
			this.lblUpDepth2.TabIndex = 8;
			this.lblUpDepth2.Text = "Water Depth";
			this.lblUpDepth2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblUpTop2
			// 
			this.lblUpTop2.Location = new System.Drawing.Point(6, 147);
			this.lblUpTop2.Name = "lblUpTop2";
			this.lblUpTop2.Size = new System.Drawing.Size(99, 20);
			this.lblUpTop2.TabIndex = 10;
			this.lblUpTop2.Text = "Strement Top";
			this.lblUpTop2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblUpId
			// 
			this.lblUpId.Location = new System.Drawing.Point(6, 17);
			this.lblUpId.Name = "lblUpId";
			this.lblUpId.Size = new System.Drawing.Size(99, 20);
			this.lblUpId.TabIndex = 0;
			this.lblUpId.Text = "ID";
			this.lblUpId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// frmBcStrCtrlLocation
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(400, 264);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.grpLocation);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmBcStrCtrlLocation";
			this.Text = "Structure Cell Centered Control";
			this.grpLocation.ResumeLayout(false);
			this.grpDownstream.ResumeLayout(false);
			this.grpDownstream.PerformLayout();
			this.grpUpstream.ResumeLayout(false);
			this.grpUpstream.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}

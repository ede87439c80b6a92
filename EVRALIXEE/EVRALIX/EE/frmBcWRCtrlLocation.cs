/*
 * Lets the user pick the grid cell a withdrawal/return boundary draws from and, for
 * WRControlType.Difference links, the cell it returns to. BindData copies the cell's IWRU/JWRU and
 * IWRD/JWRD indices into the column and row boxes and looks each pair up in m_model.Grid to show
 * the cell number, bottom, depth and water surface. After that, leaving any editable box runs a
 * Leave handler that reads the grid again and rewrites every box on that side, so cell number,
 * column and row agree. An empty or out-of-range entry sets isValidData to false instead of
 * looking anything up.
 */
#region Using Directives

using EVRALIX.EFDC;


using System;
using System.Windows.Forms;
#endregion

namespace EVRALIX.EE
{
  /// <summary>
  /// Dialog for choosing the upstream (withdrawal) and, for diversions, downstream cell of a
  /// withdrawal/return link. Each cell can be entered by cell number or by column and row; leaving
  /// a box looks the cell up and fills the others.
  /// </summary>
  public class frmBcWRCtrlLocation : System.Windows.Forms.Form
  {
    protected BoundaryGroup grpDownstreamCell;
    protected Form m_parent;
    protected Model m_model;
    protected BoundaryGroup m_group;
    protected BcWRCell m_cell;
    protected int m_idxCell;
    protected WRControlType m_controlType;
    /// <summary>
    /// Starts true in both constructors; the Leave handlers clear it when a box is left empty or
    /// holds a number outside the grid's range.
    /// </summary>
    protected bool isValidData;
    private System.ComponentModel.IContainer components;
    private GroupBox grpMain;
    private GroupBox grpDownstream;
    private TextBox txtDownSurface;
    private Label lblDownCell;
    private TextBox txtDownRow;
    private TextBox txtDownCell;
    private Label lblDownRow;
    private Label lblDownCol;
    private TextBox txtDownCol;
    private Label lblDownSurface;
    private Label lblDownDepth;
    private TextBox txtDownDepth;
    private TextBox txtDownBottom;
    private Label lblDownBottom;
    private GroupBox grpUpstream;
    private TextBox txtUpSurface;
    private Label lblUpCell;
    private TextBox txtUpCell;
    private Label lblUpRow;
    private TextBox txtUpRow;
    private Label lblUpCol;
    private TextBox txtUpCol;
    private Label lblUpSurface;
    private Label lblUpDepth;
    private TextBox txtUpDepth;
    private TextBox txtUpBottom;
    private Label lblUpBottom;
    private Button btnOK;
    private Button btnCancel;
    private ErrorProvider errorProvider;

    /// <summary>
    /// The Model, Group and BcCell setters only store the reference; the boxes are filled only by
    /// BindData, so setting these afterwards leaves the shown values as they were.
    /// </summary>
    public Model Model
    {
      get
      {
        return m_model;
      }
      set
      {
        m_model = value;
      }
    }

    public BoundaryGroup Group
    {
      get
      {
        return m_group;
      }
      set
      {
        m_group = value;
      }
    }

    public BcWRCell BcCell
    {
      get
      {
        return m_cell;
      }
      set
      {
        m_cell = value;
      }
    }



    /// <summary>
    /// Parameterless constructor leaves model and cell unset; BindData must run before any Leave
    /// handler fires, since they read m_model.Grid.
    /// </summary>
    public frmBcWRCtrlLocation()
    {
      isValidData = true;

      InitializeComponent();
      // The window icon is read from the running executable's file, so the dialog shows the same
      // icon as the application.
      Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
    }

    /// <summary>
    /// Stores the parent form and fills every box at once through BindData, so the dialog is ready
    /// to show as soon as it is constructed.
    /// </summary>
    public frmBcWRCtrlLocation(Form parent, Model model, BoundaryGroup group, BcWRCell cell, WRControlType controlType)
    {
      isValidData = true;

      InitializeComponent();
      Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);

      m_parent = parent;
      BindData(model, group, cell, controlType);
    }

    /// <summary>
    /// Requires model, group and cell to be non-null; model.Grid and cell are dereferenced with no
    /// check.
    /// </summary>
    public void BindData(Model model, BoundaryGroup group, BcWRCell cell, WRControlType controlType)
    {
      m_model = model;
      m_group = group;
      m_cell = cell;
      // The control type is kept in m_controlType, but the downstream group's visibility below is
      // decided from the argument itself.
      m_controlType = controlType;

      //Upstream/Withdrawal
      txtUpRow.Text =  m_cell.JWRU.ToString();
      txtUpCol.Text  = m_cell.IWRU.ToString();

      // Grid.Cell takes column (IWRU) first, then row (JWRU); when it returns null the cell, depth
      // and elevation boxes keep their previous text.
      Cell c = m_model.Grid.Cell(m_cell.IWRU, m_cell.JWRU);
      if (c != null)
      {
        // The grid's cell ID is zero-based but the dialog shows one-based numbers, so a cell with
        // ID 41 appears as 42.
        txtUpCell.Text = (c.ID + 1).ToString();
        // Water surface is bottom elevation plus depth, e.g. BELV 10.25 and Depth 1.5 give 11.75,
        // shown as "11.8".
        txtUpSurface.Text = $"{c.BELV + c.Depth:f1}";
        txtUpDepth.Text = c.Depth.ToString("f1");
        txtUpBottom.Text = c.BELV.ToString("f1");
      }

      //Downstream
      txtDownRow.Text = m_cell.JWRD.ToString();
      txtDownCol.Text =  m_cell.IWRD.ToString();

      // The downstream lookup uses IWRD and JWRD in the same column-then-row order as the upstream
      // one.
      c = m_model.Grid.Cell(m_cell.IWRD, m_cell.JWRD);
      if (c != null)
      {
        txtDownCell.Text = (c.ID + 1).ToString();
        txtDownSurface.Text = $"{c.BELV + c.Depth:f1}";
        txtDownDepth.Text = c.Depth.ToString("f1");
        txtDownBottom.Text = c.BELV.ToString("f1");
      }

      // The downstream group is shown only for diversions; for other control types the downstream
      // fields are still filled but hidden.
      grpDownstream.Visible =  (controlType == WRControlType.Difference);
    }


    #region Control Events

    private void btnOK_Click(object sender, System.EventArgs e)
    {
    }

    /// <summary>
    /// Converts the one-based number the user typed to the zero-based ID the grid lookup expects,
    /// then fills column, row and the three read-only values from the cell found.
    /// </summary>
    private void txtUpCell_Leave(object sender, System.EventArgs e)
    {
      if (txtUpCell.Text.Trim() != "")
      {
        int cellID = -1;
        int.TryParse(txtUpCell.Text, out cellID);
        // TryParse leaves 0 on failure, so non-numeric text falls to the else branch through the
        // cellID > 0 test; accepted numbers are 1 to Grid.LC.
        if (cellID != -1 && cellID > 0 && cellID <= m_model.Grid.LC)
        {
          errorProvider.SetError(txtUpCell, "");
          // Subtracting one undoes the plus one used when showing IDs, e.g. typing 42 looks up ID
          // 41.
          Cell c = m_model.Grid.Cell(Utilities.ParseInt(txtUpCell.Text, 0, "") - 1);
          // If the grid returns null for an in-range number, no box changes and isValidData keeps
          // its value.
          if (c != null)
          {
            txtUpCol.Text  = c.Col.ToString();
            txtUpRow.Text  = c.Row.ToString();
            // This writes the one-based number, as BindData does.
            txtUpCell.Text = (c.ID + 1).ToString();

            // Surface, depth and bottom are refreshed here from the selected cell.
            txtUpSurface.Text = $"{c.BELV + c.Depth:f1}";
            txtUpDepth.Text = c.Depth.ToString("f1");
            txtUpBottom.Text =  c.BELV.ToString("f1");

            errorProvider.SetError(txtUpCell,"");
            errorProvider.SetError(txtUpCol,"");
            errorProvider.SetError(txtUpRow,"");
          }
        }
        else
        {
          // isValidData is only ever set to false in this class, never back to true, so one bad
          // entry stays recorded for the life of the dialog.
          isValidData = false;
        }
      }
      else
      {
        isValidData = false;
      }
    }

    /// <summary>
    /// Only the column is range-checked here, against Grid.IC; the row text is passed to Grid.Cell
    /// as it stands, and a null result leaves every box unchanged.
    /// </summary>
    private void txtUpCol_Leave(object sender, System.EventArgs e)
    {
      // Both column and row must be filled before a lookup is tried; only the column text is
      // trimmed.
      if (txtUpCol.Text.Trim() != "" && txtUpRow.Text != "")
      {
        int colID = -1;
        int.TryParse(txtUpCol.Text, out colID);
        // Accepted column numbers run from 1 to Grid.IC.
        if (colID != -1 && colID > 0 && colID <= m_model.Grid.IC)
        {
          errorProvider.SetError(txtUpCol, "");
          // Column goes first and row second, the same order BindData uses with IWRU and JWRU.
          Cell c = m_model.Grid.Cell(Utilities.ParseInt(txtUpCol.Text, 0, ""), Utilities.ParseInt(txtUpRow.Text, 0, ""));
          if (c != null)
          {
            // Writing the cell's own Col and Row back replaces the typed text with the grid's
            // values.
            txtUpCol.Text  = c.Col.ToString();
            txtUpRow.Text  = c.Row.ToString();
            txtUpCell.Text = (c.ID + 1).ToString();

            txtUpSurface.Text = $"{c.BELV + c.Depth:f1}";
            txtUpDepth.Text = c.Depth.ToString("f1");
            txtUpBottom.Text =  c.BELV.ToString("f1");

            errorProvider.SetError(txtUpCell,"");
            errorProvider.SetError(txtUpCol,"");
            errorProvider.SetError(txtUpRow,"");
          }
        }
        else
        {
          isValidData = false;
        }
      }
      else
      {
        isValidData = false;
      }
    }

    /// <summary>
    /// Mirrors the column handler but range-checks the row against Grid.JC and leaves the column
    /// unchecked.
    /// </summary>
    private void txtUpRow_Leave(object sender, System.EventArgs e)
    {
      // Same emptiness test as the column handler, so leaving the row box while the column box is
      // empty marks the data invalid without a lookup.
      if (txtUpCol.Text.Trim() != "" && txtUpRow.Text != "")
      {
        int rowID = -1;
        // Accepted row numbers run from 1 to Grid.JC.
        int.TryParse(txtUpRow.Text , out rowID);
        if (rowID != -1 && rowID > 0 && rowID <= m_model.Grid.JC)
        {
          errorProvider.SetError(txtUpCol, "");
          Cell c = m_model.Grid.Cell(Utilities.ParseInt(txtUpCol.Text, 0, ""), Utilities.ParseInt(txtUpRow.Text, 0, ""));
          if (c != null)
          {
            txtUpCol.Text  = c.Col.ToString();
            txtUpRow.Text  = c.Row.ToString();
            txtUpCell.Text = (c.ID + 1).ToString();

            txtUpSurface.Text = $"{c.BELV + c.Depth:f1}";
            txtUpDepth.Text = c.Depth.ToString("f1");
            txtUpBottom.Text =  c.BELV.ToString("f1");

            errorProvider.SetError(txtUpCell, "");
            errorProvider.SetError(txtUpCol, "");
            errorProvider.SetError(txtUpRow, "");
          }
        }
        else
        {
          isValidData = false;
        }
      }
      else
      {
        isValidData = false;
      }
    }


    /// <summary>
    /// Repeats the upstream cell handler on the txtDown boxes; because controls in a hidden group
    /// cannot take focus, the downstream handlers can only fire while grpDownstream is visible,
    /// that is for Difference links.
    /// </summary>
    private void txtDownCell_Leave(object sender, System.EventArgs e)
    {
      if (txtDownCell.Text.Trim() != "")
      {
        int cellID = -1;
        // Same rules as the upstream cell box: 1 to Grid.LC, and an empty box marks the data
        // invalid.
        int.TryParse(txtDownCell.Text , out cellID);
        if (cellID != -1 && cellID > 0 && cellID <= m_model.Grid.LC)
        {
          errorProvider.SetError(txtDownCell, "");
          // The same one-based to zero-based step as upstream, e.g. entry 10 looks up ID 9.
          Cell c = m_model.Grid.Cell(Utilities.ParseInt(txtDownCell.Text, 0, "") - 1);
          if (c != null)
          {
            txtDownCol.Text =  c.Col.ToString();
            txtDownRow.Text =  c.Row.ToString();
            txtDownCell.Text = (c.ID + 1).ToString();

            txtDownSurface.Text = $"{c.BELV + c.Depth:f1}";
            txtDownDepth.Text = c.Depth.ToString("f1");
            txtDownBottom.Text = c.BELV.ToString("f1");

            errorProvider.SetError(txtDownCell, "");
            errorProvider.SetError(txtDownCol, "");
            errorProvider.SetError(txtDownRow, "");
          }
        }
        else
        {
          isValidData = false;
        }
      }
      else
      {
        isValidData = false;
      }
    }

    /// <summary>
    /// Downstream column handler: the column is checked against Grid.IC and the row is passed on
    /// unchecked.
    /// </summary>
    private void txtDownCol_Leave(object sender, System.EventArgs e)
    {
      if (txtDownCol.Text.Trim() != "" && txtDownRow.Text != "")
      {
        int colID = -1;
        int.TryParse(txtDownCol.Text , out colID);
        if (colID != -1 && colID > 0 && colID <= m_model.Grid.IC)
        {
          errorProvider.SetError(txtDownCol, "");
          // Column first, then row, matching the IWRD, JWRD order used in BindData.
          Cell c = m_model.Grid.Cell(Utilities.ParseInt(txtDownCol.Text, 0, ""), Utilities.ParseInt(txtDownRow.Text, 0, ""));
          if (c != null)
          {
            txtDownCol.Text =  c.Col.ToString();
            txtDownRow.Text =  c.Row.ToString();
            txtDownCell.Text = (c.ID + 1).ToString();

            txtDownSurface.Text = $"{c.BELV + c.Depth:f1}";
            txtDownDepth.Text = c.Depth.ToString("f1");
            txtDownBottom.Text =  c.BELV.ToString("f1");

            errorProvider.SetError(txtDownCell, "");
            errorProvider.SetError(txtDownCol, "");
            errorProvider.SetError(txtDownRow, "");
          }
        }
        else
        {
          isValidData = false;
        }
      }
      else
      {
        isValidData = false;
      }
    }

    /// <summary>
    /// Downstream row handler: the row is checked against Grid.JC and the column is passed on
    /// unchecked.
    /// </summary>
    private void txtDownRow_Leave(object sender, System.EventArgs e)
    {
      // Both boxes must hold text, otherwise the data is marked invalid and no lookup is made.
      if (txtDownCol.Text.Trim() != "" && txtDownRow.Text != ""  )
      {
        int rowID = -1;
        // Accepted row numbers run from 1 to Grid.JC.
        int.TryParse(txtDownRow.Text , out rowID);
        if (rowID != -1 &&  rowID > 0 && rowID <= m_model.Grid.JC)
        {
          errorProvider.SetError(txtDownCol, "");
          Cell c = m_model.Grid.Cell(Utilities.ParseInt(txtDownCol.Text, 0, ""), Utilities.ParseInt(txtDownRow.Text, 0, ""));
          if (c != null)
          {
            txtDownCol.Text =  c.Col.ToString();
            txtDownRow.Text =  c.Row.ToString();
            txtDownCell.Text = (c.ID + 1).ToString();


            txtDownSurface.Text = $"{c.BELV + c.Depth:f1}";
            txtDownDepth.Text = c.Depth.ToString("f1");
            txtDownBottom.Text =  c.BELV.ToString("f1");

            errorProvider.SetError(txtDownCell, "");
            errorProvider.SetError(txtDownCol ,"");
            errorProvider.SetError(txtDownRow, "");
          }
        }
        else
        {
          isValidData = false;
        }
      }
      else
      {
        isValidData = false;
      }
    }




    #endregion

    /// <summary>
    /// components owns the ErrorProvider, so disposing it releases that provider as well.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Managed components are released only when disposing is true; a call with false skips them
      // and goes straight to the base class.
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      // The base Form disposal releases the child controls and the window handle.
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds two side-by-side groups inside grpMain, upstream on the left and downstream on the
    /// right, each with editable cell, column and row boxes at TabIndex 0, 1 and 2 and read-only
    /// bottom, depth and head boxes with TabStop off, so Tab moves cell to column to row and fires
    /// the Leave handlers in that order. Layout is suspended while controls are added and resumed
    /// at the end, and errorProvider is wrapped in BeginInit and EndInit. OK and Cancel carry
    /// DialogResult values, so either button closes the dialog when it is shown modally.
    /// </summary>
    private void InitializeComponent()
    {

      components = new System.ComponentModel.Container();

      grpMain = new System.Windows.Forms.GroupBox();

      grpDownstream = new System.Windows.Forms.GroupBox();

      txtDownSurface = new System.Windows.Forms.TextBox();

      lblDownCell = new System.Windows.Forms.Label();

      txtDownRow = new System.Windows.Forms.TextBox();

      txtDownCell = new System.Windows.Forms.TextBox();

      lblDownRow = new System.Windows.Forms.Label();

      lblDownCol = new System.Windows.Forms.Label();

      txtDownCol = new System.Windows.Forms.TextBox();

      lblDownSurface = new System.Windows.Forms.Label();

      lblDownDepth = new System.Windows.Forms.Label();

      txtDownDepth = new System.Windows.Forms.TextBox();

      txtDownBottom = new System.Windows.Forms.TextBox();

      lblDownBottom = new System.Windows.Forms.Label();

      grpUpstream = new System.Windows.Forms.GroupBox();

      txtUpSurface = new System.Windows.Forms.TextBox();

      lblUpCell = new System.Windows.Forms.Label();

      txtUpCell = new System.Windows.Forms.TextBox();

      lblUpRow = new System.Windows.Forms.Label();

      txtUpRow = new System.Windows.Forms.TextBox();

      lblUpCol = new System.Windows.Forms.Label();

      txtUpCol = new System.Windows.Forms.TextBox();

      lblUpSurface = new System.Windows.Forms.Label();

      lblUpDepth = new System.Windows.Forms.Label();

      txtUpDepth = new System.Windows.Forms.TextBox();

      txtUpBottom = new System.Windows.Forms.TextBox();

      lblUpBottom = new System.Windows.Forms.Label();

      btnOK = new System.Windows.Forms.Button();

      btnCancel = new System.Windows.Forms.Button();

      errorProvider = new System.Windows.Forms.ErrorProvider(components);
      grpMain.SuspendLayout();

      grpDownstream.SuspendLayout();

      grpUpstream.SuspendLayout();

      ((System.ComponentModel.ISupportInitialize)errorProvider).BeginInit();
      this.SuspendLayout();

      grpMain.Controls.Add(grpDownstream);

      grpMain.Controls.Add(grpUpstream);
      grpMain.Location = new System.Drawing.Point(10, 10);

      grpMain.Name = "grpMain";
      grpMain.Size = new System.Drawing.Size(360, 205);

      grpMain.TabIndex = 0;
      grpMain.TabStop = false;
      grpMain.Text = "";

      grpDownstream.Controls.Add(txtDownSurface);

      grpDownstream.Controls.Add(lblDownCell);

      grpDownstream.Controls.Add(txtDownRow);

      grpDownstream.Controls.Add(txtDownCell);

      grpDownstream.Controls.Add(lblDownRow);

      grpDownstream.Controls.Add(lblDownCol);

      grpDownstream.Controls.Add(txtDownCol);

      grpDownstream.Controls.Add(lblDownSurface);

      grpDownstream.Controls.Add(lblDownDepth);

      grpDownstream.Controls.Add(txtDownDepth);

      grpDownstream.Controls.Add(txtDownBottom);

      grpDownstream.Controls.Add(lblDownBottom);
      grpDownstream.Location = new System.Drawing.Point(185, 19);

      grpDownstream.Name = "grpDownstream";
      grpDownstream.Size = new System.Drawing.Size(167, 175);

      grpDownstream.TabIndex = 2;
      grpDownstream.TabStop = false;
      grpDownstream.Text = "";

      txtDownSurface.Font = new System.Drawing.Font("Mangal Unicode", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      txtDownSurface.Location = new System.Drawing.Point(100, 148);

      txtDownSurface.Name = "txtDownSurface";
      txtDownSurface.ReadOnly = true;

      txtDownSurface.Size = new System.Drawing.Size(63, 20);
      txtDownSurface.TabIndex = 5;
      txtDownSurface.TabStop = false;

      lblDownCell.Location = new System.Drawing.Point(45, 18);

      lblDownCell.Name = "lblDownCell";
      lblDownCell.Size = new System.Drawing.Size(53, 20);

      lblDownCell.TabIndex = 3;
      lblDownCell.Text = "cell:";

      lblDownCell.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

      txtDownRow.Font = new System.Drawing.Font("Mangal Unicode", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      txtDownRow.Location = new System.Drawing.Point(100, 70);

      txtDownRow.Name = "txtDownRow";
      txtDownRow.Size = new System.Drawing.Size(63, 20);
      txtDownRow.TabIndex = 2;
      txtDownRow.Leave += new System.EventHandler(txtDownRow_Leave);

      txtDownCell.Font = new System.Drawing.Font("Mangal Unicode", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      txtDownCell.Location = new System.Drawing.Point(100, 18);

      txtDownCell.Name = "txtDownCell";
      txtDownCell.Size = new System.Drawing.Size(63, 20);

      txtDownCell.TabIndex = 0;
      txtDownCell.Leave += new System.EventHandler(txtDownCell_Leave);

      lblDownRow.Location = new System.Drawing.Point(45, 70);

      lblDownRow.Name = "lblDownRow";
      lblDownRow.Size = new System.Drawing.Size(53, 20);

      lblDownRow.TabIndex = 5;
      lblDownRow.Text = "row:";

      lblDownRow.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

      lblDownCol.Location = new System.Drawing.Point(45, 44);

      lblDownCol.Name = "lblDownCol";
      lblDownCol.Size = new System.Drawing.Size(53, 20);

      lblDownCol.TabIndex = 7;
      lblDownCol.Text = "col:";

      lblDownCol.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

      txtDownCol.Font = new System.Drawing.Font("Mangal Unicode", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      txtDownCol.Location = new System.Drawing.Point(100, 44);

      txtDownCol.Name = "txtDownCol";
      txtDownCol.Size = new System.Drawing.Size(63, 20);
      txtDownCol.TabIndex = 1;
      txtDownCol.Leave += new System.EventHandler(txtDownCol_Leave);

      lblDownSurface.Location = new System.Drawing.Point(6, 148);

      lblDownSurface.Name = "lblDownSurface";
      lblDownSurface.Size = new System.Drawing.Size(92, 20);

      lblDownSurface.TabIndex = 9;
      lblDownSurface.Text = "head cell:";

      lblDownSurface.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

      lblDownDepth.Location = new System.Drawing.Point(20, 122);

      lblDownDepth.Name = "lblDownDepth";
      lblDownDepth.Size = new System.Drawing.Size(78, 20);

      lblDownDepth.TabIndex = 11;
      lblDownDepth.Text = "water depth:";

      lblDownDepth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

      txtDownDepth.Font = new System.Drawing.Font("Mangal Unicode", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      txtDownDepth.Location = new System.Drawing.Point(100, 122);

      txtDownDepth.Name = "txtDownDepth";
      txtDownDepth.ReadOnly = true;

      txtDownDepth.Size = new System.Drawing.Size(63, 20);
      txtDownDepth.TabIndex = 4;
      txtDownDepth.TabStop = false;

      txtDownBottom.Font = new System.Drawing.Font("Mangal Unicode", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      txtDownBottom.Location = new System.Drawing.Point(100, 96);

      txtDownBottom.Name = "txtDownBottom";
      txtDownBottom.ReadOnly = true;

      txtDownBottom.Size = new System.Drawing.Size(63, 20);
      txtDownBottom.TabIndex = 3;
      txtDownBottom.TabStop = false;

      lblDownBottom.Location = new System.Drawing.Point(21, 96);

      lblDownBottom.Name = "lblDownBottom";
      lblDownBottom.Size = new System.Drawing.Size(77, 20);

      lblDownBottom.TabIndex = 13;
      lblDownBottom.Text = "cell bottom:";

      lblDownBottom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

      grpUpstream.Controls.Add(txtUpSurface);

      grpUpstream.Controls.Add(lblUpCell);

      grpUpstream.Controls.Add(txtUpCell);

      grpUpstream.Controls.Add(lblUpRow);

      grpUpstream.Controls.Add(txtUpRow);

      grpUpstream.Controls.Add(lblUpCol);

      grpUpstream.Controls.Add(txtUpCol);

      grpUpstream.Controls.Add(lblUpSurface);

      grpUpstream.Controls.Add(lblUpDepth);

      grpUpstream.Controls.Add(txtUpDepth);

      grpUpstream.Controls.Add(txtUpBottom);

      grpUpstream.Controls.Add(lblUpBottom);
      grpUpstream.Location = new System.Drawing.Point(12, 19);

      grpUpstream.Name = "grpUpstream";
      grpUpstream.Size = new System.Drawing.Size(167, 175);

      grpUpstream.TabIndex = 1;
      grpUpstream.TabStop = false;
      grpUpstream.Text = "";

      txtUpSurface.Font = new System.Drawing.Font("Mangal Unicode", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      txtUpSurface.Location = new System.Drawing.Point(99, 148);

      txtUpSurface.Name = "txtUpSurface";
      txtUpSurface.ReadOnly = true;

      txtUpSurface.Size = new System.Drawing.Size(63, 20);
      txtUpSurface.TabIndex = 5;
      txtUpSurface.TabStop = false;

      lblUpCell.Location = new System.Drawing.Point(52, 18);

      lblUpCell.Name = "lblUpCell";
      lblUpCell.Size = new System.Drawing.Size(43, 20);

      lblUpCell.TabIndex = 3;
      lblUpCell.Text = "cell:";

      lblUpCell.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

      txtUpCell.Font = new System.Drawing.Font("Mangal Unicode", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      txtUpCell.Location = new System.Drawing.Point(99, 18);

      txtUpCell.Name = "txtUpCell";
      txtUpCell.Size = new System.Drawing.Size(63, 20);

      txtUpCell.TabIndex = 0;
      txtUpCell.Leave += new System.EventHandler(txtUpCell_Leave);

      lblUpRow.Location = new System.Drawing.Point(56, 70);

      lblUpRow.Name = "lblUpRow";
      lblUpRow.Size = new System.Drawing.Size(39, 20);

      lblUpRow.TabIndex = 5;
      lblUpRow.Text = "row:";

      lblUpRow.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

      txtUpRow.Font = new System.Drawing.Font("Mangal Unicode", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      txtUpRow.Location = new System.Drawing.Point(99, 70);

      txtUpRow.Name = "txtUpRow";
      txtUpRow.Size = new System.Drawing.Size(63, 20);
      txtUpRow.TabIndex = 2;
      txtUpRow.Leave += new System.EventHandler(txtUpRow_Leave);

      lblUpCol.Location = new System.Drawing.Point(45, 44);

      lblUpCol.Name = "lblUpCol";
      lblUpCol.Size = new System.Drawing.Size(50, 20);

      lblUpCol.TabIndex = 7;
      lblUpCol.Text = "col:";

      lblUpCol.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

      txtUpCol.Font = new System.Drawing.Font("Mangal Unicode", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      txtUpCol.Location = new System.Drawing.Point(99, 44);

      txtUpCol.Name = "txtUpCol";
      txtUpCol.Size = new System.Drawing.Size(63, 20);

      txtUpCol.TabIndex = 1;
      txtUpCol.Leave += new System.EventHandler(txtUpCol_Leave);

      lblUpSurface.Location = new System.Drawing.Point(8, 148);

      lblUpSurface.Name = "lblUpSurface";
      lblUpSurface.Size = new System.Drawing.Size(87, 20);

      lblUpSurface.TabIndex = 9;
      lblUpSurface.Text = "head cell:";

      lblUpSurface.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

      lblUpDepth.Location = new System.Drawing.Point(11, 122);

      lblUpDepth.Name = "lblUpDepth";
      lblUpDepth.Size = new System.Drawing.Size(84, 20);

      lblUpDepth.TabIndex = 11;
      lblUpDepth.Text = "water depth:";

      lblUpDepth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

      txtUpDepth.Font = new System.Drawing.Font("Mangal Unicode", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      txtUpDepth.Location = new System.Drawing.Point(99, 122);

      txtUpDepth.Name = "txtUpDepth";
      txtUpDepth.ReadOnly = true;

      txtUpDepth.Size = new System.Drawing.Size(63, 20);
      txtUpDepth.TabIndex = 4;
      txtUpDepth.TabStop = false;

      txtUpBottom.Font = new System.Drawing.Font("Mangal Unicode", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      txtUpBottom.Location = new System.Drawing.Point(99, 96);

      txtUpBottom.Name = "txtUpBottom";
      txtUpBottom.ReadOnly = true;

      txtUpBottom.Size = new System.Drawing.Size(63, 20);
      txtUpBottom.TabIndex = 3;
      txtUpBottom.TabStop = false;

      lblUpBottom.Location = new System.Drawing.Point(8, 96);

      lblUpBottom.Name = "lblUpBottom";
      lblUpBottom.Size = new System.Drawing.Size(87, 20);

      lblUpBottom.TabIndex = 13;
      lblUpBottom.Text = "cell bottom:";

      lblUpBottom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

      btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;

      btnOK.Location = new System.Drawing.Point(212, 228);

      btnOK.Name = "btnOK";
      btnOK.Size = new System.Drawing.Size(75, 21);

      btnOK.TabIndex = 3;
      btnOK.Text = "OK";

      btnOK.UseVisualStyleBackColor = true;
      btnOK.Click += new System.EventHandler(btnOK_Click);

      btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;

      btnCancel.Location = new System.Drawing.Point(295, 228);

      btnCancel.Name = "btnCancel";
      btnCancel.Size = new System.Drawing.Size(75, 21);

      btnCancel.TabIndex = 4;
      btnCancel.Text = "Cancel";

      btnCancel.UseVisualStyleBackColor = true;
      errorProvider.ContainerControl = this;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);

      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      ClientSize = new System.Drawing.Size(382, 261);

      this.Controls.Add(btnOK);
      this.Controls.Add(btnCancel);

      this.Controls.Add(grpMain);
      FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;

      MaximizeBox = false;
      MinimizeBox = false;
      this.Name = "frmBcWRCtrlLocation";

      this.Text = "WR Control Location Input";

      grpMain.ResumeLayout(false);

      grpDownstream.ResumeLayout(false);
      grpDownstream.PerformLayout();

      grpUpstream.ResumeLayout(false);
      grpUpstream.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)errorProvider).EndInit();
      this.ResumeLayout(false);
    }
  }
}

/*
 * Shows an EFDC model in a 2D OpenTK GL window and hosts the layer, properties, time and status
 * controls around it. The default constructor builds the viewer, bounds, selection, layer manager,
 * scale bar and compass, and wires the time and layer controls. The parent/manager constructor
 * then attaches the form to its parent and takes the manager's active model and grid limits. Most
 * GL work is gated by m_GlLoaded, which only glControl_Load sets, so frmView2D_Load does its setup
 * only once the GL control has loaded. Each paint clears the buffer, rotates the view about the
 * bounds center, draws the layers from background up to texts, swaps buffers and then refreshes
 * the legend and compass.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVRALIX;
using EVRALIX.EFDC;
using OpenTK.Graphics.OpenGL;

namespace EVRALIX.EE;

public partial class frmView2D : System.Windows.Forms.Form
{
	private bool m_stateFlag;

	private ControlAnchor m_infoLabelAnchor;

	private ControlAnchor m_inputPanelAnchor;

	protected double m_time;

	protected string m_Name;

	protected EFDC.ModelManager m_manager;

	protected UnitSystem m_unit;

	protected CoordTrans m_coordtran;

	protected Form m_parent;

	/// <summary>
	/// Set only in glControl_Load; the load, focus, resize and paint handlers skip their GL work
	/// while it is false.
	/// </summary>
	protected bool m_GlLoaded;

	protected EFDC.EFDCLayerManager m_layers;

	/// <summary>
	/// Holds the grid's X/Y limits, copied into m_viewer.Bounds by the Manager setter and by
	/// InitializeView.
	/// </summary>
	protected Bounds m_bounds;

	protected View2D m_viewer;

	protected TileLayer m_background;

	protected Point3D m_PtNE;

	protected Point3D m_prev;

	protected Point3D m_last;

	protected Point m_lastLoc;

	protected Point3D m_current;

	protected Point3D m_prevdraw;

	protected Point3D m_currentdraw;

	protected Polyline3D m_poly;

	/// <summary>
	/// -1 (set in the constructor) means no point is selected; m_selected_poly, m_pointindex,
	/// m_polyindex and m_selectedcellId use the same convention.
	/// </summary>
	protected int m_selected_point;

	protected int m_selected_poly;

	protected bool m_selectObject;

	protected List<Polyline3D> m_lstPoly;

	protected DrawMode m_draw;

	protected bool m_view_changed;

	protected MouseMode m_active_mode;

	protected MouseMode m_temp_mode;

	protected bool m_editing_mode;

	protected bool m_GridEditing;

	protected bool m_IsLoaded;

	protected bool m_startdraw;

	protected bool m_mousewheel;

	protected bool m_moved;

	protected int m_pointindex;

	protected int m_polyindex;

	protected int zoom;

	protected ContextMenu m_menu;

	protected int m_selectedcellId;

	protected object m_movingObject;

	protected Selection m_selection;

	protected int m_sel_tol;

	protected int m_oldX;

	protected int m_oldY;

	protected bool m_MoveCellInfo;

	protected bool m_MoveCellCopy;

	private bool m_auxFlag;

	/// <summary>
	/// Written by three setters: Manager (from the active model), ActiveModel (which also updates
	/// m_selection) and Model (which does not).
	/// </summary>
	protected EFDC.Model m_model;

	protected List<TimeFrame> m_frames;

	protected ChartTitle m_MainTitle;

	protected ChartTitle m_SubTitle;

	/// <summary>
	/// Created in frmView2D_Load only after the GL control has loaded, so it is null before then;
	/// RefreshLegend checks for that.
	/// </summary>
	protected EE_Legend m_legend;

	protected ScaleBar m_scalebar;

	protected NorthArrow m_compass;

	protected EFDC.EFDC_DataSeries m_WeightingSeries;

	protected object m_selectedlayer;

	public EFDC.IODiagnostic diag;

	private IContainer components;

	private ToolStripContainer toolStripContainer;

	private StatusStrip statusStrip;

	private OpenTK.GLControl glControl;

	private ToolStripStatusLabel statusLabel;

	private ToolStripStatusLabel statusLabel2;

	private LayerControl layerControl;

	private ObjectProperties objectProperties;

	private Label lblInfo;

	private Panel pnlInput;

	private TextBox txtInput;

	private Label lblInput;

	private RadioButton radioButton1;

	private RadioButton radioButton2;

	private RadioButton radioButton3;

	private RadioButton radioButton4;

	private RadioButton radioButton5;

	private ToolStripStatusLabel statusLabel3;

	private ToolStripProgressBar progressBar;

	private ToolStripStatusLabel statusLabel4;

	private SelectedCells selectedCells;

	private ToolStripLabel toolStripLabel;

	private ToolStripTextBox toolStripTextBox;

	private TimeControl timeControl;

	public EFDC.Model Model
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

	public MouseMode ActiveMode
	{
		get
		{
			return m_active_mode;
		}
		set
		{
			m_active_mode = value;
		}
	}

	public EFDC.ModelManager Manager
	{
		get
		{
			return m_manager;
		}
		// Assigning null, or a manager with no active model, leaves m_model and the bounds
		// unchanged. Otherwise the bounds are reset to the grid's extent and pushed into the
		// viewer.
		set
		{
			m_manager = value;
			if (m_manager != null && m_manager.ActiveModel != null)
			{
				m_model = (Model)m_manager.ActiveModel;
				m_bounds.SetLimX(m_model.Grid.Xmin, m_model.Grid.Xmax);
				m_bounds.SetLimY(m_model.Grid.Ymin, m_model.Grid.Ymax);
				m_viewer.Bounds.Assign(m_bounds);
			}
		}
	}

	public EFDC.Model ActiveModel
	{
		get
		{
			return m_model;
		}
		set
		{
			// Unlike the Model setter, this also keeps the selection pointing at the same model.
			m_model = value;
			m_selection.Model = m_model;
		}
	}

	public Selection Selection
	{
		get
		{
			return m_selection;
		}
	}

	public EFDC.EFDCLayerManager LayerManager
	{
		get
		{
			return m_layers;
		}
	}

	public List<TimeFrame> TimeFrames
	{
		get
		{
			return m_frames;
		}
		set
		{
			m_frames = value;
		}
	}

	public bool EditingMode
	{
		get
		{
			return m_editing_mode;
		}
		set
		{
			m_editing_mode = value;
		}
	}

	/// <summary>
	/// Forwards to the layer control, so the value reflects whatever layer that control currently
	/// marks.
	/// </summary>
	public object EditingLayer => layerControl.EditingLayer;

	public object SelectedLayer => layerControl.SelectedLayer;

	public event EventHandler<EventArgs> GotoTimeClicked;

	public event EventHandler<EventArgs> SettingTimeFrameClicked;

	public event EventHandler onActiveMode;

	/// <summary>
	/// Plain fields are built before InitializeComponent. The layer manager, scale bar and compass
	/// come after it because they need glControl and m_viewer to exist.
	/// </summary>
	public frmView2D()
	{
		m_Name = MemberContextMapper.GetMemberName(unchecked(1189073019 + 299803130) ^ 1488944887);
		m_coordtran = new CoordTrans();
		m_bounds = new Bounds();
		m_viewer = new View2D();
		m_PtNE = new Point3D(0.0, 0.0, 0.0);
		m_prev = new Point3D(0.0, 0.0, 0.0);
		m_last = new Point3D(0.0, 0.0, 0.0);
		m_current = new Point3D(0.0, 0.0, 0.0);
		m_prevdraw = new Point3D(0.0, 0.0, 0.0);
		m_currentdraw = new Point3D(0.0, 0.0, 0.0);
		m_poly = new Polyline3D();
		m_selected_point = -1;
		m_selected_poly = -1;
		m_lstPoly = new List<Polyline3D>();
		m_active_mode = MouseMode.NULL;
		m_temp_mode = MouseMode.NULL;
		m_pointindex = -1;
		m_polyindex = -1;
		zoom = 5;
		m_menu = new ContextMenu();
		m_selectedcellId = -1;
		m_selection = new Selection();
		m_sel_tol = 4;
		InitializeComponent();
		this.AutoScaleMode = AutoScaleMode.Inherit;
		m_layers = new EFDC.EFDCLayerManager(m_viewer);
		m_frames = new List<TimeFrame>();
		m_scalebar = new ScaleBar(glControl, m_viewer);
		m_scalebar.Visible = false;
		m_compass = new NorthArrow(glControl, m_viewer);
		m_compass.Visible = false;
		// The time control is placed in the top tool strip panel here rather than by the designer
		// layout.
		toolStripContainer.TopToolStripPanel.Controls.Add(timeControl);
		timeControl.UseGlobal = true;
		timeControl.TimeScroll += timeControl1_TimeScroll;
		timeControl.GlobalChecked += timeControl1_GlobalCheck;
		timeControl.OnOption += ChangeTimeOptions;
		timeControl.ShowReLoad = false;
		timeControl.Size = new System.Drawing.Size(640, 27);
		layerControl.OnSelect += layerControl_OnSelect;
		layerControl.OnEditingLayer += layerControl1_LayerChanged;
		// Lets the form see key presses before the focused child control does; they reach
		// frmView2DBC_KeyDown through frmView2D_KeyDown.
		KeyPreview = true;
		// Routes diagnostic messages and progress to the status strip, its first label and the
		// progress bar.
		diag = new EFDC.IODiagnostic(statusStrip, statusLabel, progressBar.ProgressBar, "");
	}

	/// <summary>
	/// Runs the default constructor first, so every field exists before the Manager setter uses
	/// m_bounds and m_viewer.
	/// </summary>
	public frmView2D(Form parent, EFDC.ModelManager manager)
		: this()
	{
		m_parent = parent;
		ControlsIC();
		// Becomes an MDI child only when the parent is an MDI container; otherwise the form stays
		// top-level.
		if (parent.IsMdiContainer)
		{
			base.MdiParent = parent;
		}
		Manager = manager;
		// Without an active model, the titles, base date, coordinate zones and watermark are left
		// unset.
		if (m_model == null)
		{
			return;
		}
		InitTitles(m_model.ProjectTitle, m_model.RunTitle);
		timeControl.BaseDate = m_model.Timing.DateBase;
		// Only a frmMain parent supplies a watermark; any other parent yields null.
		Bitmap waterMark = ((m_parent is frmMain) ? (m_parent as frmMain).WaterMark() : null);
		// Both zones take the model's UTM zone, so coordinates are converted within that one zone.
		m_coordtran.PrimaryZone = m_model.UTMZ;
		m_coordtran.SecondaryZone = m_model.UTMZ;
		m_viewer.WaterMark = waterMark;
	}

	private void frmView2D_Load(object sender, EventArgs e)
	{
		// This runs even when the GL control has not loaded, unlike everything below the early
		// return.
		m_poly.IsSelected = true;
		if (!m_GlLoaded)
		{
			return;
		}
		m_viewer.Initalize2DTextList();
		InitializeView();
		// The model's own layers (grid, mask, connections, bed, boundaries, background) come first.
		AddDefaultLayers();
		// Runs after the default layers are added, so the full extent covers them.
		ViewFullExtent();
		layerControl.LocateAnchor();
		objectProperties.LocateAnchor();
		// The anchors are created after InitializeView has positioned these controls, so they
		// record those positions.
		m_infoLabelAnchor = new ControlAnchor(lblInfo);
		m_infoLabelAnchor.LocateAnchor();
		m_inputPanelAnchor = new ControlAnchor(pnlInput);
		m_inputPanelAnchor.LocateAnchor();
		// m_model is null when the form was built with no active model, so the zone is only set
		// when a model exists.
		if (m_model != null)
		{
			m_layers.Projection.Zone = m_model.UTMZ;
		}
		m_layers.OnAddLayer += NewLayer_Click;
		m_layers.OnOpenLayer += LoadLayerFile_Click;
		m_layers.OnBindData += layers_OnBindData;
		m_layers.OnUpdateData += layers_OnUpdateData;
		m_layers.OnPropertiesChanged += layers_OnPropertiesChanged;
		m_selection.OnChanged += selection_OnChanged;
		layerControl.SaveLayersSettingsEvent += SaveLayersSettings_Event;
		layerControl.LoadLayersSettingsEvent += LoadLayersSettings_Event;
		layerControl.Save2DLayoutEvent += Save2DLayout_Event;
		layerControl.Load2DLayoutEvent += Load2DLayout_Event;
		layerControl.ExportBitmapEvent += ExportBitmap_Event;
		layerControl.ExportAVIEvent += ExportAVI_Event;
		layerControl.ExportDEMEvent += ExportDEM_Event;
		layerControl.ExportAvgTSEvent += ExtractAvgTS;
		layerControl.Invalidate();
		m_scalebar.UpdateScale();
		// Placed 10 px right of the info label's right edge, 5 px from the top.
		m_legend = new EE_Legend(glControl, m_model, m_layers, timeControl.ToString(), m_viewer);
		m_legend.Location = new Point(lblInfo.Location.X + lblInfo.Width + 10, 5);
		m_legend.MouseDown += legend_MouseDown;
		timeControl.ShowGlobal = true;
		timeControl.UpdateGlobal(true);
		if (m_model != null)
		{
			timeControl.BaseDate = m_model.Timing.DateBase;
		}
		// A saved position beyond the primary screen's size is pulled back to 0 so the window
		// stays reachable.
		if (Top > Screen.PrimaryScreen.Bounds.Height)
		{
			Top = 0;
		}
		if (Left > Screen.PrimaryScreen.Bounds.Width)
		{
			Left = 0;
		}
		RestoreSettings();
		// Changing the width raises Resize, which re-applies the anchors and keeps the legend in
		// view after the settings are restored.
		Width++;
	}

	private void frmView2D_Resize(object sender, EventArgs e)
	{
		// A client area of 1 px or less, such as when minimized, is skipped so the anchors are not
		// recalculated against it.
		if (base.ClientSize.Width <= 1 || base.ClientSize.Height <= 1)
		{
			return;
		}
		layerControl.AdjustAnchor();
		objectProperties.AdjustAnchor();
		// The anchors exist only after frmView2D_Load, so they are null-checked, and hidden
		// controls are not moved.
		if (m_infoLabelAnchor != null && lblInfo.Visible)
		{
			m_infoLabelAnchor.AdjustAnchor();
		}
		if (m_inputPanelAnchor != null && pnlInput.Visible)
		{
			m_inputPanelAnchor.AdjustAnchor();
		}
		KeepInView(m_legend);
	}

	private void frmView2D_Paint(object sender, PaintEventArgs e)
	{
	}

	private void frmView2D_KeyDown(object sender, KeyEventArgs e)
	{
		frmView2DBC_KeyDown(sender, e);
	}

	private void frmView2D_HelpButtonClicked(object sender, CancelEventArgs e)
	{
		CommonLib.ShowHelp(this);
	}

	private void frmView2D_HelpRequested(object sender, HelpEventArgs e)
	{
		_ = (Control)sender;
		CommonLib.ShowHelp(this);
		e.Handled = true;
	}

	private void frmView2D_FormClosing(object sender, FormClosingEventArgs e)
	{
		// Outstanding background tile jobs are cancelled before the window settings are saved and
		// the form hidden.
		if (m_background != null)
		{
			m_background.cancelOutstandingJobs();
		}
		CommonLib.SaveSetting(MemberContextMapper.GetMemberName(unchecked(367687729 - -402334483) ^ 770007698), this);
		Hide();
	}

	public void InitializeView()
	{
		// The bounds and the viewport from the GL client rectangle are set before SetupViewer
		// runs.
		m_viewer.Bounds.Assign(m_bounds);
		m_viewer.SetView(glControl.ClientRectangle);
		SetupViewer();
		glControl.Invalidate();
		layerControl.Location = new Point(5, 5);
		lblInfo.Visible = false;
		lblInfo.Location = new Point(layerControl.Width + 10, 5);
		objectProperties.Location = new Point(5, layerControl.Height + 10);
		// Compass 10 px from the right edge. The scale bar is centered horizontally 100 px above
		// the bottom: a width of 800 and a bar of 200 give x = 300.
		m_compass.Location = new Point(glControl.Width - m_compass.Width - 10, 5);
		m_scalebar.Location = new Point((glControl.Width - m_scalebar.Width) / 2, glControl.Height - 100);
		m_scalebar.Visible = false;
		// The first item is given no click handler.
		layerControl.AddContextMenuItem(MemberContextMapper.GetMemberName(unchecked(1004306901 + -166119206) ^ 838327709), null);
		// The third argument is the id that DefaultLayerMenu_Click receives. The ids do not follow
		// the order of the items, for example 6 comes before 5.
		layerControl.AddContextMenuItem(MemberContextMapper.GetMemberName(unchecked(-(450626056)) ^ -450530006), DefaultLayerMenu_Click, 1);
		layerControl.AddContextMenuItem(MemberContextMapper.GetMemberName(435681046 ^ 435256850), DefaultLayerMenu_Click, 2);
		layerControl.AddContextMenuItem(MemberContextMapper.GetMemberName(-1662272793 ^ -1662176347), DefaultLayerMenu_Click, 3);
		layerControl.AddContextMenuItem(MemberContextMapper.GetMemberName(-1657897911 ^ -1658260163), DefaultLayerMenu_Click, 4);
		layerControl.AddContextMenuItem(MemberContextMapper.GetMemberName(-1904949066 ^ 1251708884 ^ -991310136), DefaultLayerMenu_Click, 6);
		layerControl.AddContextMenuItem(MemberContextMapper.GetMemberName(-1866506439 ^ -1866869011), DefaultLayerMenu_Click, 5);
		layerControl.AddContextMenuItem(MemberContextMapper.GetMemberName(~1867380183 ^ -1867218902), DefaultLayerMenu_Click, 7);
		layerControl.AddContextMenuItem(MemberContextMapper.GetMemberName(-541746003 ^ -541911319), DefaultLayerMenu_Click, 8);
		layerControl.AddContextMenuItem(MemberContextMapper.GetMemberName(unchecked(-(-1128854551)) ^ 1129217683), DefaultLayerMenu_Click, 9);
		InitializeOptions();
	}

	public void SetFocus()
	{
		if (m_GlLoaded)
		{
			glControl.Focus();
			// Makes this control's GL context current so later GL calls draw here.
			glControl.MakeCurrent();
		}
	}

	private void glControl_Load(object sender, EventArgs e)
	{
		m_IsLoaded = true;
		m_GlLoaded = true;
		layerControl.Control = glControl;
		glControl.MouseWheel += glControl_MouseWheel;
		glControl.MakeCurrent();
		// White with zero alpha; each paint replaces this with the viewer's background color.
		GL.ClearColor(1f, 1f, 1f, 0f);
	}

	private void glControl_Resize(object sender, EventArgs e)
	{
		// Skipped before GL has loaded and for a zero-sized control, which would give an empty
		// viewport.
		if (!m_GlLoaded || glControl.ClientRectangle.Width < 1 || glControl.ClientRectangle.Height < 1)
		{
			return;
		}
		glControl.MakeCurrent();
		m_viewer.SetView(glControl.ClientRectangle);
		glControl.Invalidate();
		if (m_scalebar != null)
		{
			m_scalebar.UpdateScale();
		}
		// Pulls overlay controls that fell outside the GL area back in. The checks run top,
		// bottom, left, right, and the first match ends that control's pass. For example, with a
		// height of 400, a control 50 high at top 420 moves to 400 - 50 - 20 = 330.
		foreach (Control control in glControl.Controls)
		{
			if (control.Top <= -control.Height)
			{
				control.Top = 5;
				continue;
			}
			if (control.Top >= glControl.Height)
			{
				control.Top = glControl.Height - control.Height - 20;
				continue;
			}
			if (control.Left <= -control.Width)
			{
				control.Left = 5;
				continue;
			}
			if (control.Left >= glControl.Width)
			{
				control.Left = glControl.Width - control.Width - 5;
				continue;
			}
		}
		UpdateView(true);
	}

	private void glControl_MouseEnter(object sender, EventArgs e)
	{
		if (m_GlLoaded)
		{
			glControl.Focus();
		}
	}

	private void glControl_Paint(object sender, PaintEventArgs e)
	{
		if (!m_GlLoaded)
		{
			return;
		}
		glControl.MakeCurrent();
		// Lighting is switched off for 2D drawing. It is switched back on afterwards only if it
		// was on before.
		bool lightOn = Light.LightOn;
		GL.Disable(EnableCap.Light0);
		GL.Disable(EnableCap.Lighting);
		GL.Disable(EnableCap.ColorMaterial);
		GL.ClearColor(m_viewer.BackgroundColor);
		GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);
		// The pushed matrix and enable bits keep the rotation and any enable changes made while
		// drawing from leaking into the next frame.
		GL.PushMatrix();
		GL.PushAttrib(AttribMask.EnableBit);
		// Translate to the center, rotate by -Angle about z, then translate back, so the map turns
		// about the bounds center rather than the origin.
		if (m_viewer.Angle != 0f)
		{
			GL.Translate(m_viewer.Bounds.Center.X, m_viewer.Bounds.Center.Y, 0.0);
			GL.Rotate(0f - m_viewer.Angle, 0f, 0f, 1f);
			GL.Translate(0.0 - m_viewer.Bounds.Center.X, 0.0 - m_viewer.Bounds.Center.Y, 0.0);
		}
		UpdateTimeFrames(m_viewer.Angle);
		PrepareDrawing();
		// The draw order sets the stacking: each later call paints over the earlier ones, so texts
		// end on top.
		DrawBackground();
		DrawRasters();
		DrawVectors();
		DrawCursor();
		DrawSelection(m_GridEditing);
		DrawWeightingStations();
		DrawCalibStations();
		DrawTexts();
		GL.PopAttrib();
		GL.PopMatrix();
		if (lightOn)
		{
			Light.LightOn = true;
		}
		GL.Flush();
		glControl.SwapBuffers();
		// The legend and compass are separate controls, so they are refreshed after the GL frame
		// is presented.
		RefreshLegend();
		if (m_compass != null && m_compass.Visible)
		{
			m_compass.UpdateCompass(m_compass.ClientRectangle);
			m_compass.Invalidate();
			m_compass.Refresh();
		}
	}

	private void RefreshLegend()
	{
		if (m_legend != null && m_legend.Visible)
		{
			string text = timeControl.ToString();
			// When the time control gives no text, the manager's time array text is shown instead.
			if (string.IsNullOrEmpty(text))
			{
				text = m_manager.TimeArray.ToString();
			}
			m_legend.Refresh(m_model, m_layers, text, m_viewer);
			m_legend.Invalidate();
		}
	}
}

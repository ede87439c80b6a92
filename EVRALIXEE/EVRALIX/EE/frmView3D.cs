/*
 * Shows the active model's grid and results in a 3-D OpenGL view inside a Windows Forms window. It
 * draws an ordered stack of layers held by an EFDCLayerManager and listed in a LayerControl. The
 * constructor wires up the time control, the layer control and the export events. The GL control's
 * Load handler sets the GL state and raises gl_loaded, and most later handlers return early until
 * that flag is set. A time change, from the local time control or the main form, goes through
 * UpdateTime, which refreshes cell heights, every time-varying layer and the time frames before
 * the view repaints. A Windows Forms timer and async loops drive the Z-rotation, blanking and
 * flight animations, optionally recording AVI frames, and WriteIniFile/ReadIniFile save and
 * restore the whole layout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Threading.Tasks;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using EVRALIX;
using EVRALIX.EFDC;
using System.IO;
using AviFile;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using OpenTK;
namespace EVRALIX.EE
{
	public partial class frmView3D : Form
	{
		#region Fields

		/// <summary>
		/// Time-frame overlays placed on the GL control; UpdateTimeFrames attaches new ones and
		/// moves each to the current time, and GetBitmap copies the visible ones into exported
		/// images.
		/// </summary>
		protected List<TimeFrame> m_frames;
		protected EE_Legend m_legend;
		protected string m_Name;
		protected bool m_mousewheel;
		/// <summary>
		/// Mouse position at the press on the cell-info label; each move while dragging shifts the
		/// label by the difference from this point.
		/// </summary>
		protected int m_oldX;
		protected int m_oldY;
		/// <summary>
		/// True from mouse down to mouse up on the cell-info label, that is, while the label is
		/// being dragged.
		/// </summary>
		protected bool m_MoveCellInfo;
		protected Form m_parent;
		protected ModelManager m_manager;
		protected System.Globalization.CultureInfo m_culture_info;
		protected EFDC.EFDCLayerManager m_layers;
		/// <summary>
		/// Coordinate transform handed to the file loaders; the constructor sets both its zones to
		/// the model's UTM zone.
		/// </summary>
		protected CoordTrans m_coordtran;
		/// <summary>
		/// Extent given to the viewer: set from the manager's X/Y limits, replaced by a layer's
		/// view-extent event and widened when a flight-path layer is created.
		/// </summary>
		protected Bounds m_bounds;
		protected Point m_prev;
		/// <summary>
		/// Last mouse position; the drag handlers subtract it from the new position to get pixel
		/// deltas and then store the new position here.
		/// </summary>
		protected Point m_last;
		protected Point m_current;
		protected View3D m_viewer;
		protected Selection m_selection;
		/// <summary>
		/// Layer that owns the last picked object; DrawSelection lifts a single picked cell only
		/// when this is an EFDC_Layer.
		/// </summary>
		protected object m_selectedLayer;
		/// <summary>
		/// Pick tolerance passed to m_viewer.Distance when a left click searches the layers.
		/// </summary>
		protected int m_sel_tol;
		/// <summary>
		/// Set by the GL control's Load handler; most handlers return early while it is false,
		/// because before then there is no GL context or viewport to use.
		/// </summary>
		protected bool gl_loaded;
        protected bool bLoading;
		protected EFDC.Model m_model;
		protected bool m_IsLoaded;
		/// <summary>
		/// Raised while code resets the time control or updates layers, so a TimeScroll raised
		/// during that work is ignored instead of starting another update.
		/// </summary>
		protected bool m_IsInProgress;
		/// <summary>
		/// True while an Object3D picked with the left button is being dragged; mouse moves then
		/// move that object instead of the camera, and mouse up clears it.
		/// </summary>
		protected bool m_selectObject;
		protected UnitSystem m_unit;
        /// <summary>
        /// True while the Z-rotation animation runs; the timer tick does nothing while it is false.
        /// </summary>
        protected bool m_IsRotateZ;
		/// <summary>
		/// Drives the Z-rotation animation; its interval is replaced by the rotation delay each
		/// time the animation starts.
		/// </summary>
		protected System.Windows.Forms.Timer m_timer;

		// animation
		protected FlightOptions m_flight;
		/// <summary>
		/// Settings for the blanking animation: axis, target index, direction, cycling, delay,
		/// output file and the layers it slices.
		/// </summary>
		protected AnimateBlankingOptions m_blank;
		/// <summary>
		/// Rotation state read by the timer tick; Rotate advances it and reports whether steps
		/// remain.
		/// </summary>
		protected AnimateRotationZOptions m_rotateZ;
		/// <summary>
		/// Raised through RotationZStop when the Z rotation ends, is stopped or its dialog is
		/// cancelled.
		/// </summary>
		public EventHandler OnRotationZStop;
		/// <summary>
		/// Capture state shared by whichever animation is recording: the latest frame bitmap, the
		/// AVI file, its video stream and the screen rectangle frames are cut from.
		/// </summary>
		public Bitmap bmp;
		public AviManager aviManager;
		public VideoStream aviStream;
		public Rect thisform;
		/// <summary>
		/// Cancels a pending blanking-frame delay when Escape is pressed; WaitBlankingFrame
		/// replaces it after a cancellation the user declines.
		/// </summary>
		private CancellationTokenSource source;

		/// <summary>
		/// Receives exception messages from time updates and time-frame loading, and is passed to
		/// the model's time queries.
		/// </summary>
		public IODiagnostic diag;

		// designer controls
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolStripContainer toolStripContainer1;
		private OpenTK.GLControl glView;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private LayerControl lcViewer;
		private System.Windows.Forms.Label lblCellInfo;
		private TimeControl timeControl1;
		private System.Windows.Forms.Timer timer2;
		#endregion

		#region Properties
		public EFDC.Model Model
		{
			get { return m_model; }
			set { m_model = value; }
		}

		public List<TimeFrame> TimeFrames
		{
			get { return m_frames; }
			set { m_frames = value; }
		}

		public View3D Viewer
		{
			get { return m_viewer; }
			set { m_viewer = value; }
		}

		public LayerControl LayerControl
		{
			get { return lcViewer; }
			set { lcViewer = value; }
		}

		/// <summary>
		/// Reads through to the layer control rather than m_selectedLayer, which tracks the last
		/// picked object instead.
		/// </summary>
		public object SelectedLayer
		{
			get
			{
				return lcViewer.SelectedLayer;
			}
		}

		public Selection Selection
		{
			get { return m_selection; }
		}

		public FlightOptions FlighPathOptions
		{
			get { return m_flight; }
			set { m_flight = value; }
		}

		public AnimateBlankingOptions AnimateBlankingOptions
		{
			get { return m_blank; }
			set { m_blank = value; }
		}

		#endregion

		#region Events
		/// <summary>
		/// Attached to each time frame the first time UpdateTimeFrames sees it; handlers added to
		/// these events later do not reach frames already attached.
		/// </summary>
		public event System.EventHandler<System.EventArgs> GotoTimeClicked;
		public event System.EventHandler<System.EventArgs> SettingTimeFrameClicked;
		#endregion
		#region Methods
		/// <summary>
		/// Initializes the EE viewer.
		/// </summary>
		public frmView3D(System.Windows.Forms.Form parent, ModelManager manager)
		{
			m_Name = "EE 3-D Viewer";
			m_culture_info = new System.Globalization.CultureInfo("en-US");
			m_coordtran = new CoordTrans();
			m_bounds = new Bounds();
			m_viewer = new EVRALIX.View3D();
			m_selection = new Selection();

			// OnMouseDown_View3D multiplies the viewer distance for this tolerance by 1.5 to get
			// the search distance for picking.
			m_sel_tol = 4;
			bLoading = true;

			m_flight = new FlightOptions();
			m_blank = new AnimateBlankingOptions();

            // animate rotation Z
            m_rotateZ = new AnimateRotationZOptions();

            // Created now so that Escape has a token source to cancel even before any blanking
            // animation has started.
            source = new CancellationTokenSource();

			// Must run before the lines below, which use timeControl1, lcViewer and the other
			// designer controls.
			InitializeComponent();

            this.AutoScaleMode = AutoScaleMode.Inherit;
			m_layers = new EFDCLayerManager(m_viewer);
			m_frames = new List<TimeFrame>();

			// Moves the time control into the top tool strip panel, so it sits above the GL view
			// rather than over it.
			toolStripContainer1.TopToolStripPanel.Controls.Add(timeControl1);
			timeControl1.UseGlobal = true;
			timeControl1.TimeScroll += new System.EventHandler(timeControl1_TimeScroll);
			timeControl1.GlobalChecked += new System.EventHandler(timeControl1_GlobalCheck);
			timeControl1.OnOption += new System.EventHandler(ChangeTimeOptions);
			timeControl1.ShowReLoad = false;
			timeControl1.Size = new System.Drawing.Size(640, 27);
			lcViewer.OnSelect += new System.EventHandler(lcViewer_OnSelect);

			this.KeyPreview = true;
			this.diag = new IODiagnostic();

			//*******************************************
			// parent
			//*******************************************
			m_parent = parent;
			// Syncs flight-path visibility and the time control with whatever layer the layer
			// control currently has selected.
			ControlsIC();
			if (parent is frmMain)
			{
				this.MdiParent = parent;
			}


			//*******************************************
			// Model
			//*******************************************
			this.Manager = manager;
			// Setting Manager copies its X/Y limits into m_bounds and the viewer; the constructor
			// requires the active model to be an EFDC.Model, since m_model is dereferenced
			// unchecked from here on.
			m_model = (EFDC.Model)m_manager.ActiveModel;

			if (m_parent != null)
			{
				if (parent is frmMain)
				{
					// Under the main form, date and number formatting follow its culture instead
					// of the en-US default set above.
					m_culture_info = ((frmMain)parent).CultureInfo;
				}
			}


			// Shows the project title as the visible main title and keeps the run title as a
			// hidden subtitle.
			wind2DsetProperties(m_model.ProjectTitle, m_model.RunTitle);

			m_Name = string.Format("EE 3-D Viewer - Model {0}", m_model.RunID);
			this.Text = m_Name;

			// Base date that turns the time control's day values into calendar dates.
			timeControl1.BaseDate = m_model.Timing.DateBase;

			// Creates the rotation timer stopped; nothing starts it until AnimateRotationZ(true)
			// succeeds.
			InitializeTimerView();

			//*******************************************
			// UTM Zone
			//*******************************************
			m_coordtran.PrimaryZone = m_model.UTMZ;
			// Both zones are the model's zone, so loaded files are expected in the model's own UTM
			// zone.
			m_coordtran.SecondaryZone = m_model.UTMZ;

			wind2DsetProperties(m_model.ProjectTitle, m_model.RunTitle);

			// player event
            lcViewer.ExportBitmapEvent += ExportBitmap_Event;
			lcViewer.ExportAVIEvent += ExportAVI_Event;
			lcViewer.ExportDEMEvent += new EventHandler(ExportDEM_Event);
		}

		/// <summary>
		/// Does nothing before the GL control has loaded; otherwise focuses it and makes its
		/// context current for the GL calls that follow.
		/// </summary>
		public void SetFocus()
		{
			if (!gl_loaded) return;
			glView.Focus();
			glView.MakeCurrent();
		}
		/// <summary>
		/// The 10 ms interval is only the initial value; AnimateRotationZ overwrites it with the
		/// rotation delay before each start.
		/// </summary>
		private void InitializeTimerView()
		{
            m_timer = new System.Windows.Forms.Timer();
            m_timer.Interval = 10;
            m_timer.Enabled = false;
            m_timer.Tick += new System.EventHandler(M_timer_Tick);
		}

        /// <summary>
        /// Each tick asks m_rotateZ.Rotate whether a step remains; if so it rotates the view about
        /// Z by the current angle and, when recording, appends one captured frame. When Rotate
        /// returns false the timer stops and OnRotationZStop is raised.
        /// </summary>
        private void M_timer_Tick(object sender, EventArgs e)
        {
            if (m_IsRotateZ)
            {
                if (m_rotateZ.Rotate())
                {
                    m_viewer.Rotate(m_rotateZ.Angle, Vector3.UnitZ);
                    // Same condition AnimateRotationZ uses to open the AVI, so aviStream exists
                    // whenever a frame is added here.
                    if(m_rotateZ.ToFile && !string.IsNullOrEmpty(m_rotateZ.FileName))
                    {
                        bmp = captureBitmap(this.glView, (Rectangle)thisform);
                        aviStream.AddFrame(bmp);
                        // Each frame bitmap is disposed right after being added to the stream.
                        bmp.Dispose();
                    }
                }
                else
                {
                    m_IsRotateZ = false;
                    m_timer.Stop();
                    RotationZStop(sender, e);
                }
                // Repaints after both a step and the final stop, so the last rotation state is
                // shown.
                glView.Invalidate();
            }
        }

        public void RotationZStop(object sender, EventArgs e)
        {
            if (OnRotationZStop != null)
            {
                OnRotationZStop(sender, e);
            }
        }
        /// <summary>
        /// With true, shows the options dialog and on OK resets the rotation, uses its Delay as the
        /// timer interval, opens the AVI when recording and starts the timer; on cancel it only
        /// raises the stop event. With false it closes any open AVI, stops the timer, zeroes the
        /// angle and stops the viewer's rotation.
        /// </summary>
        public void AnimateRotationZ(bool flag)
        {
            if (flag)
            {
                frmAnimateRotationZ frm = new frmAnimateRotationZ(m_rotateZ);
                m_IsRotateZ = frm.ShowDialog() == DialogResult.OK;
                if (m_IsRotateZ)
                {
                    m_rotateZ.Reset();
                    m_timer.Interval = m_rotateZ.Delay;
                    if(m_rotateZ.ToFile && !string.IsNullOrEmpty(m_rotateZ.FileName))
                    {
                        // Opens the AVI before the timer starts so the first tick already has a
                        // stream to write to.
                        InitializeAVI(m_rotateZ.FileName, out bmp, out aviStream, out aviManager, out thisform);
                    }
                    m_timer.Start();
                }
                else
                {
                    RotationZStop(null, null);
                }
            }
            else
            {
                if(aviManager != null)
                {
                    aviManager.Close();
                }
                m_timer.Stop();
                m_IsRotateZ = false;
                m_rotateZ.Angle = 0;
                m_viewer.StopRotate();
                RotationZStop(null, null);
            }
        }
        /// <summary>
        /// Measures the GL control's screen rectangle, captures a first frame from it and opens the
        /// AVI with a 30 frames-per-second stream set up from that bitmap, so later frames must
        /// share its size.
        /// </summary>
        public void InitializeAVI(string fileName, out Bitmap bmp, out VideoStream aviStream, out AviManager aviManager, out Rect thisform)
        {
            thisform = MakeRectangle();

            bmp = captureBitmap(this.glView, (Rectangle)thisform);
            aviManager = new AviFile.AviManager(fileName, false);
            aviStream = aviManager.AddVideoStream(true, 30, bmp);
        }
		/// <summary>
		/// Prompts with the result time range, both as day values and as dates counted from the
		/// base date, then jumps to the entered time; with no result times it returns without
		/// prompting.
		/// </summary>
		private void CurrentTime_Click(object sender, EventArgs e)
		{
			if (m_model.Results.Times == null) return;
			if (m_model.Results.Times.Length == 0) return;
			if (m_model.Results.Times == null) return;
			InputBoxResult anInputBox = InputBox.Show("Enter Time [" + string.Format("{0}..{1}, {2:yyyy-MM-dd HH:mm:ss}..{3:yyyy-MM-dd HH:mm:ss}]",
				m_model.Results.Times[0],
				m_model.Results.Times[m_model.Results.Times.Length - 1],
				m_model.Timing.DateBase.AddDays(m_model.Results.Times[0]),
				m_model.Timing.DateBase.AddDays(m_model.Results.Times[m_model.Results.Times.Length - 1])), "Enter", this.timeControl1.ToString());
			if (anInputBox.ReturnCode == DialogResult.OK)
			{
				// The entered text is turned into a date relative to the model's base date before
				// being applied.
				DateTime timevalue = Utilities.GetDateTime(anInputBox.Text, m_model.Timing.DateBase);
				SetTime(timevalue);
			}
		}
		/// <summary>
		/// In global mode under the main form the time is sent to the main form instead of being
		/// set on this view's own time control.
		/// </summary>
		public void SetTime(DateTime timevalue)
		{
			if (timeControl1.UseGlobal && this.MdiParent is frmMain)
			{
				(this.MdiParent as frmMain).SetTime(timevalue);
			}
			else
			{
				timeControl1.SetTime(timevalue);
			}
		}
		/// <summary>
		/// Returns the GL control's outer rectangle in screen coordinates. The side border is half
		/// the width difference, and the top offset is the height difference less that border: for
		/// Width 800 with client width 796 the border is 2, and for Height 600 with client height
		/// 594 the top offset is 4, so the corner moves by (-2, -4) and the size stays 800 by 600.
		/// </summary>
		public Rect MakeRectangle()
		{
			Control frm = glView;

			Point loc = WinCapture.PointToCurrentScreen(frm, Point.Empty);

			int borderWidth = (frm.Width - frm.ClientSize.Width) / 2;
			int FBH = frm.Height - frm.ClientSize.Height - borderWidth;

			loc.Offset(-borderWidth, -FBH);
			Point loc2 = new Point(loc.X + frm.Width, loc.Y + frm.Height);
			return (Rect)new Rectangle(loc.X, loc.Y, loc2.X - loc.X, loc2.Y - loc.Y);
		}
		/// <summary>
		/// Sets the GL view's client size in inches by converting with the screen DPI and adding
		/// back the window's frame. At 96 dpi a 960 by 720 client shows as 10.0, 7.5, and entering
		/// 8, 6 gives a 768 by 576 client; a value that fails to parse becomes 0.
		/// </summary>
		private void SetSize_Click(object sender, EventArgs e)
		{
			float dpiX, dpiY;
			SizeF sz;
			float w, h;
			float wt, ht;
			using (Graphics g = this.CreateGraphics())
			{
				dpiX = g.DpiX;
				dpiY = g.DpiY;
			}

			sz = this.glView.ClientSize;
			w = this.Width - sz.Width;
			h = this.Height - sz.Height;
			wt = sz.Width / dpiX;
			ht = sz.Height / dpiY;
			InputBoxResult aw = InputBox.Show("Enter the Width & Height of the 3D Viewer in inches", "Specifying Window Size",
				string.Format("{0:f1}, {1:f1}", wt, ht));
			if (aw.ReturnCode == DialogResult.OK)
			{
				string ss = aw.Text;
				// Splits on commas and spaces with empty parts removed, so both "8, 6" and "8 6"
				// give two values; any other count leaves the size unchanged.
				string[] ww = ss.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
				if (ww.Length == 2)
				{
					float.TryParse(ww[0], out wt);
					float.TryParse(ww[1], out ht);
					wt *= dpiX;
					ht *= dpiY;
					this.Size = new System.Drawing.Size((int)(wt + w), (int)(ht + h));
				}
			}
		}
		/// <summary>
		/// Refreshes the layer list and keeps the control inside the GL view.
		/// </summary>
		public void UpdateLayerControl()
		{
			lcViewer.RefreshData();
			LocationCheck(lcViewer);
		}
		/// <summary>
		/// Refreshes before toggling so the list is current when shown, and returns the new
		/// visibility.
		/// </summary>
		public bool ToggleLayerControl()
		{
			lcViewer.RefreshData();
			lcViewer.Visible = !lcViewer.Visible;
			LocationCheck(lcViewer);
			return lcViewer.Visible;
		}
		/// <summary>
		/// Returns at once when the unit system is unchanged; otherwise the layer manager converts
		/// the grid, rasters and data before the repaint.
		/// </summary>
		public virtual void ChangeUnitSystem(UnitSystem unit_system)
		{
			if (m_unit == unit_system) return;
			m_unit = unit_system;

			// change grid, rasters, and data display
			if (m_layers != null)
			{
				m_layers.ChangeUnitSystem(unit_system);
			}

			glView.Invalidate();
		}

		/// <summary>
		/// Rebinds to the given manager and resets the time control to index 0 of its time array.
		/// </summary>
		public void ChangeBaseDate(ModelManager manager)
		{
			m_manager = manager;
			timeControl1.SetTimeArray(m_manager, m_manager.TimeArray, 0);
		}
		/// <summary>
		/// Both titles use a 14-point font; only the main title is shown.
		/// </summary>
		private void wind2DsetProperties(string name, string modelName)
		{
			m_viewer.MainTitle.Text = name;
			m_viewer.MainTitle.Font = new System.Drawing.Font(StringConstants.FontName, 14);
            m_viewer.MainTitle.Visible = true;
			m_viewer.SubTitle.Text = modelName;
			m_viewer.SubTitle.Font = new System.Drawing.Font(StringConstants.FontName, 14);
            m_viewer.SubTitle.Visible = false;
		}
		#region Global eventHandlers.

		/// <summary>
		/// Setting a non-null manager copies its X/Y limits into m_bounds and on into the viewer; a
		/// null manager leaves the bounds as they were.
		/// </summary>
		public EFDC.ModelManager Manager
		{
			get { return m_manager; }
			set
			{
				m_manager = value;
				if (m_manager != null)
				{
					m_bounds.SetLimX(m_manager.Xmin, m_manager.Xmax);
					m_bounds.SetLimY(m_manager.Ymin, m_manager.Ymax);
					m_viewer.Bounds.Assign(m_bounds);
				}
			}
		}

		#endregion
        
		#region class EventHandlers.

		/// <summary>
		/// Handles the Load Event that is raised when the form is loaded.
		/// </summary>
		private void Frm3DView_Load(object sender, EventArgs e)
		{
			// Returns when the GL control has not loaded, so the view setup, legend creation and
			// event wiring below happen only once a GL context exists.
			if (!gl_loaded) return;

			InitializeView();
			ViewFullExtent();
			lcViewer.LocateAnchor();

			// The layer manager's add, open and update events are hooked only here, after the view
			// is initialized.
			m_layers.OnAddLayer += new System.EventHandler<EventArgs>(menuItem12_Click);
			m_layers.OnOpenLayer += new System.EventHandler<EventArgs>(openLayerToolStripMenuItem_Click);
			m_layers.OnUpdateLayerControl += new System.EventHandler<EventArgs>(m_layers_OnUpdateLayerControl);
			lcViewer.Save3DLayoutEvent += new System.EventHandler(Save3DLayout_Event);
			lcViewer.Load3DLayoutEvent += new System.EventHandler(Load3DLayout_Event);

			// new legend
			m_legend = new EE_Legend(glView, m_model, m_layers, timeControl1.ToString(), m_viewer);
			// The new legend sits 10 pixels to the right of the cell-info label, near the top of
			// the GL view.
			m_legend.Location = new Point(lblCellInfo.Location.X + lblCellInfo.Width + 10, 5);
			m_legend.MouseDown += new System.Windows.Forms.MouseEventHandler(legendControl1_MouseDown);

			timeControl1.ShowGlobal = true;
			timeControl1.UpdateGlobal(true);

			if (m_model != null)
			{
				timeControl1.BaseDate = m_model.Timing.DateBase;
			}

			// Puts the window back at the screen edge when a restored position lies beyond the
			// primary screen.
			if (this.Top > Screen.PrimaryScreen.Bounds.Height)
			{
				this.Top = 0;
			}
			if (this.Left > Screen.PrimaryScreen.Bounds.Width)
			{
				this.Left = 0;
			}
			
			// Widening by one pixel forces a resize pass, and timer2, whose tick runs
			// ReDraw_Click, redraws once and then stops itself.
			this.Width += 1;
			timer2.Interval = 1;
			timer2.Start();
		}

		/// <summary>
		/// Ignores collapsed sizes, such as a minimized window, and sizes that arrive before the GL
		/// control has loaded.
		/// </summary>
		private void Frm3DView_OnResize(object sender, EventArgs e)
		{
			if (ClientSize.Width <= 1 || ClientSize.Height <= 1) return;
			if (!gl_loaded) return;
			m_viewer.SetView(glView.ClientRectangle);
			glView.Invalidate();
			lcViewer.AdjustAnchor();
		}

		/// <summary>
		/// With KeyPreview set in the constructor, keys reach the form first and go through the
		/// same handler as the GL control.
		/// </summary>
		private void View3D_OnKeyDown(object sender, KeyEventArgs e)
		{
			GlView_KeyDown(sender, e);
		}
		/// <summary>
		/// Arrow keys are taken here, before Windows Forms would use them to move focus between
		/// controls, and passed to the viewer; returning true marks them as handled.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			bool flag = false;
			switch (keyData)
			{
				case Keys.Left:
				case Keys.Up:
				case Keys.Right:
				case Keys.Down:
					m_viewer.OnKeyPress(keyData);
					glView.Invalidate();
					flag = true;
					return true;

				default:
					break;
			}

			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// A right click on the legend opens the view settings dialog.
		/// </summary>
		private void legendControl1_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				EditSettings();
			}
		}
		/// <summary>
		/// On OK the viewer recomputes its bounds and every layer is marked and redrawn, since the
		/// settings can change how layers are built.
		/// </summary>
		public void EditSettings()
		{
			frmView3DSettings settings = new frmView3DSettings(m_viewer, m_legend);
			Utilities.SetControlCenter(this, settings);
			if (settings.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
			{
				m_viewer.UpdateBounds();
				glView.MakeCurrent();
				ReDrawRasters(true);
				glView.Invalidate();
			}
		}
		/// <summary>
		/// Toggles the shared lighting flag; the next paint applies it.
		/// </summary>
		public void TurnLightOnOff()
		{
			EVRALIX.Light.LightOn = !EVRALIX.Light.LightOn;
			glView.Invalidate();

		}
		public void UpdateLight(object sender, EventArgs e)
		{
			glView.Invalidate();
		}
		/// <summary>
		/// Shows the control dialog for the GL view and logs a usage code when it is confirmed.
		/// </summary>
		public void ManageControls()
		{
			frmWinCtrl frm = new frmWinCtrl(glView);
			Utilities.SetControlCenter(this, frm);
			if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
			{
                TrackLogs.InsertCode(12002, "");
			}
		}
		/// <summary>
		/// Keeps a floating control inside the GL view with a 10-pixel margin and clear of the
		/// status strip. With glView.Right at 800, a 200-pixel-wide control at Left 650 ends at
		/// 850, so it moves to Left 590.
		/// </summary>
		private void LocationCheck(System.Windows.Forms.Control c)
		{
            if (null == c) return;
            if (c.Top < 0) c.Top = 10;
            if (c.Left < 0) c.Left = 10;
            if (c.Right > glView.Right) c.Left = glView.Right - c.Width - 10;
            if (c.Bottom > glView.Bottom - statusStrip1.Height) c.Top = glView.Bottom - statusStrip1.Height - c.Height - 10;
		}
		/// <summary>
		/// Runs once the GL context exists: marks the view loaded, binds the layer control to the
		/// GL control, sets the GL state and the starting camera, and hooks the mouse wheel.
		/// </summary>
		private void glView_Load(object sender, EventArgs e)
		{
			m_IsLoaded = true;
			gl_loaded = true;
			lcViewer.Control = glView;
			glView.MakeCurrent();
			// White, fully transparent clear color; the paint handler replaces it with the
			// viewer's background color on every frame.
			GL.ClearColor(1.0f, 1.0f, 1.0f, 0.0f);
			EVRALIX.Light.LightOn = false;
			// Depth testing with Less keeps the nearest surface of overlapping layers visible.
			GL.Enable(EnableCap.DepthTest);
			GL.DepthFunc(DepthFunction.Less);
			GL.CullFace(CullFaceMode.Front);
			GL.ShadeModel(ShadingModel.Smooth);

			GL.Enable(EnableCap.Dither);
			GL.Enable(EnableCap.Blend);
			// Standard alpha blending, needed for the semi-transparent water surface built in
			// Init_EE_Layers3d.
			GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);

			// Starting camera aims at the origin from a point 4 units back along -Y and 4 units
			// up.
			m_viewer.LookAt(new Vector3(0f, 0f, 0f), new Vector3(0, -4f, 4f), true);

			glView.MouseWheel += new MouseEventHandler(this.Evh_Invalidate_View3D_MouseWheel);
		}
		/// <summary>
		/// Resets the viewport and loads a 45-degree perspective projection with near and far
		/// planes at 0.125 and 512; an 800 by 600 client gives an aspect ratio of 1.333.
		/// </summary>
		private void glView_Resize(object sender, EventArgs e)
		{
			if (!gl_loaded) return;
			if (glView.ClientRectangle.Width < 1 || glView.ClientRectangle.Height < 1) return;
			int width = glView.ClientSize.Width;
			int height = glView.ClientSize.Height;
			try
			{
				glView.MakeCurrent();
				GL.Viewport(0, 0, width, height);
				GL.MatrixMode(OpenTK.Graphics.OpenGL.MatrixMode.Projection);
				Matrix4 ortho;
				Matrix4.CreatePerspectiveFieldOfView(MathHelper.PiOver4, width / (float)height, 0.125f, 512f, out ortho);
				GL.LoadMatrix(ref ortho);
				GL.MatrixMode(OpenTK.Graphics.OpenGL.MatrixMode.Modelview);
				glView.Invalidate();
			}
			catch (Exception exp)
			{
				string s = exp.Message;
			}
		}
		/// <summary>
		/// Draws one frame: clear, load the viewer's view matrix, then rasters, model layers, the
		/// selection, the flight path and labels in that order, swap buffers, and finally refresh
		/// the legend for the current time.
		/// </summary>
		private void oglView_Paint(object sender, PaintEventArgs e)
		{
			if (!gl_loaded) return;
			glView.MakeCurrent();
			var t = EVRALIX.Light.LightOn;
			GL.ClearColor(m_viewer.BackgroundColor);
			GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);
			var mvm = m_viewer.ViewMatrix;
			GL.LoadMatrix(ref mvm);

			DrawRasters();
			// Passing false clears each layer's IsReDrawn flag without redrawing, so a forced
			// rebuild from ReDrawRasters(true) lasts only until this paint.
			ReDrawRasters(false);
			DrawVectors();
			DrawSelection();
			DrawFlightPath(m_viewer);
			DrawTexts();

			GL.Flush();
			glView.SwapBuffers();

			m_legend.Refresh(m_model, m_layers, timeControl1.ToString(), m_viewer);
			m_legend.Invalidate();
		}
		/// <summary>
		/// Keyboard shortcuts for the view; F2 lists them, and any key not handled here goes to the
		/// viewer's own key handling.
		/// </summary>
		private void GlView_KeyDown(object sender, KeyEventArgs e)
		{
			if (!gl_loaded) return;
			switch (e.KeyCode)
			{
				case Keys.F2:
					string nkey = "Ctrl+E\n\nZoom View Extent\n\nF4\n\nF4 Show/Hide Tool Bars\n\nF5\n\nF5 Reload Animatable Layer\n\nF7\n\nF7 Show Base Date/Julian Date\n\nF10\n\nF10 Show Camera Parameter\n\nF12\n\nF12 Turn Lighting on/off";
					frmReport.ShowShortcutKeys(m_parent, "Instruction for 3D Viewer", nkey);
					break;

				case Keys.F4:
					// F4 toggles between a borderless window without time control and status strip
					// and the normal sizable window.
					ChangeFormStyle(this.FormBorderStyle == FormBorderStyle.None);
					break;

				case Keys.F5:
					// F5 reloads the layers at the current time and does nothing when the time
					// control has no times.
					if (this.timeControl1.TimeArray.Times == null) return;
					UpdateTime(true, this.timeControl1.Value, timeControl1.Play);
					glView.Invalidate();
					break;

				case Keys.F7:
					// F7 switches the time display between dates and day values and updates the
					// legend, the time control and, in global mode, the main form.
					timeControl1.TimeArray.IsJulian = !timeControl1.TimeArray.IsJulian;
					m_legend.Refresh(m_model, m_layers, timeControl1.ToString(), m_viewer);
					m_legend.Invalidate();
					timeControl1.UpdateTimeArray(timeControl1.TimeArray);
					ChangeTimeOptions(null, null);
					timeControl1.Invalidate();
					break;

				case Keys.F10:
					// F10 copies the camera parameters to the clipboard and shows them.
					string ss = this.m_viewer.Camera.ToString();
					CommonLib.ClipboardSetText(ss);
					MessageBox.Show(ss);
					break;

				case Keys.Space:
					glView.Invalidate();
					break;

				case Keys.E:
					if (e.Control)
					{
						ViewFullExtent();
					}
					else if (e.Alt)
					{
						exportToolStripMenuItem_Click(null, null);
					}
					break;

				case Keys.W:
					if (e.Control)
					{
						SetSize_Click(null, null);
					}
					break;

				case Keys.L:
					if (e.Alt)
					{
						ShowLayoutSettings("3D View files (*.3dv) | *.3dv", true);
					}
					else if (e.Control)
					{
						TurnLightOnOff();
					}
					break;

				case Keys.K:
					if (e.Alt)
					{
						FolderSettings.SetWorkingFolder(m_model.WorkPath);
						ShowLayoutSettings("3D View files (*.3dv) | *.3dv", false);
					}
					break;

                // Escape first cancels any pending blanking delay. If the rotation timer is
                // running it is paused while the user is asked; confirming stops the rotation and
                // closes any AVI, declining resumes the timer.
                case Keys.Escape:
                    source.Cancel();
                    Utilities.isEscape = false;
                    if (false == m_timer.Enabled)
                    {
                        break;
                    }
                    m_timer.Stop();
                    if(Utilities.AskToESC("AnimateRotationZ") || Utilities.isEscape)
                    {
                        if (aviManager != null)
                        {
                            aviManager.Close();
                        }
                        m_timer.Stop();
                        m_IsRotateZ = false;
                        m_rotateZ.Angle = 0;
                        m_viewer.StopRotate();
                        RotationZStop(null, null);
                    }
                    else
                    {
                        m_timer.Start();
                    }
                    break;

				case Keys.Home:
					timeControl1.GoFirst();
					SetTime(timeControl1.Value);
					break;

				case Keys.End:
					timeControl1.GoLast();
					SetTime(timeControl1.Value);
					break;

				// Page keys step the time index by 1, or by 10 with Shift or 100 with Ctrl, then
				// pass the new value through SetTime so global mode reaches the main form.
				case Keys.PageUp:
					if (e.Control)
					{
						timeControl1.Go(-100);
					}
					else if (e.Shift)
					{
						timeControl1.Go(-10);
					}
					else
					{
						timeControl1.Go(-1);
					}
					SetTime(timeControl1.Value);
					break;

				case Keys.PageDown:
					if (e.Control)
					{
						timeControl1.Go(100);
					}
					else if (e.Shift)
					{
						timeControl1.Go(10);
					}
					else
					{
						timeControl1.Go(1);
					}
					SetTime(timeControl1.Value);
					break;

				case Keys.G:
					if (e.Control)
					{
						CurrentTime_Click(null, null);
					}
					break;

				default:
					m_viewer.OnKeyPress(e.KeyCode);
					glView.Invalidate();
					break;
			}
		}
		/// <summary>
		/// A left click, unless an object is already being dragged, casts a ray from the mouse and
		/// searches the visible, selectable layers from last to first, stopping at the first hit. A
		/// hit on an overlay counts only if it is an Object3D and starts an object drag; a hit on
		/// an EFDC_Layer or EE_Layer3D is a cell whose details go to the info label. A right click
		/// ends object mode and records the point for camera dragging.
		/// </summary>
		private void OnMouseDown_View3D(object sender, MouseEventArgs e)
		{
			if (!gl_loaded) return;
			if (!m_selectObject && e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				object layer = null;
				this.Select();
				Ray3D ray = m_viewer.GetMousePosition(e.X, e.Y);

				// Search distance is 1.5 times the viewer's distance for the pick tolerance.
				float dis = 1.5f * (float)m_viewer.Distance(m_sel_tol);
				// Cleared before searching, so a click that hits nothing leaves nothing selected.
				m_selection.Clear(false);
				for (int i = m_layers.Count - 1; i >= 0; i--)
				{
					object mlayer = m_layers[i];
					if (mlayer is OverlayLayer)
					{
						EVRALIX.OverlayLayer m_olayer = (OverlayLayer)mlayer;
						if (!m_olayer.IsVisible || !m_olayer.IsSelectable) continue;
						layer = m_olayer.GetObjectAt(m_viewer, ray, dis);
						if (layer is EVRALIX.Object3D)
						{
							m_selection.Add(layer);
							m_selectObject = true;
							m_selectedLayer = mlayer;
							glView.Invalidate();
							break;
						}
					}
					else if (mlayer is EFDC_Layer)
					{
						EFDC_Layer m_efdclayer = (EFDC_Layer)mlayer;
						if (!m_efdclayer.IsVisible || !m_efdclayer.IsSelectable) continue;
						layer = m_efdclayer.GetObjectAt(m_viewer, ray, dis);
						if (layer != null)
						{
							EFDC.Cell cell = (EFDC.Cell)layer;
							lblCellInfo.Visible = true;
							lblCellInfo.Text = cell.CellInfo();
							m_selection.Add(layer);
							m_selectedLayer = mlayer;
							glView.Invalidate();
							break;
						}
					}
					else if (mlayer is EFDC.EE_Layer3D)
					{
						EFDC.EE_Layer3D layer3d = (EFDC.EE_Layer3D)mlayer;
						if (layer3d.IsVisible && layer3d.IsSelectable)
						{
							layer = layer3d.GetObjectAt(m_viewer, ray, dis);
							if (layer != null)
							{
								EFDC.Cell cell3d = (EFDC.Cell)layer;
								lblCellInfo.Visible = true;
								lblCellInfo.Text = cell3d.CellInfo();
								m_selection.Add(layer);
								m_selectedLayer = mlayer;
								glView.Invalidate();
								break;
							}
						}
					}
				}
				// Stored so the next mouse move measures its drag from this click.
				m_last = e.Location;
			}
			else if (e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				m_selectObject = false;
				m_last = e.Location;
				glView.Invalidate();
			}
		}
		/// <summary>
		/// Without a picked object, right drag calls the viewer's OnMouseMove, or OnMouseMove_LMC
		/// with Shift, and middle drag calls OnMouseMove_LMC, each with the pixel delta since the
		/// last event. Camera dragging is ignored when another MDI child is active.
		/// </summary>
		private void FrmEEView_MouseMove(object sender, MouseEventArgs e)
		{
			if (!gl_loaded) return;
			if (!m_selectObject)
			{
				if (MdiParent != null)
				{
					if (MdiParent.ActiveMdiChild != this) return;
				}
				if (e.Button == MouseButtons.Right)
				{
					if (Control.ModifierKeys == Keys.Shift)
					{
						this.Cursor = Cursors.SizeAll;
						m_viewer.OnMouseMove_LMC(e.X - m_last.X, e.Y - m_last.Y);
					}
					else
					{
						this.Cursor = Cursors.Hand;
						m_viewer.OnMouseMove(e.X - m_last.X, e.Y - m_last.Y);
					}

					m_last = e.Location;
					glView.Invalidate();
				}
				else if (e.Button == MouseButtons.Middle)
				{
					this.Cursor = Cursors.SizeAll;
					m_viewer.OnMouseMove_LMC(e.X - m_last.X, e.Y - m_last.Y);
					m_last = e.Location;
					glView.Invalidate();
				}
			}
			else
			{
				// Dragging a picked object casts rays from the previous and current mouse points,
				// converts them back to model space, intersects both with the z = 0 plane and
				// moves the object by the X/Y difference: hits at (100, 50) and (103, 48) give a
				// move of (3, -2).
				foreach (object layer in m_selection)
				{
					if (layer is EVRALIX.Object3D)
					{
						Ray3D r1 = m_viewer.GetMousePosition(m_last.X, m_last.Y);
						Ray3D r2 = m_viewer.GetMousePosition(e.X, e.Y);

						Vector3 os = m_viewer.Rev_Transform(r1.End, 0f);
						Ray3D ray1 = new Ray3D(m_viewer.Rev_Transform(r1.Start, 0f), os);

						os = m_viewer.Rev_Transform(r2.End, 0f);
						Ray3D ray2 = new Ray3D(m_viewer.Rev_Transform(r2.Start, 0f), os);

						Vector3 n = new Vector3(0, 0, 1);
						Vector3 p = new Vector3(0, 0, 0);

						Vector3 pnt1 = ray1.IntersectPlane(p, n);
						Vector3 pnt2 = ray2.IntersectPlane(p, n);

						float mx = pnt2.X - pnt1.X;
						float my = pnt2.Y - pnt1.Y;
						(layer as EVRALIX.Object3D).OnMouseMove(mx, my);

						m_last = e.Location;
						glView.Invalidate();
					}
				}
			}
		}
		/// <summary>
		/// Ends an object drag by clearing the selection, and restores the cursor after any drag.
		/// </summary>
		private void OnMouseUp_View3D(object sender, MouseEventArgs e)
		{
			if (MdiParent != null)
			{
				if (MdiParent.ActiveMdiChild != this) return;
			}
			if (!gl_loaded) return;
			if (m_selectObject)
			{
				m_selection.Clear(false);
				m_selectObject = false;
				glView.Invalidate();
			}
			this.Cursor = Cursors.Default;
		}
		/// <summary>
		/// Wheel zoom applies only when this window is the active MDI child.
		/// </summary>
		private void Evh_Invalidate_View3D_MouseWheel(object sender, MouseEventArgs e)
		{
			if (!gl_loaded) return;
			if (MdiParent != null)
			{
				if (MdiParent.ActiveMdiChild != this) return;
			}
			m_viewer.OnMouseWheel(e.Delta);
			glView.Invalidate();
		}
		private void RefreshView(object sender, EventArgs e)
		{
			glView.Invalidate();
		}
		#endregion
		/// <summary>
		/// In global mode, time display options changed here are pushed to the main form's time
		/// control.
		/// </summary>
		public void ChangeTimeOptions(object sender, EventArgs e)
		{
			if (timeControl1.UseGlobal)
			{
				if (m_parent as frmMain != null)
				{
					(m_parent as frmMain).UpdateTimeControl(timeControl1.TimeArray);
				}
			}
		}
		/// <summary>
		/// Only in global mode does the shared time array replace this view's own and refresh the
		/// legend text.
		/// </summary>
		public void UpdateTimeControl(EVRALIX.TimeArray timeArray)
		{
			if (timeControl1.UseGlobal)
			{
				timeControl1.UpdateTimeArray(timeArray);

				// legend
				m_legend.Refresh(m_model, m_layers, timeControl1.ToString(), m_viewer);
				m_legend.Invalidate();
			}
		}
		/// <summary>
		/// In global mode a frame's go-to-time clicks go to the main form; in local mode they go to
		/// frame_GotoTimeClicked on this view.
		/// </summary>
		public void UpdateTimingFrames()
		{
			if (m_frames == null) return;
			foreach (TimeFrame frame in m_frames)
			{
				if (timeControl1.UseGlobal)
				{
					frame.GotoTimeClicked -= frame_GotoTimeClicked;
					if (m_parent as frmMain != null)
					{
						frame.GotoTimeClicked += ((m_parent as frmMain).OnGotoTime_Click);
					}
				}
				else
				{
					if (m_parent as frmMain != null)
					{
						frame.GotoTimeClicked -= ((m_parent as frmMain).OnGotoTime_Click);
					}
					frame.GotoTimeClicked += frame_GotoTimeClicked;
				}
			}
		}
		/// <summary>
		/// A frame flagged as newly created is added to the GL control once, with its visibility
		/// kept because AddToParent can change it, and gets this view's event handlers; every frame
		/// is then moved to the given time.
		/// </summary>
		public void UpdateTimeFrames(bool global, double time)
		{
			for (int i = 0; i < m_frames.Count; i++)
			{
				TimeFrame frame = m_frames[i];
				if (frame.IsNewlyCreated)
				{
					// It is necessary to preserve visible status
					bool viz = frame.Visible;
					frame.AddToParent(glView, false);
					frame.Visible = viz;
					if (GotoTimeClicked != null)
					{
						frame.GotoTimeClicked += GotoTimeClicked;
					}
					if (SettingTimeFrameClicked != null)
					{
						frame.SettingTimeFrameClicked += SettingTimeFrameClicked;
					}
					frame.IsNewlyCreated = false;
				}
				frame.UpdateTime(time);
			}
		}

		/// <summary>
		/// Turning global mode on binds the time control to the manager's shared time array at its
		/// current index. Turning it off clones that array and then switches to the times of the
		/// first visible animatable layer. Frame click routing follows the new mode in both cases.
		/// </summary>
		public void timeControl1_GlobalCheck(object sender, EventArgs e)
		{
			if (timeControl1.UseGlobal)
			{
				int idx = m_manager.TimeIndex;
				timeControl1.SetTimeArray(m_manager, m_manager.TimeArray, idx);
			}
			else
			{
				int idx = m_manager.TimeIndex;
				timeControl1.CloneTimeArray(m_manager, m_manager.TimeArray, idx);
				SetLayerTimeArray();
			}
			UpdateTimingFrames();
		}
		/// <summary>
		/// A time frame reports the time as a float day count or a DateTime: 2.25 days becomes the
		/// base date plus 2 days and 6 hours.
		/// </summary>
		private void frame_GotoTimeClicked(object sender, EventArgs e)
		{
			if (sender is float)
			{
				float s = (float)sender;
				DateTime dt = (m_manager.ActiveModel as EFDC.Model).Timing.DateBase.AddDays(s);
				timeControl1.SetTime(dt);
				UpdateTime(true, dt, timeControl1.Play);
			}
			else if (sender is DateTime)
			{
				DateTime dt = (DateTime)sender;
				timeControl1.SetTime(dt);
				UpdateTime(true, dt, timeControl1.Play);
			}
		}

		/// <summary>
		/// Uses the time series of the first visible animatable layer when the global time is off.
		/// </summary>
		private void SetLayerTimeArray()
		{
			if (timeControl1.UseGlobal) return;
			for (int i = 0; i < lcViewer.Layers.Count; i++)
			{
				// Only LPT, surface and 2-D vector layers can supply the local time series here.
				if (lcViewer.Layers[i] is LPTLayer || lcViewer.Layers[i] is EE_Surface || lcViewer.Layers[i] is EE_Vector2D)
				{
					EFDC_Layer lyr = (EFDC_Layer)lcViewer.Layers[i];
					if (lyr != null && lyr.IsVisible && !lyr.FixedTime)
					{
						// Guards against the scroll event that replacing the time array can
						// trigger.
						m_IsInProgress = true;
						lyr.TimeIdx = timeControl1.Index;
						// Keeps the Julian display choice across the replacement of the time
						// array.
						bool iJulian = timeControl1.TimeArray.IsJulian;
						timeControl1.SetTimeArray(m_manager, getTimeArrays(lyr), lyr.TimeIdx);
						timeControl1.TimeArray.IsJulian = iJulian;
						m_IsInProgress = false;
						return;
					}
				}
			}
		}

        /// <summary>
        /// Scroll and playback on the local time control update this view as a non-global change.
        /// </summary>
        public void timeControl1_TimeScroll(object sender, EventArgs e)
		{
			if (m_IsInProgress) return;
			UpdateTime(false, timeControl1.Value, timeControl1.Play);
		}
        /// <summary>
        /// Asks the model for all times of the layer's parameter, passing NaN as the time, and
        /// wraps them with the base date; the index output is not used.
        /// </summary>
        private TimeArray getTimeArrays(EFDC_Layer layer)
		{
			int idx = -1;
			return new TimeArray(m_parent, m_model.GetTimes(layer.Parameter.ID, double.NaN, out idx, false, null, -1), m_model.Timing.DateBase);
		}

        /// <summary>
        /// Applies a new time to the whole view. A global change is ignored when this view runs on
        /// its own time. The time becomes days after the base date, so 12 hours after it gives 0.5.
        /// Each cell's selection height is set to the water surface, every visible time-varying
        /// layer is reloaded by type, overlays are updated, and the view and time frames are
        /// redrawn. Any exception is shown in a message box with cursors restored.
        /// </summary>
        public virtual void UpdateTime(bool global, DateTime timeValue, bool isAnimate)
        {
            int timeIdx = 0;
            if (!gl_loaded) return;
            glView.MakeCurrent();
            if (global && !timeControl1.UseGlobal) return;
            try
            {
                double time = timeValue.Subtract(m_model.Timing.DateBase).TotalDays;
                TimeComparer tc = new TimeComparer(m_manager.TimeArray.Tolerance);
                if (global && m_model.Results.Times != null)
                {
                    // Under the manager's tolerance, a global time before the first result or
                    // after the last result leaves the view unchanged.
                    if (tc.Compare(time, m_model.Results.Times[0]) == -1
                        || tc.Compare(m_model.Results.Times[m_model.Results.Times.Length - 1], time) == -1) return;
                }

                Cursor = Cursors.WaitCursor;
                m_IsInProgress = true;
                if (timeControl1.UseGlobal) timeControl1.SetTime(timeValue);

                // Called only to get the index of the result record nearest this time, which the
                // depth and bottom-elevation reads below use.
                m_model.GetTimes(EFDC.Parameters.Bottom_Elevation, time, out timeIdx, false, null, -1);
                float[] wd = m_model.Results.GetWaterDepth(time, timeIdx, null, false);
                float[] bathyElev = m_model.Results.GetBottomElevation(time, timeIdx, null, false);
                // Surface level is depth plus bottom elevation: a bottom at -5 with a depth of 3
                // gives a height of -2, which DrawSelection uses to lift the cell outline.
                for (int i = 0; i < m_model.Grid.LC; i++)
                {
                    m_model.Grid.Cells[i].SelectionHeight = wd[i] + bathyElev[i];
                }

                // Composite types are checked before the general EFDC_Layer case so that each gets
                // its own two-layer update.
                for (int i = 0; i < m_layers.Count; i++)
                {
                    Layer lyr = m_layers[i] as Layer;
                    if (lyr is EFDC_Layer)
                    {
                        if (lyr is CompositeLayer)
                        {
                            Update_CompositeLayer(lyr as CompositeLayer, time);
                        }
                        else if (lyr is CompositeLayerVolume)
                        {
                            UpdateCompositeLayer_Volume(lyr as CompositeLayerVolume, time);
                        }
                        else if (lyr is EFDC_Layer)
                        {
                            Update_EE_Layer(lyr as EFDC_Layer, time, isAnimate);
                        }
                        // Surfaces rescale their view after reloading, so the colors follow the
                        // new data range.
                        if (lyr is EE_Surface)
                        {
                            (lyr as EE_Surface).AutoScaleView();
                        }
                    }
                    if (lyr is OverlayLayer)
                    {
                        (lyr as OverlayLayer).Update3D(m_viewer, time, timeIdx);
                    }
                }
                ReDraw(false);
                UpdateTimeFrames(global, time);
                m_IsInProgress = false;
                Cursor = Cursors.Default;
                m_parent.Cursor = Cursors.Default;
            }
            catch (Exception e)
            {
                if (diag != null) diag.Text = e.Message;
                MessageBox.Show(e.Message, "Error Notification");
                m_IsInProgress = false;
                m_parent.Cursor = Cursors.Default;
                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Reloads both member layers of a composite at the layer's result index, then combines
        /// them with AssignData. Fixed-time and hidden composites are skipped, and nothing is
        /// reloaded when the index is non-zero and the layer's stored time already matches within
        /// tolerance.
        /// </summary>
        private void Update_CompositeLayer(CompositeLayer lyr, double time)
        {
            if (lyr.FixedTime || !lyr.IsVisible) return;
            double[] lyr_times;
            TimeComparer tc = new TimeComparer(m_manager.TimeArray.Tolerance);
            int timeIdx = 0;
            double curTime = m_model.Timing.TBEGIN;
            lyr_times = m_model.GetTimes(lyr.Parameter.ID, time, out timeIdx, false, diag, lyr.ClassOption);

            if (lyr_times != null)
            {
                curTime = lyr_times[timeIdx];
            }
            if (timeIdx != 0 && tc.Equals(lyr.Time, time)) return;

            if (lyr_times != null)
            {
                // A time outside the layer's own time series falls back to index 0.
                if (tc.Compare(time, lyr_times[0]) == -1
                || tc.Compare(lyr_times[lyr_times.Length - 1], time) == -1)
                    timeIdx = 0;
            }
            if (lyr.Level == null) lyr.Level = 0;

            EFDC_Layer baseLayer = lyr.BaseLayer;
            // Each member is reloaded only when the time falls inside its own model's result
            // range, so a member from another model can keep older data.
            if (time >= baseLayer.Model.Results.TimeBegin && time <= baseLayer.Model.Results.TimeEnd)
                EFDC_Layers.ChangeViewOptions3D(m_viewer,
                    baseLayer.ID,
                    baseLayer.Model, 
                    baseLayer.Parameter.ID,
                    curTime, 
                    timeIdx,
                    baseLayer.LayerOption, 
                    baseLayer.Level,
                    ref baseLayer,
                    baseLayer.ClassOption,
                    baseLayer.StationId,
                    baseLayer.BlockTimeId,
                    baseLayer.ToxicOption,
                    baseLayer.WQOption,
                    baseLayer.DOCutoff,
                    baseLayer.TimeOption,
                    baseLayer.TimeLen,
                    diag);
            EFDC_Layer secondLayer = lyr.SecondaryLayer;
            if (time >= secondLayer.Model.Results.TimeBegin && time <= secondLayer.Model.Results.TimeEnd)
                EFDC_Layers.ChangeViewOptions3D(m_viewer,
                    secondLayer.ID,
                    secondLayer.Model, 
                    secondLayer.Parameter.ID,
                    curTime, 
                    timeIdx,
                    secondLayer.LayerOption, 
                    secondLayer.Level,
                    ref secondLayer,
                    secondLayer.ClassOption,
                    secondLayer.StationId,
                    secondLayer.BlockTimeId,
                    secondLayer.ToxicOption,
                    secondLayer.WQOption,
                    secondLayer.DOCutoff,
                    secondLayer.TimeOption,
                    secondLayer.TimeLen,
                    diag);
            lyr.AssignData();
        }
        /// <summary>
        /// Same flow as Update_CompositeLayer, except the two members are combined as a volume by
        /// AssignData_Volume.
        /// </summary>
        private void UpdateCompositeLayer_Volume(CompositeLayerVolume lyr, double time)
        {
            if (lyr.FixedTime || !lyr.IsVisible) return;
            double[] lyr_times;
            TimeComparer tc = new TimeComparer(m_manager.TimeArray.Tolerance);
            int timeIdx = 0;
            double curTime = m_model.Timing.TBEGIN;
            lyr_times = m_model.GetTimes(lyr.Parameter.ID, time, out timeIdx, false, diag, lyr.ClassOption);

            if (lyr_times != null) curTime = lyr_times[timeIdx];
            
            if (timeIdx != 0 && tc.Equals(lyr.Time, time)) return;

            if (lyr_times != null)
            {
                if (tc.Compare(time, lyr_times[0]) == -1
                    || tc.Compare(lyr_times[lyr_times.Length - 1], time) == -1)
                    timeIdx = 0;
            }
            if (lyr.Level == null) lyr.Level = 0;

            EFDC_Layer baseLayer = lyr.BaseLayer;
            if (time >= baseLayer.Model.Results.TimeBegin && time <= baseLayer.Model.Results.TimeEnd)
                EFDC_Layers.ChangeViewOptions3D(m_viewer, baseLayer.ID, baseLayer.Model, baseLayer.Parameter.ID, curTime, timeIdx,
                    baseLayer.LayerOption, baseLayer.Level,
                    ref baseLayer,
                    baseLayer.ClassOption,
                    baseLayer.StationId,
                    baseLayer.BlockTimeId,
                    baseLayer.ToxicOption,
                    baseLayer.WQOption,
                    baseLayer.DOCutoff,
                    baseLayer.TimeOption,
                    baseLayer.TimeLen,
                    diag);
            EFDC_Layer secondLayer = lyr.SecondaryLayer;
            if (time >= secondLayer.Model.Results.TimeBegin && time <= secondLayer.Model.Results.TimeEnd)
                EFDC_Layers.ChangeViewOptions3D(m_viewer, secondLayer.ID, secondLayer.Model, secondLayer.Parameter.ID, curTime, timeIdx,
                    secondLayer.LayerOption, secondLayer.Level,
                    ref secondLayer,
                    secondLayer.ClassOption,
                    secondLayer.StationId,
                    secondLayer.BlockTimeId,
                    secondLayer.ToxicOption,
                    secondLayer.WQOption,
                    secondLayer.DOCutoff,
                    secondLayer.TimeOption,
                    secondLayer.TimeLen,
                    diag);
            lyr.AssignData_Volume();
        }
		/// <summary>
		/// Reloads the layers at the time control's current value, like F5, and does nothing
		/// without times.
		/// </summary>
		private void timer2_Click(object sender, ToolStripItemClickedEventArgs e)
		{
			if (timeControl1.TimeArray.Times == null) return;
			UpdateTime(true, timeControl1.Value, timeControl1.Play);
		}
		/// <summary>
		/// Tick handler of timer2, started by the form's Load handler; it redraws once and stops
		/// the timer so the redraw does not repeat.
		/// </summary>
		private void ReDraw_Click(object sender, EventArgs e)
		{
			ReDraw(false);
			timer2.Stop();
		}
		private void lcViewer_OnSelect(object sender, EventArgs e)
		{
			ControlsIC();
		}
		/// <summary>
		/// Runs when the layer selection changes. A selected flight-path overlay sets whether the
		/// path is shown. A visible time-varying layer in local mode, or any prop-wash or
		/// ship-track layer, takes over the time control with its own times and is reloaded at the
		/// current time. A hidden layer hides the cell info and hands the time control to the next
		/// visible animatable layer.
		/// </summary>
		public void ControlsIC()
		{
			// Flight Path
			if (lcViewer.SelectedLayer is OverlayLayer
				&& (lcViewer.SelectedLayer as OverlayLayer).Type == LayerType.FLIGHT)
			{
				m_flight.ShowPath = (lcViewer.SelectedLayer as OverlayLayer).IsVisible;
			}

			EFDC_Layer lyr = lcViewer.SelectedLayer as EFDC_Layer;
			if (lyr == null) return;

			if ((!timeControl1.UseGlobal && lyr.IsVisible && !lyr.FixedTime
				&& (lyr is LPTLayer || lyr is EE_Surface || lyr is EE_Vector2D || lyr is EE_Layer3D))
				|| (lyr is PropWashMeshLayer || lyr is ShipTrackLayer))
			{
				m_IsInProgress = true;
				lyr.TimeIdx = timeControl1.Index;
				bool iJulian = timeControl1.TimeArray.IsJulian;
				timeControl1.SetTimeArray(m_manager, getTimeArrays(lyr), lyr.TimeIdx);
				timeControl1.TimeArray.IsJulian = iJulian;
				// Current time as days after the base date, the form Update_EE_Layer expects.
				double time = timeControl1.Value.Subtract(m_model.Timing.DateBase).TotalDays;
				Update_EE_Layer(lyr, time, false);
				m_IsInProgress = false;
			}
			else
			{
				if (!lyr.IsVisible)
				{
					lblCellInfo.Visible = false;
					SetLayerTimeArray();
				}
			}
		}

		/// <summary>
		/// Event handler for LayerContol.
		/// </summary>
		public void Layer_ViewExtent(object sender, EventArgs e)
		{
			// The sender carries the new extent, which replaces m_bounds before the view is reset
			// to it.
			Bounds bounds = (Bounds)sender;
			m_bounds = bounds;
			ViewExtent();
		}
		/// <summary>
		/// Opens a data file as a new layer, choosing the loader from the position of the file-type
		/// filter the user picked rather than the file's extension.
		/// </summary>
		private void openLayerToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				OpenFileDialog openFileDialog1 = new OpenFileDialog();
				openFileDialog1.Title = "Open 3-D Viewer Input File";
				openFileDialog1.Filter = "Bitmap File (*.jpg;*.jpeg;*.tif;*.bmp;*.png)|*.jpg;*.jpeg;*.tif;*.bmp;*.png|"
					+ "Grid and Distribution File (*.agd;*.asc;*.ddf)|*.agd;*.asc;*.ddf|Graphic File (*.gis;*.svg;*.cgm;*.dxf)|*.gis;*.svg;*.cgm;*.dxf|"
					+ "ADCP File (*.adcp;*.000;*.bt0;*.2)|*.adcp;*.000;*.bt0;*.2|Label File (*.txt;*.lbl;*.wld)|*.txt;*.lbl;*.wld|"
					+ "Google Earth File (*.kml;*.kmz)|*.kml;*.kmz|GPX File (*.gpx)|*.gpx|Text Vector Time Series (*.dat)|*.dat|"
					+ "Texture File (*.tga)|*.tga|GeoTiff File (*.geotiff)|*.geotiff";
				openFileDialog1.FilterIndex = 1;
				openFileDialog1.InitialDirectory = FolderSettings.GetWorkingFolder("");
				openFileDialog1.RestoreDirectory = true;

				if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
				{
					// Types are set from the filter's position only.
					EVRALIX.LayerType type = 0;
					// Filter positions 1 to 8 map to layer types; positions 9 and 10 match no
					// case, so the type keeps its zero value.
					switch (openFileDialog1.FilterIndex)
					{
						case 1: // bitmap image
							type = LayerType.IMAGE;
							break;
						case 2: // grid and distribution
							type = LayerType.GEOIMAGE;
							break;
						case 3: // graphics
							type = LayerType.Drawing;
							break;
						case 4: // ADCP file
							type = LayerType.ADCP;
							break;
						case 5: // label
							type = LayerType.LABEL;
							break;
						case 6: // Google Earth
							type = LayerType.Keyhole;
							break;
						case 7: // GPX
							type = LayerType.GPX;
							break;
						case 8: // Text Vector
							type = LayerType.TEXT_VECTOR;
							break;
						default:
							break;
					}
					bool makevis = true;
					switch (openFileDialog1.FilterIndex)
					{
						case 5: // label
							m_layers.LoadLabelFile(m_viewer, openFileDialog1.FileName,
								m_coordtran, new EventHandler<EventArgs>(this.Layer_ViewExtent),
								makevis, true);
							lcViewer.Layers = m_layers;
							glView.Invalidate();
							break;
						case 4: // ADCP
							m_layers.LoadDataFileADCP(m_viewer, openFileDialog1.FileName,
								Path.GetFileNameWithoutExtension(openFileDialog1.FileName),
								m_coordtran, new EventHandler<EventArgs>(this.Layer_ViewExtent),
								makevis, true);
							lcViewer.Layers = m_layers;
							glView.Invalidate();
							break;

						default:
							// Grid, graphic and other files go through the generic loader with the
							// model's bottom lookup; only a DEM result gets its sink event hooked
							// to SinkDEM.
							DemLayer lm = m_layers.LoadLayerFromFile(m_viewer, type, openFileDialog1.FileName,
								m_coordtran, new EventHandler<EventArgs>(this.Layer_ViewExtent),
								makevis, true, (Func<double, double, float>)m_model.GetBottom) as DemLayer;
							if (lm != null)
								lm.OnSink += new EventHandler(SinkDEM);
							lcViewer.Layers = m_layers;
							glView.Invalidate();
							break;
					}
					// The next file dialog starts in the folder of the file just opened.
					FolderSettings.SetWorkingFolder(Path.GetDirectoryName(openFileDialog1.FileName));
				}
			}
			catch (Exception exp)
			{
				MessageBox.Show(exp.Message, "CE-QUAL-W2", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		/// <summary>
		/// Repositions the camera around the current reference point at the same distance: 0 places
		/// it straight above along +Z, and 1 to 4 place it on the -X, +X, -Y or +Y axis looking in.
		/// A camera at (0, -3, 4) aimed at the origin has distance 5. Other tags leave the view
		/// unchanged.
		/// </summary>
		public void ViewSide(int tag)
		{
			Vector3 pos = m_viewer.Camera.Position;
			Vector3 reference = m_viewer.Camera.Reference;
			float distance = (pos - reference).Length;

			switch (tag)
			{
				case 0: // bottom
					pos = reference + new Vector3(0, 0, distance);
					m_viewer.LookAt(reference, pos, true);
					break;
				case 1: // North
					m_viewer.Camera.SetView(new Vector3(-distance, 0, 0), -Vector3.UnitY, Vector3.UnitZ, -Vector3.UnitX);
					break;
				case 2: // South
					m_viewer.Camera.SetView(new Vector3(distance, 0, 0), Vector3.UnitY, Vector3.UnitZ, Vector3.UnitX);
					break;
				case 3: // East
					m_viewer.Camera.SetView(new Vector3(0, -distance, 0), Vector3.UnitX, Vector3.UnitZ,-Vector3.UnitY);
					break;
				case 4: // West
					m_viewer.Camera.SetView(new Vector3(0, distance, 0), -Vector3.UnitX, Vector3.UnitZ, Vector3.UnitY);
					break;
				default:
					return;
			}
			glView.Invalidate();
		}
		/// <summary>
		/// Resets to the full extent by aiming at the origin from 2 units straight above.
		/// </summary>
		public void ViewFullExtent()
		{
			m_viewer.LookAt(new Vector3(0f, 0f, 0f), new Vector3(0, 0, 2), true);
			glView.Invalidate();
			this.Cursor = Cursors.Default;
		}
		/// <summary>
		/// Loads m_bounds into the viewer and resets the view to the GL client area; used after a
		/// layer reports a new extent.
		/// </summary>
		public void ViewExtent()
		{
			if (!gl_loaded) return;

			m_viewer.Bounds.Assign(m_bounds);
			glView.MakeCurrent();
			m_viewer.SetView(glView.ClientRectangle);

			glView.Invalidate();
		}
		public void InitializeView()
		{
			m_viewer.Bounds.Assign(m_bounds);
			m_viewer.SetView(glView.ClientRectangle);
			// The fixed model layers are created here, after the viewer has its bounds and view.
			InitializeFixedLayers();
			glView.Invalidate();

			lcViewer.Location = new System.Drawing.Point(5, 5);
			lblCellInfo.Visible = false;
			lblCellInfo.Location = new System.Drawing.Point(lcViewer.Width + 10, 5);
		}
		/// <summary>
		/// True shows the sizable frame, time control and status strip; false hides them for a
		/// borderless view.
		/// </summary>
		public void ChangeFormStyle(bool show)
		{
			this.FormBorderStyle = show ? FormBorderStyle.Sizable : FormBorderStyle.None;
			timeControl1.Visible = show;
			statusStrip1.Visible = show;
			ReDraw(false);
		}
		/// <summary>
		/// True forces a synchronous repaint; false first resets the viewer to the current GL
		/// client area and then queues a repaint.
		/// </summary>
		public void ReDraw(bool flag = false)
		{
			if (flag)
			{
				glView.Invalidate();
				glView.Refresh();
			}
			else
			{
				glView.MakeCurrent();
				m_viewer.SetView(glView.ClientRectangle);

				glView.Invalidate();
			}
		}
		/// <summary>
		/// Sets every layer's IsReDrawn flag to the argument and, when true, rebuilds each layer at
		/// once.
		/// </summary>
		private void ReDrawRasters(bool ok = false)
		{
			for (int i = 0; i < m_layers.Count; i++)
			{
				var lyr = m_layers[i];
				if (lyr is Layer)
				{
					var m_lyr = (Layer)lyr;
					m_lyr.IsReDrawn = ok;
					if (ok) m_lyr.ReDraw();
				}
			}
		}
		/// <summary>
		/// Draws image, DEM, raster and TIN layers from last to first; other layer types are drawn
		/// by DrawVectors.
		/// </summary>
		public void DrawRasters()
		{
			for (int i = m_layers.Count - 1; i >= 0; i--)
			{
				if (m_layers[i] is GeoImageLayer)
				{
					(m_layers[i] as GeoImageLayer).Draw(m_viewer);
				}
				else if (m_layers[i] is DemLayer)
				{
					(m_layers[i] as DemLayer).Draw3D(m_viewer);
				}
				else if (m_layers[i] is RasterLayer)
				{
					(m_layers[i] as RasterLayer).Draw(m_viewer);
				}
				else if (m_layers[i] is TinLayer)
				{
					(m_layers[i] as TinLayer).Draw(m_viewer);
				}
			}
		}
		/// <summary>
		/// Draws visible layers in two passes. The first draws everything except water-depth
		/// surfaces. The second draws only those, so with blending on the semi-transparent water is
		/// drawn over the layers beneath it.
		/// </summary>
		public void DrawVectors()
		{

			for (int j = 0; j < m_layers.Count; j++)
			{
				object mlayer = m_layers[j];
				// Every entry in the layer manager is treated as a Layer here.
				if (!(mlayer as Layer).IsVisible) continue;
				// Specific types are tested before the EFDC_Layer and Layer fallbacks, so each
				// layer is drawn by the first branch it matches.
				if (mlayer is EE_Volume)
				{
					(mlayer as EE_Volume).Draw3D(m_viewer);
				}
				else if (mlayer is EE_Surface)
				{
					if ((mlayer as EE_Surface).Parameter.ID != Parameters.WaterDepth)
					{
						(mlayer as EE_Surface).Draw3D(m_viewer);
					}
				}
				else if (mlayer is EE_Layer3D)
				{
					if ((mlayer as EE_Layer3D).Parameter.ID != Parameters.WaterDepth)
					{
						(mlayer as EE_Layer3D).Draw3D(m_viewer);
					}
				}
				else if (mlayer is OverlayLayer)
				{
					(mlayer as OverlayLayer).Draw3D(m_viewer);
				}
				else if (mlayer is GridLayer)
				{
					(mlayer as GridLayer).Draw3D(m_viewer);
				}
				else if (mlayer is MaskLayer)
				{
					(mlayer as MaskLayer).Draw3D(m_viewer);
				}
				else if (mlayer is LPTLayer)
				{
					(mlayer as LPTLayer).Draw3D(m_viewer);
				}
				else if (mlayer is EE_Vector3D)
				{
					(mlayer as EE_Vector3D).Draw3D(m_viewer);
				}
				else if (mlayer is EFDC_Layer)
				{
					(mlayer as EFDC_Layer).Draw3D(m_viewer);
				}
				else if (mlayer is Layer)
				{
					(mlayer as Layer).Draw3D(m_viewer);
				}
			}

			for (int j = 0; j < m_layers.Count; j++)
			{
				object mlayer = m_layers[j];
				if (!(mlayer as Layer).IsVisible) continue;

				if (mlayer is EE_Surface)
				{
					if ((mlayer as EE_Surface).Parameter.ID == EFDC.Parameters.WaterDepth)
					{
						(mlayer as EE_Surface).Draw3D(m_viewer);
					}
				}
				else if (mlayer is EE_Layer3D)
				{
					if ((mlayer as EE_Layer3D).Parameter.ID == EFDC.Parameters.WaterDepth)
					{
						(mlayer as EE_Layer3D).Draw3D(m_viewer);
					}
				}
			}
		}

		/// <summary>
		/// Returns the last flight-path overlay in the stack, or null, and the total number of
		/// layers.
		/// </summary>
		public OverlayLayer GetFlightPathLayer(out int cnt)
		{
			OverlayLayer flightPathLyr = null;

			for (int i = 0; i < m_layers.Count; i++)
			{
				var lyr = m_layers[i];

				if (lyr is OverlayLayer && (lyr as OverlayLayer).Type == LayerType.FLIGHT)
				{
					flightPathLyr = (OverlayLayer)lyr;
				}
			}
			cnt = m_layers.Count;
			return flightPathLyr;
		}

		/// <summary>
		/// Runs on every paint while the path is shown. If no flight-path overlay exists one is
		/// read from the flight file, added to the layer stack and merged into m_bounds, so later
		/// paints find it instead of reading again. Nothing is added when the file yields no
		/// objects.
		/// </summary>
		public void DrawFlightPath(View3D viewer, bool selectionMode = false)
		{
			if (!m_flight.ShowPath) return;

			// find fligh path layer
			OverlayLayer layer = null;

			for (int i = 0; i < m_layers.Count; i++)
			{
				var lyr = m_layers[i];
				if (lyr is OverlayLayer && (lyr as OverlayLayer).Type == LayerType.FLIGHT)
				{
					layer = (OverlayLayer)lyr;
				}
			}

			if (layer == null)
			{
				layer = new OverlayLayer(m_layers.Count + 1, true);
				layer.ReadFromFile(m_flight.FileName, true);
				layer.Name = string.Format("Flight Path Overlay - {0}", Path.GetFileName(m_flight.FileName));
				layer.Type = EVRALIX.LayerType.FLIGHT;

				if (layer.Objects == null || layer.Objects.Count == 0) return;

				List<Polyline3D> plyAll = new List<Polyline3D>();
				foreach (var lyr in layer.Objects)
				{
					if (lyr is Polyline3D)
					{
						Polyline3D ply = lyr as Polyline3D;
						if (ply.PointCount > 2) plyAll.Add(ply);
					}
				}

				layer.FileName = m_flight.FileName;
				m_layers.AddLayer(layer, true, true);
				m_bounds.Check(layer.Bounds);
			}

			if (!m_flight.ShowPath) return;

			// Visibility follows the flight options, so hiding the path there hides the layer too.
			layer.IsVisible = m_flight.ShowPath;
			layer.Draw3D(m_viewer);
		}
		/// <summary>
		/// Label layers are switched into 3-D mode only while they draw, then the viewer's own 3-D
		/// text is drawn on top.
		/// </summary>
		public void DrawTexts()
		{
			for (int i = m_layers.Count - 1; i >= 0; i--)
			{
				object mlayer = m_layers[i];
				if (mlayer is LabelLayer)
				{
					(mlayer as LabelLayer).IsView3D = true;
					(mlayer as LabelLayer).Draw(m_viewer);
					(mlayer as LabelLayer).IsView3D = false;
				}
			}

			m_viewer.DrawText3D();
		}
		public void DrawSelection()
		{
			float z = 0;
			// Only a single picked cell from an EFDC_Layer is lifted, to its surface height plus
			// 30 divided by the vertical exaggeration: height 12 with exaggeration 10 gives z =
			// 15; anything else is drawn at z = 0.
			if (m_selectedLayer is EFDC_Layer && m_selection.Count == 1 && m_selection[0] is EFDC.Cell)
			{
				z = ((EFDC.Cell)m_selection[0]).SelectionHeight + 30f / m_viewer.VerticalExaggeration;
			}
			GL.LineWidth(2f);
			GL.Color3(Color.Black);
			m_selection.Draw(m_viewer, z, false);
		}
		/// <summary>
		/// Animates a blanking slicer through the grid on the UI thread: each step moves one bound
		/// of the listed layers, optionally records a frame, and awaits the delay, stopping early
		/// when the user confirms Escape. Afterwards the AVI is closed and every layer is shown
		/// over its full range again.
		/// </summary>
		public async void AnimateBlanking()
		{
			// updating status
			source = new CancellationTokenSource();

			if (m_blank == null)
			{
				return;
			}

			int k = 0;
			// Index the moving bound travels to, on the I, J or K axis chosen by m_blank.Index (1,
			// 2 or 3).
			int j = m_blank.ToIndex;
			this.Cursor = Cursors.WaitCursor;

			int delay = m_blank.Delay;
			// A delay below one second sets the frame rate to 1000 divided by the delay in whole
			// numbers: 200 ms gives 5, and 300 ms gives 3. A longer delay leaves the frame rate as
			// it was.
			if (delay < 1000) m_blank.frameRate = 1000 / delay;

			// Form the frame image bitmap and video stream
			m_blank.rect = MakeRectangle();

			// The first capture only sets up the stream; frames are appended by
			// MoveBlankingSlicer.
			if (m_blank.ToFile)
			{
				this.bmp = captureBitmap(this.glView, (Rectangle)m_blank.rect);
				aviManager = new AviFile.AviManager(m_blank.FileName, false);
				aviStream = aviManager.AddVideoStream(m_blank.aviCompressed, m_blank.frameRate, this.bmp);
			}

			// Reverse moves the upper bound down from the grid's cell count on that axis to
			// ToIndex: with Index 3, KC = 10 and ToIndex 4 the top layer goes 10, 9, down to 4.
			// Cyclic then runs it back up.
			if (m_blank.Reverse)
			{
				switch (m_blank.Index)
				{
					case 1:
						k = m_model.Grid.IC;
						break;

					case 2:
						k = m_model.Grid.JC;
						break;

					case 3:
						k = m_model.Grid.KC;
						break;
				}

				// Animate first part
				for (int i = k; i >= j; i--)
				{
					if (Utilities.AskToESC("AnimateBlanking1")) break;

					// Move the slicer
					MoveBlankingSlicer(i, true);

					// Sleep for a while
					if (await WaitBlankingFrame(delay, "AnimateBlanking1")) break;
				}

				if (m_blank.Cyclic)
				{
					for (int i = j; i <= k; i++)
					{
						if (Utilities.AskToESC("AnimateBlanking11")) break;

						// Move the slicer
						MoveBlankingSlicer(i, true);

						// Sleep for a while
						if (await WaitBlankingFrame(delay, "AnimateBlanking1")) break;
					}
				}
			}
			else
			{
				switch (m_blank.Index)
				{
					case 1:
					case 2:
						k = 3;
						break;

					case 3:
						k = 1;
						break;
				}

				// Animate first part
				for (int i = k; i <= j; i++)
				{
					if (Utilities.AskToESC("AnimateBlanking2")) break;

					// Move the slicer
					MoveBlankingSlicer(i, false);

					// Sleep for a while
					if (await WaitBlankingFrame(delay, "AnimateBlanking1")) break;
				}

				if (m_blank.Cyclic)
				{
					for (int i = j; i >= k; i--)
					{
						if (Utilities.AskToESC("AnimateBlanking22")) break;

						// Move the slicer
						MoveBlankingSlicer(i, false);

						// Sleep for a while
						if (await WaitBlankingFrame(delay, "AnimateBlanking1")) break;
					}
				}
			}

			// Second part - show the entire model domain again
			if (m_blank.ToFile)
			{
				this.aviManager.Close();
			}

			foreach (EFDC_Layer lyr in m_blank.Layers)
			{
				lyr.I1 = 3;
				lyr.J1 = 3;
				lyr.K1 = 1;
				lyr.I2 = m_model.Grid.IC;
				lyr.J2 = m_model.Grid.JC;
				lyr.K2 = m_model.Grid.KC;
				lyr.Update3D(this.m_viewer, lyr.Time, lyr.TimeIdx);
			}
			glView.Invalidate();
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Moves the blanking slicer of the animated layers and records the frame.
		/// </summary>
		private void MoveBlankingSlicer(int index, bool upper)
		{
			foreach (EFDC_Layer lyr in m_blank.Layers)
			{
				// Moves the upper bound (I2, J2, K2) when slicing down from the top, or the lower
				// bound (I1, J1, K1) otherwise, then rebuilds the layer at its current time.
				switch (m_blank.Index)
				{
					case 1:
						if (upper) lyr.I2 = index; else lyr.I1 = index;
						break;

					case 2:
						if (upper) lyr.J2 = index; else lyr.J1 = index;
						break;

					case 3:
						if (upper) lyr.K2 = index; else lyr.K1 = index;
						break;
				}
				lyr.Update3D(this.m_viewer, lyr.Time, lyr.TimeIdx);
			}

			// Redraw the frames
			glView.Invalidate();
			if (m_blank.ToFile)
			{
				// Capturing goes through GetBitmap, which repaints the GL control synchronously
				// first, so the frame shows the moved bounds.
				this.bmp = captureBitmap(this.glView, (Rectangle)m_blank.rect);
				this.aviStream.AddFrame(this.bmp);
				this.bmp.Dispose();
			}
		}

		/// <summary>
		/// Waits between two blanking frames. Returns true when the user stops the animation.
		/// </summary>
		private async Task<bool> WaitBlankingFrame(int delay, string escKey)
		{
			// Returns at once, without waiting, while the current source is already cancelled.
			if (source.IsCancellationRequested) return false;
			try
			{
				await Task.Delay(delay, source.Token);
			}
			catch (TaskCanceledException)
			{
				// Escape cancels the delay; the user's confirmation stops the animation, and
				// declining replaces the token source so later waits run normally.
				if (EVRALIX.Utilities.AskToESC(escKey)) return true;
				source = new CancellationTokenSource();
			}
			return false;
		}


		/// <summary>
		/// Shows the flight route from the beginning of the flight.
		/// </summary>
		/// <param name="path">The flight path.</param>
		public void ShowFlightDeparture(Polyline3D path)
		{
			// Needs at least two points; the first segment sets the direction.
			if (path == null || path.PointCount < 2) return;
			Point3D p0 = path.Points[0];
			Point3D p1 = path.Points[1];
			double mx = p1.X - p0.X;
			double my = p1.Y - p0.Y;
			int dir;
			// The dominant axis of the first segment picks the side: +X gives 1, -X gives 2, +Y
			// gives 3 and -Y gives 4. A segment of (5, -2) gives 1.
			if (Math.Abs(mx) > Math.Abs(my)) dir = (mx > 0) ? 1 : 2;
			else dir = (my > 0) ? 3 : 4;
			ViewSide(dir);
			glView.Invalidate();
		}

		/// <summary>
		/// Animates the flight path.
		/// </summary>
		public async void AnimateFlight()
		{
			// Needs options, at least one step and a path of two or more points.
			if (m_flight == null || m_flight.Steps < 1 || m_flight.Path == null || m_flight.Path.PointCount < 2) { return; }
			{
				Application.UseWaitCursor = true;
				Cursor = Cursors.WaitCursor;
				// Calculate B-Spline
				m_flight.Path.Type = m_flight.Smooth > 0 ? PolylineType.BSpline : PolylineType.Line;
				// Smoothing above zero makes the path a B-spline; otherwise it stays a polyline.
				m_flight.Path.SmoothingProcess();

				m_flight.rect = MakeRectangle();
				Vector3 up = new Vector3(0, 0, 1);
				// Tangent of the pitch angle: 45 degrees gives 1.
				double pitch = Math.Tan(m_flight.Pitch * Math.PI / 180.0);
				int delay = 100; // msec
				// Steps of 100 give dt = 0.01; the loop runs Steps + 1 frames so that both ends, 0
				// and 1, are visited.
				float dt = 1.0f / m_flight.Steps;

				// Form the frame image bitmap and video stream
				if (m_flight.ToFile)
				{
					this.bmp = captureBitmap(this.glView, (Rectangle)m_flight.rect);
					aviManager = new AviFile.AviManager(m_flight.FileAVI, false);
					aviStream = aviManager.AddVideoStream(m_flight.aviCompressed, m_flight.frameRate, this.bmp);
				}

				for (int i = 0; i <= m_flight.Steps; i++)
				{
					if (Utilities.AskToESC("Flight Path 3DView"))
					{
						break;
					}
					// Calculate the target
					Point3D pnt = m_flight.Path.BSplineVertex(i * dt);
					// Neighbours one step back and ahead, clamped at the ends, give the horizontal
					// heading at this point.
					Point3D pnt1 = (i == 0) ? pnt : m_flight.Path.BSplineVertex((i - 1) * dt);
					Point3D pnt2 = (i == m_flight.Steps) ? pnt : m_flight.Path.BSplineVertex((i + 1) * dt);
					double mx = pnt2.X - pnt1.X;
					double my = pnt2.Y - pnt1.Y;
					// The flight point's height is the vertical drop from the camera to the ground
					// at z = 0.
					double mz = pnt.Z;
					double direction = Math.Sqrt(mx * mx + my * my);

					Vector3 target = this.m_viewer.Transform((float)pnt.X, (float)pnt.Y, (float)pnt.Z);
					// unit heading in view direction
					double tmp = mz / pitch;
					// The heading is scaled to z / tan(pitch) ahead, so the camera on the path
					// looks at a ground point down the pitch angle: at z = 100 and 45 degrees it
					// aims 100 units ahead at z = 0. With no horizontal motion the offset is not
					// scaled.
					if (direction > 0)
					{
						mx = mx / direction * tmp;
						my = my / direction * tmp;
					}

					Vector3 reference = this.m_viewer.Transform((float)(pnt.X + mx), (float)(pnt.Y + my), (float)(pnt.Z - mz));

					// Update viewer
					Matrix4 mvm = Matrix4.LookAt(target, reference, up);
					// The viewer takes this matrix as the camera, placed on the path looking at
					// the ground point.
					this.m_viewer.FlightCam(mvm);

					glView.Invalidate();
					// The capture repaints synchronously, so each recorded frame shows the camera
					// just set.
					if (m_flight.ToFile)
					{
						this.bmp = captureBitmap(this.glView, (Rectangle)m_flight.rect);
						aviStream.AddFrame(this.bmp);
						this.bmp.Dispose();
					}

					// Sleep for a while
					await Task.Delay(delay);
				}

				// done
				if (m_flight.ToFile)
				{
					// The AVI is closed whether the flight ran to the end or was stopped with
					// Escape.
					aviManager.Close();
				}
				this.Cursor = Cursors.Default;
				Application.UseWaitCursor = false;
			}
		}

        #endregion

        #region Event Handlers

        /// <summary>
        /// Starts dragging the cell-info label from the pressed point.
        /// </summary>
        private void CellInfo_MouseDown(object sender, MouseEventArgs e)
		{
			m_MoveCellInfo = true;
			m_oldX = e.X;
			m_oldY = e.Y;
		}

		private void cell_info_MouseMove(object sender, MouseEventArgs e)
		{
			if (m_MoveCellInfo)
			{
				lblCellInfo = (Label)sender;
				// Moves the label by the mouse travel since the press: pressed at (10, 5) and now
				// at (14, 3), it moves 4 right and 2 up.
				lblCellInfo.Location = new Point(lblCellInfo.Location.X - (m_oldX - e.X),
					lblCellInfo.Location.Y - (m_oldY - e.Y));
			}
		}

		private void cell_info_MouseUp(object sender, MouseEventArgs e)
		{
			m_MoveCellInfo = false;
		}
        /// <summary>
        /// Adds the layer on top, refreshes the manager and the layer control, and returns the new
        /// layer count.
        /// </summary>
        public int AddLayer(object layer)
        {
            m_layers.AddLayer(layer, true, true);
            m_layers.RefreshData(null);

            lcViewer.Layers = m_layers;

            return m_layers.Count;
        }
        /// <summary>
        /// Handler for the layer manager's update event: rebinds the layer list and repaints.
        /// </summary>
        private void m_layers_OnUpdateLayerControl(object sender, EventArgs e)
        {
            lcViewer.Layers = m_layers;
            glView.Invalidate();
        }
        /// <summary>
        /// Opens the Add Layer dialog at the current time in days; the legend is refreshed only
        /// when it is confirmed.
        /// </summary>
        private void menuItem12_Click(object sender, EventArgs e)
		{
			double time = timeControl1.GetTime(m_model.Timing.DateBase);
			frmViewOpt frm = new frmViewOpt(this, m_manager, time,
				m_model, lcViewer, m_layers, false, true);
			frm.Text = "Add Layer";
			frm.Icon = Icon;
			frm.SetLayerControls();
			Utilities.SetControlCenter(this, frm);
			if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
			{
				m_legend.Refresh(m_model, m_layers, timeControl1.ToString(), m_viewer);
			}
		}
       
        /// <summary>
        /// Same dialog as adding a layer, opened in edit mode for the layer control's selection.
        /// </summary>
        public void EditLayer_Click(object sender, EventArgs e)
        {
			double time = timeControl1.GetTime(m_model.Timing.DateBase);
			frmViewOpt frm = new frmViewOpt(this, m_manager, time, 
				m_model, lcViewer, m_layers, false, true);
            frm.Text = "Edit Layer";
            frm.Icon = Icon;
            frm.EditLayer_Click();
			Utilities.SetControlCenter(this, frm);
			if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
			{
				m_legend.Refresh(m_model, m_layers, timeControl1.ToString(), m_viewer);
			}
        }

        #endregion
        #region methods
        /// <summary>
        /// Finds the result index and record time a layer should show at the given time. Fixed-time
        /// or hidden layers keep index 0 and the model start time. Prop-wash and ship-track layers
        /// use their own times and get index -1 when switched off; other layers use the model's
        /// times with a tolerance of 1.0.
        /// </summary>
        public void GetLayerTimes(EFDC_Layer layer, double time, out int timeIdx, out double curTime)
		{
			TimeComparer tc = new TimeComparer(1);
			timeIdx = 0;
			curTime = m_model.Timing.TBEGIN;
			if (layer.FixedTime) return;
			if (!layer.IsVisible) return;

			// get layer time series
			double[] lyr_times = m_model.GetTimes(layer.Parameter.ID, time, out timeIdx, false, diag, layer.ClassOption);
			if (lyr_times != null)
			{
				if (!double.IsNaN((float)time))
				{
					if (layer is PropWashMeshLayer || layer is ShipTrackLayer)
					{
						if (layer is PropWashMeshLayer)
						{
							(layer as PropWashMeshLayer).GetTimes(layer.ClassOption, false);
							lyr_times = layer.Times;
						}
						else if (layer is ShipTrackLayer)
						{
							(layer as ShipTrackLayer).GetTimes(layer.ClassOption, false);
							lyr_times = layer.Times;
						}

						// move outside
						bool off = (lyr_times != null && lyr_times.Length > 0 && (time < lyr_times[0] || time > lyr_times[lyr_times.Length-1]));
						if (!off && layer is PropWashMeshLayer)
						{
							var s = m_model.PropWash.GetShip(layer.ClassOption, true);
							off = s.IsPowerOn(time);
						}

						if (off)
						{
							timeIdx = -1;
							curTime = m_model.Timing.TBEGIN;
						}
						else
						{
							timeIdx = m_model.Results.FindTime2(lyr_times, time);
						}
					}
					else
					{
						timeIdx = m_model.Results.FindTime(lyr_times, time, 1.0);
					}
				}
			}
			if (lyr_times != null)
			{
                // no data before LPT is deployed
                if (layer is LPTLayer && time < m_model.LPTModule.DrifterBeg)
                {
                    // An LPT layer has no data before drifters are released, so earlier times use
                    // the first record.
                    timeIdx = 0;
                }

                // The record time is taken only for an index inside the series; index -1 keeps the
                // model start time.
                if (Utilities.IsBetween(timeIdx, 0, lyr_times.Length))
                {
					curTime = lyr_times[timeIdx];
				}
			}
			else
			{
				curTime = m_model.Timing.TBEGIN;
				timeIdx = 0;
			}
			if (timeIdx != 0 && tc.Equals(layer.Time, time)) return;
		}

		/// <summary>
		/// Reloads a visible, time-varying layer of the listed types at the index and record time
		/// from GetLayerTimes, then rebuilds it, refreshes the manager and syncs its color bar with
		/// its ramp.
		/// </summary>
		private void Update_EE_Layer(EFDC_Layer lyr, double time, bool isAnimate = false)
		{
			if (lyr.FixedTime) return;
			if (lyr.FixedTime || !lyr.IsVisible) return;

			// update layer
			int timeIdx = 0;
			double curTime = m_model.Timing.TBEGIN;
			if (lyr is EE_Surface || lyr is EE_Vector2D || lyr is LPTLayer || lyr is EE_Layer3D
				|| lyr is GridLayer || lyr is PropWashMeshLayer || lyr is ShipTrackLayer)
			{
				GetLayerTimes(lyr, time, out timeIdx, out curTime);
				if (lyr.Level == null) lyr.Level = 0;
				// The layer goes by ref, so this call can replace the local reference; the rebuild
				// and color bar update below use what it leaves.
				EFDC_Layers.ChangeViewOptions3D(m_viewer,
					lyr.ID,
					lyr.Model,
					lyr.Parameter.ID,
					curTime,
					timeIdx,
					lyr.LayerOption,
					lyr.Level,
					ref lyr,
					lyr.ClassOption,
					lyr.StationId,
					lyr.BlockTimeId,
					lyr.ToxicOption,
					lyr.WQOption,
					lyr.DOCutoff,
					lyr.TimeOption,
					lyr.TimeLen,
					diag,
					false,
					isAnimate);
				lyr.ReDraw();
				m_manager.RefreshData();
				if (lyr.ColorBar != null) lyr.ColorBar.ColorRamp = lyr.ColorRamp;
			}
		}

		/// <summary>
		/// Collects the volume, grid and 3-D vector layers, the ones the blanking animation can
		/// slice.
		/// </summary>
		public List<EFDC_Layer> GetAnimatableLayers()
		{
			List<EFDC_Layer> m_layers3d = new List<EFDC_Layer>();

			for (int i = 0; i < m_layers.Count; i++)
			{
				object layer = m_layers[i];
				if(layer is EE_Volume || layer is GridLayer || layer is EE_Vector3D)
				{
					m_layers3d.Add((EFDC_Layer)layer); // add 3D & timeserise layers
				}
			}
			return m_layers3d;
		}
		/// <summary>
		/// Creates the fixed layers in order: water surface, bottom surface, hidden mask and hidden
		/// grid, each numbered after the current layer count.
		/// </summary>
		private void InitializeFixedLayers()
		{
			if (m_manager.ActiveModel != null)
			{
				EFDC.Model model = (EFDC.Model)m_manager.ActiveModel;
				EFDC.Grid grid = model.Grid;

                // Viewer bounds come from the grid's full X, Y and Z extent.
                m_viewer.SetBounds(grid.Xmin, grid.Xmax, grid.Ymin, grid.Ymax, grid.Zmin, grid.Zmax);

				// water surface
				Init_EE_Layers3d(model);


				// Layer Bottom Surface 3D
				Init_EE_Layers2dOverlay(model);

				// mask
				Init_EE_Layers_Mask(model);

				// grid
				Init_EE_Layers_Grid(model);
			}
		}

		/// <summary>
		/// Grid layer shown as water and bed columns; it starts hidden, and under the main form its
		/// plot requests go to the grid elevation-volume plot.
		/// </summary>
		private void Init_EE_Layers_Grid(EFDC.Model model)
		{
			GridLayer lyr = new GridLayer(m_layers.Count + 1, model, true);
			lyr.ViewType = GridView.WaterBedColumn;
			lyr.SetData3D(m_viewer, null, null);
			lyr.Parameter = model.GetParameter(Parameters.Grid);
			lyr.Group = lyr.Parameter.Group;
			lyr.FixedLayer = true;
			lyr.Name = lyr.Parameter.Name;
			lyr.LayerOption = 0;
			lyr.FixedTime = false;
			lyr.TimeIdx = 0;
			lyr.ID = m_layers.Count;
			lyr.OnModifyData += new EventHandler<EventArgs>(EditLayer_Click);
			lyr.OnViewExtent += new EventHandler<EventArgs>(Layer_ViewExtent);

			lyr.IsVisible = false;

			// PlotCurve
			if (m_parent is frmMain)
			{
				lyr.OnPlotCurves += (m_parent as frmMain).PlotGridElevationVolume_Click;
			}
			AddLayer(lyr);
		}

		/// <summary>
		/// Bottom surface built from the grid's bottom elevations, labelled with the total shear
		/// parameter and shaded by bottom gradient, filled from the front and drawn as lines from
		/// the back.
		/// </summary>
		private void Init_EE_Layers2dOverlay(EFDC.Model model)
		{
			int new_lay_id = m_layers.Count + 1;
			EFDC.Parameter.Parameter param = model.GetParameter(EFDC.Parameters.ShearTot);
			float[] bottom = model.Grid.BottomElevation;

			EFDC.EE_Surface lyr =
				new EE_Surface(new_lay_id, model, param, bottom, true, EFDC.Parameter.View3DType.BottomGradient);
			lyr.Update3D(m_viewer, 0, 0);
			lyr.IsView3D = true;
			lyr.Parameter = param;
			lyr.Name = param.Desc;
			lyr.FixedLayer = true;
			lyr.LayerOption = 0;
			lyr.TimeIdx = 0;
			lyr.ID = new_lay_id;
			lyr.FrontMode = PolygonMode.Fill;
			lyr.BackMode = PolygonMode.Line;
			lyr.WireFrame = false;
			lyr.CullFace = false;
			lyr.OnModifyData += new EventHandler<EventArgs>(EditLayer_Click);
			lyr.OnViewExtent += new EventHandler<EventArgs>(Layer_ViewExtent);
			AddLayer(lyr);
		}

		/// <summary>
		/// Semi-transparent water surface built from the initial depths, filled on both sides.
		/// </summary>
		private void Init_EE_Layers3d(EFDC.Model model)
		{
			// Water surface 
			int new_lay_id = m_layers.Count + 1;

			// water color
			Color wc = Color.FromArgb(127, 0, 250, 255);
			OneColorScheme wcr = new OneColorScheme(wc);
			wcr.Type = ColorFillStyle.SINGLECOLOR;
			wcr.SingleColor = wc;
			wcr.Opacity = 50;

			EFDC.Parameter.Parameter param = model.GetParameter(EFDC.Parameters.WaterDepth);

			float[] bottom = model.Grid.WaterDepth;
			float[] bathym = model.Grid.BottomElevation;
			float[] surface = new float[model.Grid.LC];
			for (int i = 0; i < model.Grid.LC; i++)
			{
				// Dry cells, whose depth is not above HOFF, become NaN: with a bottom at -5 and
				// depth 3 the surface is at -2, while a depth below HOFF leaves a gap.
				surface[i] = (bottom[i] > model.HOFF) ? bathym[i] + bottom[i] : float.NaN;
			}

			EFDC.EE_Surface lyr =
				new EE_Surface(new_lay_id, model, param, null, true, EFDC.Parameter.View3DType.SurfaceShade);
			lyr.UpdateData3D(surface, wcr);
			lyr.Update3D(m_viewer, 0, 0);
			lyr.IsView3D = true;
			lyr.FrontMode = PolygonMode.Fill;
			lyr.BackMode = PolygonMode.Fill;
			lyr.Parameter = param;
			lyr.Name = param.Desc;
			lyr.FixedLayer = true;
			lyr.LayerOption = 0;
			lyr.FixedTime = false;
			lyr.TimeIdx = 0;
			lyr.ID = new_lay_id;
			lyr.OnModifyData += new EventHandler<EventArgs>(EditLayer_Click);
			lyr.OnViewExtent += new EventHandler<EventArgs>(Layer_ViewExtent);
			AddLayer(lyr);
		}

		private void Init_EE_Layers_Mask(EFDC.Model model)
		{
            int new_lay_id = m_layers.Count + 1;
            MaskLayer lyr = new MaskLayer(new_lay_id, model, true); 
            lyr.Parameter = model.GetParameter(Parameters.GridMask);
            // Covers every cell index range, from 0 to int.MaxValue on each axis.
            lyr.SetDataMask(m_viewer, null, null, 0, int.MaxValue, 0, int.MaxValue, 0, int.MaxValue);
            lyr.FixedLayer = true; 
            lyr.Name = lyr.Parameter.Name;
            lyr.FixedTime = true; 
            lyr.TimeIdx = 0; lyr.ID = new_lay_id;
            lyr.OnModifyData += new EventHandler<EventArgs>(EditLayer_Click);
            lyr.OnViewExtent += new EventHandler<EventArgs>(Layer_ViewExtent);
            lyr.IsVisible = false;
            AddLayer(lyr);
		}
		/// <summary>
		/// Removes every EFDC_Layer of the given model, walking backward so removals do not shift
		/// the indices still to be visited. The form closes when no EFDC_Layer from another model
		/// remains.
		/// </summary>
		public void CloseModel(EFDC.Model model)
		{
			bool flag = true;
			for (int i = m_layers.Count - 1; i >= 0; i--)
			{
				if (m_layers[i] is EFDC_Layer)
				{
					if (((EFDC_Layer)m_layers[i]).Model == model)
					{
						m_layers.RemoveAt(i);
					}
					else
					{
						flag = false;
					}
				}
			}
			if (flag)
			{
				this.Close();
			}
		}

		/// <summary>
		/// Lowers a DEM to the model bottom through the layer's SinkDEM and repaints only when it
		/// reports a change.
		/// </summary>
		public void SinkDEM(object sender, EventArgs e)
		{
			EFDC.Model model = (EFDC.Model)m_manager.ActiveModel;
			if (model == null || !(sender is DemLayer)) return;
			if ((sender as DemLayer).SinkDEM(model.GetBottom))
			{
				glView.Invalidate();
			}
		}
		/// <summary>
		/// Cuts the given screen rectangle out of the exported view image, offset by the control's
		/// screen position less the rectangle corner; with MakeRectangle's earlier numbers the
		/// image lands at (2, 4).
		/// </summary>
		private Bitmap captureBitmap(Control a, Rectangle thisForm)
		{
			Bitmap bmp = new Bitmap(thisForm.Width, thisForm.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			Graphics gfx = Graphics.FromImage(bmp);

			Bitmap big = this.GetBitmap();
			Point loc = WinCapture.PointToCurrentScreen(a, Point.Empty);
			gfx.DrawImage(big, new Point(loc.X - thisForm.X, loc.Y - thisForm.Y));
			gfx.Dispose();
			big.Dispose();
			return bmp;
		}
		#region CaptureGLControl

		/// <summary>Captures the GLControl back buffered image and returns it as a Bitmap</summary>
		/// <returns>Returns a Bitmap of the GLControl buffer</returns>
		private Bitmap CaptureGLControl()
		{
			//Make sure we are really sync'd up
			glView.Invalidate();
			// Invalidate, Update and Refresh force a finished paint before the pixels are read.
			glView.Update();
			glView.Refresh();

			//Make sure we have a context
			if (GraphicsContext.CurrentContext == null)
				throw new GraphicsContextMissingException();

			int OpenGLWidth = glView.ClientSize.Width;
			int OpenGLHeight = glView.ClientSize.Height;

			Bitmap OpenGLBitmap = new Bitmap(OpenGLWidth, OpenGLHeight);
			System.Drawing.Imaging.BitmapData BitmapData = OpenGLBitmap.LockBits(
				glView.ClientRectangle,
				System.Drawing.Imaging.ImageLockMode.WriteOnly,
				System.Drawing.Imaging.PixelFormat.Format24bppRgb);

			// GL reads pixels in BGR order into the 24-bit bitmap; rows come bottom-up, so the
			// image is flipped vertically below.
			GL.ReadPixels(0, 0, OpenGLWidth, OpenGLHeight,
				OpenTK.Graphics.OpenGL.PixelFormat.Bgr,
				PixelType.UnsignedByte, BitmapData.Scan0
				);

			OpenGLBitmap.UnlockBits(BitmapData);
			OpenGLBitmap.RotateFlip(System.Drawing.RotateFlipType.Rotate180FlipX);

			return OpenGLBitmap;
		}
		#endregion
		/// <summary>
		/// This function hides or shows the animated layers. 
		/// It is used when exporting the animation files.
		/// </summary>
		public void AVILayerIsVisible(ref bool[] IsVisible)
		{
			// A null array is allocated and filled with each layer's current visibility, returning
			// without a redraw. A filled array restores visibility in layer order and repaints at
			// once, so it must hold one entry per layer.
			int i = 0;
			if (IsVisible == null)
			{
				// store is visible property
				IsVisible = new bool[m_layers.Count];
				foreach (Layer lyr in m_layers)
				{
					IsVisible[i] = lyr.IsVisible;
					i++;
				}
				return;
			}
			else
			{
				foreach (Layer lyr in m_layers)
				{
					lyr.IsVisible = IsVisible[i];
					i++;
				}
			}
			glView.Invalidate();
			glView.Update();
			glView.Refresh();
		}

		/// <summary>
		/// This function is manage the layers display when InitStart is equal to 1.
		/// </summary>
		/// <param name="iFrame"> Frame number </param>
		/// <param name="opts"> AVI options </param>
		public void AVIInitFrame(int iFrame, AviOptions opts)
		{
			// Fires once, on frame FrameRate × InitStart + 1, such as frame 21 for 10 frames per
			// second and 2 seconds, hiding the grid, label or tile layers the options name.
			if (iFrame == opts.FrameRate * opts.InitStart + 1)
			{
				foreach (Layer lyr in m_layers)
				{
					if (lyr is GridLayer && opts.InitShowGrid)
					{
						lyr.IsVisible = false;
					}
					else if (lyr is LabelLayer && opts.InitShowLabel)
					{
						lyr.IsVisible = false;
					}
					else if (opts.InitShowBackground)
					{
						if (lyr is TileLayer || lyr.Type == LayerType.TILELAYER)
						{
							lyr.IsVisible = false;
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns an exported Bitmap image of the current view.
		/// </summary>
		public virtual Bitmap GetBitmap(bool border=false)
		{
			// Builds the export image: the GL pixels with the legend and visible time frames
			// painted in at their locations, optionally placed into a print of the whole window.
			Bitmap pic;
			Bitmap bmp = CaptureGLControl();
			Graphics gfx2 = Graphics.FromImage(bmp);
			if (m_legend != null && m_legend.Visible)
			{
				Bitmap xk = WinCapture.PrintWindow(m_legend.Handle, 0, 0);
				gfx2.DrawImage(xk, m_legend.Location);
				xk.Dispose();
			}

			// Capture frames
			foreach (TimeFrame t in m_frames)
			{
				if (t.Visible)
				{
					Bitmap uk = WinCapture.PrintWindow(t.Handle, 0, 0);
					gfx2.DrawImage(uk, t.Location);
					uk.Dispose();
				}
			}

			if (border)
			{
				pic = WinCapture.PrintWindow(this.Handle, 0, 0);
				gfx2 = Graphics.FromImage(pic);
				// Centred across, and three quarters down the height difference: an 800 by 640
				// window with a 784 by 541 view places it at (8, 74).
				gfx2.DrawImage(bmp, new System.Drawing.PointF((pic.Width - bmp.Width) / 2, (pic.Height - bmp.Height) * 3 / 4));
			}
			else
			{
				pic = bmp;
			}
			return pic;
		}
		/// <summary>
		/// Saves the part of the screen chosen in the export dialog as an image file.
		/// </summary>
		private void exportToolStripMenuItem_Click(object sender, EventArgs e)
		{
			using (frmAVIExport frm = new frmAVIExport(this, glView, m_model, timeControl1.TimeArray, false, 0, 0))
			{
				Utilities.SetControlCenter(this, frm);
				if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
				{
					this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
					Thread.Sleep(250);
					FileFormats.ImageLib.SaveBitmap(captureBitmap(glView, frm.Rect), frm.ExportFile);
					this.Cursor = Cursors.Default;
                    TrackLogs.InsertCode(8007, "");
				}
			}
		}

		/// <summary>
		/// Saves the GL control's outer rectangle straight to the given file without a dialog.
		/// </summary>
		public void AutoExport(string exportfile)
        {
			Rect r0 = this.MakeRectangle();
			FileFormats.ImageLib.SaveBitmap(captureBitmap(glView, (Rectangle)r0), exportfile);
        }
		/// <summary>
		/// Names the export after the first visible LPT, habitat or surface layer in stack order,
		/// using a fixed name when none is visible.
		/// </summary>
		public string GetExportFileName()
		{
			for (int i = 0; i < m_layers.Count; i++)
			{
				if (m_layers[i] is LPTLayer)
				{
					LPTLayer lyr = m_layers[i] as LPTLayer;
					if (lyr.IsVisible)
					{
						return "eff_conc_" + lyr.Parameter.Name;
					}
				}
				else if (m_layers[i] is HabitatLayer)
				{
					HabitatLayer lyr = m_layers[i] as HabitatLayer;
					if (lyr.IsVisible)
					{
						return "epa_hab_" + lyr.Name;
					}
				}
				else if (m_layers[i] is EE_Surface)
				{
					EE_Surface lyr = m_layers[i] as EE_Surface;
					if (lyr.IsVisible)
					{
						return "eff_surf_" + lyr.Parameter.ID.ToString();
					}
				}
			}
			return "C2EM_VIEW";
		}

		public void ExportAVI_Event(object sender, EventArgs e)
		{
			MessageBox.Show("Animation!");
		}
		public void ExportBitmap_Event(object sender, EventArgs e)
		{
			exportToolStripMenuItem_Click(null, null);
		}
		/// <summary>
		/// Opens the DEM generation dialog for the model.
		/// </summary>
		public void ExportDEM_Event(object sender, EventArgs e)
		{
			using (frmGenerateDEM frm = new frmGenerateDEM(m_model))
			{
				if (frm.ShowDialog(this) == DialogResult.OK)
				{
					this.Cursor = Cursors.Default;
				}
			}
		}
		public void Save3DLayout_Event(object sender, EventArgs e)
		{
			ShowLayoutSettings("3D View files (*.3dv) | *.3dv", false);
		}
		public void Load3DLayout_Event(object sender, EventArgs e)
		{
			ShowLayoutSettings("3D View files (*.3dv) | *.3dv", true);
		}
        /// <summary>
        /// BeginInvoke queues the dialog on the message loop, so this method returns and logs the
        /// usage code before the dialog opens.
        /// </summary>
        public void ShowLayoutSettings(string filter, bool loadSettings)
        {
            frmSaveLoadSettings frm = new frmSaveLoadSettings(this, filter, loadSettings);
            Utilities.SetControlCenter(this, frm);
            this.BeginInvoke(new Action(() =>
            {
                frm.ShowDialog(this);
            }));
            if (loadSettings)
            {
                TrackLogs.InsertCode(25001, "");
            }
            else
            {
                TrackLogs.InsertCode(25002, "");
            }
        }

        /// <summary>
        /// Type 1 writes window, legend, cell-info, viewer and time-frame settings; type 2 writes
        /// the layer display and the layers; type 3 writes both. The time array and lighting are
        /// written for every type.
        /// </summary>
        public void WriteIniFile(StreamWriter fo, string Section, int type = 3)
        {
            fo.WriteLine("[{0}]", Section);

            if (type == 3 || type == 1)
            {
                IniWriter.WriteControl(fo, string.Empty, this);

                fo.WriteLine("WindowState={0:D}", (int)this.WindowState);
                IniWriter.WriteControl(fo, "LayerControl", lcViewer);
            }
            if (type == 3 || type == 2)
            {
                IniWriter.WriteControl(fo, "ViewerDisplay", lcViewer);
                fo.WriteLine("LayerCount={0:D}", m_layers.Count);
            }
            if (type == 3 || type == 1)
            {
                IniWriter.WriteControl(fo, "Legend", m_legend);
                fo.WriteLine("TimeFrameCount={0:D}", m_frames.Count);

                IniWriter.WriteControl(fo, "CellInfo", lblCellInfo);
                // Line breaks in the label become a marker so the text fits on one INI line;
                // ReadIniFile turns them back.
                fo.WriteLine("CellInfoLabel={0}", lblCellInfo.Text.Replace("\r\n", "_!@#$%_"));

                if (m_viewer != null) m_viewer.WriteIniFile(fo, Section);
            }

            if (type == 3 || type == 2)
            {
                lcViewer.Layers.WriteIniFile(fo, Section);
            }

            // time frames
            if (type == 3 || type == 1)
            {
                for (int i = 0; i < m_frames.Count; i++)
                {
                    m_frames[i].WriteIniFile(fo, Section + string.Format("_Frame{0:D}", i + 1));
                    IniWriter.WriteControl(fo, "", m_frames[i]);
                }
            }
            timeControl1.TimeArray.WriteIniFile(fo, string.Format("{0}_Time", Section));

            // light
            fo.WriteLine("[{0}_Light]", Section);
            // Lighting is shared state, so it is saved in its own section for the whole view.
            fo.WriteLine("Ambient={0}", EVRALIX.Light.Ambient);
            fo.WriteLine("Diffuse={0}", EVRALIX.Light.Diffuse);
            fo.WriteLine("GlobalAmbient={0}", EVRALIX.Light.GlobalAmbient);
            fo.WriteLine("LightOn={0}", EVRALIX.Light.LightOn);
            fo.WriteLine("Position={0}", EVRALIX.Light.Position);
            fo.WriteLine("Specular={0}", EVRALIX.Light.Specular);
        }
        /// <summary>
        /// Restores in order: window, layer control, viewer then its view, legend, time frames,
        /// cell-info label and time array, then redraws and pulls the floating controls back inside
        /// the view.
        /// </summary>
        public void ReadIniFile(IniFile fi, string section, bool isLocation=true, bool isShow=true)
        {
            string key = "";
            // form setting
            key = "this";
            fi.ReadControl(this, section, key + ".Location", isLocation, isShow);
            this.WindowState = (System.Windows.Forms.FormWindowState)fi.ReadInteger(section, key + ".WindowState", 0);
            this.Invalidate();

            // layer control
            key = "LayerControl";
            fi.ReadControl(lcViewer, section, key + ".Location", true, true);

            // 3d view settings
            m_viewer.ReadIniFile(fi, section);
            // The view is reset straight after reading, so restored camera settings fit the
            // current GL size.
            m_viewer.SetView(glView.ClientRectangle);

            // legend
            key = "Legend";
            fi.ReadControl(m_legend, section, key + ".Location", true, true);
            m_legend.ReadIniFile(fi, section, key);
            if (m_legend.Visible)
            {
                m_legend.Refresh(m_model, m_layers, timeControl1.ToString(), m_viewer);
                m_legend.Invalidate();
            }

            // time frames
            ReadTimeFrames(fi, section);

            key = "CellInfo";
            fi.ReadControl(lblCellInfo, section, key + ".Location", true, true);
            string ss = fi.ReadString(section, key + ".CellInfoLabel", "").ToString();
            lblCellInfo.Text = ss.Replace("_!@#$%_", "\r\n");
            // A visible label with no stored text is hidden instead.
            if (lblCellInfo.Visible)
            {
                if (!string.IsNullOrEmpty(lblCellInfo.Text))
                {
                    lblCellInfo.Invalidate();
                }
                else
                {
                    lblCellInfo.Visible = false;
                }
            }
            // time
            timeControl1.TimeArray.ReadIniFile(fi, string.Format("{0}_Time", section), "");
            this.ReDraw();
            LocationCheck();
        }

        private void LocationCheck()
        {
            LocationCheck(lcViewer);
            LocationCheck(m_legend);
            LocationCheck(lblCellInfo);
        }

        /// <summary>
        /// This function is read time fram settings.
        /// </summary>
        /// <param name="fi">Model Settings File</param>
        private void ReadTimeFrames(IniFile fi, string Section)
        {
            // Replaces the time frames with those stored in the section; a count of 0 leaves the
            // existing frames. Each frame reads its settings, is linked to its boundary, wind or
            // atmosphere data source and placed. All frames are then moved to the current time,
            // and an exception is written to diag.
            try
            {
                // get time frames
                int nFrames = fi.ReadInteger(Section, "TimeFrameCount", 0);
                if (nFrames == 0) return;
                // Old frames are removed from the GL control before the list is cleared, so they
                // do not stay on screen.
                foreach (TimeFrame tf in m_frames)
                {
                    glView.Controls.Remove(tf);
                }

                m_frames.Clear();

                for (int i = 0; i < nFrames; i++)
                {
                    TimeFrame frame = new TimeFrame(m_model, 0.0f);

                    string name = string.Format("_Frame{0:D}", i + 1);
                    string key = Section + name;
                    frame.ReadIniFile(fi, key, "");
                    if (frame.SourceID != -1)
                    {
						EFDC.BoundaryType bct;
						EFDC.WindDataSeries wds;
						EFDC.AtmosphericDataSeries ads;
						switch (frame.Type)
						{
							case FrameType.TimeSeries:
							case FrameType.OpenBCTS:
								bct = (EFDC.BoundaryType)frame.SourceType;
								if (bct == EFDC.BoundaryType.South ||
									bct == EFDC.BoundaryType.East ||
									bct == EFDC.BoundaryType.West ||
									bct == EFDC.BoundaryType.North)
								{
									// Boundary groups match the frame by ID; PrimaryId is 1-based,
									// so 3 picks series index 2, and an out-of-range PrimaryId
									// leaves the frame without data.
									foreach (EFDC.BoundaryGroup bcg in m_model.BcGroupLevel)
									{
										if (bcg.ID != frame.SourceID) continue;
										frame.Source = bcg;
										if (string.IsNullOrEmpty(frame.ID)) frame.ID = bcg.Name;
										if (bcg.PrimaryId > 0 && bcg.PrimaryId - 1 < m_model.NPSER)
										{
											frame.AssignData(m_model.PSER[bcg.PrimaryId - 1]);
										}
										else
										{
											frame.AssignData(null);
										}
										break;
									}
								}
								else if (bct == EFDC.BoundaryType.Flow)
								{
									foreach (EFDC.BoundaryGroup bcg in m_model.BcGroupFlow)
									{
										if (bcg.ID != frame.SourceID) continue;
										frame.Source = bcg;
										if (string.IsNullOrEmpty(frame.ID)) frame.ID = bcg.Name;
										if (bcg.PrimaryId > 0 && bcg.PrimaryId - 1 < m_model.NQSER)
										{
											frame.AssignData(m_model.QSER[bcg.PrimaryId - 1]);
										}
										else
										{
											frame.AssignData(null);
										}
										break;
									}
								}
								else if (bct == EFDC.BoundaryType.WR)
								{
									foreach (EFDC.BoundaryGroup bcg in m_model.BcGroupWR)
									{
										if (bcg.ID != frame.SourceID) continue;
										if (bcg.PrimaryId > 0 && bcg.PrimaryId - 1 < m_model.NQWRSR)
										{
											frame.Source = bcg;
											if (string.IsNullOrEmpty(frame.ID)) frame.ID = bcg.Name;
											if (bcg.PrimaryId > 0 && bcg.PrimaryId - 1 < m_model.NQWRSR)
											{
												frame.AssignData(m_model.QWRSR[bcg.PrimaryId - 1]);
											}
											else
											{
												frame.AssignData(null);
											}
											break;
										}
									}
								}
								else if (bct == EFDC.BoundaryType.Struct)
								{
									foreach (EFDC.BoundaryGroup bcg in m_model.BcGroupStruct)
									{
										if (bcg.ID != frame.SourceID) continue;
										frame.Source = bcg;
										if (string.IsNullOrEmpty(frame.ID)) frame.ID = bcg.Name;
										if (bcg.PrimaryId > 0 && bcg.PrimaryId - 1 < m_model.STRSER.Count)
										{
											frame.AssignData(m_model.STRSER[bcg.PrimaryId - 1]);
										}
										else
										{
											frame.AssignData(null);
										}
										break;
									}
								}
								else if (bct == EFDC.BoundaryType.JetPlume)
								{
									foreach (EFDC.BoundaryGroup bcg in m_model.BcGroupJet)
									{
										if (bcg.ID != frame.SourceID) continue;
										frame.Source = bcg;
										if (string.IsNullOrEmpty(frame.ID)) frame.ID = bcg.Name;
										// A jet-plume group takes its data from the
										// withdrawal-return series when the index fits there,
										// otherwise from the flow series.
										if (bcg.PrimaryId != -1 && bcg.PrimaryId - 1 < m_model.QWRSR.Count && m_model.QWRSR.Count > 0)
										{
											frame.AssignData(m_model.QWRSR[bcg.PrimaryId - 1]);
										}
										else if (bcg.PrimaryId != -1 && bcg.PrimaryId - 1 < m_model.QSER.Count && m_model.QSER.Count > 0)
										{
											frame.AssignData(m_model.QSER[bcg.PrimaryId - 1]);
										}
										break;
									}
								}
								break;

							case FrameType.WindVector:
								// Wind and atmosphere frames index their series directly by
								// SourceID.
								wds = m_model.WindModule.WSER[frame.SourceID];
								frame.Source = wds;
								if (string.IsNullOrEmpty(frame.ID)) frame.ID = wds.Name;
								frame.AssignData(wds);
								break;

							case FrameType.ATM:
								ads = m_model.AtmModule.ASER[frame.SourceID];
								frame.Source = ads;
								if (string.IsNullOrEmpty(frame.ID)) frame.ID = ads.Name;
								frame.ATM = frame.SourceType;
								frame.AssignData(ads);
								break;

							default:
								break;
						}
					}

					fi.ReadControl(frame, key, "Location", true, true);
                    m_frames.Add(frame);
                }

                // update time
                EFDC.Model gotModel = (EFDC.Model)m_manager.ActiveModel;
                // Current time in days after the base date, passed to UpdateTimeFrames to move
                // every restored frame to it.
                double time = timeControl1.GetTime(m_model.Timing.DateBase);
                UpdateTimeFrames(true, time);
            }
            catch (Exception e)
            {
                this.diag.Text = "Exception occurred! " + e.Message;
            }
        }

        public override string ToString()
		{
			return "3D View";
		}
		#endregion

		/// <summary>
		/// Stops the rotation timer so it does not tick after the window closes.
		/// </summary>
		private void FrmEEView_FormClosed(object sender, FormClosedEventArgs e)
		{
			m_timer.Stop();
		}
		/// <summary>
		/// Makes this view's GL context current on activation and refits the view, since another
		/// view may have been current.
		/// </summary>
		private void frmEEView_Activated(object sender, EventArgs e)
		{
			glView.MakeCurrent();
			m_viewer.SetView(glView.ClientRectangle);
		}

		#region other
		/// <summary>
		/// Disposes the designer's components container, which owns timer2.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout: glView fills the content panel behind the time control, cell-info label
		/// and layer control; glView's events go to the handlers above, and timer2 ticks into
		/// ReDraw_Click.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			EVRALIX.Bounds bounds1 = new EVRALIX.Bounds();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmView3D));
			this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
			this.timeControl1 = new EVRALIX.TimeControl();
			this.lblCellInfo = new System.Windows.Forms.Label();
			this.lcViewer = new EVRALIX.LayerControl();
			this.glView = new OpenTK.GLControl();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.timer2 = new System.Windows.Forms.Timer(this.components);
			this.toolStripContainer1.ContentPanel.SuspendLayout();
			this.toolStripContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStripContainer1
			// 
			this.toolStripContainer1.ContentPanel.Controls.Add(this.timeControl1);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.lblCellInfo);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.lcViewer);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.glView);
			this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(784, 541);
			this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
			this.toolStripContainer1.Name = "toolStripContainer1";
			this.toolStripContainer1.Size = new System.Drawing.Size(784, 561);
			this.toolStripContainer1.TabIndex = 1;
			this.toolStripContainer1.Text = "toolStripContainer1";
			// 
			// timeControl1
			// 
			this.timeControl1.BaseDate = new System.DateTime(0L);
			this.timeControl1.FileName = "";
			this.timeControl1.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.timeControl1.Index = 0;
			this.timeControl1.Label = "";
			this.timeControl1.Location = new System.Drawing.Point(0, 0);
			this.timeControl1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
			this.timeControl1.Movable = false;
			this.timeControl1.Name = "timeControl1";
			this.timeControl1.Play = false;
			this.timeControl1.ShowGlobal = true;
			this.timeControl1.ShowReLoad = false;
			this.timeControl1.ShowSaveFile = false;
			this.timeControl1.Size = new System.Drawing.Size(784, 27);
			this.timeControl1.TabIndex = 14;
			this.timeControl1.Times = null;
			this.timeControl1.ToFile = false;
			this.timeControl1.UseGlobal = true;
			// 
			// lblCellInfo
			// 
			this.lblCellInfo.AutoSize = true;
			this.lblCellInfo.BackColor = System.Drawing.Color.Yellow;
			this.lblCellInfo.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblCellInfo.Location = new System.Drawing.Point(233, 35);
			this.lblCellInfo.Name = "lblCellInfo";
			this.lblCellInfo.Size = new System.Drawing.Size(52, 13);
			this.lblCellInfo.TabIndex = 11;
			this.lblCellInfo.Text = "Cell Info";
			this.lblCellInfo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CellInfo_MouseDown);
			this.lblCellInfo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.cell_info_MouseMove);
			this.lblCellInfo.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cell_info_MouseUp);
			// 
			// lcViewer
			// 
			this.lcViewer.Bounds = bounds1;
			this.lcViewer.Caption = "Layers";
			this.lcViewer.Control = null;
			this.lcViewer.EditingLayer = null;
			this.lcViewer.LayerIndex = -1;
			this.lcViewer.Layers = null;
			this.lcViewer.Location = new System.Drawing.Point(45, 142);
			this.lcViewer.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.lcViewer.Name = "lcViewer";
			this.lcViewer.SelectedLayer = null;
			this.lcViewer.SingleView = false;
			this.lcViewer.Size = new System.Drawing.Size(200, 250);
			this.lcViewer.TabIndex = 1;
			// 
			// glView
			// 
			this.glView.BackColor = System.Drawing.Color.Black;
			this.glView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.glView.Location = new System.Drawing.Point(0, 0);
			this.glView.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.glView.Name = "glView";
			this.glView.Size = new System.Drawing.Size(784, 541);
			this.glView.TabIndex = 0;
			this.glView.VSync = false;
			this.glView.Load += new System.EventHandler(this.glView_Load);
			this.glView.Paint += new System.Windows.Forms.PaintEventHandler(this.oglView_Paint);
			this.glView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GlView_KeyDown);
			this.glView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown_View3D);
			this.glView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FrmEEView_MouseMove);
			this.glView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp_View3D);
			this.glView.Resize += new System.EventHandler(this.glView_Resize);
			// 
			// statusStrip1
			// 
			this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.statusStrip1.Location = new System.Drawing.Point(0, 539);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(784, 22);
			this.statusStrip1.TabIndex = 2;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// timer2
			// 
			this.timer2.Tick += new System.EventHandler(this.ReDraw_Click);
			// 
			// frmView3D
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(784, 561);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.toolStripContainer1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmView3D";
			this.Text = "EE 3-D Viewer";
			this.Activated += new System.EventHandler(this.frmEEView_Activated);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmEEView_FormClosed);
			this.Load += new System.EventHandler(this.Frm3DView_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.View3D_OnKeyDown);
			this.Resize += new System.EventHandler(this.Frm3DView_OnResize);
			this.toolStripContainer1.ContentPanel.ResumeLayout(false);
			this.toolStripContainer1.ContentPanel.PerformLayout();
			this.toolStripContainer1.ResumeLayout(false);
			this.toolStripContainer1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}

/*
 * Builds the "Model Run Options" dialog: a five-page tab control (Run, Tolerances, Diagnostics,
 * Output, Details) filling the form above a bottom strip of action buttons. InitializeComponent
 * creates every control, sets its layout and defaults, nests it in its parent panel or group box,
 * and connects its events to handler methods of frmRun. The control properties below are the state
 * the form shares with those handlers. They stay null until InitializeComponent has run, so it has
 * to be called before any handler or other code touches them.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Management;
using System.Threading;
using System.Runtime.CompilerServices;
using EVRALIX.Metrics;
using Microsoft.VisualBasic;
using EVRALIX.Metrics.Events;
using EVRALIX.Oss.Common.Logging;
using EVRALIX;
using Microsoft.Win32;
using EVRALIX.UserControls;
using EVRALIX.Oss.Common.Logging.Sentry;
using Microsoft.VisualBasic.CompilerServices;
using Newtonsoft.Json;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace EVRALIX.EE
{
	public partial class frmRun : System.Windows.Forms.Form
	{
		/// <summary>
		/// Container that owns toolTip (it is passed to the ToolTip constructor), so the tooltip is
		/// disposed together with this container.
		/// </summary>
		private IContainer components;

		/// <summary>
		/// Fill-docked middle panel of the Run page. WinForms docks controls in reverse order of
		/// addition, and tabRun adds this panel before pnlRunBottom and pnlRunTop, so those two
		/// dock first and this one takes what is left. Example: 574 page height minus 4+4 padding
		/// minus 138 (top) minus 238 (bottom) gives the 190 height set here, and its Y of 142 is 4
		/// padding plus 138.
		/// </summary>
		internal virtual System.Windows.Forms.Panel pnlRunMiddle { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		/// <summary>
		/// Holds the worker, active-grid-cell, WQ-boundary and executable rows, plus the read-only
		/// total execution time.
		/// </summary>
		internal virtual System.Windows.Forms.GroupBox grpRun { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		/// <summary>
		/// Starts disabled and as a DropDownList, so the user cannot type a value, only pick an
		/// item once something enables it. Selection changes go to
		/// cboGridCells_SelectedIndexChanged.
		/// </summary>
		internal virtual System.Windows.Forms.ComboBox cboGridCells { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		/// <summary>
		/// Created with the components container. Tooltips are attached through SetToolTip, and
		/// some texts contain "&lt;br&gt;" literally.
		/// </summary>
		internal virtual System.Windows.Forms.ToolTip toolTip { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		/// <summary>
		/// Range 0 to 10000 (Minimum keeps its default of 0). The decimal is built from an int
		/// array of low, middle and high 32-bit parts plus a flags word, so {10000,0,0,0} is 10000
		/// and {1,0,0,0} is 1. It starts at 1 with Tag "0", and shares nudOption_ValueChanged with
		/// nudBoundaries.
		/// </summary>
		internal virtual System.Windows.Forms.NumericUpDown nudExecutable { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		/// <summary>
		/// Mirrors nudExecutable: maximum 10000, value 1, Tag "0", and the same
		/// nudOption_ValueChanged handler. The handler therefore has to tell the two apart through
		/// its sender.
		/// </summary>
		internal virtual System.Windows.Forms.NumericUpDown nudBoundaries { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		/// <summary>
		/// Allows up to 100000, ten times the limit of the other two spinners, and starts at 1.
		/// ValueChanged goes to nudThreads_ValueChanged, which nudMaxThreads also uses.
		/// </summary>
		internal virtual System.Windows.Forms.NumericUpDown nudWorkers { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		/// <summary>
		/// Wide "..." button beside nudWorkers, wired to btnWorkers_Click. lblWorkers also has a
		/// Click handler of its own.
		/// </summary>
		internal virtual System.Windows.Forms.Button btnWorkers { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		/// <summary>
		/// Read-only and initialised to "0", so only code can change it.
		/// </summary>
		internal virtual System.Windows.Forms.TextBox txtTotalTime { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.Label lblTotalTime { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.Label lblWorkers { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.Label lblExecutable { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.TextBox txtExecutable { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.TextBox txtBoundaries { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.Label lblGridCells { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.Label lblBoundaries { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		/// <summary>
		/// Bottom-docked, 238 pixels high. It holds the threshold group, the advanced group, the
		/// notes row and two check boxes along its lower edge at Y 212.
		/// </summary>
		internal virtual System.Windows.Forms.Panel pnlRunBottom { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.CheckBox chkExportWashLoads { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.GroupBox grpThreshold { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		/// <summary>
		/// Fixed list of eight algorithm names. SelectedIndexChanged reports the index, so
		/// inserting or reordering entries changes which index each name maps to.
		/// </summary>
		internal virtual System.Windows.Forms.ComboBox cboAlgorithm { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		/// <summary>
		/// No items are added here, so the list is empty until it is filled at run time.
		/// </summary>
		internal virtual System.Windows.Forms.ComboBox cboGoalsSeeking { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.Label lblSaltUnits { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		/// <summary>
		/// This box, txtRangeFrom and txtRangeTo each run a handler when focus leaves them.
		/// txtOptBdyLoad is also wired to txtRangeTo_Leave.
		/// </summary>
		internal virtual System.Windows.Forms.TextBox txtSalt { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.TextBox txtBdyLoad { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.TextBox txtRangeFrom { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.Label lblBdyLoad { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.Label lblOptBdyLoad { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.Label lblTo { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		/// <summary>
		/// Hidden and read-only from the start, as is lblOptBdyLoad. It only appears once code sets
		/// Visible.
		/// </summary>
		internal virtual System.Windows.Forms.TextBox txtOptBdyLoad { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.TextBox txtRangeTo { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.Label lblAlgorithm { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.Label lblSalt { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.Label lblGoalsSeeking { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.Label lblNotes { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		/// <summary>
		/// Disabled at start and shown in bold 8.25 pt. btnNotes next to it runs btnNotes_Click.
		/// </summary>
		internal virtual System.Windows.Forms.TextBox txtNotes { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.GroupBox grpAdvanced { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.CheckBox chkForceLoadMatch { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.TextBox txtLoadVariation { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.CheckBox chkUpdateLoads { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.Label lblLoadVariation { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.CheckBox chkSkipHydroExchange { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.Button btnNotes { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		/// <summary>
		/// Top-docked, 138 pixels high. It holds the status line, the thread performance group, and
		/// the two print check boxes at Y 57, between those groups.
		/// </summary>
		internal virtual System.Windows.Forms.Panel pnlRunTop { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.GroupBox grpStatus { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.TextBox txtStatus { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.GroupBox grpThreads { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.Label lblExecutionTime { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.TextBox txtExecutionTime { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.Label lblActiveThreads { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.TextBox txtActiveThreads { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		/// <summary>
		/// Starts at 2, and Maximum keeps the NumericUpDown default of 100. It shares
		/// nudThreads_ValueChanged with nudWorkers.
		/// </summary>
		internal virtual System.Windows.Forms.NumericUpDown nudMaxThreads { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.Label lblMaxThreads { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.CheckBox chkPrintCpuTime { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		/// <summary>
		/// The only print option checked at start, with Checked and CheckState both set. Each print
		/// check box has its own CheckedChanged handler.
		/// </summary>
		internal virtual System.Windows.Forms.CheckBox chkPrintConnectTime { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.TabPage tabTolerances { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.GroupBox grpTolerances { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		/// <summary>
		/// Top-docked 78-pixel strip above the Fill-docked tolerance group. The group is added
		/// first so that this strip docks before it. That explains the group's Y of 80: 2 padding
		/// plus 78.
		/// </summary>
		internal virtual System.Windows.Forms.Panel pnlTolerancesTop { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.Label lblSynchDir { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		/// <summary>
		/// Read-only path display, next to the Refresh and Fix Issues buttons, each with its own
		/// Click handler.
		/// </summary>
		internal virtual System.Windows.Forms.TextBox txtSynchDir { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.CheckBox chkRefreshPeriodically { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.Button btnRefresh { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.Button btnFixIssues { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.TabPage tabDiagnostics { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.GroupBox grpGridTopology { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.Label lblMaxAreaError { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.TextBox txtMaxAreaError { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.Label lblMinSegmentWidth { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.TextBox txtMinSegmentWidth { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.Label lblMinSegmentArea { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.TextBox txtMinSegmentArea { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.Label lblMinInflow { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.TextBox txtMinInflow { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.Label lblMinVelocity { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.TextBox txtMinVelocity { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.Label lblTotalVolumeError { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.TextBox txtTotalVolumeError { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.Label lblMaxVolumeChange { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.TextBox txtMaxVolumeChange { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.Label lblContinuityError { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.TextBox txtContinuityError { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.Label lblMaxCourant { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.TextBox txtMaxCourant { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.TabPage tabOutput { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.GroupBox grpSolutes { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.CheckBox chkExportLinkage { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.GroupBox grpStopFile { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.TextBox txtStopIteration { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.Label lblStopIteration { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		/// <summary>
		/// chkStopFileEnabled and txtStopIteration sit together in grpStopFile. No event handler is
		/// attached to either here.
		/// </summary>
		internal virtual System.Windows.Forms.CheckBox chkStopFileEnabled { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.GroupBox grpHydrodynamics { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.CheckBox chkExportVelocity { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.CheckBox chkEnable3dBinary { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.CheckBox chkEnable2dBinary { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.TabPage tabDetails { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		/// <summary>
		/// OwnerDrawVariable means the list does no painting or sizing itself.
		/// lstDetails_MeasureItem must give each item's height and lstDetails_DrawItem must paint
		/// it, or items show blank. KeyDown is handled as well.
		/// </summary>
		internal virtual System.Windows.Forms.ListBox lstDetails { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		/// <summary>
		/// Hidden at start, but still wired to btnStoreInputs_Click.
		/// </summary>
		internal virtual System.Windows.Forms.Button btnStoreInputs { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		/// <summary>
		/// Set as the form's AcceptButton, so pressing Enter anywhere in the dialog clicks it. Its
		/// caption starts as "...".
		/// </summary>
		internal virtual System.Windows.Forms.Button btnOK { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.Button btnRun { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		/// <summary>
		/// Fill-docked host of tabMain. It is added to the form before pnlButtons so the 44-pixel
		/// button strip docks first: 647 client height minus 44 leaves the 603 used here.
		/// </summary>
		internal virtual System.Windows.Forms.Panel pnlMain { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.Panel pnlButtons { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		/// <summary>
		/// Auto-sizes columns to displayed cells, with five columns. Clicks on cell content,
		/// including the Plot buttons, go to dgvTolerances_CellContentClick, which gets the row and
		/// column indexes.
		/// </summary>
		internal virtual System.Windows.Forms.DataGridView dgvTolerances { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		/// <summary>
		/// DataPropertyName binds the column to a property named "Domain" on the bound data items.
		/// colVariable, colLine and colValue follow the same pattern with their own names.
		/// </summary>
		internal virtual System.Windows.Forms.DataGridViewTextBoxColumn colDomain { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.DataGridViewTextBoxColumn colVariable { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		/// <summary>
		/// Bound to "Line" but hidden, so each row keeps the value without showing it.
		/// </summary>
		internal virtual System.Windows.Forms.DataGridViewTextBoxColumn colLine { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.DataGridViewTextBoxColumn colValue { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		/// <summary>
		/// Has no DataPropertyName. UseColumnTextForButtonValue makes every row's button show the
		/// column Text "Plot".
		/// </summary>
		internal virtual System.Windows.Forms.DataGridViewButtonColumn colPlot { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		/// <summary>
		/// Pages appear in the order they are added (Run, Tolerances, Diagnostics, Output,
		/// Details), not in the order of their TabIndex values.
		/// </summary>
		internal virtual System.Windows.Forms.TabControl tabMain { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		internal virtual System.Windows.Forms.TabPage tabRun { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		/// <summary>
		/// Added to pnlRunBottom. CheckAlign MiddleRight places the box to the right of its text.
		/// </summary>
		internal virtual System.Windows.Forms.CheckBox chkPreserveTimeUnits { [MethodImpl(MethodImplOptions.Synchronized)] get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

		/// <summary>
		/// Called once to build the form. First it constructs every control. Then it suspends
		/// layout on each container and calls BeginInit on the spinners and the grid, so that
		/// Maximum and Value can be set in any order without range checks in between. After
		/// configuring, nesting and wiring everything, it resumes layout without an immediate pass,
		/// calls PerformLayout on containers with auto-sized children, and calls EndInit. The help
		/// button only shows because MaximizeBox and MinimizeBox are both false. The icon is loaded
		/// from the form's resources.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmRun));
			this.tabMain = new TabControl();
			this.tabRun = new TabPage();
			this.pnlRunMiddle = new Panel();
			this.grpRun = new GroupBox();
			this.cboGridCells = new ComboBox();
			this.nudExecutable = new NumericUpDown();
			this.nudBoundaries = new NumericUpDown();
			this.nudWorkers = new NumericUpDown();
			this.btnWorkers = new Button();
			this.txtTotalTime = new TextBox();
			this.lblTotalTime = new Label();
			this.lblWorkers = new Label();
			this.lblExecutable = new Label();
			this.txtExecutable = new TextBox();
			this.txtBoundaries = new TextBox();
			this.lblGridCells = new Label();
			this.lblBoundaries = new Label();
			this.pnlRunBottom = new Panel();
			this.chkExportWashLoads = new CheckBox();
			this.grpThreshold = new GroupBox();
			this.cboAlgorithm = new ComboBox();
			this.cboGoalsSeeking = new ComboBox();
			this.lblSaltUnits = new Label();
			this.txtSalt = new TextBox();
			this.txtBdyLoad = new TextBox();
			this.txtRangeFrom = new TextBox();
			this.lblBdyLoad = new Label();
			this.lblOptBdyLoad = new Label();
			this.lblTo = new Label();
			this.txtOptBdyLoad = new TextBox();
			this.txtRangeTo = new TextBox();
			this.lblAlgorithm = new Label();
			this.lblSalt = new Label();
			this.lblGoalsSeeking = new Label();
			this.lblNotes = new Label();
			this.txtNotes = new TextBox();
			this.grpAdvanced = new GroupBox();
			this.chkForceLoadMatch = new CheckBox();
			this.txtLoadVariation = new TextBox();
			this.chkUpdateLoads = new CheckBox();
			this.lblLoadVariation = new Label();
			this.chkSkipHydroExchange = new CheckBox();
			this.btnNotes = new Button();
			this.pnlRunTop = new Panel();
			this.grpStatus = new GroupBox();
			this.txtStatus = new TextBox();
			this.grpThreads = new GroupBox();
			this.lblExecutionTime = new Label();
			this.txtExecutionTime = new TextBox();
			this.lblActiveThreads = new Label();
			this.txtActiveThreads = new TextBox();
			this.nudMaxThreads = new NumericUpDown();
			this.lblMaxThreads = new Label();
			this.chkPrintCpuTime = new CheckBox();
			this.chkPrintConnectTime = new CheckBox();
			this.tabTolerances = new TabPage();
			this.grpTolerances = new GroupBox();
			this.dgvTolerances = new DataGridView();
			this.colDomain = new DataGridViewTextBoxColumn();
			this.colVariable = new DataGridViewTextBoxColumn();
			this.colLine = new DataGridViewTextBoxColumn();
			this.colValue = new DataGridViewTextBoxColumn();
			this.colPlot = new DataGridViewButtonColumn();
			this.pnlTolerancesTop = new Panel();
			this.lblSynchDir = new Label();
			this.txtSynchDir = new TextBox();
			this.chkRefreshPeriodically = new CheckBox();
			this.btnRefresh = new Button();
			this.btnFixIssues = new Button();
			this.tabDiagnostics = new TabPage();
			this.grpGridTopology = new GroupBox();
			this.lblMaxAreaError = new Label();
			this.txtMaxAreaError = new TextBox();
			this.lblMinSegmentWidth = new Label();
			this.txtMinSegmentWidth = new TextBox();
			this.lblMinSegmentArea = new Label();
			this.txtMinSegmentArea = new TextBox();
			this.lblMinInflow = new Label();
			this.txtMinInflow = new TextBox();
			this.lblMinVelocity = new Label();
			this.txtMinVelocity = new TextBox();
			this.lblTotalVolumeError = new Label();
			this.txtTotalVolumeError = new TextBox();
			this.lblMaxVolumeChange = new Label();
			this.txtMaxVolumeChange = new TextBox();
			this.lblContinuityError = new Label();
			this.txtContinuityError = new TextBox();
			this.lblMaxCourant = new Label();
			this.txtMaxCourant = new TextBox();
			this.tabOutput = new TabPage();
			this.grpSolutes = new GroupBox();
			this.chkExportLinkage = new CheckBox();
			this.grpStopFile = new GroupBox();
			this.txtStopIteration = new TextBox();
			this.lblStopIteration = new Label();
			this.chkStopFileEnabled = new CheckBox();
			this.grpHydrodynamics = new GroupBox();
			this.chkExportVelocity = new CheckBox();
			this.chkEnable3dBinary = new CheckBox();
			this.chkEnable2dBinary = new CheckBox();
			this.tabDetails = new TabPage();
			this.lstDetails = new ListBox();
			this.btnStoreInputs = new Button();
			this.btnOK = new Button();
			this.btnRun = new Button();
			this.pnlMain = new Panel();
			this.toolTip = new ToolTip(this.components);
			this.pnlButtons = new Panel();
			this.chkPreserveTimeUnits = new CheckBox();
			this.tabMain.SuspendLayout();
			this.tabRun.SuspendLayout();
			this.pnlRunMiddle.SuspendLayout();
			this.grpRun.SuspendLayout();
			((ISupportInitialize)this.nudExecutable).BeginInit();
			((ISupportInitialize)this.nudBoundaries).BeginInit();
			((ISupportInitialize)this.nudWorkers).BeginInit();
			this.pnlRunBottom.SuspendLayout();
			this.grpThreshold.SuspendLayout();
			this.grpAdvanced.SuspendLayout();
			this.pnlRunTop.SuspendLayout();
			this.grpStatus.SuspendLayout();
			this.grpThreads.SuspendLayout();
			((ISupportInitialize)this.nudMaxThreads).BeginInit();
			this.tabTolerances.SuspendLayout();
			this.grpTolerances.SuspendLayout();
			((ISupportInitialize)this.dgvTolerances).BeginInit();
			this.pnlTolerancesTop.SuspendLayout();
			this.tabDiagnostics.SuspendLayout();
			this.grpGridTopology.SuspendLayout();
			this.tabOutput.SuspendLayout();
			this.grpSolutes.SuspendLayout();
			this.grpStopFile.SuspendLayout();
			this.grpHydrodynamics.SuspendLayout();
			this.tabDetails.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			this.tabMain.Controls.Add(this.tabRun);
			this.tabMain.Controls.Add(this.tabTolerances);
			this.tabMain.Controls.Add(this.tabDiagnostics);
			this.tabMain.Controls.Add(this.tabOutput);
			this.tabMain.Controls.Add(this.tabDetails);
			this.tabMain.Dock = DockStyle.Fill;
			this.tabMain.Location = new Point(0, 0);
			this.tabMain.Margin = new Padding(4);
			this.tabMain.Name = "tabMain";
			this.tabMain.SelectedIndex = 0;
			this.tabMain.Size = new Size(820, 603);
			this.tabMain.TabIndex = 0;
			this.tabRun.Controls.Add(this.pnlRunMiddle);
			this.tabRun.Controls.Add(this.pnlRunBottom);
			this.tabRun.Controls.Add(this.pnlRunTop);
			this.tabRun.Location = new Point(4, 25);
			this.tabRun.Margin = new Padding(4);
			this.tabRun.Name = "tabRun";
			this.tabRun.Padding = new Padding(4);
			this.tabRun.Size = new Size(812, 574);
			this.tabRun.TabIndex = 0;
			this.tabRun.Text = "Run";
			this.tabRun.UseVisualStyleBackColor = true;
			this.pnlRunMiddle.Controls.Add(this.grpRun);
			this.pnlRunMiddle.Dock = DockStyle.Fill;
			this.pnlRunMiddle.Location = new Point(4, 142);
			this.pnlRunMiddle.Margin = new Padding(3, 2, 3, 2);
			this.pnlRunMiddle.Name = "pnlRunMiddle";
			this.pnlRunMiddle.Size = new Size(804, 190);
			this.pnlRunMiddle.TabIndex = 37;
			this.grpRun.Controls.Add(this.cboGridCells);
			this.grpRun.Controls.Add(this.nudExecutable);
			this.grpRun.Controls.Add(this.nudBoundaries);
			this.grpRun.Controls.Add(this.nudWorkers);
			this.grpRun.Controls.Add(this.btnWorkers);
			this.grpRun.Controls.Add(this.txtTotalTime);
			this.grpRun.Controls.Add(this.lblTotalTime);
			this.grpRun.Controls.Add(this.lblWorkers);
			this.grpRun.Controls.Add(this.lblExecutable);
			this.grpRun.Controls.Add(this.txtExecutable);
			this.grpRun.Controls.Add(this.txtBoundaries);
			this.grpRun.Controls.Add(this.lblGridCells);
			this.grpRun.Controls.Add(this.lblBoundaries);
			this.grpRun.Location = new Point(5, 6);
			this.grpRun.Margin = new Padding(3, 2, 3, 2);
			this.grpRun.Name = "grpRun";
			this.grpRun.Padding = new Padding(3, 2, 3, 2);
			this.grpRun.Size = new Size(791, 180);
			this.grpRun.TabIndex = 25;
			this.grpRun.TabStop = false;
			this.grpRun.Text = "Run";
			this.cboGridCells.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboGridCells.Enabled = false;
			this.cboGridCells.FormattingEnabled = true;
			this.cboGridCells.Location = new Point(313, 80);
			this.cboGridCells.Margin = new Padding(4);
			this.cboGridCells.Name = "cboGridCells";
			this.cboGridCells.Size = new Size(448, 24);
			this.cboGridCells.TabIndex = 14;
			this.cboGridCells.SelectedIndexChanged += new EventHandler(this.cboGridCells_SelectedIndexChanged);
			this.nudExecutable.Location = new Point(209, 144);
			this.nudExecutable.Margin = new Padding(3, 2, 3, 2);
			this.nudExecutable.Maximum = new decimal(new int[]
			{
				10000,
				0,
				0,
				0
			});
			this.nudExecutable.Name = "nudExecutable";
			this.nudExecutable.Size = new Size(63, 22);
			this.nudExecutable.TabIndex = 37;
			this.nudExecutable.Tag = "0";
			this.nudExecutable.Value = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			this.nudExecutable.ValueChanged += new EventHandler(this.nudOption_ValueChanged);
			this.nudBoundaries.Location = new Point(209, 112);
			this.nudBoundaries.Margin = new Padding(3, 2, 3, 2);
			this.nudBoundaries.Maximum = new decimal(new int[]
			{
				10000,
				0,
				0,
				0
			});
			this.nudBoundaries.Name = "nudBoundaries";
			this.nudBoundaries.Size = new Size(63, 22);
			this.nudBoundaries.TabIndex = 37;
			this.nudBoundaries.Tag = "0";
			this.nudBoundaries.Value = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			this.nudBoundaries.ValueChanged += new EventHandler(this.nudOption_ValueChanged);
			this.nudWorkers.Location = new Point(212, 47);
			this.nudWorkers.Margin = new Padding(3, 2, 3, 2);
			this.nudWorkers.Maximum = new decimal(new int[]
			{
				100000,
				0,
				0,
				0
			});
			this.nudWorkers.Name = "nudWorkers";
			this.nudWorkers.Size = new Size(63, 22);
			this.nudWorkers.TabIndex = 37;
			this.nudWorkers.Value = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			this.nudWorkers.ValueChanged += new EventHandler(this.nudThreads_ValueChanged);
			this.btnWorkers.Location = new Point(313, 46);
			this.btnWorkers.Margin = new Padding(3, 2, 3, 2);
			this.btnWorkers.Name = "btnWorkers";
			this.btnWorkers.Size = new Size(449, 28);
			this.btnWorkers.TabIndex = 36;
			this.btnWorkers.Text = "...";
			this.btnWorkers.UseVisualStyleBackColor = true;
			this.btnWorkers.Click += new EventHandler(this.btnWorkers_Click);
			this.txtTotalTime.Location = new Point(515, 16);
			this.txtTotalTime.Margin = new Padding(4);
			this.txtTotalTime.Name = "txtTotalTime";
			this.txtTotalTime.ReadOnly = true;
			this.txtTotalTime.Size = new Size(63, 22);
			this.txtTotalTime.TabIndex = 27;
			this.txtTotalTime.Text = "0";
			this.lblTotalTime.Location = new Point(252, 16);
			this.lblTotalTime.Margin = new Padding(4, 0, 4, 0);
			this.lblTotalTime.Name = "lblTotalTime";
			this.lblTotalTime.Size = new Size(257, 22);
			this.lblTotalTime.TabIndex = 26;
			this.lblTotalTime.Text = "Total Execution Time (secs.)";
			this.lblTotalTime.TextAlign = ContentAlignment.MiddleRight;
			this.lblWorkers.Location = new Point(12, 48);
			this.lblWorkers.Margin = new Padding(4, 0, 4, 0);
			this.lblWorkers.Name = "lblWorkers";
			this.lblWorkers.Size = new Size(193, 22);
			this.lblWorkers.TabIndex = 26;
			this.lblWorkers.Text = "Workers";
			this.lblWorkers.TextAlign = ContentAlignment.MiddleRight;
			this.lblWorkers.Click += new EventHandler(this.lblWorkers_Click);
			this.lblExecutable.Location = new Point(7, 146);
			this.lblExecutable.Margin = new Padding(4, 0, 4, 0);
			this.lblExecutable.Name = "lblExecutable";
			this.lblExecutable.Size = new Size(199, 21);
			this.lblExecutable.TabIndex = 26;
			this.lblExecutable.Text = "Executable";
			this.lblExecutable.TextAlign = ContentAlignment.MiddleRight;
			this.txtExecutable.Location = new Point(313, 144);
			this.txtExecutable.Margin = new Padding(4);
			this.txtExecutable.Name = "txtExecutable";
			this.txtExecutable.Size = new Size(448, 22);
			this.txtExecutable.TabIndex = 27;
			this.txtBoundaries.Location = new Point(313, 112);
			this.txtBoundaries.Margin = new Padding(4);
			this.txtBoundaries.Name = "txtBoundaries";
			this.txtBoundaries.Size = new Size(448, 22);
			this.txtBoundaries.TabIndex = 27;
			this.lblGridCells.Location = new Point(39, 81);
			this.lblGridCells.Margin = new Padding(4, 0, 4, 0);
			this.lblGridCells.Name = "lblGridCells";
			this.lblGridCells.Size = new Size(260, 22);
			this.lblGridCells.TabIndex = 26;
			this.lblGridCells.Text = "Active Grid Cells";
			this.lblGridCells.TextAlign = ContentAlignment.MiddleRight;
			this.lblBoundaries.Location = new Point(5, 114);
			this.lblBoundaries.Margin = new Padding(4, 0, 4, 0);
			this.lblBoundaries.Name = "lblBoundaries";
			this.lblBoundaries.Size = new Size(197, 21);
			this.lblBoundaries.TabIndex = 26;
			this.lblBoundaries.Text = "WQ Boundaries ";
			this.lblBoundaries.TextAlign = ContentAlignment.MiddleRight;
			this.pnlRunBottom.Controls.Add(this.chkPreserveTimeUnits);
			this.pnlRunBottom.Controls.Add(this.chkExportWashLoads);
			this.pnlRunBottom.Controls.Add(this.grpThreshold);
			this.pnlRunBottom.Controls.Add(this.lblNotes);
			this.pnlRunBottom.Controls.Add(this.txtNotes);
			this.pnlRunBottom.Controls.Add(this.grpAdvanced);
			this.pnlRunBottom.Controls.Add(this.btnNotes);
			this.pnlRunBottom.Dock = DockStyle.Bottom;
			this.pnlRunBottom.Location = new Point(4, 332);
			this.pnlRunBottom.Margin = new Padding(3, 2, 3, 2);
			this.pnlRunBottom.Name = "pnlRunBottom";
			this.pnlRunBottom.Size = new Size(804, 238);
			this.pnlRunBottom.TabIndex = 37;
			this.chkExportWashLoads.AutoSize = true;
			this.chkExportWashLoads.Location = new Point(116, 212);
			this.chkExportWashLoads.Margin = new Padding(4);
			this.chkExportWashLoads.Name = "chkExportWashLoads";
			this.chkExportWashLoads.Size = new Size(269, 21);
			this.chkExportWashLoads.TabIndex = 31;
			this.chkExportWashLoads.Text = "Export Wash Loads and Exchange";
			this.chkExportWashLoads.UseVisualStyleBackColor = true;
			this.grpThreshold.Controls.Add(this.cboAlgorithm);
			this.grpThreshold.Controls.Add(this.cboGoalsSeeking);
			this.grpThreshold.Controls.Add(this.lblSaltUnits);
			this.grpThreshold.Controls.Add(this.txtSalt);
			this.grpThreshold.Controls.Add(this.txtBdyLoad);
			this.grpThreshold.Controls.Add(this.txtRangeFrom);
			this.grpThreshold.Controls.Add(this.lblBdyLoad);
			this.grpThreshold.Controls.Add(this.lblOptBdyLoad);
			this.grpThreshold.Controls.Add(this.lblTo);
			this.grpThreshold.Controls.Add(this.txtOptBdyLoad);
			this.grpThreshold.Controls.Add(this.txtRangeTo);
			this.grpThreshold.Controls.Add(this.lblAlgorithm);
			this.grpThreshold.Controls.Add(this.lblSalt);
			this.grpThreshold.Controls.Add(this.lblGoalsSeeking);
			this.grpThreshold.Location = new Point(4, 4);
			this.grpThreshold.Margin = new Padding(4);
			this.grpThreshold.Name = "grpThreshold";
			this.grpThreshold.Padding = new Padding(4);
			this.grpThreshold.Size = new Size(792, 85);
			this.grpThreshold.TabIndex = 10;
			this.grpThreshold.TabStop = false;
			this.grpThreshold.Text = "Threshold Algorithms";
			this.cboAlgorithm.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboAlgorithm.FormattingEnabled = true;
			this.cboAlgorithm.Items.AddRange(new object[]
			{
				"Conventional",
				"Premptive",
				"Upper or Lower Haline Constrained",
				"Haline Constrained",
				"Screening",
				"Regulatory",
				"Linear Weighted",
				"Allen and Tetra-Tech"
			});
			this.cboAlgorithm.Location = new Point(540, 23);
			this.cboAlgorithm.Margin = new Padding(4);
			this.cboAlgorithm.Name = "cboAlgorithm";
			this.cboAlgorithm.Size = new Size(223, 24);
			this.cboAlgorithm.TabIndex = 14;
			this.cboAlgorithm.SelectedIndexChanged += new EventHandler(this.cboAlgorithm_SelectedIndexChanged);
			this.cboGoalsSeeking.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboGoalsSeeking.FormattingEnabled = true;
			this.cboGoalsSeeking.Location = new Point(193, 23);
			this.cboGoalsSeeking.Margin = new Padding(4);
			this.cboGoalsSeeking.Name = "cboGoalsSeeking";
			this.cboGoalsSeeking.Size = new Size(247, 24);
			this.cboGoalsSeeking.TabIndex = 12;
			this.cboGoalsSeeking.SelectedIndexChanged += new EventHandler(this.cboGoalsSeeking_SelectedIndexChanged);
			this.lblSaltUnits.Location = new Point(119, 55);
			this.lblSaltUnits.Margin = new Padding(4, 0, 4, 0);
			this.lblSaltUnits.Name = "lblSaltUnits";
			this.lblSaltUnits.Size = new Size(31, 25);
			this.lblSaltUnits.TabIndex = 17;
			this.lblSaltUnits.Text = "ppt";
			this.lblSaltUnits.TextAlign = ContentAlignment.MiddleRight;
			this.txtSalt.Location = new Point(47, 55);
			this.txtSalt.Margin = new Padding(4);
			this.txtSalt.Name = "txtSalt";
			this.txtSalt.Size = new Size(64, 22);
			this.txtSalt.TabIndex = 16;
			this.txtSalt.Leave += new EventHandler(this.txtSalt_Leave);
			this.txtBdyLoad.Location = new Point(687, 55);
			this.txtBdyLoad.Margin = new Padding(4);
			this.txtBdyLoad.Name = "txtBdyLoad";
			this.txtBdyLoad.Size = new Size(76, 22);
			this.txtBdyLoad.TabIndex = 24;
			this.txtBdyLoad.Text = "0";
			this.txtRangeFrom.Location = new Point(153, 55);
			this.txtRangeFrom.Margin = new Padding(4);
			this.txtRangeFrom.Name = "txtRangeFrom";
			this.txtRangeFrom.Size = new Size(52, 22);
			this.txtRangeFrom.TabIndex = 18;
			this.txtRangeFrom.Leave += new EventHandler(this.txtRangeFrom_Leave);
			this.lblBdyLoad.Location = new Point(493, 55);
			this.lblBdyLoad.Margin = new Padding(4, 0, 4, 0);
			this.lblBdyLoad.Name = "lblBdyLoad";
			this.lblBdyLoad.Size = new Size(193, 25);
			this.lblBdyLoad.TabIndex = 23;
			this.lblBdyLoad.Text = "OMWQ Bdy Load (kg/day):";
			this.lblBdyLoad.TextAlign = ContentAlignment.MiddleRight;
			this.lblOptBdyLoad.Location = new Point(299, 54);
			this.lblOptBdyLoad.Margin = new Padding(4, 0, 4, 0);
			this.lblOptBdyLoad.Name = "lblOptBdyLoad";
			this.lblOptBdyLoad.Size = new Size(89, 25);
			this.lblOptBdyLoad.TabIndex = 21;
			this.lblOptBdyLoad.Text = "Opt. Bdy Load:";
			this.lblOptBdyLoad.TextAlign = ContentAlignment.MiddleRight;
			this.lblOptBdyLoad.Visible = false;
			this.lblTo.Location = new Point(212, 55);
			this.lblTo.Margin = new Padding(4, 0, 4, 0);
			this.lblTo.Name = "lblTo";
			this.lblTo.Size = new Size(31, 25);
			this.lblTo.TabIndex = 19;
			this.lblTo.Text = "to:";
			this.lblTo.TextAlign = ContentAlignment.MiddleRight;
			this.txtOptBdyLoad.Location = new Point(388, 55);
			this.txtOptBdyLoad.Margin = new Padding(4);
			this.txtOptBdyLoad.Name = "txtOptBdyLoad";
			this.txtOptBdyLoad.ReadOnly = true;
			this.txtOptBdyLoad.Size = new Size(52, 22);
			this.txtOptBdyLoad.TabIndex = 22;
			this.txtOptBdyLoad.Visible = false;
			this.txtOptBdyLoad.Leave += new EventHandler(this.txtRangeTo_Leave);
			this.txtRangeTo.Location = new Point(245, 55);
			this.txtRangeTo.Margin = new Padding(4);
			this.txtRangeTo.Name = "txtRangeTo";
			this.txtRangeTo.Size = new Size(52, 22);
			this.txtRangeTo.TabIndex = 20;
			this.txtRangeTo.Leave += new EventHandler(this.txtRangeTo_Leave);
			this.lblAlgorithm.Location = new Point(461, 25);
			this.lblAlgorithm.Margin = new Padding(4, 0, 4, 0);
			this.lblAlgorithm.Name = "lblAlgorithm";
			this.lblAlgorithm.Size = new Size(71, 22);
			this.lblAlgorithm.TabIndex = 13;
			this.lblAlgorithm.Text = "Algorithm:";
			this.lblAlgorithm.TextAlign = ContentAlignment.MiddleRight;
			this.lblSalt.Location = new Point(9, 55);
			this.lblSalt.Margin = new Padding(4, 0, 4, 0);
			this.lblSalt.Name = "lblSalt";
			this.lblSalt.Size = new Size(33, 25);
			this.lblSalt.TabIndex = 15;
			this.lblSalt.Text = "Salt:";
			this.lblSalt.TextAlign = ContentAlignment.MiddleRight;
			this.lblGoalsSeeking.Location = new Point(4, 25);
			this.lblGoalsSeeking.Margin = new Padding(4, 0, 4, 0);
			this.lblGoalsSeeking.Name = "lblGoalsSeeking";
			this.lblGoalsSeeking.Size = new Size(181, 22);
			this.lblGoalsSeeking.TabIndex = 11;
			this.lblGoalsSeeking.Text = "Goals Seeking";
			this.lblGoalsSeeking.TextAlign = ContentAlignment.MiddleRight;
			this.lblNotes.Location = new Point(5, 182);
			this.lblNotes.Margin = new Padding(4, 0, 4, 0);
			this.lblNotes.Name = "lblNotes";
			this.lblNotes.Size = new Size(107, 21);
			this.lblNotes.TabIndex = 33;
			this.lblNotes.Text = "Notes: ";
			this.lblNotes.TextAlign = ContentAlignment.MiddleRight;
			this.txtNotes.Enabled = false;
			this.txtNotes.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.txtNotes.Location = new Point(116, 180);
			this.txtNotes.Margin = new Padding(4);
			this.txtNotes.Name = "txtNotes";
			this.txtNotes.Size = new Size(607, 23);
			this.txtNotes.TabIndex = 34;
			this.grpAdvanced.Controls.Add(this.chkForceLoadMatch);
			this.grpAdvanced.Controls.Add(this.txtLoadVariation);
			this.grpAdvanced.Controls.Add(this.chkUpdateLoads);
			this.grpAdvanced.Controls.Add(this.lblLoadVariation);
			this.grpAdvanced.Controls.Add(this.chkSkipHydroExchange);
			this.grpAdvanced.Location = new Point(5, 95);
			this.grpAdvanced.Margin = new Padding(3, 2, 3, 2);
			this.grpAdvanced.Name = "grpAdvanced";
			this.grpAdvanced.Padding = new Padding(3, 2, 3, 2);
			this.grpAdvanced.Size = new Size(791, 79);
			this.grpAdvanced.TabIndex = 25;
			this.grpAdvanced.TabStop = false;
			this.grpAdvanced.Text = "Advanced Goals Seeking Settings";
			this.chkForceLoadMatch.AutoSize = true;
			this.chkForceLoadMatch.Location = new Point(389, 21);
			this.chkForceLoadMatch.Margin = new Padding(4);
			this.chkForceLoadMatch.Name = "chkForceLoadMatch";
			this.chkForceLoadMatch.Size = new Size(298, 21);
			this.chkForceLoadMatch.TabIndex = 29;
			this.chkForceLoadMatch.Text = "Force load matches at all interal boundaries";
			this.chkForceLoadMatch.UseVisualStyleBackColor = true;
			this.txtLoadVariation.Location = new Point(235, 18);
			this.txtLoadVariation.Margin = new Padding(4);
			this.txtLoadVariation.Name = "txtLoadVariation";
			this.txtLoadVariation.Size = new Size(63, 22);
			this.txtLoadVariation.TabIndex = 27;
			this.txtLoadVariation.Text = "0";
			this.chkUpdateLoads.AutoSize = true;
			this.chkUpdateLoads.Location = new Point(43, 50);
			this.chkUpdateLoads.Margin = new Padding(4);
			this.chkUpdateLoads.Name = "chkUpdateLoads";
			this.chkUpdateLoads.Size = new Size(266, 21);
			this.chkUpdateLoads.TabIndex = 32;
			this.chkUpdateLoads.Text = "Continuously update load estiamtes";
			this.chkUpdateLoads.UseVisualStyleBackColor = true;
			this.lblLoadVariation.Location = new Point(11, 20);
			this.lblLoadVariation.Margin = new Padding(4, 0, 4, 0);
			this.lblLoadVariation.Name = "lblLoadVariation";
			this.lblLoadVariation.Size = new Size(216, 22);
			this.lblLoadVariation.TabIndex = 26;
			this.lblLoadVariation.Text = "Allowable Load Variation:";
			this.lblLoadVariation.TextAlign = ContentAlignment.MiddleRight;
			this.chkSkipHydroExchange.AutoSize = true;
			this.chkSkipHydroExchange.Location = new Point(389, 50);
			this.chkSkipHydroExchange.Margin = new Padding(4);
			this.chkSkipHydroExchange.Name = "chkSkipHydroExchange";
			this.chkSkipHydroExchange.Size = new Size(300, 21);
			this.chkSkipHydroExchange.TabIndex = 30;
			this.chkSkipHydroExchange.Text = "Skip optional hydro exchange calculation";
			this.chkSkipHydroExchange.UseVisualStyleBackColor = true;
			this.btnNotes.Location = new Point(734, 180);
			this.btnNotes.Margin = new Padding(4);
			this.btnNotes.Name = "btnNotes";
			this.btnNotes.Size = new Size(33, 28);
			this.btnNotes.TabIndex = 35;
			this.btnNotes.Text = "...";
			this.btnNotes.UseVisualStyleBackColor = true;
			this.btnNotes.Click += new EventHandler(this.btnNotes_Click);
			this.pnlRunTop.Controls.Add(this.grpStatus);
			this.pnlRunTop.Controls.Add(this.grpThreads);
			this.pnlRunTop.Controls.Add(this.chkPrintCpuTime);
			this.pnlRunTop.Controls.Add(this.chkPrintConnectTime);
			this.pnlRunTop.Dock = DockStyle.Top;
			this.pnlRunTop.Location = new Point(4, 4);
			this.pnlRunTop.Margin = new Padding(3, 2, 3, 2);
			this.pnlRunTop.Name = "pnlRunTop";
			this.pnlRunTop.Size = new Size(804, 138);
			this.pnlRunTop.TabIndex = 36;
			this.grpStatus.Controls.Add(this.txtStatus);
			this.grpStatus.Location = new Point(4, 2);
			this.grpStatus.Margin = new Padding(3, 2, 3, 2);
			this.grpStatus.Name = "grpStatus";
			this.grpStatus.Padding = new Padding(3, 2, 3, 2);
			this.grpStatus.Size = new Size(791, 49);
			this.grpStatus.TabIndex = 1;
			this.grpStatus.TabStop = false;
			this.grpStatus.Text = "Status";
			this.txtStatus.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.txtStatus.Location = new Point(7, 18);
			this.txtStatus.Margin = new Padding(4);
			this.txtStatus.Name = "txtStatus";
			this.txtStatus.ReadOnly = true;
			this.txtStatus.Size = new Size(755, 23);
			this.txtStatus.TabIndex = 2;
			this.grpThreads.Controls.Add(this.lblExecutionTime);
			this.grpThreads.Controls.Add(this.txtExecutionTime);
			this.grpThreads.Controls.Add(this.lblActiveThreads);
			this.grpThreads.Controls.Add(this.txtActiveThreads);
			this.grpThreads.Controls.Add(this.nudMaxThreads);
			this.grpThreads.Controls.Add(this.lblMaxThreads);
			this.grpThreads.Location = new Point(5, 78);
			this.grpThreads.Margin = new Padding(4);
			this.grpThreads.Name = "grpThreads";
			this.grpThreads.Padding = new Padding(4);
			this.grpThreads.Size = new Size(789, 52);
			this.grpThreads.TabIndex = 3;
			this.grpThreads.TabStop = false;
			this.grpThreads.Text = "Thread Execution Performance";
			this.lblExecutionTime.Location = new Point(584, 15);
			this.lblExecutionTime.Margin = new Padding(4, 0, 4, 0);
			this.lblExecutionTime.Name = "lblExecutionTime";
			this.lblExecutionTime.Size = new Size(104, 21);
			this.lblExecutionTime.TabIndex = 8;
			this.lblExecutionTime.Text = "Execution Time:";
			this.lblExecutionTime.TextAlign = ContentAlignment.MiddleRight;
			this.txtExecutionTime.Location = new Point(696, 14);
			this.txtExecutionTime.Margin = new Padding(4);
			this.txtExecutionTime.Name = "txtExecutionTime";
			this.txtExecutionTime.Size = new Size(64, 22);
			this.txtExecutionTime.TabIndex = 9;
			this.txtExecutionTime.Text = "0";
			this.toolTip.SetToolTip(this.txtExecutionTime, "Current external time (hrs)");
			this.lblActiveThreads.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.lblActiveThreads.Location = new Point(9, 16);
			this.lblActiveThreads.Margin = new Padding(4, 0, 4, 0);
			this.lblActiveThreads.Name = "lblActiveThreads";
			this.lblActiveThreads.Size = new Size(189, 21);
			this.lblActiveThreads.TabIndex = 6;
			this.lblActiveThreads.Text = "Number of Active Threads:";
			this.lblActiveThreads.TextAlign = ContentAlignment.MiddleRight;
			this.txtActiveThreads.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.txtActiveThreads.Location = new Point(209, 14);
			this.txtActiveThreads.Margin = new Padding(4);
			this.txtActiveThreads.Name = "txtActiveThreads";
			this.txtActiveThreads.ReadOnly = true;
			this.txtActiveThreads.Size = new Size(64, 23);
			this.txtActiveThreads.TabIndex = 7;
			this.toolTip.SetToolTip(this.txtActiveThreads, "elapsed cpu time (hrs)");
			this.nudMaxThreads.Location = new Point(473, 14);
			this.nudMaxThreads.Margin = new Padding(4);
			this.nudMaxThreads.Name = "nudMaxThreads";
			this.nudMaxThreads.Size = new Size(65, 22);
			this.nudMaxThreads.TabIndex = 5;
			this.toolTip.SetToolTip(this.nudMaxThreads, "Max active CVM threads");
			this.nudMaxThreads.Value = new decimal(new int[]
			{
				2,
				0,
				0,
				0
			});
			this.nudMaxThreads.ValueChanged += new EventHandler(this.nudThreads_ValueChanged);
			this.lblMaxThreads.Location = new Point(273, 16);
			this.lblMaxThreads.Margin = new Padding(4, 0, 4, 0);
			this.lblMaxThreads.Name = "lblMaxThreads";
			this.lblMaxThreads.Size = new Size(196, 21);
			this.lblMaxThreads.TabIndex = 4;
			this.lblMaxThreads.Text = "Optimal Threads (max):";
			this.lblMaxThreads.TextAlign = ContentAlignment.MiddleRight;
			this.chkPrintCpuTime.AutoSize = true;
			this.chkPrintCpuTime.Location = new Point(463, 57);
			this.chkPrintCpuTime.Margin = new Padding(4);
			this.chkPrintCpuTime.Name = "chkPrintCpuTime";
			this.chkPrintCpuTime.Size = new Size(131, 21);
			this.chkPrintCpuTime.TabIndex = 29;
			this.chkPrintCpuTime.Text = "Print CPU Time";
			this.chkPrintCpuTime.UseVisualStyleBackColor = true;
			this.chkPrintCpuTime.CheckedChanged += new EventHandler(this.chkPrintCpuTime_CheckedChanged);
			this.chkPrintConnectTime.AutoSize = true;
			this.chkPrintConnectTime.Checked = true;
			this.chkPrintConnectTime.CheckState = CheckState.Checked;
			this.chkPrintConnectTime.Location = new Point(61, 57);
			this.chkPrintConnectTime.Margin = new Padding(4);
			this.chkPrintConnectTime.Name = "chkPrintConnectTime";
			this.chkPrintConnectTime.Size = new Size(202, 21);
			this.chkPrintConnectTime.TabIndex = 30;
			this.chkPrintConnectTime.Text = "Print network connect time";
			this.chkPrintConnectTime.UseVisualStyleBackColor = true;
			this.chkPrintConnectTime.CheckedChanged += new EventHandler(this.chkPrintConnectTime_CheckedChanged);
			this.tabTolerances.Controls.Add(this.grpTolerances);
			this.tabTolerances.Controls.Add(this.pnlTolerancesTop);
			this.tabTolerances.Location = new Point(4, 25);
			this.tabTolerances.Margin = new Padding(3, 2, 3, 2);
			this.tabTolerances.Name = "tabTolerances";
			this.tabTolerances.Padding = new Padding(3, 2, 3, 2);
			this.tabTolerances.Size = new Size(812, 574);
			this.tabTolerances.TabIndex = 6;
			this.tabTolerances.Text = "Tolerances";
			this.tabTolerances.UseVisualStyleBackColor = true;
			this.grpTolerances.Controls.Add(this.dgvTolerances);
			this.grpTolerances.Dock = DockStyle.Fill;
			this.grpTolerances.Location = new Point(3, 80);
			this.grpTolerances.Margin = new Padding(3, 2, 3, 2);
			this.grpTolerances.Name = "grpTolerances";
			this.grpTolerances.Padding = new Padding(3, 2, 3, 2);
			this.grpTolerances.Size = new Size(806, 492);
			this.grpTolerances.TabIndex = 1;
			this.grpTolerances.TabStop = false;
			this.grpTolerances.Text = "Convergence Tolerances";
			this.dgvTolerances.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
			this.dgvTolerances.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvTolerances.Columns.AddRange(new DataGridViewColumn[]
			{
				this.colDomain,
				this.colVariable,
				this.colLine,
				this.colValue,
				this.colPlot
			});
			this.dgvTolerances.Dock = DockStyle.Fill;
			this.dgvTolerances.Location = new Point(3, 17);
			this.dgvTolerances.Margin = new Padding(3, 2, 3, 2);
			this.dgvTolerances.Name = "dgvTolerances";
			this.dgvTolerances.RowHeadersWidth = 51;
			this.dgvTolerances.RowTemplate.Height = 24;
			this.dgvTolerances.Size = new Size(800, 473);
			this.dgvTolerances.TabIndex = 0;
			this.dgvTolerances.CellContentClick += new DataGridViewCellEventHandler(this.dgvTolerances_CellContentClick);
			this.colDomain.DataPropertyName = "Domain";
			this.colDomain.HeaderText = "Domain";
			this.colDomain.MinimumWidth = 6;
			this.colDomain.Name = "colDomain";
			this.colDomain.Width = 98;
			this.colVariable.DataPropertyName = "Variable";
			this.colVariable.HeaderText = "Variable";
			this.colVariable.MinimumWidth = 6;
			this.colVariable.Name = "colVariable";
			this.colVariable.Width = 68;
			this.colLine.DataPropertyName = "Line";
			this.colLine.HeaderText = "Line";
			this.colLine.MinimumWidth = 6;
			this.colLine.Name = "colLine";
			this.colLine.Visible = false;
			this.colLine.Width = 80;
			this.colValue.DataPropertyName = "Value";
			this.colValue.HeaderText = "Value";
			this.colValue.MinimumWidth = 6;
			this.colValue.Name = "colValue";
			this.colValue.Width = 67;
			this.colPlot.HeaderText = "Show";
			this.colPlot.MinimumWidth = 6;
			this.colPlot.Name = "colPlot";
			this.colPlot.Text = "Plot";
			this.colPlot.UseColumnTextForButtonValue = true;
			this.colPlot.Width = 53;
			this.pnlTolerancesTop.Controls.Add(this.lblSynchDir);
			this.pnlTolerancesTop.Controls.Add(this.txtSynchDir);
			this.pnlTolerancesTop.Controls.Add(this.chkRefreshPeriodically);
			this.pnlTolerancesTop.Controls.Add(this.btnRefresh);
			this.pnlTolerancesTop.Controls.Add(this.btnFixIssues);
			this.pnlTolerancesTop.Dock = DockStyle.Top;
			this.pnlTolerancesTop.Location = new Point(3, 2);
			this.pnlTolerancesTop.Margin = new Padding(3, 2, 3, 2);
			this.pnlTolerancesTop.Name = "pnlTolerancesTop";
			this.pnlTolerancesTop.Size = new Size(806, 78);
			this.pnlTolerancesTop.TabIndex = 0;
			this.lblSynchDir.Location = new Point(11, 15);
			this.lblSynchDir.Name = "lblSynchDir";
			this.lblSynchDir.Size = new Size(85, 23);
			this.lblSynchDir.TabIndex = 39;
			this.lblSynchDir.Text = "CBP Synch Dir:";
			this.lblSynchDir.TextAlign = ContentAlignment.MiddleRight;
			this.txtSynchDir.Location = new Point(103, 14);
			this.txtSynchDir.Margin = new Padding(4);
			this.txtSynchDir.Name = "txtSynchDir";
			this.txtSynchDir.ReadOnly = true;
			this.txtSynchDir.Size = new Size(512, 22);
			this.txtSynchDir.TabIndex = 38;
			this.chkRefreshPeriodically.AutoSize = true;
			this.chkRefreshPeriodically.Location = new Point(103, 46);
			this.chkRefreshPeriodically.Margin = new Padding(4);
			this.chkRefreshPeriodically.Name = "chkRefreshPeriodically";
			this.chkRefreshPeriodically.Size = new Size(198, 21);
			this.chkRefreshPeriodically.TabIndex = 30;
			this.chkRefreshPeriodically.Text = "Refresh results periodically";
			this.chkRefreshPeriodically.UseVisualStyleBackColor = true;
			this.btnRefresh.Location = new Point(624, 12);
			this.btnRefresh.Margin = new Padding(3, 2, 3, 2);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new Size(80, 28);
			this.btnRefresh.TabIndex = 2;
			this.btnRefresh.Text = "Refresh";
			this.btnRefresh.UseVisualStyleBackColor = true;
			this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
			this.btnFixIssues.Location = new Point(717, 12);
			this.btnFixIssues.Margin = new Padding(3, 2, 3, 2);
			this.btnFixIssues.Name = "btnFixIssues";
			this.btnFixIssues.Size = new Size(80, 28);
			this.btnFixIssues.TabIndex = 3;
			this.btnFixIssues.Text = "Fix Issues";
			this.btnFixIssues.UseVisualStyleBackColor = true;
			this.btnFixIssues.Click += new EventHandler(this.btnFixIssues_Click);
			this.tabDiagnostics.Controls.Add(this.grpGridTopology);
			this.tabDiagnostics.Controls.Add(this.lblTotalVolumeError);
			this.tabDiagnostics.Controls.Add(this.txtTotalVolumeError);
			this.tabDiagnostics.Controls.Add(this.lblMaxVolumeChange);
			this.tabDiagnostics.Controls.Add(this.txtMaxVolumeChange);
			this.tabDiagnostics.Controls.Add(this.lblContinuityError);
			this.tabDiagnostics.Controls.Add(this.txtContinuityError);
			this.tabDiagnostics.Controls.Add(this.lblMaxCourant);
			this.tabDiagnostics.Controls.Add(this.txtMaxCourant);
			this.tabDiagnostics.Location = new Point(4, 25);
			this.tabDiagnostics.Margin = new Padding(4);
			this.tabDiagnostics.Name = "tabDiagnostics";
			this.tabDiagnostics.Size = new Size(812, 574);
			this.tabDiagnostics.TabIndex = 5;
			this.tabDiagnostics.Text = "Diagnostics";
			this.tabDiagnostics.UseVisualStyleBackColor = true;
			this.grpGridTopology.Controls.Add(this.lblMaxAreaError);
			this.grpGridTopology.Controls.Add(this.txtMaxAreaError);
			this.grpGridTopology.Controls.Add(this.lblMinSegmentWidth);
			this.grpGridTopology.Controls.Add(this.txtMinSegmentWidth);
			this.grpGridTopology.Controls.Add(this.lblMinSegmentArea);
			this.grpGridTopology.Controls.Add(this.txtMinSegmentArea);
			this.grpGridTopology.Controls.Add(this.lblMinInflow);
			this.grpGridTopology.Controls.Add(this.txtMinInflow);
			this.grpGridTopology.Controls.Add(this.lblMinVelocity);
			this.grpGridTopology.Controls.Add(this.txtMinVelocity);
			this.grpGridTopology.Location = new Point(128, 181);
			this.grpGridTopology.Margin = new Padding(4);
			this.grpGridTopology.Name = "grpGridTopology";
			this.grpGridTopology.Padding = new Padding(4);
			this.grpGridTopology.Size = new Size(357, 199);
			this.grpGridTopology.TabIndex = 44;
			this.grpGridTopology.TabStop = false;
			this.grpGridTopology.Text = "Grid Topology";
			this.lblMaxAreaError.Location = new Point(8, 156);
			this.lblMaxAreaError.Margin = new Padding(4, 0, 4, 0);
			this.lblMaxAreaError.Name = "lblMaxAreaError";
			this.lblMaxAreaError.Size = new Size(256, 25);
			this.lblMaxAreaError.TabIndex = 53;
			this.lblMaxAreaError.Text = "Max Cross Sectional Area Error (%):";
			this.lblMaxAreaError.TextAlign = ContentAlignment.MiddleRight;
			this.txtMaxAreaError.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.txtMaxAreaError.Location = new Point(269, 156);
			this.txtMaxAreaError.Margin = new Padding(4);
			this.txtMaxAreaError.Name = "txtMaxAreaError";
			this.txtMaxAreaError.Size = new Size(71, 23);
			this.txtMaxAreaError.TabIndex = 54;
			this.txtMaxAreaError.Text = "0";
			this.txtMaxAreaError.TextAlign = HorizontalAlignment.Center;
			this.toolTip.SetToolTip(this.txtMaxAreaError, "% error in cross-sectional area");
			this.lblMinSegmentWidth.Location = new Point(8, 124);
			this.lblMinSegmentWidth.Margin = new Padding(4, 0, 4, 0);
			this.lblMinSegmentWidth.Name = "lblMinSegmentWidth";
			this.lblMinSegmentWidth.Size = new Size(256, 25);
			this.lblMinSegmentWidth.TabIndex = 51;
			this.lblMinSegmentWidth.Text = "Min Lateral Segment Width (m):";
			this.lblMinSegmentWidth.TextAlign = ContentAlignment.MiddleRight;
			this.txtMinSegmentWidth.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.txtMinSegmentWidth.Location = new Point(269, 124);
			this.txtMinSegmentWidth.Margin = new Padding(4);
			this.txtMinSegmentWidth.Name = "txtMinSegmentWidth";
			this.txtMinSegmentWidth.Size = new Size(71, 23);
			this.txtMinSegmentWidth.TabIndex = 52;
			this.txtMinSegmentWidth.Text = "0";
			this.txtMinSegmentWidth.TextAlign = HorizontalAlignment.Center;
			this.toolTip.SetToolTip(this.txtMinSegmentWidth, "min. width of lateral grid segment <br>flow test");
			this.lblMinSegmentArea.Location = new Point(8, 92);
			this.lblMinSegmentArea.Margin = new Padding(4, 0, 4, 0);
			this.lblMinSegmentArea.Name = "lblMinSegmentArea";
			this.lblMinSegmentArea.Size = new Size(256, 25);
			this.lblMinSegmentArea.TabIndex = 49;
			this.lblMinSegmentArea.Text = "Minimum Lateral Segment Area (m²):";
			this.lblMinSegmentArea.TextAlign = ContentAlignment.MiddleRight;
			this.txtMinSegmentArea.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.txtMinSegmentArea.Location = new Point(269, 92);
			this.txtMinSegmentArea.Margin = new Padding(4);
			this.txtMinSegmentArea.Name = "txtMinSegmentArea";
			this.txtMinSegmentArea.Size = new Size(71, 23);
			this.txtMinSegmentArea.TabIndex = 50;
			this.txtMinSegmentArea.Text = "0";
			this.txtMinSegmentArea.TextAlign = HorizontalAlignment.Center;
			this.toolTip.SetToolTip(this.txtMinSegmentArea, "min. lateral segment area <br>flow test");
			this.lblMinInflow.Location = new Point(8, 60);
			this.lblMinInflow.Margin = new Padding(4, 0, 4, 0);
			this.lblMinInflow.Name = "lblMinInflow";
			this.lblMinInflow.Size = new Size(256, 25);
			this.lblMinInflow.TabIndex = 47;
			this.lblMinInflow.Text = "Minimum Hydraulic Inflow (m³/s):";
			this.lblMinInflow.TextAlign = ContentAlignment.MiddleRight;
			this.txtMinInflow.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.txtMinInflow.Location = new Point(269, 60);
			this.txtMinInflow.Margin = new Padding(4);
			this.txtMinInflow.Name = "txtMinInflow";
			this.txtMinInflow.Size = new Size(71, 23);
			this.txtMinInflow.TabIndex = 48;
			this.txtMinInflow.Text = "0";
			this.txtMinInflow.TextAlign = HorizontalAlignment.Center;
			this.toolTip.SetToolTip(this.txtMinInflow, "min. block inflow <br>flow test");
			this.lblMinVelocity.Location = new Point(8, 28);
			this.lblMinVelocity.Margin = new Padding(4, 0, 4, 0);
			this.lblMinVelocity.Name = "lblMinVelocity";
			this.lblMinVelocity.Size = new Size(256, 25);
			this.lblMinVelocity.TabIndex = 45;
			this.lblMinVelocity.Text = "Minimum Flux Velocity (m/s):";
			this.lblMinVelocity.TextAlign = ContentAlignment.MiddleRight;
			this.txtMinVelocity.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.txtMinVelocity.Location = new Point(269, 28);
			this.txtMinVelocity.Margin = new Padding(4);
			this.txtMinVelocity.Name = "txtMinVelocity";
			this.txtMinVelocity.Size = new Size(71, 23);
			this.txtMinVelocity.TabIndex = 46;
			this.txtMinVelocity.Text = "0";
			this.txtMinVelocity.TextAlign = HorizontalAlignment.Center;
			this.toolTip.SetToolTip(this.txtMinVelocity, "minimum flux velocity <br>flow test");
			this.lblTotalVolumeError.Location = new Point(15, 134);
			this.lblTotalVolumeError.Margin = new Padding(4, 0, 4, 0);
			this.lblTotalVolumeError.Name = "lblTotalVolumeError";
			this.lblTotalVolumeError.Size = new Size(375, 20);
			this.lblTotalVolumeError.TabIndex = 42;
			this.lblTotalVolumeError.Text = "Total Volumetric Error (%):";
			this.lblTotalVolumeError.TextAlign = ContentAlignment.MiddleRight;
			this.txtTotalVolumeError.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.txtTotalVolumeError.Location = new Point(397, 132);
			this.txtTotalVolumeError.Margin = new Padding(4);
			this.txtTotalVolumeError.Name = "txtTotalVolumeError";
			this.txtTotalVolumeError.Size = new Size(71, 23);
			this.txtTotalVolumeError.TabIndex = 43;
			this.txtTotalVolumeError.Text = "0";
			this.txtTotalVolumeError.TextAlign = HorizontalAlignment.Center;
			this.toolTip.SetToolTip(this.txtTotalVolumeError, "Total volume error (%) <br>timestep test");
			this.lblMaxVolumeChange.Location = new Point(15, 102);
			this.lblMaxVolumeChange.Margin = new Padding(4, 0, 4, 0);
			this.lblMaxVolumeChange.Name = "lblMaxVolumeChange";
			this.lblMaxVolumeChange.Size = new Size(375, 20);
			this.lblMaxVolumeChange.TabIndex = 40;
			this.lblMaxVolumeChange.Text = "Maximum Cell Volume Core (%):";
			this.lblMaxVolumeChange.TextAlign = ContentAlignment.MiddleRight;
			this.txtMaxVolumeChange.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.txtMaxVolumeChange.Location = new Point(397, 100);
			this.txtMaxVolumeChange.Margin = new Padding(4);
			this.txtMaxVolumeChange.Name = "txtMaxVolumeChange";
			this.txtMaxVolumeChange.Size = new Size(71, 23);
			this.txtMaxVolumeChange.TabIndex = 41;
			this.txtMaxVolumeChange.Text = "0";
			this.txtMaxVolumeChange.TextAlign = HorizontalAlignment.Center;
			this.lblContinuityError.Location = new Point(15, 71);
			this.lblContinuityError.Margin = new Padding(4, 0, 4, 0);
			this.lblContinuityError.Name = "lblContinuityError";
			this.lblContinuityError.Size = new Size(375, 20);
			this.lblContinuityError.TabIndex = 38;
			this.lblContinuityError.Text = "Volumetric Continuity Error (%):";
			this.lblContinuityError.TextAlign = ContentAlignment.MiddleRight;
			this.txtContinuityError.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.txtContinuityError.Location = new Point(397, 69);
			this.txtContinuityError.Margin = new Padding(4);
			this.txtContinuityError.Name = "txtContinuityError";
			this.txtContinuityError.Size = new Size(71, 23);
			this.txtContinuityError.TabIndex = 39;
			this.txtContinuityError.Text = "0";
			this.txtContinuityError.TextAlign = HorizontalAlignment.Center;
			this.lblMaxCourant.Location = new Point(15, 36);
			this.lblMaxCourant.Margin = new Padding(4, 0, 4, 0);
			this.lblMaxCourant.Name = "lblMaxCourant";
			this.lblMaxCourant.Size = new Size(375, 20);
			this.lblMaxCourant.TabIndex = 36;
			this.lblMaxCourant.Text = "Maximum Courant Number Vertical :";
			this.lblMaxCourant.TextAlign = ContentAlignment.MiddleRight;
			this.txtMaxCourant.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.txtMaxCourant.Location = new Point(397, 34);
			this.txtMaxCourant.Margin = new Padding(4);
			this.txtMaxCourant.Name = "txtMaxCourant";
			this.txtMaxCourant.Size = new Size(71, 23);
			this.txtMaxCourant.TabIndex = 37;
			this.txtMaxCourant.Text = "0";
			this.txtMaxCourant.TextAlign = HorizontalAlignment.Center;
			this.tabOutput.Controls.Add(this.grpSolutes);
			this.tabOutput.Controls.Add(this.grpStopFile);
			this.tabOutput.Controls.Add(this.grpHydrodynamics);
			this.tabOutput.Location = new Point(4, 25);
			this.tabOutput.Margin = new Padding(3, 2, 3, 2);
			this.tabOutput.Name = "tabOutput";
			this.tabOutput.Padding = new Padding(3, 2, 3, 2);
			this.tabOutput.Size = new Size(812, 574);
			this.tabOutput.TabIndex = 4;
			this.tabOutput.Text = "Output";
			this.tabOutput.UseVisualStyleBackColor = true;
			this.grpSolutes.Controls.Add(this.chkExportLinkage);
			this.grpSolutes.Location = new Point(352, 30);
			this.grpSolutes.Margin = new Padding(4);
			this.grpSolutes.Name = "grpSolutes";
			this.grpSolutes.Padding = new Padding(4);
			this.grpSolutes.Size = new Size(309, 123);
			this.grpSolutes.TabIndex = 59;
			this.grpSolutes.TabStop = false;
			this.grpSolutes.Text = "Solutes";
			this.chkExportLinkage.Location = new Point(20, 28);
			this.chkExportLinkage.Margin = new Padding(4);
			this.chkExportLinkage.Name = "chkExportLinkage";
			this.chkExportLinkage.Size = new Size(264, 21);
			this.chkExportLinkage.TabIndex = 60;
			this.chkExportLinkage.Text = "Export WQ Linkage File(s)";
			this.toolTip.SetToolTip(this.chkExportLinkage, "Outputs the linkage files being used by each of the modules.");
			this.chkExportLinkage.UseVisualStyleBackColor = true;
			this.grpStopFile.Controls.Add(this.txtStopIteration);
			this.grpStopFile.Controls.Add(this.lblStopIteration);
			this.grpStopFile.Controls.Add(this.chkStopFileEnabled);
			this.grpStopFile.Location = new Point(16, 192);
			this.grpStopFile.Margin = new Padding(4);
			this.grpStopFile.Name = "grpStopFile";
			this.grpStopFile.Padding = new Padding(4);
			this.grpStopFile.Size = new Size(328, 123);
			this.grpStopFile.TabIndex = 61;
			this.grpStopFile.TabStop = false;
			this.grpStopFile.Text = "Stop Run With This File";
			this.txtStopIteration.Location = new Point(235, 47);
			this.txtStopIteration.Margin = new Padding(4);
			this.txtStopIteration.Name = "txtStopIteration";
			this.txtStopIteration.Size = new Size(84, 22);
			this.txtStopIteration.TabIndex = 64;
			this.toolTip.SetToolTip(this.txtStopIteration, "Type the iteration number here to make EFDC exit at that iteration, then use the STOP WITH FILE REEXYZZ BEH BEH BEH button above to automatically update this.");
			this.lblStopIteration.Location = new Point(140, 48);
			this.lblStopIteration.Margin = new Padding(4, 0, 4, 0);
			this.lblStopIteration.Name = "lblStopIteration";
			this.lblStopIteration.Size = new Size(87, 23);
			this.lblStopIteration.TabIndex = 63;
			this.lblStopIteration.Text = "Iteration:";
			this.lblStopIteration.TextAlign = ContentAlignment.MiddleRight;
			this.chkStopFileEnabled.AutoSize = true;
			this.chkStopFileEnabled.Location = new Point(20, 50);
			this.chkStopFileEnabled.Margin = new Padding(4);
			this.chkStopFileEnabled.Name = "chkStopFileEnabled";
			this.chkStopFileEnabled.Size = new Size(86, 21);
			this.chkStopFileEnabled.TabIndex = 62;
			this.chkStopFileEnabled.Text = "Enabled";
			this.chkStopFileEnabled.UseVisualStyleBackColor = true;
			this.grpHydrodynamics.Controls.Add(this.chkExportVelocity);
			this.grpHydrodynamics.Controls.Add(this.chkEnable3dBinary);
			this.grpHydrodynamics.Controls.Add(this.chkEnable2dBinary);
			this.grpHydrodynamics.Location = new Point(16, 30);
			this.grpHydrodynamics.Margin = new Padding(4);
			this.grpHydrodynamics.Name = "grpHydrodynamics";
			this.grpHydrodynamics.Padding = new Padding(4);
			this.grpHydrodynamics.Size = new Size(328, 123);
			this.grpHydrodynamics.TabIndex = 55;
			this.grpHydrodynamics.TabStop = false;
			this.grpHydrodynamics.Text = "Hydrodynamics";
			this.chkExportVelocity.AutoSize = true;
			this.chkExportVelocity.Location = new Point(20, 86);
			this.chkExportVelocity.Margin = new Padding(4);
			this.chkExportVelocity.Name = "chkExportVelocity";
			this.chkExportVelocity.Size = new Size(190, 21);
			this.chkExportVelocity.TabIndex = 58;
			this.chkExportVelocity.Text = "Export velocity vectors";
			this.toolTip.SetToolTip(this.chkExportVelocity, "Outputs velocity vectors used to validate model.");
			this.chkExportVelocity.UseVisualStyleBackColor = true;
			this.chkEnable3dBinary.AutoSize = true;
			this.chkEnable3dBinary.Location = new Point(20, 57);
			this.chkEnable3dBinary.Margin = new Padding(4);
			this.chkEnable3dBinary.Name = "chkEnable3dBinary";
			this.chkEnable3dBinary.Size = new Size(148, 21);
			this.chkEnable3dBinary.TabIndex = 57;
			this.chkEnable3dBinary.Text = "Enable 3d Binary";
			this.chkEnable3dBinary.UseVisualStyleBackColor = true;
			this.chkEnable2dBinary.AutoSize = true;
			this.chkEnable2dBinary.Location = new Point(20, 28);
			this.chkEnable2dBinary.Margin = new Padding(4);
			this.chkEnable2dBinary.Name = "chkEnable2dBinary";
			this.chkEnable2dBinary.Size = new Size(151, 21);
			this.chkEnable2dBinary.TabIndex = 56;
			this.chkEnable2dBinary.Text = "Enable 2d Binary";
			this.toolTip.SetToolTip(this.chkEnable2dBinary, "Outputs binary data files with results of each EFDC 2d timestep.");
			this.chkEnable2dBinary.UseVisualStyleBackColor = true;
			this.tabDetails.Controls.Add(this.lstDetails);
			this.tabDetails.Location = new Point(4, 25);
			this.tabDetails.Margin = new Padding(4);
			this.tabDetails.Name = "tabDetails";
			this.tabDetails.Padding = new Padding(4);
			this.tabDetails.Size = new Size(812, 574);
			this.tabDetails.TabIndex = 3;
			this.tabDetails.Text = "Details";
			this.tabDetails.UseVisualStyleBackColor = true;
			this.lstDetails.Dock = DockStyle.Fill;
			this.lstDetails.DrawMode = DrawMode.OwnerDrawVariable;
			this.lstDetails.FormattingEnabled = true;
			this.lstDetails.HorizontalScrollbar = true;
			this.lstDetails.Location = new Point(4, 4);
			this.lstDetails.Margin = new Padding(4);
			this.lstDetails.Name = "lstDetails";
			this.lstDetails.Size = new Size(804, 566);
			this.lstDetails.TabIndex = 2;
			this.lstDetails.DrawItem += new DrawItemEventHandler(this.lstDetails_DrawItem);
			this.lstDetails.MeasureItem += new MeasureItemEventHandler(this.lstDetails_MeasureItem);
			this.lstDetails.KeyDown += new KeyEventHandler(this.lstDetails_KeyDown);
			this.btnStoreInputs.Location = new Point(436, 7);
			this.btnStoreInputs.Margin = new Padding(3, 2, 3, 2);
			this.btnStoreInputs.Name = "btnStoreInputs";
			this.btnStoreInputs.Size = new Size(157, 28);
			this.btnStoreInputs.TabIndex = 10;
			this.btnStoreInputs.Text = "Store Inputs";
			this.btnStoreInputs.UseVisualStyleBackColor = true;
			this.btnStoreInputs.Visible = false;
			this.btnStoreInputs.Click += new EventHandler(this.btnStoreInputs_Click);
			this.btnOK.Location = new Point(13, 7);
			this.btnOK.Margin = new Padding(4);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(408, 28);
			this.btnOK.TabIndex = 98;
			this.btnOK.Text = "...";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			this.btnRun.Location = new Point(613, 7);
			this.btnRun.Margin = new Padding(4);
			this.btnRun.Name = "btnRun";
			this.btnRun.Size = new Size(120, 28);
			this.btnRun.TabIndex = 99;
			this.btnRun.Text = "Run...";
			this.btnRun.UseVisualStyleBackColor = true;
			this.btnRun.Click += new EventHandler(this.btnRun_Click);
			this.pnlMain.Controls.Add(this.tabMain);
			this.pnlMain.Dock = DockStyle.Fill;
			this.pnlMain.Location = new Point(0, 0);
			this.pnlMain.Margin = new Padding(4);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new Size(820, 603);
			this.pnlMain.TabIndex = 3;
			this.pnlButtons.Controls.Add(this.btnRun);
			this.pnlButtons.Controls.Add(this.btnOK);
			this.pnlButtons.Controls.Add(this.btnStoreInputs);
			this.pnlButtons.Dock = DockStyle.Bottom;
			this.pnlButtons.Location = new Point(0, 603);
			this.pnlButtons.Margin = new Padding(4);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new Size(820, 44);
			this.pnlButtons.TabIndex = 97;
			this.chkPreserveTimeUnits.AutoSize = true;
			this.chkPreserveTimeUnits.CheckAlign = ContentAlignment.MiddleRight;
			this.chkPreserveTimeUnits.Location = new Point(457, 212);
			this.chkPreserveTimeUnits.Name = "chkPreserveTimeUnits";
			this.chkPreserveTimeUnits.Size = new Size(307, 21);
			this.chkPreserveTimeUnits.TabIndex = 101;
			this.chkPreserveTimeUnits.Text = "Preserve user-provided time unit conversions";
			this.chkPreserveTimeUnits.UseVisualStyleBackColor = true;
			this.AcceptButton = this.btnOK;
			base.AutoScaleDimensions = new SizeF(8f, 16f);
			this.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(820, 647);
			base.Controls.Add(this.pnlMain);
			base.Controls.Add(this.pnlButtons);
			this.HelpButton = true;
			this.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			base.Margin = new Padding(4);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "frmRun";
			base.StartPosition = FormStartPosition.CenterParent;
			this.Tag = "2151";
			this.Text = "Model Run Options";
			base.HelpButtonClicked += new CancelEventHandler(this.frmRun_HelpButtonClicked);
			base.Load += new EventHandler(this.frmRun_Load);
			base.HelpRequested += new HelpEventHandler(this.frmRun_HelpRequested);
			this.tabMain.ResumeLayout(false);
			this.tabRun.ResumeLayout(false);
			this.pnlRunMiddle.ResumeLayout(false);
			this.grpRun.ResumeLayout(false);
			this.grpRun.PerformLayout();
			((ISupportInitialize)this.nudExecutable).EndInit();
			((ISupportInitialize)this.nudBoundaries).EndInit();
			((ISupportInitialize)this.nudWorkers).EndInit();
			this.pnlRunBottom.ResumeLayout(false);
			this.pnlRunBottom.PerformLayout();
			this.grpThreshold.ResumeLayout(false);
			this.grpThreshold.PerformLayout();
			this.grpAdvanced.ResumeLayout(false);
			this.grpAdvanced.PerformLayout();
			this.pnlRunTop.ResumeLayout(false);
			this.pnlRunTop.PerformLayout();
			this.grpStatus.ResumeLayout(false);
			this.grpStatus.PerformLayout();
			this.grpThreads.ResumeLayout(false);
			this.grpThreads.PerformLayout();
			((ISupportInitialize)this.nudMaxThreads).EndInit();
			this.tabTolerances.ResumeLayout(false);
			this.grpTolerances.ResumeLayout(false);
			((ISupportInitialize)this.dgvTolerances).EndInit();
			this.pnlTolerancesTop.ResumeLayout(false);
			this.pnlTolerancesTop.PerformLayout();
			this.tabDiagnostics.ResumeLayout(false);
			this.tabDiagnostics.PerformLayout();
			this.grpGridTopology.ResumeLayout(false);
			this.grpGridTopology.PerformLayout();
			this.tabOutput.ResumeLayout(false);
			this.grpSolutes.ResumeLayout(false);
			this.grpStopFile.ResumeLayout(false);
			this.grpStopFile.PerformLayout();
			this.grpHydrodynamics.ResumeLayout(false);
			this.grpHydrodynamics.PerformLayout();
			this.tabDetails.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    /// <summary>
    /// The temperature form's layout (its designer code is not in the code base; frmTemperature.Designer.cs
    /// lays out an older form under other names and stays out): the surface heat exchange, initial
    /// conditions, bed heat, boundary series and ice tabs, with OK and Cancel. The controls are the
    /// fields frmTemperature.cs declares, wired to the handlers it holds.
    /// </summary>
    public partial class frmTemperature
    {
        // Controls of the pieces frmTemperature.InputButtons/.ShadeAndBedTemperature/.InitialConditions (their own names), placed in InitializeComponent.
        private Button btnEvaporationHeat, buttonSetIC, buttonDownload;
        private GroupBox groupBoxSurfaceOptions, groupBoxEvaporationOptions;
        private Label lblSolarRadiation, lblFractionSWRBottom, lblFractionSWRBottomUnits, lblShortWaveSplit, lblShortWaveSplitUnits1, lblShortWaveSplitUnits2, lblTSSExtinction, lblTSSExtinctionUnits,
            lblReducedWindSpeed, lblREVAPUnits, lblSpatialMap, xXQD73P89CR, g6lD7s4w3Pe, lblCoefficients, lblCoefficientA, lblCoefficientB, lblDescription, lblRatio;
        private TextBox txtFractionSWRBottom, txtCoefficientA, txtCoefficientB, txtRatio, txtPrintBedTemperatures1, txtPrintBedTemperatures2;
        private CheckBox chkREVAP, chkSpatiallyVarying, chkPrintBedTemperatures;
        private ComboBox cboSpatialCoefficient, cboEvaporationOption;
        // The handler frmTemperature.InitialConditions's btnRelay_Click relays to (no control names it; nothing sets it).
        private EventHandler m_relayHandler;

        // The settings Init (frmTemperature.InitialConditions) takes when the dialog opens and UnInit puts back.
        private int[] m_savedISTOPT;
        private int m_savedISICE, m_savedISBEDTEMI, m_savedIEvap, m_savedNASER, m_savedISRESTI, m_savedICONTINUE;
        private double m_savedTEMO, m_savedKeTSS, m_savedHEQT;
        private float m_savedWQKEB, m_savedKeDOC, m_savedKeChl, m_savedKePOC, m_savedKePOC2, m_savedTEMBO, m_savedTEMTHKO, m_savedFSWRATF,
            m_savedREVC0, m_savedRCHC0, m_savedHTBED2, m_savedHTBED1, m_savedSWRATNF, m_savedSWRATNS;
        private bool m_savedIsComputeSolRad, m_savedIsUseShade;
        private float[] m_savedREVC, m_savedRCHC, m_savedBACKE, m_savedTBedThk, m_savedPShade, m_savedIceThickness;
        private double[] m_savedWindFunc;
        private List<IceDataSeries> m_savedISER;
        private double m_savedTEMPICE, m_savedCDICE, m_savedAFW, m_savedBFW, m_savedCFW, m_savedRICETHK0, m_savedHWI, m_savedICEK,
            m_savedALBEDO, m_savedGAMMAI, m_savedICETHMN, m_savedRICETHKMAX, m_savedRHOI, m_savedRISEVEL, m_savedMELTFACTOR;
        private List<AtmosphericDataSeries> m_savedASER;
        private List<TransportDataSeries> m_savedTSER;
        private float[][] m_savedTBed, m_savedICStats;
        private float[][][] m_savedIC;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            toolTip1 = new ToolTip(components);

            panelMain = new Panel { Dock = DockStyle.Fill };
            panelButtons = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            buttonOK = new Button { Name = "buttonOK", Text = "OK", Width = 75, Location = new Point(420, 8), DialogResult = DialogResult.OK };
            buttonCancel = new Button { Name = "buttonCancel", Text = "Cancel", Width = 75, Location = new Point(502, 8), DialogResult = DialogResult.Cancel };
            panelButtons.Controls.AddRange(new Control[] { buttonOK, buttonCancel });

            tabControlTemperature = new TabControl { Name = "tabControlTemperature", Dock = DockStyle.Fill };
            tabPageInitialConditions = new TabPage("Initial Conditions");
            tabPageSurface = new TabPage("Surface Heat Exchange");
            TabPageBedHeat = new TabPage("Bed Heat");
            tabPageBoundaryConditions = new TabPage("Boundary Conditions");
            tabPageIce = new TabPage("Ice");
            tabPageBedTemperature = new TabPage("Bed Temperature");
            tabControlTemperature.TabPages.AddRange(new[] { tabPageInitialConditions, tabPageSurface, TabPageBedHeat, tabPageBoundaryConditions, tabPageIce });
            panelMain.Controls.Add(tabControlTemperature);

            // Initial conditions.
            groupBoxInitialConditions = Group(tabPageInitialConditions, "Initial Water Temperature", 6, 6, 560, 110);
            labelAvgTemp = Caption(groupBoxInitialConditions, "Average temperature (deg C)", 0);
            textBox5 = Box(groupBoxInitialConditions, "textBox5", 0);
            textBox5.ReadOnly = true;
            buttonAvgTemp = Btn(groupBoxInitialConditions, "buttonAvgTemp", "Set Uniform", 310, 0);
            buttonEditIC = Btn(groupBoxInitialConditions, "buttonEditIC", "Edit", 10, 1);
            buttonViewIC = Btn(groupBoxInitialConditions, "buttonViewIC", "View", 100, 1);
            checkBoxNoUpdate = Check(groupBoxInitialConditions, "checkBoxNoUpdate", "Use the initial conditions as they are (no update)", 2);

            // Surface heat exchange.
            groupBoxHeatExchange = Group(tabPageSurface, "Heat Exchange", 6, 6, 560, 82);
            labelHeatExchange = Caption(groupBoxHeatExchange, "Heat exchange sub-model", 0);
            comboBoxeheat = Combo(groupBoxHeatExchange, "comboBoxeheat", 0, 300);
            buttonHeatSeries = Btn(groupBoxHeatExchange, "buttonHeatSeries", "Weighting Map", 10, 1);
            comboBox1 = Combo(groupBoxHeatExchange, "comboBox1", 1, 120);
            comboBox1.Items.Add("Default");

            groupBoxSurfaceHeat = Group(tabPageSurface, "Surface Heat", 6, 92, 560, 150);
            checkBoxHeatFactors = Check(groupBoxSurfaceHeat, "checkBoxHeatFactors", "Use heat factors", 0);
            labelReflectFraction = Caption(groupBoxSurfaceHeat, "Evaporative transfer coefficient", 1);
            textBoxReflectFraction = Box(groupBoxSurfaceHeat, "textBoxReflectFraction", 1);
            buttonReflectFraction = Btn(groupBoxSurfaceHeat, "buttonReflectFraction", "...", 310, 1);
            checkBoxReflectFraction = Check(groupBoxSurfaceHeat, "checkBoxReflectFraction", "Wind speed dependent evaporation", 2);
            labelWindSpeedCoef = Caption(groupBoxSurfaceHeat, "Convective transfer coefficient", 3);
            textBoxWindSpeedCoef = Box(groupBoxSurfaceHeat, "textBoxWindSpeedCoef", 3);
            checkBoxWindSpeedDependentOn = Check(groupBoxSurfaceHeat, "checkBoxWindSpeedDependentOn", "Wind speed dependent convection", 4);

            groupBoxShortWave = Group(tabPageSurface, "Short Wave Radiation", 6, 246, 560, 178);
            labelShortWaveAtten = Caption(groupBoxShortWave, "Light extinction (1/m)", 0);
            textBoxShortWaveAtten = Box(groupBoxShortWave, "textBoxShortWaveAtten", 0);
            labelShortWaveUnits1 = Unit(groupBoxShortWave, "1/m", 0);
            labelShortWaveNorm = Caption(groupBoxShortWave, "Normalising extinction (1/m)", 1);
            textBoxShortWaveNorm = Box(groupBoxShortWave, "textBoxShortWaveNorm", 1);
            labelShortWaveUnits2 = Unit(groupBoxShortWave, "1/m", 1);
            labelFSWRATF = Caption(groupBoxShortWave, "Fraction of SWR absorbed at the surface", 2);
            txtFSWRATF = Box(groupBoxShortWave, "txtFSWRATF", 2);
            labelShortWaveUnits3 = Unit(groupBoxShortWave, "-", 2);
            labelKeTSS = Caption(groupBoxShortWave, "Extinction by TSS (m2/g)", 3);
            textBoxKeTSS = Box(groupBoxShortWave, "textBoxKeTSS", 3);
            checkBoxAveraging2 = Check(groupBoxShortWave, "checkBoxAveraging2", "Average solar radiation over the time step", 4);

            groupBoxLightExtinction = Group(tabPageSurface, "Light Extinction (Water Quality)", 6, 428, 560, 130);
            labelKeDOC = Caption(groupBoxLightExtinction, "KeDOC", 0);
            textBox16 = Box(groupBoxLightExtinction, "textBox16", 0);
            labelKeChl = Caption(groupBoxLightExtinction, "KeChl", 1);
            textBox17 = Box(groupBoxLightExtinction, "textBox17", 1);
            labelKePOC = Caption(groupBoxLightExtinction, "KePOC", 2);
            textBox18 = Box(groupBoxLightExtinction, "textBox18", 2);
            labelKeChle = Caption(groupBoxLightExtinction, "KeChle", 3);
            textBox19 = Box(groupBoxLightExtinction, "textBox19", 3);

            boundaryConditionsPropertiesGroupBox = Group(tabPageSurface, "Evaporation", 570, 6, 330, 180);
            comboBoxEvaporation = Combo(boundaryConditionsPropertiesGroupBox, "comboBoxEvaporation", 0, 150);
            comboBoxEvaporation.Left = 10;
            for (int i = 0; i <= 10; i++) comboBoxEvaporation.Items.Add(i.ToString());
            labelWindFunction = Caption(boundaryConditionsPropertiesGroupBox, "Wind function f(W) = A + B W + C W^2", 1);
            labelWindFuncA = Caption(boundaryConditionsPropertiesGroupBox, "A", 2);
            textBox12 = Box(boundaryConditionsPropertiesGroupBox, "textBox12", 2);
            labelWindFuncB = Caption(boundaryConditionsPropertiesGroupBox, "B", 3);
            textBox13 = Box(boundaryConditionsPropertiesGroupBox, "textBox13", 3);
            labelWindUnits = Unit(boundaryConditionsPropertiesGroupBox, "W in m/s", 3);
            labelWindFuncC = Caption(boundaryConditionsPropertiesGroupBox, "C", 4);
            textBox14 = Box(boundaryConditionsPropertiesGroupBox, "textBox14", 4);
            foreach (Control c in new Control[] { textBox12, textBox13, textBox14 }) c.Left = 60;
            labelWindUnits.Left = 170;

            // Bed heat.
            groupBoxBedHeat = Group(TabPageBedHeat, "Bed Heat Exchange", 6, 6, 560, 110);
            labelHTBED1 = Caption(groupBoxBedHeat, "Convective heat coefficient", 0);
            textBoxHTBED1 = Box(groupBoxBedHeat, "textBoxHTBED1", 0);
            labelHTBED2 = Caption(groupBoxBedHeat, "Heat transfer coefficient", 1);
            textBoxHTBED2 = Box(groupBoxBedHeat, "textBoxHTBED2", 1);
            labelIncrease = Caption(groupBoxBedHeat, "Bed temperature increases", 2);
            checkBoxIncrease = Check(groupBoxBedHeat, "checkBoxIncrease", "", 2);
            checkBoxIncrease.Left = 200;

            groupBoxBedTemperature = Group(TabPageBedHeat, "Bed Temperature", 6, 120, 560, 110);
            checkBoxBedUpdate = Check(groupBoxBedTemperature, "checkBoxBedUpdate", "Update the bed temperature", 0);
            labelTEMBO = Caption(groupBoxBedTemperature, "Initial bed temperature", 1);
            textBoxTEMBO = Box(groupBoxBedTemperature, "textBoxTEMBO", 1);
            labelTEMBOUnits = Unit(groupBoxBedTemperature, "deg C", 1);
            buttonTEMBO = Btn(groupBoxBedTemperature, "buttonTEMBO", "Map", 360, 1);
            labelTEMTHKO = Caption(groupBoxBedTemperature, "Thermally active bed thickness (m)", 2);
            textBoxTEMTHKO = Box(groupBoxBedTemperature, "textBoxTEMTHKO", 2);
            buttonIncrease = Btn(groupBoxBedTemperature, "buttonIncrease", "Map", 360, 2);

            // Boundary series.
            groupBoxSeries = Group(tabPageBoundaryConditions, "Temperature Series", 6, 6, 560, 60);
            labelSeriesCount = Caption(groupBoxSeries, "Number of series", 0);
            textBox9 = Box(groupBoxSeries, "textBox9", 0);
            textBox9.ReadOnly = true;
            buttonEditSeries = Btn(groupBoxSeries, "buttonEditSeries", "Edit", 310, 0);

            groupBoxAtmospheric = Group(tabPageBoundaryConditions, "Atmospheric Series", 6, 70, 560, 90);
            labelBoundaryCount = Caption(groupBoxAtmospheric, "Number of series", 0);
            textBox8 = Box(groupBoxAtmospheric, "textBox8", 0);
            textBox8.ReadOnly = true;
            buttonAtmosphericSeries = Btn(groupBoxAtmospheric, "buttonAtmosphericSeries", "Edit", 310, 0);
            button8 = Btn(groupBoxAtmospheric, "button8", "Weighting", 400, 0);
            checkBoxComputeSolRadFromCloudCover = Check(groupBoxAtmospheric, "checkBoxComputeSolRadFromCloudCover", "Compute solar radiation from cloud cover", 1);
            buttonCloudCover = Btn(groupBoxAtmospheric, "buttonCloudCover", "Cloud Cover", 400, 1);

            // Ice.
            groupBoxWithIce = Group(tabPageIce, "Ice", 6, 6, 560, 50);
            checkBoxWithIce = Check(groupBoxWithIce, "checkBoxWithIce", "Simulate with ice", 0);
            groupBoxIceCover = Group(tabPageIce, "Ice Cover", 6, 60, 560, 60);
            comboBoxIceType = Combo(groupBoxIceCover, "comboBoxIceType", 0, 300);
            comboBoxIceType.Left = 10;
            comboBoxIceType.Items.AddRange(new object[] { "No Ice", "Ice Cover from Series (Weighted)", "Ice Cover from Station Data", "Ice Thickness Map", "Computed Ice (Heat Balance)" });
            btnEditIceDS = Btn(groupBoxIceCover, "btnEditIceDS", "Edit", 320, 0);
            btnMap = Btn(groupBoxIceCover, "btnMap", "Map", 410, 0);
            groupBoxIceBoundary = Group(tabPageIce, "Ice Series", 6, 124, 560, 60);
            labelIceSeriesCount = Caption(groupBoxIceBoundary, "Number of series", 0);
            textBoxbn = Box(groupBoxIceBoundary, "textBoxbn", 0);
            textBoxbn.ReadOnly = true;
            btnEditIceBC = Btn(groupBoxIceBoundary, "btnEditIceBC", "Edit", 310, 0);
            groupBoxInitialIce = Group(tabPageIce, "Initial Ice", 6, 188, 560, 60);
            labelInitialIceThickness = Caption(groupBoxInitialIce, "Initial ice thickness (m)", 0);
            textBoxInitialIceThickness = Box(groupBoxInitialIce, "textBoxInitialIceThickness", 0);
            buttonMAPIceThickness = Btn(groupBoxInitialIce, "buttonMAPIceThickness", "Map", 310, 0);

            // The controls the pieces frmTemperature.InputButtons/.ShadeAndBedTemperature/.InitialConditions use, under their own names.
            btnEvaporationHeat = Btn(groupBoxHeatExchange, "btnEvaporationHeat", "Eva&poration Heat", 310, 1);
            btnEvaporationHeat.Width = 130;
            lblSolarRadiation = Unit(groupBoxHeatExchange, "Solar Radiation", 0);
            lblSolarRadiation.Left = 450;

            groupBoxSurfaceOptions = Group(tabPageSurface, "Surface Options", 570, 190, 330, 240);
            lblFractionSWRBottom = Caption(groupBoxSurfaceOptions, "Fraction of SWR penetrating to bottom", 0);
            txtFractionSWRBottom = Box(groupBoxSurfaceOptions, "txtFractionSWRBottom", 0);
            lblFractionSWRBottomUnits = Unit(groupBoxSurfaceOptions, "-", 0);
            lblShortWaveSplit = Caption(groupBoxSurfaceOptions, "Short wave split", 1);
            lblShortWaveSplitUnits1 = Unit(groupBoxSurfaceOptions, "-", 1);
            lblShortWaveSplitUnits2 = Unit(groupBoxSurfaceOptions, "-", 1);
            lblTSSExtinction = Caption(groupBoxSurfaceOptions, "TSS extinction", 2);
            lblTSSExtinctionUnits = Unit(groupBoxSurfaceOptions, "-", 2);
            lblReducedWindSpeed = Caption(groupBoxSurfaceOptions, "Reduced Wind Speed", 3);
            chkREVAP = Check(groupBoxSurfaceOptions, "chkREVAP", "REVAP", 4);
            lblREVAPUnits = Unit(groupBoxSurfaceOptions, "", 4);
            chkSpatiallyVarying = Check(groupBoxSurfaceOptions, "chkSpatiallyVarying", "Spatially varying", 5);
            cboSpatialCoefficient = Combo(groupBoxSurfaceOptions, "cboSpatialCoefficient", 5, 110);
            cboSpatialCoefficient.Items.AddRange(new object[] { "Evaporation", "Heat", "Background" });
            lblSpatialMap = Unit(groupBoxSurfaceOptions, "Map", 6);
            xXQD73P89CR = Caption(groupBoxSurfaceOptions, "", 6);
            g6lD7s4w3Pe = Caption(groupBoxSurfaceOptions, "", 7);

            groupBoxEvaporationOptions = Group(tabPageSurface, "Evaporation Options", 570, 434, 330, 170);
            cboEvaporationOption = Combo(groupBoxEvaporationOptions, "cboEvaporationOption", 0, 110);
            for (int i = 0; i <= 12; i++) cboEvaporationOption.Items.Add(i.ToString());
            lblCoefficients = Caption(groupBoxEvaporationOptions, "Coefficients", 1);
            lblCoefficientA = Caption(groupBoxEvaporationOptions, "A", 2);
            txtCoefficientA = Box(groupBoxEvaporationOptions, "txtCoefficientA", 2);
            lblCoefficientB = Caption(groupBoxEvaporationOptions, "B", 3);
            txtCoefficientB = Box(groupBoxEvaporationOptions, "txtCoefficientB", 3);
            lblDescription = Caption(groupBoxEvaporationOptions, "Description", 4);
            lblRatio = Caption(groupBoxEvaporationOptions, "Ratio", 4);
            txtRatio = Box(groupBoxEvaporationOptions, "txtRatio", 4);

            chkPrintBedTemperatures = Check(groupBoxBedTemperature, "chkPrintBedTemperatures", "Print bed temperatures", 3);
            txtPrintBedTemperatures1 = Box(groupBoxBedTemperature, "txtPrintBedTemperatures1", 3);
            txtPrintBedTemperatures2 = Box(groupBoxBedTemperature, "txtPrintBedTemperatures2", 3);
            txtPrintBedTemperatures2.Left = 310;
            groupBoxBedTemperature.Height = 140;
            buttonSetIC = Btn(groupBoxInitialConditions, "buttonSetIC", "From Boundaries", 190, 1);
            buttonSetIC.Width = 110;
            buttonDownload = Btn(groupBoxInitialConditions, "buttonDownload", "Download", 310, 1);

            // The pieces' handlers: the initial, bed, ice and series buttons, the options above.
            buttonEditIC.Click += btInitialWaterTemperature_Click;
            buttonSetIC.Click += btnSetIC_Click;
            buttonDownload.Click += btnDownload_Click;
            buttonTEMBO.Click += btPrescribedBottomTemperature_Click;
            buttonIncrease.Click += btInitialBottomTemp_Click;
            buttonAtmosphericSeries.Click += btEditAtmoTimeSeries_Click;
            buttonEditSeries.Click += btEditTemperatureTimeSeries_Click;
            button8.Click += btMapWeighting_Click;
            btnEditIceDS.Click += btIce_Click;
            buttonMAPIceThickness.Click += btnInterpolateIceThickness_Click;
            comboBoxIceType.SelectedIndexChanged += cbxType_SelectedIndexChanged;
            comboBoxeheat.SelectedIndexChanged += cbTemperatureModel_SelectedIndexChanged;
            btnEvaporationHeat.Click += cboSourceNSWR_SelectedIndexChanged;
            cboSpatialCoefficient.SelectionChangeCommitted += cboSHADE_SelectedIndexChanged;
            cboEvaporationOption.SelectedIndexChanged += cboSHADE_StartDrag;
            chkSpatiallyVarying.CheckedChanged += chkWETDRY_CheckedChanged;
            chkPrintBedTemperatures.CheckedChanged += chkIPRINTS_CheckedChanged;
            tabControlTemperature.SelectedIndexChanged += (s, e) => SetHelpTag();
            HelpRequested += frmTemperature_HelpRequested;
            // The settings are taken when the dialog opens and put back when it closes without OK.
            Load += (s, e) => { if (m_model != null) Init(); };
            FormClosed += (s, e) => { if (m_model != null && DialogResult != DialogResult.OK) frmTemperature_Closed(s, e); };

            buttonOK.Click += OnOkClick;
            buttonHeatSeries.Click += OnRefreshInterfaceClick;
            btnEditIceBC.Click += OnEditDataSeriesIceClick;
            comboBoxeheat.SelectionChangeCommitted += (s, e) => UpdateHeatExchangeControls();
            comboBoxIceType.SelectionChangeCommitted += (s, e) => UpdateIceControls();
            checkBoxBedUpdate.CheckedChanged += (s, e) => buttonIncrease.Enabled = buttonTEMBO.Enabled = checkBoxBedUpdate.Checked;

            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            ClientSize = new Size(910, 620);
            Controls.Add(panelMain);
            Controls.Add(panelButtons);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Name = "frmTemperature";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Temperature";
        }

        GroupBox Group(Control parent, string text, int x, int y, int width, int height)
        {
            var group = new GroupBox { Text = text, Location = new Point(x, y), Size = new Size(width, height) };
            parent.Controls.Add(group);
            return group;
        }

        static int Row(int row) { return 20 + 26 * row; }

        static Label Caption(Control parent, string text, int row)
        {
            var label = new Label { Text = text, AutoSize = true, Location = new Point(10, Row(row) + 3) };
            parent.Controls.Add(label);
            return label;
        }

        static Label Unit(Control parent, string text, int row)
        {
            var label = new Label { Text = text, AutoSize = true, Location = new Point(310, Row(row) + 3) };
            parent.Controls.Add(label);
            return label;
        }

        static TextBox Box(Control parent, string name, int row)
        {
            var box = new TextBox { Name = name, Location = new Point(200, Row(row)), Width = 100 };
            parent.Controls.Add(box);
            return box;
        }

        static ComboBox Combo(Control parent, string name, int row, int width)
        {
            var combo = new ComboBox { Name = name, DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(200, Row(row)), Width = width };
            parent.Controls.Add(combo);
            return combo;
        }

        static CheckBox Check(Control parent, string name, string text, int row)
        {
            var check = new CheckBox { Name = name, Text = text, AutoSize = true, Location = new Point(10, Row(row)) };
            parent.Controls.Add(check);
            return check;
        }

        static Button Btn(Control parent, string name, string text, int x, int row)
        {
            var button = new Button { Name = name, Text = text, Location = new Point(x, Row(row) - 2), Width = 80 };
            parent.Controls.Add(button);
            return button;
        }

        /// <summary>Shows the parts of the form that the model's modules use.</summary>
        private void UpdateControls()
        {
            if (m_model == null) return;
            tabPageIce.Enabled = m_model.IceModule != null;
            groupBoxLightExtinction.Visible = m_model.IsWaterQualityOn && (comboBoxeheat.SelectedIndex == 4 || comboBoxeheat.SelectedIndex == 5);
        }

        /// <summary>
        /// Shows the settings the chosen heat exchange sub-model (ISTOPT(2)) reads: the evaporation
        /// and wind function for options 1, 4 and 5, the short wave split of option 1, the TSS
        /// extinction of option 4, the light extinction of options 4 and 5 with water quality.
        /// </summary>
        private void UpdateHeatExchangeControls()
        {
            int option = comboBoxeheat.SelectedIndex;
            boundaryConditionsPropertiesGroupBox.Enabled = option == 1 || option == 4 || option == 5;
            groupBoxSurfaceHeat.Enabled = option != 0;
            bool solar = option == 1;
            textBoxShortWaveNorm.Visible = labelShortWaveNorm.Visible = labelShortWaveUnits2.Visible = solar;
            txtFSWRATF.Visible = labelFSWRATF.Visible = labelShortWaveUnits3.Visible = solar;
            textBoxKeTSS.Visible = labelKeTSS.Visible = option == 4;
            labelReflectFraction.Text = option == 4 ? "Fraction of SWR absorbed at the surface" : "Evaporative transfer coefficient";
            if (m_model != null)
                groupBoxLightExtinction.Visible = m_model.IsWaterQualityOn && (option == 4 || option == 5);
        }
    }
}

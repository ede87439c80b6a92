// Designer code of the main window (missing from the first commit): the menus, toolbars, status
// strip, MDI area, timers, workers and the time control that frmMain's code uses, each menu item and
// button wired to the handler written for it. Its images are blank (missing art).
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public partial class frmMain
    {
        private IContainer components;
        private MenuStrip menuStripMain;
        private ToolStripContainer toolStripContainerMain;
        private ToolStrip toolStrip1;
        private ToolStrip toolStrip2;
        private ToolStrip toolStripPlan;
        private ToolStrip toolStrip3D;
        private ToolStrip toolStripChart;
        private ToolStrip toolStripCalibVP;
        private ToolStrip btnMFile;
        private ToolStrip toolStripSync;
        private ToolStrip toolStripURL;
        private EVRALIX.TimeControl timeControl1;
        private StatusStrip statusStrip;
        private ImageList tbImageList;
        private Timer timer_Timer;
        private Timer tmrCounter;
        private Timer reportTimer;
        private BackgroundWorker dongleWorker;
        private BackgroundWorker bwBackgroundTask;
        private BackgroundWorker backgroundWorkerLoadModel;
        private BackgroundWorker backgroundWorkerTelemetry;
        private ToolStripMenuItem mnuFile;
        private ToolStripMenuItem mnuModel;
        private ToolStripMenuItem tsmView;
        private ToolStripMenuItem mnuPlan;
        private ToolStripMenuItem mnuOutput;
        private ToolStripMenuItem tsmTools;
        private ToolStripMenuItem tsmWindow;
        private ToolStripMenuItem tsmControlHelp;
        private ToolStripMenuItem mnu_New;
        private ToolStripMenuItem mnu_Open;
        private ToolStripMenuItem model_Open;
        private ToolStripMenuItem mnuRecentModels;
        private ToolStripMenuItem mnuLoadClipboardModel;
        private ToolStripSeparator toolStripSeparatorMain1;
        private ToolStripMenuItem model_Save;
        private ToolStripMenuItem model_SaveAs;
        private ToolStripMenuItem model_Close;
        private ToolStripMenuItem mnuCloseModels;
        private ToolStripSeparator toolStripSeparatorMain2;
        private ToolStripMenuItem mnuLoadParameterFiles;
        private ToolStripMenuItem mnuSaveParameterFiles;
        private ToolStripSeparator toolStripSeparatorMain3;
        private ToolStripMenuItem mnuPrintReport;
        private ToolStripMenuItem mnuPrintPreview;
        private ToolStripMenuItem mnuPrintSetup;
        private ToolStripSeparator toolStripSeparatorMain4;
        private ToolStripMenuItem mnuExit;
        private ToolStripMenuItem btn_Model_Initial;
        private ToolStripMenuItem mnuBasicModelReport;
        private ToolStripMenuItem mnuTimeStepLimitReport;
        private ToolStripMenuItem mnuCheckOutput;
        private ToolStripMenuItem mnuRefreshOutput;
        private ToolStripMenuItem mnuCopyModelFolder;
        private ToolStripSeparator toolStripSeparatorMain5;
        private ToolStripMenuItem run_Model;
        private ToolStripMenuItem debug_Model;
        private ToolStripMenuItem mnuWarmStart;
        private ToolStripMenuItem mnuModelNesting;
        private ToolStripMenuItem mnuCellMap;
        private ToolStripMenuItem mnuGenerateGrid;
        private ToolStripMenuItem menuItem7;
        private ToolStripMenuItem importWatershed;
        private ToolStripMenuItem importParameters;
        private ToolStripMenuItem importHotStart;
        private ToolStripMenuItem importBoundaryConditions;
        private ToolStripMenuItem importPointConditions;
        private ToolStripMenuItem importNextLevel;
        private ToolStripMenuItem viewCellsMap;
        private ToolStripMenuItem viewMap3D;
        private ToolStripMenuItem mnuLoad3DSettings;
        private ToolStripMenuItem mnuLoadPlanSettings;
        private ToolStripSeparator toolStripSeparatorMain6;
        private ToolStripMenuItem viewTSEE;
        private ToolStripMenuItem viewProfile;
        private ToolStripMenuItem mnuVerticalProfiles;
        private ToolStripMenuItem mnuVerticalSlice;
        private ToolStripMenuItem mnuLoadPlot;
        private ToolStripMenuItem mnuLoadPlotTS;
        private ToolStripMenuItem mnuLoadPlotVSlice;
        private ToolStripMenuItem mnuLoadPlotLP;
        private ToolStripMenuItem mnuLoadPlotVP;
        private ToolStripMenuItem mnu_Tseries;
        private ToolStripMenuItem mnuTimeSeriesChart;
        private ToolStripMenuItem mnuStatsThetaLog;
        private ToolStripSeparator toolStripSeparatorMain7;
        private ToolStripMenuItem mnuJulianDates;
        private ToolStripMenuItem mnuTimeFrames;
        private ToolStripMenuItem mnuPlotTimeFrames;
        private ToolStripMenuItem mnuViewsToBegin;
        private ToolStripMenuItem mnuRedrawViews;
        private ToolStripSeparator toolStripSeparatorMain8;
        private ToolStripMenuItem mnuToolBar;
        private ToolStripMenuItem mnuStatusBar;
        private ToolStripMenuItem mnuDocking;
        private ToolStripMenuItem mi_AutoKJ;
        private ToolStripMenuItem mi_AutoToolStrip;
        private ToolStripMenuItem mnuLogWindow;
        private ToolStripMenuItem mnuLayerControl2D;
        private ToolStripMenuItem mnuFullExtent2D;
        private ToolStripMenuItem mnuPrevious2D;
        private ToolStripMenuItem mnuObjectProperties;
        private ToolStripMenuItem mnuEditSettings2D;
        private ToolStripMenuItem mnuLayout2D;
        private ToolStripMenuItem mnuManageControls;
        private ToolStripMenuItem mnuMeasure;
        private ToolStripMenuItem mnuAreaCurve;
        private ToolStripMenuItem mnuVolume;
        private ToolStripSeparator toolStripSeparatorMain9;
        private ToolStripMenuItem mnuEditCellValues;
        private ToolStripMenuItem mnuInterpolateIDW;
        private ToolStripMenuItem mnuSetSelectedToZero;
        private ToolStripMenuItem mnuFillMissingValues;
        private ToolStripMenuItem mnuSetIJSlopes;
        private ToolStripMenuItem mnuGeneratePolygon;
        private ToolStripMenuItem mnuCreateLineData;
        private ToolStripMenuItem mnuCellSelection;
        private ToolStripSeparator toolStripSeparatorMain10;
        private ToolStripMenuItem mnuTidalAnalysis;
        private ToolStripMenuItem mnuPredictedTides;
        private ToolStripMenuItem output_Visualize;
        private ToolStripMenuItem output_Animate;
        private ToolStripMenuItem output_CreateAVIMovie;
        private ToolStripMenuItem mnuCaptureWindows;
        private ToolStripMenuItem output_Transport;
        private ToolStripMenuItem output_HD_Average;
        private ToolStripMenuItem output_HD_ExceedanceHours;
        private ToolStripMenuItem output_Export;
        private ToolStripSeparator toolStripSeparatorMain11;
        private ToolStripMenuItem mnuMassBalance;
        private ToolStripMenuItem mnuWaterBalance;
        private ToolStripMenuItem mnuChemicalBalance;
        private ToolStripMenuItem mnuErrorStatistics;
        private ToolStripMenuItem mnuConvertToConcentration;
        private ToolStripMenuItem mnuOptions;
        private ToolStripMenuItem mnuGeoReference;
        private ToolStripMenuItem mnuBackgroundColor;
        private ToolStripMenuItem mnuUnitConverter;
        private ToolStripMenuItem mnuCoordinateConverter;
        private ToolStripMenuItem mnuConvertFile;
        private ToolStripSeparator toolStripSeparatorMain12;
        private ToolStripMenuItem mnuConvertField;
        private ToolStripMenuItem mnuGenerateDEM;
        private ToolStripMenuItem mnuImportShipTracks;
        private ToolStripMenuItem mnuDownloadData;
        private ToolStripMenuItem mnuTidePrediction;
        private ToolStripSeparator toolStripSeparatorMain13;
        private ToolStripMenuItem toolsColorRangePicker;
        private ToolStripMenuItem toolsDateColorConverter;
        private ToolStripMenuItem toolsDelineationWizard;
        private ToolStripMenuItem toolsGridCreator;
        private ToolStripMenuItem toolsHydroDynAnalysis;
        private ToolStripMenuItem toolsFPC;
        private ToolStripMenuItem boundaryConditionPointDataGenerator;
        private ToolStripMenuItem boundaryConditionsTSPGenerator;
        private ToolStripMenuItem mnuTileCascade;
        private ToolStripMenuItem mnuTileHorizontal;
        private ToolStripMenuItem mnuTileVertical;
        private ToolStripMenuItem mnuArrangeIcons;
        private ToolStripMenuItem mnuArrangeWindows;
        private ToolStripSeparator toolStripSeparatorMain14;
        private ToolStripMenuItem mnuSetWindowCenter;
        private ToolStripMenuItem mnuLoadWindowCenter;
        private ToolStripMenuItem mnuHelp;
        private ToolStripMenuItem mnuMonitorPointsHelp;
        private ToolStripMenuItem mnuDocuments;
        private ToolStripMenuItem mnuRunReport;
        private ToolStripMenuItem mnuOpenDocument;
        private ToolStripSeparator toolStripSeparatorMain15;
        private ToolStripMenuItem mnuManageLicense;
        private ToolStripMenuItem mnuAbout;
        private ToolStripButton btnOpenModel;
        private ToolStripButton btnNewModel;
        private ToolStripButton btnRunModel;
        private ToolStripButton btnDebugModel;
        private ToolStripDropDownButton importGridMenu;
        private ToolStripDropDownButton toolStripDropDownButtonImportChannel;
        private ToolStripSeparator toolStripSeparatorMain16;
        private ToolStripButton btnPlotTS;
        private ToolStripButton btnPlotVP;
        private ToolStripButton btnTimeFrames;
        private ToolStripButton toolbarParallelControl;
        private ToolStripSeparator YZe45Xu3IRY;
        private ToolStripSeparator zGB4ED5BbLY;
        private ToolStripSeparator Dr74EARsdjx;
        private ToolStripButton btnOSMWizard;
        private ToolStripButton btnEOSInfo;
        private ToolStripButton ToolbarImportHindcast;
        private ToolStripButton candidateCSTMN;
        private ToolStripButton btnFIS;
        private ToolStripButton btnSEDZLJ;
        private ToolStripButton btnSync;
        private ToolStripButton toolStripButtonURL;
        private ToolStripLabel lblActiveModel;
        private ToolStripComboBox cboActiveModels;
        private ToolStripButton btnGoToFirstTestClicked;
        private ToolStripLabel lblActiveLC;
        private ToolStripTextBox txtActiveLC;
        private ToolStripLabel lblActiveKC;
        private ToolStripTextBox txtActiveKC;
        private ToolStripLabel lblActiveKB;
        private ToolStripTextBox txtActiveKB;
        private ToolStripLabel lblActiveTBEGIN;
        private ToolStripTextBox txtActiveTBEGIN;
        private ToolStripLabel lblActiveTEND;
        private ToolStripTextBox txtActiveTEND;
        private ToolStripLabel lblActiveGEOMFile;
        private ToolStripTextBox txtActiveGEOMFile;
        private ToolStripDropDownButton ddMouseMode;
        private ToolStripMenuItem mnuMouseArrow;
        private ToolStripMenuItem mnuMousePan;
        private ToolStripMenuItem mnuMouseZoom;
        private ToolStripMenuItem mnuMouseInteract;
        private ToolStripMenuItem mnuMouseSelect;
        private ToolStripDropDownButton ddStatistics;
        private ToolStripMenuItem mnuStatsGeneral;
        private ToolStripMenuItem mnuStatsVolume;
        private ToolStripMenuItem mnuStatsAverageDepth;
        private ToolStripMenuItem mnuStatsArea;
        private ToolStripMenuItem mnuStatsAreaWeighted;
        private ToolStripDropDownButton ddSelection;
        private ToolStripMenuItem mnuSelectCells;
        private ToolStripMenuItem mnuSelectPolygon;
        private ToolStripMenuItem mnuSelectVerticalZone;
        private ToolStripMenuItem mnuSelectWindCells;
        private ToolStripMenuItem mnuSelectPoint;
        private ToolStripMenuItem mnuSelectLine;
        private ToolStripMenuItem mnuSelectPolyline;
        private ToolStripMenuItem mnuSelectRectangle;
        private ToolStripMenuItem mnuMeasureDistance;
        private ToolStripMenuItem mnuMeasureArea;
        private ToolStripSeparator toolStripSeparatorMain17;
        private ToolStripMenuItem mnuSelectByPolygonFile;
        private ToolStripMenuItem mnuSelectByPolylineFile;
        private ToolStripMenuItem mnuSelectByCellNumberFile;
        private ToolStripMenuItem mnuInvertSelection;
        private ToolStripMenuItem mnuClearSelection;
        private ToolStripMenuItem mnuShowSelected;
        private ToolStripMenuItem mnuSaveSelection;
        private ToolStripMenuItem mnuLoadSelection;
        private ToolStripMenuItem mnuLoadPolylines;
        private ToolStripMenuItem mnuSavePolylines;
        private ToolStripMenuItem mnuResetPolyTool;
        private ToolStripButton tbLayerControl2D;
        private ToolStripButton tbFullExtent2D;
        private ToolStripButton tbPrevious2D;
        private ToolStripButton tb3DLayers;
        private ToolStripButton tb3DLights;
        private ToolStripButton tb3DSettings;
        private ToolStripButton tb3DRotate;
        private ToolStripButton tb3DFullExtent;
        private ToolStripButton tb3DSide0;
        private ToolStripButton tb3DSide1;
        private ToolStripButton tb3DSide2;
        private ToolStripButton tb3DSide3;
        private ToolStripButton tb3DSide4;
        private ToolStripButton tb3DClip;
        private ToolStripButton tb3DBlanking;
        private ToolStripButton tb3DFlight;
        private ToolStripButton tb3DLayout;
        private ToolStripButton tbChart1;
        private ToolStripButton tbChart2;
        private ToolStripButton tbChart3;
        private ToolStripButton tbChart4;
        private ToolStripButton tbChart5;
        private ToolStripButton tbChart6;
        private ToolStripButton tbChart7;
        private ToolStripButton tbChart8;
        private ToolStripButton tbChart9;
        private ToolStripButton tbChartSettings;
        private ToolStripButton tbChart11;
        private ToolStripButton tbChart12;
        private ToolStripButton tbChart13;
        private ToolStripButton tbChart14;
        private ToolStripButton tbChart15;
        private ToolStripButton tbChart16;
        private ToolStripButton tbChart17;
        private ToolStripButton tbChart18;
        private ToolStripButton tbChartZoom;
        private ToolStripButton tbChartPan;
        private ToolStripButton tbChart21;
        private ToolStripButton tbChartPreviousSeries;
        private ToolStripButton tbChartNextSeries;
        private ToolStripButton tbChartAxisFonts;
        private ToolStripButton tbChart30;
        private ToolStripButton tbChartAxisFontUp;
        private ToolStripButton tbChartAxisFontDown;
        private ToolStripButton tbChart33;
        private ToolStripButton tbChart34;
        private ToolStripButton tbChartAnimate;
        private ToolStripButton tbChartGrid;
        private ToolStripButton btnPreviousInterval;
        private ToolStripButton btnNextInterval;
        private ToolStripTextBox txtCurInterval;
        private ToolStripLabel lblChartStation;
        private ToolStripTextBox txtChartStation;
        private ToolStripSeparator toolStripSeparatorChartStation;
        private ToolStripDropDownButton ddContours;
        private ToolStripMenuItem mnuShowContours;
        private ToolStripMenuItem mnuContourSettings;
        private ToolStripLabel lblCalibVPNavigate;
        private ToolStripButton tbCalibVP1;
        private ToolStripButton tbCalibVP2;
        private ToolStripButton tbCalibVP3;
        private ToolStripButton tbCalibVP4;
        private ToolStripButton tbCalibVP5;
        private ToolStripButton tbCalibVP6;
        private ToolStripButton tbCalibVP7;
        private ToolStripButton tbCalibVP8;
        private ToolStripButton tbCalibVP9;
        private ToolStripButton tbCalibVP10;
        private ToolStripButton tbCalibVP11;
        private ToolStripButton tbCalibVP12;
        private ToolStripButton tbCalibVP13;
        private ToolStripButton tbCalibVP14;
        private ToolStripButton tbCalibVP15;
        private ToolStripButton tbCalibVP16;
        private ToolStripButton tbCalibVP17;
        private ToolStripButton tbCalibVP18;
        private ToolStripButton tbCalibVP19;
        private ToolStripButton tbCalibVP20;
        private ToolStripButton tbCalibVPPreviousSeries;
        private ToolStripButton tbCalibVPNextSeries;
        private ToolStripSeparator bU74RrqUsib;
        private ToolStripButton tbCalibVPPreviousChart;
        private ToolStripButton tbCalibVPNextChart;
        private ToolStripTextBox txtCalibVPPage;
        private ToolStripSeparator RAe4R2PgiS8;
        private ToolStripButton tbCalibVPPreviousStation;
        private ToolStripButton tbCalibVPNextStation;
        private ToolStripButton tbCalibVPLayout;
        private ToolStripButton tbCalibVPGrid;
        private ToolStripLabel lblCalibVPProfile;
        private ToolStripLabel lblCalibVPStation;
        private ToolStripTextBox txtCalibVPStation;
        private ToolStripMenuItem ArrowSizemenu;
        private ToolStripButton AutomaticCalibrationToolStripButton;
        private ToolStripButton CSSToolStripButton;
        private ToolStripButton District3DToolStripButton;
        private ToolStripButton District3DToolStripButton1;
        private ToolStripButton District3DToolStripButton2;
        private ToolStripButton DistrictToolStripButton;
        private ToolStripButton InitializeToolStripButton4;
        private ToolStripButton LoadToolStripButton;
        private ToolStripMenuItem Mnu_GeneralData;
        private ToolStripMenuItem Mnu_HydFile;
        private ToolStripMenuItem Mnu_qser1;
        private ToolStripButton NAdd;
        private ToolStripButton SPAToolStrip;
        private ToolStripButton SaveEELT3ToolStripButton;
        private ToolStripButton SaveEEXMLToolStripButton;
        private ToolStripButton SaveToolStripButton;
        private ToolStripMenuItem UTMZone;
        private ToolStripMenuItem VectorScaleTool;
        private ToolStripMenuItem VectorScaleTool1;
        private ToolStripMenuItem VectorScaleTool2;
        private ToolStripButton VectorScaleToolstrip;
        private ToolStripMenuItem WCConcentrationScaling;
        private ToolStripMenuItem WCConcentrationScalingLegend;
        private ToolStripButton WhirlycolorBoxToolStrip;
        private ToolStripButton WinFont;
        private ToolStripButton WindowToolStripButton;
        private ToolStripButton alwaysNewModelToolStripButton;
        private ToolStripButton chkModelSurfacesToolStrip;
        private ToolStripMenuItem initScenario;
        private ToolStripMenuItem mnu3DVectorScale;
        private ToolStripMenuItem mnu3DVectorScaleMenu;
        private ToolStripMenuItem mnuAddDye;
        private ToolStripMenuItem mnuAddLayers;
        private ToolStripMenuItem mnuAddRemoveLayers;
        private ToolStripMenuItem mnuAnimate;
        private ToolStripMenuItem mnuAutomaticCalibration;
        private ToolStripMenuItem mnuCell3D;
        private ToolStripMenuItem mnuCell3DSlice;
        private ToolStripMenuItem mnuConstTs;
        private ToolStripMenuItem mnuConstituents;
        private ToolStripMenuItem mnuContourPlot;
        private ToolStripMenuItem mnuCut;
        private ToolStripButton mnuFLowSplitToolStripButton;
        private ToolStripMenuItem mnuFluxExplorer;
        private ToolStripMenuItem mnuGroundWater;
        private ToolStripMenuItem mnuHEATExchange;
        private ToolStripMenuItem mnuHydFile;
        private ToolStripMenuItem mnuInitScenario;
        private ToolStripMenuItem mnuKinetics;
        private ToolStripMenuItem mnuKineticsResults;
        private ToolStripMenuItem mnuLegend;
        private ToolStripMenuItem mnuNewView;
        private ToolStripMenuItem mnuOpenBoundary;
        private ToolStripMenuItem mnuPlotOutput;
        private ToolStripButton mnuQSSToolStripButton;
        private ToolStripMenuItem mnuRemoveLayers;
        private ToolStripMenuItem mnuRunEFDC;
        private ToolStripMenuItem mnuRunEFDCReplay;
        private ToolStripMenuItem mnuRunModel;
        private ToolStripButton mnuSalinityToolStripButton;
        private ToolStripMenuItem mnuSave3D;
        private ToolStripMenuItem mnuScaling;
        private ToolStripMenuItem mnuSequenceTable;
        private ToolStripMenuItem mnuSmooth;
        private ToolStripMenuItem mnuVectorScale;
        private ToolStripMenuItem mnuVectorScaleMenu;
        private ToolStripMenuItem mnuVelocity;
        private ToolStripMenuItem mnuViewItem115;
        private ToolStripMenuItem mnuViewItem116;
        private ToolStripMenuItem mnuViewItem117;
        private ToolStripMenuItem mnuViewItem118;
        private ToolStripMenuItem mnuViewItem36;
        private ToolStripMenuItem mnuViewItem40;
        private ToolStripMenuItem mnuViewItem45;
        private ToolStripMenuItem mnuViewItem92;
        private ToolStripMenuItem mnuWC;
        private ToolStripMenuItem mnuWCConcentration;
        private ToolStripMenuItem mnuWCScale;
        private ToolStripMenuItem mnuWCScaleMenu;
        private ToolStripMenuItem mnuWCThreshold;
        private ToolStripMenuItem mnuWCThresholdMenu;
        private ToolStripMenuItem mnu_DesTMarks;
        private ToolStripMenuItem mnu_EFDCSetup;
        private ToolStripMenuItem mnu_Explorer;
        private ToolStripMenuItem mnu_Marks;
        private ToolStripMenuItem mnu_ModelDirectory;
        private ToolStripMenuItem mnu_NewModel;
        private ToolStripMenuItem mnu_Show_Hide_Model;
        private ToolStripMenuItem mnu_Tseries1;
        private ToolStripMenuItem mnu_TseriesLog;
        private ToolStripMenuItem mnu_cseg;
        private ToolStripMenuItem mnu_cut;
        private ToolStripMenuItem mnu_dirdss;
        private ToolStripMenuItem mnu_frmSortParameters;
        private ToolStripMenuItem mnu_heatstr;
        private ToolStripMenuItem mnu_hydr;
        private ToolStripMenuItem mnu_laynod;
        private ToolStripMenuItem mnu_prescrvel;
        private ToolStripMenuItem mnu_prescrvel2;
        private ToolStripMenuItem mnu_print;
        private ToolStripMenuItem mnu_qser;
        private ToolStripMenuItem mnu_scrollregion;
        private ToolStripMenuItem mnu_sediment;
        private ToolStripMenuItem mnu_statis;
        private ToolStripMenuItem mnu_tsr_Temporal;
        private ToolStripMenuItem mnu_tsr_flows;
        private ToolStripMenuItem mnu_tsr_waterflux;
        private ToolStripMenuItem msDischargeSplit;
        private ToolStripMenuItem msOpenBoundaries;
        private ToolStripMenuItem msVerticalProfile;
        private ToolStripMenuItem mssAnimateKML;
        private ToolStripMenuItem saveAs3DToolStripMenuItem;
        private ToolStripButton savePlotAnimationToolStripButton;
        private ToolStripButton tb_ImportData;
        private ToolStripButton tbsExtrusion;
        private ToolStripButton tbsPlugin;
        private ToolStripButton tbsPolyTool;
        private ToolStripButton tbsSedZlayer;
        private ToolStripButton tbsSelLP;
        private ToolStripButton tbsStat;
        private ToolStripButton tbsView;
        private ToolStripButton tbsWQ;
        private ToolStripButton themeStrip;
        private ToolStripMenuItem themesToolStripMenuItem;
        private ToolStripButton tlpStats;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton100;
        private ToolStripButton toolStripButton101;
        private ToolStripButton toolStripButton102;
        private ToolStripButton toolStripButton103;
        private ToolStripButton toolStripButton104;
        private ToolStripButton toolStripButton105;
        private ToolStripButton toolStripButton106;
        private ToolStripButton toolStripButton107;
        private ToolStripButton toolStripButton108;
        private ToolStripButton toolStripButton109;
        private ToolStripButton toolStripButton11;
        private ToolStripButton toolStripButton110;
        private ToolStripButton toolStripButton111;
        private ToolStripButton toolStripButton112;
        private ToolStripButton toolStripButton113;
        private ToolStripButton toolStripButton114;
        private ToolStripButton toolStripButton115;
        private ToolStripButton toolStripButton116;
        private ToolStripButton toolStripButton117;
        private ToolStripButton toolStripButton118;
        private ToolStripButton toolStripButton119;
        private ToolStripButton toolStripButton12;
        private ToolStripButton toolStripButton120;
        private ToolStripButton toolStripButton121;
        private ToolStripButton toolStripButton122;
        private ToolStripButton toolStripButton123;
        private ToolStripButton toolStripButton124;
        private ToolStripButton toolStripButton125;
        private ToolStripButton toolStripButton126;
        private ToolStripButton toolStripButton127;
        private ToolStripButton toolStripButton128;
        private ToolStripButton toolStripButton129;
        private ToolStripButton toolStripButton13;
        private ToolStripButton toolStripButton130;
        private ToolStripButton toolStripButton131;
        private ToolStripButton toolStripButton132;
        private ToolStripButton toolStripButton133;
        private ToolStripButton toolStripButton134;
        private ToolStripButton toolStripButton135;
        private ToolStripButton toolStripButton136;
        private ToolStripButton toolStripButton137;
        private ToolStripButton toolStripButton138;
        private ToolStripButton toolStripButton139;
        private ToolStripButton toolStripButton14;
        private ToolStripButton toolStripButton140;
        private ToolStripButton toolStripButton141;
        private ToolStripButton toolStripButton142;
        private ToolStripButton toolStripButton143;
        private ToolStripButton toolStripButton144;
        private ToolStripButton toolStripButton145;
        private ToolStripButton toolStripButton146;
        private ToolStripButton toolStripButton147;
        private ToolStripButton toolStripButton148;
        private ToolStripButton toolStripButton149;
        private ToolStripButton toolStripButton15;
        private ToolStripButton toolStripButton150;
        private ToolStripButton toolStripButton151;
        private ToolStripButton toolStripButton152;
        private ToolStripButton toolStripButton153;
        private ToolStripButton toolStripButton154;
        private ToolStripButton toolStripButton155;
        private ToolStripButton toolStripButton156;
        private ToolStripButton toolStripButton157;
        private ToolStripButton toolStripButton158;
        private ToolStripButton toolStripButton159;
        private ToolStripButton toolStripButton16;
        private ToolStripButton toolStripButton160;
        private ToolStripButton toolStripButton161;
        private ToolStripButton toolStripButton162;
        private ToolStripButton toolStripButton163;
        private ToolStripButton toolStripButton164;
        private ToolStripButton toolStripButton165;
        private ToolStripButton toolStripButton166;
        private ToolStripButton toolStripButton167;
        private ToolStripButton toolStripButton168;
        private ToolStripButton toolStripButton169;
        private ToolStripButton toolStripButton17;
        private ToolStripButton toolStripButton170;
        private ToolStripButton toolStripButton171;
        private ToolStripButton toolStripButton172;
        private ToolStripButton toolStripButton173;
        private ToolStripButton toolStripButton174;
        private ToolStripButton toolStripButton175;
        private ToolStripButton toolStripButton176;
        private ToolStripButton toolStripButton177;
        private ToolStripButton toolStripButton178;
        private ToolStripButton toolStripButton179;
        private ToolStripButton toolStripButton18;
        private ToolStripButton toolStripButton180;
        private ToolStripButton toolStripButton181;
        private ToolStripButton toolStripButton182;
        private ToolStripButton toolStripButton183;
        private ToolStripButton toolStripButton19;
        private ToolStripButton toolStripButton20;
        private ToolStripButton toolStripButton21;
        private ToolStripButton toolStripButton22;
        private ToolStripButton toolStripButton23;
        private ToolStripButton toolStripButton24;
        private ToolStripButton toolStripButton26;
        private ToolStripButton toolStripButton27;
        private ToolStripButton toolStripButton28;
        private ToolStripButton toolStripButton29;
        private ToolStripButton toolStripButton30;
        private ToolStripButton toolStripButton31;
        private ToolStripButton toolStripButton32;
        private ToolStripButton toolStripButton33;
        private ToolStripButton toolStripButton34;
        private ToolStripButton toolStripButton37;
        private ToolStripButton toolStripButton38;
        private ToolStripButton toolStripButton39;
        private ToolStripButton toolStripButton40;
        private ToolStripButton toolStripButton41;
        private ToolStripButton toolStripButton42;
        private ToolStripButton toolStripButton43;
        private ToolStripButton toolStripButton44;
        private ToolStripButton toolStripButton45;
        private ToolStripButton toolStripButton48;
        private ToolStripButton toolStripButton49;
        private ToolStripButton toolStripButton50;
        private ToolStripButton toolStripButton51;
        private ToolStripButton toolStripButton52;
        private ToolStripButton toolStripButton53;
        private ToolStripButton toolStripButton54;
        private ToolStripButton toolStripButton55;
        private ToolStripButton toolStripButton56;
        private ToolStripButton toolStripButton57;
        private ToolStripButton toolStripButton58;
        private ToolStripButton toolStripButton59;
        private ToolStripButton toolStripButton60;
        private ToolStripButton toolStripButton61;
        private ToolStripButton toolStripButton62;
        private ToolStripButton toolStripButton63;
        private ToolStripButton toolStripButton64;
        private ToolStripButton toolStripButton65;
        private ToolStripButton toolStripButton66;
        private ToolStripButton toolStripButton67;
        private ToolStripButton toolStripButton68;
        private ToolStripButton toolStripButton69;
        private ToolStripButton toolStripButton7;
        private ToolStripButton toolStripButton70;
        private ToolStripButton toolStripButton71;
        private ToolStripButton toolStripButton72;
        private ToolStripButton toolStripButton73;
        private ToolStripButton toolStripButton74;
        private ToolStripButton toolStripButton75;
        private ToolStripButton toolStripButton76;
        private ToolStripButton toolStripButton77;
        private ToolStripButton toolStripButton78;
        private ToolStripButton toolStripButton79;
        private ToolStripButton toolStripButton80;
        private ToolStripButton toolStripButton81;
        private ToolStripButton toolStripButton82;
        private ToolStripButton toolStripButton83;
        private ToolStripButton toolStripButton84;
        private ToolStripButton toolStripButton85;
        private ToolStripButton toolStripButton86;
        private ToolStripButton toolStripButton87;
        private ToolStripButton toolStripButton88;
        private ToolStripButton toolStripButton89;
        private ToolStripButton toolStripButton9;
        private ToolStripButton toolStripButton90;
        private ToolStripButton toolStripButton91;
        private ToolStripButton toolStripButton92;
        private ToolStripButton toolStripButton93;
        private ToolStripButton toolStripButton94;
        private ToolStripButton toolStripButton95;
        private ToolStripButton toolStripButton96;
        private ToolStripButton toolStripButton97;
        private ToolStripButton toolStripButton98;
        private ToolStripButton toolStripButton99;
        private ToolStripButton toolStripLabel1;
        private ToolStripButton tpgDiagStatisTicsLog;
        private ToolStripMenuItem tsGridButton;
        private ToolStripButton tsb3DVectorScale;
        private ToolStripButton tsbArrowSize;
        private ToolStripButton tsbCargo;
        private ToolStripButton tsbColorBox;
        private ToolStripButton tsbExplorer;
        private ToolStripButton tsbHelp;
        private ToolStripButton tsbInfo;
        private ToolStripButton tsbInitScenario;
        private ToolStripButton tsbLPT;
        private ToolStripButton tsbLayers;
        private ToolStripButton tsbModelDirectory;
        private ToolStripButton tsbNewView;
        private ToolStripButton tsbPlotOutput;
        private ToolStripButton tsbPrint;
        private ToolStripButton tsbSave3D;
        private ToolStripButton tsbSave3DAs;
        private ToolStripButton tsbSaveEELT3;
        private ToolStripButton tsbSaveEEXML;
        private ToolStripButton tsbSelTS;
        private ToolStripButton tsbSelect;
        private ToolStripButton tsbStats;
        private ToolStripButton tsbTS_Ex;
        private ToolStripButton tsbThemeStrip;
        private ToolStripButton tsbThemes;
        private ToolStripButton tsbVectorScale;
        private ToolStripButton tsbVectorScaleStrip;
        private ToolStripButton tsbVectorScaleTool;
        private ToolStripButton tsbVectorScaleTool1;
        private ToolStripButton tsbVectorScaleTool2;
        private ToolStripButton tsbVelocity;
        private ToolStripButton tsbViewItem115;
        private ToolStripButton tsbViewItem116;
        private ToolStripButton tsbViewItem117;
        private ToolStripButton tsbViewItem118;
        private ToolStripButton tsbViewItem36;
        private ToolStripButton tsbViewItem40;
        private ToolStripButton tsbViewItem45;
        private ToolStripButton tsbViewItem92;
        private ToolStripButton tsbWCConcentration;
        private ToolStripButton tsbWCConcentrationLegend;
        private ToolStripButton tsbWCConcentrationScaling;
        private ToolStripButton tsbWCScale;
        private ToolStripButton tsbWCThreshold;
        private ToolStripButton tsb_tsr_flows;
        private ToolStripButton tsb_tsr_waterflux;
        private ToolStripMenuItem tsmBoundaries;
        private ToolStripMenuItem tsmBoundaryLateralTranslate;
        private ToolStripMenuItem tsmBoundaryQAQCVolumeBalance;
        private ToolStripMenuItem tsmBoundaryQASaveChangeInVolumeBalance;
        private ToolStripMenuItem tsmBoundaryReformatRemoveMinusOnes;
        private ToolStripMenuItem tsmBoundaryTimeSeriesPeriodicAdjust;
        private ToolStripMenuItem tsmBoundaryVectorRasterize;
        private ToolStripMenuItem tsmExport;
        private ToolStripMenuItem tsmExportControlData;
        private ToolStripMenuItem tsmExportGrid_GEO;
        private ToolStripMenuItem tsmExportGrid_KML;
        private ToolStripMenuItem tsmExportGrid_SIMPLE;
        private ToolStripMenuItem tsmExportGrid_WAVE;
        private ToolStripMenuItem tsmExportInputDT;
        private ToolStripMenuItem tsmExportInputLSPC_GEO;
        private ToolStripMenuItem tsmExportMonitoringPoints;
        private ToolStripMenuItem tsmExportNetCDF;
        private ToolStripMenuItem tsmExportTecPLOTHydro;
        private ToolStripMenuItem tsmExportTecPlotWQ;
        private ToolStripMenuItem tsmExportWASPMonitoring;
        private ToolStripMenuItem tsmExportWASP_bathy;
        private ToolStripMenuItem tsmExportWESTRASubRegion;
        private ToolStripMenuItem tsmImportControlDelft;
        private ToolStripMenuItem tsmImportCormix;
        private ToolStripMenuItem tsmImportGLLVTKGrid;
        private ToolStripMenuItem tsmImportGSHHS;
        private ToolStripMenuItem tsmImportGridFileDelft;
        private ToolStripMenuItem tsmImportHECResV;
        private ToolStripMenuItem tsmImportLSPCAreaCellInfo;
        private ToolStripMenuItem tsmImportLSPCFlows;
        private ToolStripMenuItem tsmImportMonitoring;
        private ToolStripSeparator tsmImportSeparator1;
        private ToolStripSeparator tsmImportSeparator2;
        private ToolStripMenuItem tsmImportSourcesDelft;
        private ToolStripMenuItem tsmImportWESTRACriteria;
        private ToolStripMenuItem tsmImportWESTRAGridFile;
        private ToolStripMenuItem tsmImportWESTRAMetrics;
        private ToolStripMenuItem tsmImportWestraBoundary;
        private ToolStripMenuItem tsmImportorExport;
        private ToolStripMenuItem tsmLayerControl;
        private ToolStripMenuItem tsmPolyToolCreateLand;
        private ToolStripMenuItem tsmSelectModeAux1;
        private ToolStripMenuItem tsmSelectionCFLError;
        private ToolStripMenuItem tsmSelectionClear;
        private ToolStripMenuItem tsmSelectionFlaggedSeg;
        private ToolStripMenuItem tsmSelectionLP;
        private ToolStripMenuItem tsmSelectionLP_Seg;
        private ToolStripMenuItem tsmSelectionLP_Seg7;
        private ToolStripMenuItem tsmSelectionLP_Track;
        private ToolStripMenuItem tsmSelectionPoint;
        private ToolStripMenuItem tsmSelectionUnncessSegs;
        private ToolStripMenuItem tsmStatistics;
        private ToolStripMenuItem tsmToolsQACorrectGrid;
        private ToolStripMenuItem tsmToolsQAEditGridBC;
        private ToolStripMenuItem tsmToolsQAQCyclicCFL;
        private ToolStripMenuItem tsmToolsQASubGridComparison;
        private ToolStripMenuItem tsmToolsQASubGridCopyUpstreamMask;
        private ToolStripMenuItem tsmToolsQASubGridMathungeDownstreamMask;
        private ToolStripMenuItem tsmToolsQASubGridRotateGrid;
        private ToolStripMenuItem tsmToolsQASubGridUpdateDownstreamAsCoarse;
        private ToolStripMenuItem tsmToolsQASubGridUpdateDownstreamAsFine;
        private ToolStripMenuItem tsmUtilCheckCutLink;
        private ToolStripMenuItem tsmUtilCombinePsiFiles;
        private ToolStripMenuItem tsmUtilCopyEFDCInputs;
        private ToolStripMenuItem tsmUtilCopyRasterDendata;
        private ToolStripMenuItem tsmUtilCreateBathyGrid;
        private ToolStripMenuItem tsmUtilExportWASP7forSand;
        private ToolStripMenuItem tsmUtilImportWASP6;
        private ToolStripMenuItem tsmUtilImportWASP7;
        private ToolStripMenuItem tsmUtilInterpGridFile;
        private ToolStripMenuItem tsmUtilInterpStNetCdf;
        private ToolStripSeparator tsmUtilSeparator1;
        private ToolStripSeparator tsmUtilSeparator2;
        private ToolStripMenuItem tsmUtilSystemDynSer;
        private ToolStripMenuItem tsmUtilUpdateCvl;
        private ToolStripMenuItem tsmUtilVectorRasterize;
        private ToolStripMenuItem tsmUtilities;
        private ToolStripMenuItem tsmUtilsCreateCombinedPsiFiles;
        private ToolStripButton wbPlots;
        private ToolStripStatusLabel statusLabel;
        private ToolStripProgressBar statusBar;

        private void InitializeComponent()
        {
            components = new Container();
            menuStripMain = new MenuStrip();
            toolStripContainerMain = new ToolStripContainer();
            toolStrip1 = new ToolStrip();
            toolStrip2 = new ToolStrip();
            toolStripPlan = new ToolStrip();
            toolStrip3D = new ToolStrip();
            toolStripChart = new ToolStrip();
            toolStripCalibVP = new ToolStrip();
            btnMFile = new ToolStrip();
            toolStripSync = new ToolStrip();
            toolStripURL = new ToolStrip();
            timeControl1 = new EVRALIX.TimeControl();
            statusStrip = new StatusStrip();
            tbImageList = new ImageList(components);
            timer_Timer = new Timer(components);
            tmrCounter = new Timer(components);
            reportTimer = new Timer(components);
            dongleWorker = new BackgroundWorker();
            bwBackgroundTask = CreateBackgroundWorker();
            backgroundWorkerLoadModel = new BackgroundWorker();
            backgroundWorkerTelemetry = new BackgroundWorker();
            mnuFile = new ToolStripMenuItem();
            mnuModel = new ToolStripMenuItem();
            tsmView = new ToolStripMenuItem();
            mnuPlan = new ToolStripMenuItem();
            mnuOutput = new ToolStripMenuItem();
            tsmTools = new ToolStripMenuItem();
            tsmWindow = new ToolStripMenuItem();
            tsmControlHelp = new ToolStripMenuItem();
            mnu_New = new ToolStripMenuItem();
            mnu_Open = new ToolStripMenuItem();
            model_Open = new ToolStripMenuItem();
            mnuRecentModels = new ToolStripMenuItem();
            mnuLoadClipboardModel = new ToolStripMenuItem();
            toolStripSeparatorMain1 = new ToolStripSeparator();
            model_Save = new ToolStripMenuItem();
            model_SaveAs = new ToolStripMenuItem();
            model_Close = new ToolStripMenuItem();
            mnuCloseModels = new ToolStripMenuItem();
            toolStripSeparatorMain2 = new ToolStripSeparator();
            mnuLoadParameterFiles = new ToolStripMenuItem();
            mnuSaveParameterFiles = new ToolStripMenuItem();
            toolStripSeparatorMain3 = new ToolStripSeparator();
            mnuPrintReport = new ToolStripMenuItem();
            mnuPrintPreview = new ToolStripMenuItem();
            mnuPrintSetup = new ToolStripMenuItem();
            toolStripSeparatorMain4 = new ToolStripSeparator();
            mnuExit = new ToolStripMenuItem();
            btn_Model_Initial = new ToolStripMenuItem();
            mnuBasicModelReport = new ToolStripMenuItem();
            mnuTimeStepLimitReport = new ToolStripMenuItem();
            mnuCheckOutput = new ToolStripMenuItem();
            mnuRefreshOutput = new ToolStripMenuItem();
            mnuCopyModelFolder = new ToolStripMenuItem();
            toolStripSeparatorMain5 = new ToolStripSeparator();
            run_Model = new ToolStripMenuItem();
            debug_Model = new ToolStripMenuItem();
            mnuWarmStart = new ToolStripMenuItem();
            mnuModelNesting = new ToolStripMenuItem();
            mnuCellMap = new ToolStripMenuItem();
            mnuGenerateGrid = new ToolStripMenuItem();
            menuItem7 = new ToolStripMenuItem();
            importWatershed = new ToolStripMenuItem();
            importParameters = new ToolStripMenuItem();
            importHotStart = new ToolStripMenuItem();
            importBoundaryConditions = new ToolStripMenuItem();
            importPointConditions = new ToolStripMenuItem();
            importNextLevel = new ToolStripMenuItem();
            viewCellsMap = new ToolStripMenuItem();
            viewMap3D = new ToolStripMenuItem();
            mnuLoad3DSettings = new ToolStripMenuItem();
            mnuLoadPlanSettings = new ToolStripMenuItem();
            toolStripSeparatorMain6 = new ToolStripSeparator();
            viewTSEE = new ToolStripMenuItem();
            viewProfile = new ToolStripMenuItem();
            mnuVerticalProfiles = new ToolStripMenuItem();
            mnuVerticalSlice = new ToolStripMenuItem();
            mnuLoadPlot = new ToolStripMenuItem();
            mnuLoadPlotTS = new ToolStripMenuItem();
            mnuLoadPlotVSlice = new ToolStripMenuItem();
            mnuLoadPlotLP = new ToolStripMenuItem();
            mnuLoadPlotVP = new ToolStripMenuItem();
            mnu_Tseries = new ToolStripMenuItem();
            mnuTimeSeriesChart = new ToolStripMenuItem();
            mnuStatsThetaLog = new ToolStripMenuItem();
            toolStripSeparatorMain7 = new ToolStripSeparator();
            mnuJulianDates = new ToolStripMenuItem();
            mnuTimeFrames = new ToolStripMenuItem();
            mnuPlotTimeFrames = new ToolStripMenuItem();
            mnuViewsToBegin = new ToolStripMenuItem();
            mnuRedrawViews = new ToolStripMenuItem();
            toolStripSeparatorMain8 = new ToolStripSeparator();
            mnuToolBar = new ToolStripMenuItem();
            mnuStatusBar = new ToolStripMenuItem();
            mnuDocking = new ToolStripMenuItem();
            mi_AutoKJ = new ToolStripMenuItem();
            mi_AutoToolStrip = new ToolStripMenuItem();
            mnuLogWindow = new ToolStripMenuItem();
            mnuLayerControl2D = new ToolStripMenuItem();
            mnuFullExtent2D = new ToolStripMenuItem();
            mnuPrevious2D = new ToolStripMenuItem();
            mnuObjectProperties = new ToolStripMenuItem();
            mnuEditSettings2D = new ToolStripMenuItem();
            mnuLayout2D = new ToolStripMenuItem();
            mnuManageControls = new ToolStripMenuItem();
            mnuMeasure = new ToolStripMenuItem();
            mnuAreaCurve = new ToolStripMenuItem();
            mnuVolume = new ToolStripMenuItem();
            toolStripSeparatorMain9 = new ToolStripSeparator();
            mnuEditCellValues = new ToolStripMenuItem();
            mnuInterpolateIDW = new ToolStripMenuItem();
            mnuSetSelectedToZero = new ToolStripMenuItem();
            mnuFillMissingValues = new ToolStripMenuItem();
            mnuSetIJSlopes = new ToolStripMenuItem();
            mnuGeneratePolygon = new ToolStripMenuItem();
            mnuCreateLineData = new ToolStripMenuItem();
            mnuCellSelection = new ToolStripMenuItem();
            toolStripSeparatorMain10 = new ToolStripSeparator();
            mnuTidalAnalysis = new ToolStripMenuItem();
            mnuPredictedTides = new ToolStripMenuItem();
            output_Visualize = new ToolStripMenuItem();
            output_Animate = new ToolStripMenuItem();
            output_CreateAVIMovie = new ToolStripMenuItem();
            mnuCaptureWindows = new ToolStripMenuItem();
            output_Transport = new ToolStripMenuItem();
            output_HD_Average = new ToolStripMenuItem();
            output_HD_ExceedanceHours = new ToolStripMenuItem();
            output_Export = new ToolStripMenuItem();
            toolStripSeparatorMain11 = new ToolStripSeparator();
            mnuMassBalance = new ToolStripMenuItem();
            mnuWaterBalance = new ToolStripMenuItem();
            mnuChemicalBalance = new ToolStripMenuItem();
            mnuErrorStatistics = new ToolStripMenuItem();
            mnuConvertToConcentration = new ToolStripMenuItem();
            mnuOptions = new ToolStripMenuItem();
            mnuGeoReference = new ToolStripMenuItem();
            mnuBackgroundColor = new ToolStripMenuItem();
            mnuUnitConverter = new ToolStripMenuItem();
            mnuCoordinateConverter = new ToolStripMenuItem();
            mnuConvertFile = new ToolStripMenuItem();
            toolStripSeparatorMain12 = new ToolStripSeparator();
            mnuConvertField = new ToolStripMenuItem();
            mnuGenerateDEM = new ToolStripMenuItem();
            mnuImportShipTracks = new ToolStripMenuItem();
            mnuDownloadData = new ToolStripMenuItem();
            mnuTidePrediction = new ToolStripMenuItem();
            toolStripSeparatorMain13 = new ToolStripSeparator();
            toolsColorRangePicker = new ToolStripMenuItem();
            toolsDateColorConverter = new ToolStripMenuItem();
            toolsDelineationWizard = new ToolStripMenuItem();
            toolsGridCreator = new ToolStripMenuItem();
            toolsHydroDynAnalysis = new ToolStripMenuItem();
            toolsFPC = new ToolStripMenuItem();
            boundaryConditionPointDataGenerator = new ToolStripMenuItem();
            boundaryConditionsTSPGenerator = new ToolStripMenuItem();
            mnuTileCascade = new ToolStripMenuItem();
            mnuTileHorizontal = new ToolStripMenuItem();
            mnuTileVertical = new ToolStripMenuItem();
            mnuArrangeIcons = new ToolStripMenuItem();
            mnuArrangeWindows = new ToolStripMenuItem();
            toolStripSeparatorMain14 = new ToolStripSeparator();
            mnuSetWindowCenter = new ToolStripMenuItem();
            mnuLoadWindowCenter = new ToolStripMenuItem();
            mnuHelp = new ToolStripMenuItem();
            mnuMonitorPointsHelp = new ToolStripMenuItem();
            mnuDocuments = new ToolStripMenuItem();
            mnuRunReport = new ToolStripMenuItem();
            mnuOpenDocument = new ToolStripMenuItem();
            toolStripSeparatorMain15 = new ToolStripSeparator();
            mnuManageLicense = new ToolStripMenuItem();
            mnuAbout = new ToolStripMenuItem();
            btnOpenModel = new ToolStripButton();
            btnNewModel = new ToolStripButton();
            btnRunModel = new ToolStripButton();
            btnDebugModel = new ToolStripButton();
            importGridMenu = new ToolStripDropDownButton();
            toolStripDropDownButtonImportChannel = new ToolStripDropDownButton();
            toolStripSeparatorMain16 = new ToolStripSeparator();
            btnPlotTS = new ToolStripButton();
            btnPlotVP = new ToolStripButton();
            btnTimeFrames = new ToolStripButton();
            toolbarParallelControl = new ToolStripButton();
            YZe45Xu3IRY = new ToolStripSeparator();
            zGB4ED5BbLY = new ToolStripSeparator();
            Dr74EARsdjx = new ToolStripSeparator();
            btnOSMWizard = new ToolStripButton();
            btnEOSInfo = new ToolStripButton();
            ToolbarImportHindcast = new ToolStripButton();
            candidateCSTMN = new ToolStripButton();
            btnFIS = new ToolStripButton();
            btnSEDZLJ = new ToolStripButton();
            btnSync = new ToolStripButton();
            toolStripButtonURL = new ToolStripButton();
            lblActiveModel = new ToolStripLabel();
            cboActiveModels = new ToolStripComboBox();
            btnGoToFirstTestClicked = new ToolStripButton();
            lblActiveLC = new ToolStripLabel();
            txtActiveLC = new ToolStripTextBox();
            lblActiveKC = new ToolStripLabel();
            txtActiveKC = new ToolStripTextBox();
            lblActiveKB = new ToolStripLabel();
            txtActiveKB = new ToolStripTextBox();
            lblActiveTBEGIN = new ToolStripLabel();
            txtActiveTBEGIN = new ToolStripTextBox();
            lblActiveTEND = new ToolStripLabel();
            txtActiveTEND = new ToolStripTextBox();
            lblActiveGEOMFile = new ToolStripLabel();
            txtActiveGEOMFile = new ToolStripTextBox();
            ddMouseMode = new ToolStripDropDownButton();
            mnuMouseArrow = new ToolStripMenuItem();
            mnuMousePan = new ToolStripMenuItem();
            mnuMouseZoom = new ToolStripMenuItem();
            mnuMouseInteract = new ToolStripMenuItem();
            mnuMouseSelect = new ToolStripMenuItem();
            ddStatistics = new ToolStripDropDownButton();
            mnuStatsGeneral = new ToolStripMenuItem();
            mnuStatsVolume = new ToolStripMenuItem();
            mnuStatsAverageDepth = new ToolStripMenuItem();
            mnuStatsArea = new ToolStripMenuItem();
            mnuStatsAreaWeighted = new ToolStripMenuItem();
            ddSelection = new ToolStripDropDownButton();
            mnuSelectCells = new ToolStripMenuItem();
            mnuSelectPolygon = new ToolStripMenuItem();
            mnuSelectVerticalZone = new ToolStripMenuItem();
            mnuSelectWindCells = new ToolStripMenuItem();
            mnuSelectPoint = new ToolStripMenuItem();
            mnuSelectLine = new ToolStripMenuItem();
            mnuSelectPolyline = new ToolStripMenuItem();
            mnuSelectRectangle = new ToolStripMenuItem();
            mnuMeasureDistance = new ToolStripMenuItem();
            mnuMeasureArea = new ToolStripMenuItem();
            toolStripSeparatorMain17 = new ToolStripSeparator();
            mnuSelectByPolygonFile = new ToolStripMenuItem();
            mnuSelectByPolylineFile = new ToolStripMenuItem();
            mnuSelectByCellNumberFile = new ToolStripMenuItem();
            mnuInvertSelection = new ToolStripMenuItem();
            mnuClearSelection = new ToolStripMenuItem();
            mnuShowSelected = new ToolStripMenuItem();
            mnuSaveSelection = new ToolStripMenuItem();
            mnuLoadSelection = new ToolStripMenuItem();
            mnuLoadPolylines = new ToolStripMenuItem();
            mnuSavePolylines = new ToolStripMenuItem();
            mnuResetPolyTool = new ToolStripMenuItem();
            tbLayerControl2D = new ToolStripButton();
            tbFullExtent2D = new ToolStripButton();
            tbPrevious2D = new ToolStripButton();
            tb3DLayers = new ToolStripButton();
            tb3DLights = new ToolStripButton();
            tb3DSettings = new ToolStripButton();
            tb3DRotate = new ToolStripButton();
            tb3DFullExtent = new ToolStripButton();
            tb3DSide0 = new ToolStripButton();
            tb3DSide1 = new ToolStripButton();
            tb3DSide2 = new ToolStripButton();
            tb3DSide3 = new ToolStripButton();
            tb3DSide4 = new ToolStripButton();
            tb3DClip = new ToolStripButton();
            tb3DBlanking = new ToolStripButton();
            tb3DFlight = new ToolStripButton();
            tb3DLayout = new ToolStripButton();
            tbChart1 = new ToolStripButton();
            tbChart2 = new ToolStripButton();
            tbChart3 = new ToolStripButton();
            tbChart4 = new ToolStripButton();
            tbChart5 = new ToolStripButton();
            tbChart6 = new ToolStripButton();
            tbChart7 = new ToolStripButton();
            tbChart8 = new ToolStripButton();
            tbChart9 = new ToolStripButton();
            tbChartSettings = new ToolStripButton();
            tbChart11 = new ToolStripButton();
            tbChart12 = new ToolStripButton();
            tbChart13 = new ToolStripButton();
            tbChart14 = new ToolStripButton();
            tbChart15 = new ToolStripButton();
            tbChart16 = new ToolStripButton();
            tbChart17 = new ToolStripButton();
            tbChart18 = new ToolStripButton();
            tbChartZoom = new ToolStripButton();
            tbChartPan = new ToolStripButton();
            tbChart21 = new ToolStripButton();
            tbChartPreviousSeries = new ToolStripButton();
            tbChartNextSeries = new ToolStripButton();
            tbChartAxisFonts = new ToolStripButton();
            tbChart30 = new ToolStripButton();
            tbChartAxisFontUp = new ToolStripButton();
            tbChartAxisFontDown = new ToolStripButton();
            tbChart33 = new ToolStripButton();
            tbChart34 = new ToolStripButton();
            tbChartAnimate = new ToolStripButton();
            tbChartGrid = new ToolStripButton();
            btnPreviousInterval = new ToolStripButton();
            btnNextInterval = new ToolStripButton();
            txtCurInterval = new ToolStripTextBox();
            lblChartStation = new ToolStripLabel();
            txtChartStation = new ToolStripTextBox();
            toolStripSeparatorChartStation = new ToolStripSeparator();
            ddContours = new ToolStripDropDownButton();
            mnuShowContours = new ToolStripMenuItem();
            mnuContourSettings = new ToolStripMenuItem();
            lblCalibVPNavigate = new ToolStripLabel();
            tbCalibVP1 = new ToolStripButton();
            tbCalibVP2 = new ToolStripButton();
            tbCalibVP3 = new ToolStripButton();
            tbCalibVP4 = new ToolStripButton();
            tbCalibVP5 = new ToolStripButton();
            tbCalibVP6 = new ToolStripButton();
            tbCalibVP7 = new ToolStripButton();
            tbCalibVP8 = new ToolStripButton();
            tbCalibVP9 = new ToolStripButton();
            tbCalibVP10 = new ToolStripButton();
            tbCalibVP11 = new ToolStripButton();
            tbCalibVP12 = new ToolStripButton();
            tbCalibVP13 = new ToolStripButton();
            tbCalibVP14 = new ToolStripButton();
            tbCalibVP15 = new ToolStripButton();
            tbCalibVP16 = new ToolStripButton();
            tbCalibVP17 = new ToolStripButton();
            tbCalibVP18 = new ToolStripButton();
            tbCalibVP19 = new ToolStripButton();
            tbCalibVP20 = new ToolStripButton();
            tbCalibVPPreviousSeries = new ToolStripButton();
            tbCalibVPNextSeries = new ToolStripButton();
            bU74RrqUsib = new ToolStripSeparator();
            tbCalibVPPreviousChart = new ToolStripButton();
            tbCalibVPNextChart = new ToolStripButton();
            txtCalibVPPage = new ToolStripTextBox();
            RAe4R2PgiS8 = new ToolStripSeparator();
            tbCalibVPPreviousStation = new ToolStripButton();
            tbCalibVPNextStation = new ToolStripButton();
            tbCalibVPLayout = new ToolStripButton();
            tbCalibVPGrid = new ToolStripButton();
            lblCalibVPProfile = new ToolStripLabel();
            lblCalibVPStation = new ToolStripLabel();
            txtCalibVPStation = new ToolStripTextBox();
            ArrowSizemenu = new ToolStripMenuItem();
            AutomaticCalibrationToolStripButton = new ToolStripButton();
            CSSToolStripButton = new ToolStripButton();
            District3DToolStripButton = new ToolStripButton();
            District3DToolStripButton1 = new ToolStripButton();
            District3DToolStripButton2 = new ToolStripButton();
            DistrictToolStripButton = new ToolStripButton();
            InitializeToolStripButton4 = new ToolStripButton();
            LoadToolStripButton = new ToolStripButton();
            Mnu_GeneralData = new ToolStripMenuItem();
            Mnu_HydFile = new ToolStripMenuItem();
            Mnu_qser1 = new ToolStripMenuItem();
            NAdd = new ToolStripButton();
            SPAToolStrip = new ToolStripButton();
            SaveEELT3ToolStripButton = new ToolStripButton();
            SaveEEXMLToolStripButton = new ToolStripButton();
            SaveToolStripButton = new ToolStripButton();
            UTMZone = new ToolStripMenuItem();
            VectorScaleTool = new ToolStripMenuItem();
            VectorScaleTool1 = new ToolStripMenuItem();
            VectorScaleTool2 = new ToolStripMenuItem();
            VectorScaleToolstrip = new ToolStripButton();
            WCConcentrationScaling = new ToolStripMenuItem();
            WCConcentrationScalingLegend = new ToolStripMenuItem();
            WhirlycolorBoxToolStrip = new ToolStripButton();
            WinFont = new ToolStripButton();
            WindowToolStripButton = new ToolStripButton();
            alwaysNewModelToolStripButton = new ToolStripButton();
            chkModelSurfacesToolStrip = new ToolStripButton();
            initScenario = new ToolStripMenuItem();
            mnu3DVectorScale = new ToolStripMenuItem();
            mnu3DVectorScaleMenu = new ToolStripMenuItem();
            mnuAddDye = new ToolStripMenuItem();
            mnuAddLayers = new ToolStripMenuItem();
            mnuAddRemoveLayers = new ToolStripMenuItem();
            mnuAnimate = new ToolStripMenuItem();
            mnuAutomaticCalibration = new ToolStripMenuItem();
            mnuCell3D = new ToolStripMenuItem();
            mnuCell3DSlice = new ToolStripMenuItem();
            mnuConstTs = new ToolStripMenuItem();
            mnuConstituents = new ToolStripMenuItem();
            mnuContourPlot = new ToolStripMenuItem();
            mnuCut = new ToolStripMenuItem();
            mnuFLowSplitToolStripButton = new ToolStripButton();
            mnuFluxExplorer = new ToolStripMenuItem();
            mnuGroundWater = new ToolStripMenuItem();
            mnuHEATExchange = new ToolStripMenuItem();
            mnuHydFile = new ToolStripMenuItem();
            mnuInitScenario = new ToolStripMenuItem();
            mnuKinetics = new ToolStripMenuItem();
            mnuKineticsResults = new ToolStripMenuItem();
            mnuLegend = new ToolStripMenuItem();
            mnuNewView = new ToolStripMenuItem();
            mnuOpenBoundary = new ToolStripMenuItem();
            mnuPlotOutput = new ToolStripMenuItem();
            mnuQSSToolStripButton = new ToolStripButton();
            mnuRemoveLayers = new ToolStripMenuItem();
            mnuRunEFDC = new ToolStripMenuItem();
            mnuRunEFDCReplay = new ToolStripMenuItem();
            mnuRunModel = new ToolStripMenuItem();
            mnuSalinityToolStripButton = new ToolStripButton();
            mnuSave3D = new ToolStripMenuItem();
            mnuScaling = new ToolStripMenuItem();
            mnuSequenceTable = new ToolStripMenuItem();
            mnuSmooth = new ToolStripMenuItem();
            mnuVectorScale = new ToolStripMenuItem();
            mnuVectorScaleMenu = new ToolStripMenuItem();
            mnuVelocity = new ToolStripMenuItem();
            mnuViewItem115 = new ToolStripMenuItem();
            mnuViewItem116 = new ToolStripMenuItem();
            mnuViewItem117 = new ToolStripMenuItem();
            mnuViewItem118 = new ToolStripMenuItem();
            mnuViewItem36 = new ToolStripMenuItem();
            mnuViewItem40 = new ToolStripMenuItem();
            mnuViewItem45 = new ToolStripMenuItem();
            mnuViewItem92 = new ToolStripMenuItem();
            mnuWC = new ToolStripMenuItem();
            mnuWCConcentration = new ToolStripMenuItem();
            mnuWCScale = new ToolStripMenuItem();
            mnuWCScaleMenu = new ToolStripMenuItem();
            mnuWCThreshold = new ToolStripMenuItem();
            mnuWCThresholdMenu = new ToolStripMenuItem();
            mnu_DesTMarks = new ToolStripMenuItem();
            mnu_EFDCSetup = new ToolStripMenuItem();
            mnu_Explorer = new ToolStripMenuItem();
            mnu_Marks = new ToolStripMenuItem();
            mnu_ModelDirectory = new ToolStripMenuItem();
            mnu_NewModel = new ToolStripMenuItem();
            mnu_Show_Hide_Model = new ToolStripMenuItem();
            mnu_Tseries1 = new ToolStripMenuItem();
            mnu_TseriesLog = new ToolStripMenuItem();
            mnu_cseg = new ToolStripMenuItem();
            mnu_cut = new ToolStripMenuItem();
            mnu_dirdss = new ToolStripMenuItem();
            mnu_frmSortParameters = new ToolStripMenuItem();
            mnu_heatstr = new ToolStripMenuItem();
            mnu_hydr = new ToolStripMenuItem();
            mnu_laynod = new ToolStripMenuItem();
            mnu_prescrvel = new ToolStripMenuItem();
            mnu_prescrvel2 = new ToolStripMenuItem();
            mnu_print = new ToolStripMenuItem();
            mnu_qser = new ToolStripMenuItem();
            mnu_scrollregion = new ToolStripMenuItem();
            mnu_sediment = new ToolStripMenuItem();
            mnu_statis = new ToolStripMenuItem();
            mnu_tsr_Temporal = new ToolStripMenuItem();
            mnu_tsr_flows = new ToolStripMenuItem();
            mnu_tsr_waterflux = new ToolStripMenuItem();
            msDischargeSplit = new ToolStripMenuItem();
            msOpenBoundaries = new ToolStripMenuItem();
            msVerticalProfile = new ToolStripMenuItem();
            mssAnimateKML = new ToolStripMenuItem();
            saveAs3DToolStripMenuItem = new ToolStripMenuItem();
            savePlotAnimationToolStripButton = new ToolStripButton();
            tb_ImportData = new ToolStripButton();
            tbsExtrusion = new ToolStripButton();
            tbsPlugin = new ToolStripButton();
            tbsPolyTool = new ToolStripButton();
            tbsSedZlayer = new ToolStripButton();
            tbsSelLP = new ToolStripButton();
            tbsStat = new ToolStripButton();
            tbsView = new ToolStripButton();
            tbsWQ = new ToolStripButton();
            themeStrip = new ToolStripButton();
            themesToolStripMenuItem = new ToolStripMenuItem();
            tlpStats = new ToolStripButton();
            toolStripButton1 = new ToolStripButton();
            toolStripButton100 = new ToolStripButton();
            toolStripButton101 = new ToolStripButton();
            toolStripButton102 = new ToolStripButton();
            toolStripButton103 = new ToolStripButton();
            toolStripButton104 = new ToolStripButton();
            toolStripButton105 = new ToolStripButton();
            toolStripButton106 = new ToolStripButton();
            toolStripButton107 = new ToolStripButton();
            toolStripButton108 = new ToolStripButton();
            toolStripButton109 = new ToolStripButton();
            toolStripButton11 = new ToolStripButton();
            toolStripButton110 = new ToolStripButton();
            toolStripButton111 = new ToolStripButton();
            toolStripButton112 = new ToolStripButton();
            toolStripButton113 = new ToolStripButton();
            toolStripButton114 = new ToolStripButton();
            toolStripButton115 = new ToolStripButton();
            toolStripButton116 = new ToolStripButton();
            toolStripButton117 = new ToolStripButton();
            toolStripButton118 = new ToolStripButton();
            toolStripButton119 = new ToolStripButton();
            toolStripButton12 = new ToolStripButton();
            toolStripButton120 = new ToolStripButton();
            toolStripButton121 = new ToolStripButton();
            toolStripButton122 = new ToolStripButton();
            toolStripButton123 = new ToolStripButton();
            toolStripButton124 = new ToolStripButton();
            toolStripButton125 = new ToolStripButton();
            toolStripButton126 = new ToolStripButton();
            toolStripButton127 = new ToolStripButton();
            toolStripButton128 = new ToolStripButton();
            toolStripButton129 = new ToolStripButton();
            toolStripButton13 = new ToolStripButton();
            toolStripButton130 = new ToolStripButton();
            toolStripButton131 = new ToolStripButton();
            toolStripButton132 = new ToolStripButton();
            toolStripButton133 = new ToolStripButton();
            toolStripButton134 = new ToolStripButton();
            toolStripButton135 = new ToolStripButton();
            toolStripButton136 = new ToolStripButton();
            toolStripButton137 = new ToolStripButton();
            toolStripButton138 = new ToolStripButton();
            toolStripButton139 = new ToolStripButton();
            toolStripButton14 = new ToolStripButton();
            toolStripButton140 = new ToolStripButton();
            toolStripButton141 = new ToolStripButton();
            toolStripButton142 = new ToolStripButton();
            toolStripButton143 = new ToolStripButton();
            toolStripButton144 = new ToolStripButton();
            toolStripButton145 = new ToolStripButton();
            toolStripButton146 = new ToolStripButton();
            toolStripButton147 = new ToolStripButton();
            toolStripButton148 = new ToolStripButton();
            toolStripButton149 = new ToolStripButton();
            toolStripButton15 = new ToolStripButton();
            toolStripButton150 = new ToolStripButton();
            toolStripButton151 = new ToolStripButton();
            toolStripButton152 = new ToolStripButton();
            toolStripButton153 = new ToolStripButton();
            toolStripButton154 = new ToolStripButton();
            toolStripButton155 = new ToolStripButton();
            toolStripButton156 = new ToolStripButton();
            toolStripButton157 = new ToolStripButton();
            toolStripButton158 = new ToolStripButton();
            toolStripButton159 = new ToolStripButton();
            toolStripButton16 = new ToolStripButton();
            toolStripButton160 = new ToolStripButton();
            toolStripButton161 = new ToolStripButton();
            toolStripButton162 = new ToolStripButton();
            toolStripButton163 = new ToolStripButton();
            toolStripButton164 = new ToolStripButton();
            toolStripButton165 = new ToolStripButton();
            toolStripButton166 = new ToolStripButton();
            toolStripButton167 = new ToolStripButton();
            toolStripButton168 = new ToolStripButton();
            toolStripButton169 = new ToolStripButton();
            toolStripButton17 = new ToolStripButton();
            toolStripButton170 = new ToolStripButton();
            toolStripButton171 = new ToolStripButton();
            toolStripButton172 = new ToolStripButton();
            toolStripButton173 = new ToolStripButton();
            toolStripButton174 = new ToolStripButton();
            toolStripButton175 = new ToolStripButton();
            toolStripButton176 = new ToolStripButton();
            toolStripButton177 = new ToolStripButton();
            toolStripButton178 = new ToolStripButton();
            toolStripButton179 = new ToolStripButton();
            toolStripButton18 = new ToolStripButton();
            toolStripButton180 = new ToolStripButton();
            toolStripButton181 = new ToolStripButton();
            toolStripButton182 = new ToolStripButton();
            toolStripButton183 = new ToolStripButton();
            toolStripButton19 = new ToolStripButton();
            toolStripButton20 = new ToolStripButton();
            toolStripButton21 = new ToolStripButton();
            toolStripButton22 = new ToolStripButton();
            toolStripButton23 = new ToolStripButton();
            toolStripButton24 = new ToolStripButton();
            toolStripButton26 = new ToolStripButton();
            toolStripButton27 = new ToolStripButton();
            toolStripButton28 = new ToolStripButton();
            toolStripButton29 = new ToolStripButton();
            toolStripButton30 = new ToolStripButton();
            toolStripButton31 = new ToolStripButton();
            toolStripButton32 = new ToolStripButton();
            toolStripButton33 = new ToolStripButton();
            toolStripButton34 = new ToolStripButton();
            toolStripButton37 = new ToolStripButton();
            toolStripButton38 = new ToolStripButton();
            toolStripButton39 = new ToolStripButton();
            toolStripButton40 = new ToolStripButton();
            toolStripButton41 = new ToolStripButton();
            toolStripButton42 = new ToolStripButton();
            toolStripButton43 = new ToolStripButton();
            toolStripButton44 = new ToolStripButton();
            toolStripButton45 = new ToolStripButton();
            toolStripButton48 = new ToolStripButton();
            toolStripButton49 = new ToolStripButton();
            toolStripButton50 = new ToolStripButton();
            toolStripButton51 = new ToolStripButton();
            toolStripButton52 = new ToolStripButton();
            toolStripButton53 = new ToolStripButton();
            toolStripButton54 = new ToolStripButton();
            toolStripButton55 = new ToolStripButton();
            toolStripButton56 = new ToolStripButton();
            toolStripButton57 = new ToolStripButton();
            toolStripButton58 = new ToolStripButton();
            toolStripButton59 = new ToolStripButton();
            toolStripButton60 = new ToolStripButton();
            toolStripButton61 = new ToolStripButton();
            toolStripButton62 = new ToolStripButton();
            toolStripButton63 = new ToolStripButton();
            toolStripButton64 = new ToolStripButton();
            toolStripButton65 = new ToolStripButton();
            toolStripButton66 = new ToolStripButton();
            toolStripButton67 = new ToolStripButton();
            toolStripButton68 = new ToolStripButton();
            toolStripButton69 = new ToolStripButton();
            toolStripButton7 = new ToolStripButton();
            toolStripButton70 = new ToolStripButton();
            toolStripButton71 = new ToolStripButton();
            toolStripButton72 = new ToolStripButton();
            toolStripButton73 = new ToolStripButton();
            toolStripButton74 = new ToolStripButton();
            toolStripButton75 = new ToolStripButton();
            toolStripButton76 = new ToolStripButton();
            toolStripButton77 = new ToolStripButton();
            toolStripButton78 = new ToolStripButton();
            toolStripButton79 = new ToolStripButton();
            toolStripButton80 = new ToolStripButton();
            toolStripButton81 = new ToolStripButton();
            toolStripButton82 = new ToolStripButton();
            toolStripButton83 = new ToolStripButton();
            toolStripButton84 = new ToolStripButton();
            toolStripButton85 = new ToolStripButton();
            toolStripButton86 = new ToolStripButton();
            toolStripButton87 = new ToolStripButton();
            toolStripButton88 = new ToolStripButton();
            toolStripButton89 = new ToolStripButton();
            toolStripButton9 = new ToolStripButton();
            toolStripButton90 = new ToolStripButton();
            toolStripButton91 = new ToolStripButton();
            toolStripButton92 = new ToolStripButton();
            toolStripButton93 = new ToolStripButton();
            toolStripButton94 = new ToolStripButton();
            toolStripButton95 = new ToolStripButton();
            toolStripButton96 = new ToolStripButton();
            toolStripButton97 = new ToolStripButton();
            toolStripButton98 = new ToolStripButton();
            toolStripButton99 = new ToolStripButton();
            toolStripLabel1 = new ToolStripButton();
            tpgDiagStatisTicsLog = new ToolStripButton();
            tsGridButton = new ToolStripMenuItem();
            tsb3DVectorScale = new ToolStripButton();
            tsbArrowSize = new ToolStripButton();
            tsbCargo = new ToolStripButton();
            tsbColorBox = new ToolStripButton();
            tsbExplorer = new ToolStripButton();
            tsbHelp = new ToolStripButton();
            tsbInfo = new ToolStripButton();
            tsbInitScenario = new ToolStripButton();
            tsbLPT = new ToolStripButton();
            tsbLayers = new ToolStripButton();
            tsbModelDirectory = new ToolStripButton();
            tsbNewView = new ToolStripButton();
            tsbPlotOutput = new ToolStripButton();
            tsbPrint = new ToolStripButton();
            tsbSave3D = new ToolStripButton();
            tsbSave3DAs = new ToolStripButton();
            tsbSaveEELT3 = new ToolStripButton();
            tsbSaveEEXML = new ToolStripButton();
            tsbSelTS = new ToolStripButton();
            tsbSelect = new ToolStripButton();
            tsbStats = new ToolStripButton();
            tsbTS_Ex = new ToolStripButton();
            tsbThemeStrip = new ToolStripButton();
            tsbThemes = new ToolStripButton();
            tsbVectorScale = new ToolStripButton();
            tsbVectorScaleStrip = new ToolStripButton();
            tsbVectorScaleTool = new ToolStripButton();
            tsbVectorScaleTool1 = new ToolStripButton();
            tsbVectorScaleTool2 = new ToolStripButton();
            tsbVelocity = new ToolStripButton();
            tsbViewItem115 = new ToolStripButton();
            tsbViewItem116 = new ToolStripButton();
            tsbViewItem117 = new ToolStripButton();
            tsbViewItem118 = new ToolStripButton();
            tsbViewItem36 = new ToolStripButton();
            tsbViewItem40 = new ToolStripButton();
            tsbViewItem45 = new ToolStripButton();
            tsbViewItem92 = new ToolStripButton();
            tsbWCConcentration = new ToolStripButton();
            tsbWCConcentrationLegend = new ToolStripButton();
            tsbWCConcentrationScaling = new ToolStripButton();
            tsbWCScale = new ToolStripButton();
            tsbWCThreshold = new ToolStripButton();
            tsb_tsr_flows = new ToolStripButton();
            tsb_tsr_waterflux = new ToolStripButton();
            tsmBoundaries = new ToolStripMenuItem();
            tsmBoundaryLateralTranslate = new ToolStripMenuItem();
            tsmBoundaryQAQCVolumeBalance = new ToolStripMenuItem();
            tsmBoundaryQASaveChangeInVolumeBalance = new ToolStripMenuItem();
            tsmBoundaryReformatRemoveMinusOnes = new ToolStripMenuItem();
            tsmBoundaryTimeSeriesPeriodicAdjust = new ToolStripMenuItem();
            tsmBoundaryVectorRasterize = new ToolStripMenuItem();
            tsmExport = new ToolStripMenuItem();
            tsmExportControlData = new ToolStripMenuItem();
            tsmExportGrid_GEO = new ToolStripMenuItem();
            tsmExportGrid_KML = new ToolStripMenuItem();
            tsmExportGrid_SIMPLE = new ToolStripMenuItem();
            tsmExportGrid_WAVE = new ToolStripMenuItem();
            tsmExportInputDT = new ToolStripMenuItem();
            tsmExportInputLSPC_GEO = new ToolStripMenuItem();
            tsmExportMonitoringPoints = new ToolStripMenuItem();
            tsmExportNetCDF = new ToolStripMenuItem();
            tsmExportTecPLOTHydro = new ToolStripMenuItem();
            tsmExportTecPlotWQ = new ToolStripMenuItem();
            tsmExportWASPMonitoring = new ToolStripMenuItem();
            tsmExportWASP_bathy = new ToolStripMenuItem();
            tsmExportWESTRASubRegion = new ToolStripMenuItem();
            tsmImportControlDelft = new ToolStripMenuItem();
            tsmImportCormix = new ToolStripMenuItem();
            tsmImportGLLVTKGrid = new ToolStripMenuItem();
            tsmImportGSHHS = new ToolStripMenuItem();
            tsmImportGridFileDelft = new ToolStripMenuItem();
            tsmImportHECResV = new ToolStripMenuItem();
            tsmImportLSPCAreaCellInfo = new ToolStripMenuItem();
            tsmImportLSPCFlows = new ToolStripMenuItem();
            tsmImportMonitoring = new ToolStripMenuItem();
            tsmImportSeparator1 = new ToolStripSeparator();
            tsmImportSeparator2 = new ToolStripSeparator();
            tsmImportSourcesDelft = new ToolStripMenuItem();
            tsmImportWESTRACriteria = new ToolStripMenuItem();
            tsmImportWESTRAGridFile = new ToolStripMenuItem();
            tsmImportWESTRAMetrics = new ToolStripMenuItem();
            tsmImportWestraBoundary = new ToolStripMenuItem();
            tsmImportorExport = new ToolStripMenuItem();
            tsmLayerControl = new ToolStripMenuItem();
            tsmPolyToolCreateLand = new ToolStripMenuItem();
            tsmSelectModeAux1 = new ToolStripMenuItem();
            tsmSelectionCFLError = new ToolStripMenuItem();
            tsmSelectionClear = new ToolStripMenuItem();
            tsmSelectionFlaggedSeg = new ToolStripMenuItem();
            tsmSelectionLP = new ToolStripMenuItem();
            tsmSelectionLP_Seg = new ToolStripMenuItem();
            tsmSelectionLP_Seg7 = new ToolStripMenuItem();
            tsmSelectionLP_Track = new ToolStripMenuItem();
            tsmSelectionPoint = new ToolStripMenuItem();
            tsmSelectionUnncessSegs = new ToolStripMenuItem();
            tsmStatistics = new ToolStripMenuItem();
            tsmToolsQACorrectGrid = new ToolStripMenuItem();
            tsmToolsQAEditGridBC = new ToolStripMenuItem();
            tsmToolsQAQCyclicCFL = new ToolStripMenuItem();
            tsmToolsQASubGridComparison = new ToolStripMenuItem();
            tsmToolsQASubGridCopyUpstreamMask = new ToolStripMenuItem();
            tsmToolsQASubGridMathungeDownstreamMask = new ToolStripMenuItem();
            tsmToolsQASubGridRotateGrid = new ToolStripMenuItem();
            tsmToolsQASubGridUpdateDownstreamAsCoarse = new ToolStripMenuItem();
            tsmToolsQASubGridUpdateDownstreamAsFine = new ToolStripMenuItem();
            tsmUtilCheckCutLink = new ToolStripMenuItem();
            tsmUtilCombinePsiFiles = new ToolStripMenuItem();
            tsmUtilCopyEFDCInputs = new ToolStripMenuItem();
            tsmUtilCopyRasterDendata = new ToolStripMenuItem();
            tsmUtilCreateBathyGrid = new ToolStripMenuItem();
            tsmUtilExportWASP7forSand = new ToolStripMenuItem();
            tsmUtilImportWASP6 = new ToolStripMenuItem();
            tsmUtilImportWASP7 = new ToolStripMenuItem();
            tsmUtilInterpGridFile = new ToolStripMenuItem();
            tsmUtilInterpStNetCdf = new ToolStripMenuItem();
            tsmUtilSeparator1 = new ToolStripSeparator();
            tsmUtilSeparator2 = new ToolStripSeparator();
            tsmUtilSystemDynSer = new ToolStripMenuItem();
            tsmUtilUpdateCvl = new ToolStripMenuItem();
            tsmUtilVectorRasterize = new ToolStripMenuItem();
            tsmUtilities = new ToolStripMenuItem();
            tsmUtilsCreateCombinedPsiFiles = new ToolStripMenuItem();
            wbPlots = new ToolStripButton();
            statusLabel = new ToolStripStatusLabel();
            statusBar = new ToolStripProgressBar();
            menuStripMain.SuspendLayout();
            toolStripContainerMain.TopToolStripPanel.SuspendLayout();
            toolStripContainerMain.ContentPanel.SuspendLayout();
            toolStripContainerMain.SuspendLayout();
            statusStrip.SuspendLayout();
            SuspendLayout();
            //
            // tbImageList: the toolbar images, blank placeholders (missing art)
            //
            tbImageList.ColorDepth = ColorDepth.Depth32Bit;
            tbImageList.ImageSize = new Size(16, 16);
            for (int i = 0; i < 13; i++)
                tbImageList.Images.Add(new Bitmap(16, 16));
            //
            // menuStripMain
            //
            menuStripMain.Items.AddRange(new ToolStripItem[] { mnuFile, mnuModel, tsmView, mnuPlan, mnuOutput, tsmTools, tsmWindow, tsmControlHelp });
            menuStripMain.MdiWindowListItem = tsmWindow;
            menuStripMain.Name = "menuStripMain";
            menuStripMain.TabIndex = 0;
            //
            // toolStripContainerMain
            //
            toolStripContainerMain.ContentPanel.Controls.Add(toolStrip1);
            toolStripContainerMain.ContentPanel.Size = new Size(1280, 28);
            toolStripContainerMain.Dock = DockStyle.Top;
            toolStripContainerMain.Name = "toolStripContainerMain";
            toolStripContainerMain.Size = new Size(1280, 56);
            toolStripContainerMain.TabIndex = 1;
            toolStripContainerMain.TopToolStripPanel.Controls.Add(toolStrip2);
            toolStripContainerMain.TopToolStripPanel.Controls.Add(toolStripPlan);
            toolStripContainerMain.TopToolStripPanel.Controls.Add(toolStrip3D);
            toolStripContainerMain.TopToolStripPanel.Controls.Add(toolStripChart);
            toolStripContainerMain.TopToolStripPanel.Controls.Add(toolStripCalibVP);
            toolStripContainerMain.TopToolStripPanel.Controls.Add(timeControl1);
            toolStripContainerMain.TopToolStripPanel.Controls.Add(btnMFile);
            toolStripContainerMain.TopToolStripPanel.Controls.Add(toolStripSync);
            toolStripContainerMain.TopToolStripPanel.Controls.Add(toolStripURL);
            //
            // toolStrip1
            //
            toolStrip1.Items.AddRange(new ToolStripItem[] { lblActiveModel, cboActiveModels, btnGoToFirstTestClicked, lblActiveLC, txtActiveLC, lblActiveKC, txtActiveKC, lblActiveKB, txtActiveKB, lblActiveTBEGIN, txtActiveTBEGIN, lblActiveTEND, txtActiveTEND, lblActiveGEOMFile, txtActiveGEOMFile });
            toolStrip1.Dock = DockStyle.Fill;
            toolStrip1.Name = "toolStrip1";
            //
            // toolStrip2
            //
            toolStrip2.Items.AddRange(new ToolStripItem[] { btnOpenModel, btnNewModel, btnRunModel, btnDebugModel, importGridMenu, toolStripDropDownButtonImportChannel, toolStripSeparatorMain16, btnPlotTS, btnPlotVP, btnTimeFrames, toolbarParallelControl, YZe45Xu3IRY, zGB4ED5BbLY, Dr74EARsdjx });
            toolStrip2.Name = "toolStrip2";
            //
            // toolStripPlan
            //
            toolStripPlan.Items.AddRange(new ToolStripItem[] { ddMouseMode, ddStatistics, ddSelection, tbLayerControl2D, tbFullExtent2D, tbPrevious2D });
            toolStripPlan.ImageList = tbImageList;
            toolStripPlan.Name = "toolStripPlan";
            toolStripPlan.Visible = false;
            //
            // toolStrip3D
            //
            toolStrip3D.Items.AddRange(new ToolStripItem[] { tb3DLayers, tb3DLights, tb3DSettings, tb3DRotate, tb3DFullExtent, tb3DSide0, tb3DSide1, tb3DSide2, tb3DSide3, tb3DSide4, tb3DClip, tb3DBlanking, tb3DFlight, tb3DLayout });
            toolStrip3D.Name = "toolStrip3D";
            toolStrip3D.Visible = false;
            //
            // toolStripChart
            //
            toolStripChart.Items.AddRange(new ToolStripItem[] { tbChart1, tbChart2, tbChart3, tbChart4, tbChart5, tbChart6, tbChart7, tbChart8, tbChart9, tbChartSettings, tbChart11, tbChart12, tbChart13, tbChart14, tbChart15, tbChart16, tbChart17, tbChart18, tbChartZoom, tbChartPan, tbChart21, tbChartPreviousSeries, tbChartNextSeries, tbChartAxisFonts, tbChart30, tbChartAxisFontUp, tbChartAxisFontDown, tbChart33, tbChart34, tbChartAnimate, tbChartGrid, btnPreviousInterval, btnNextInterval, txtCurInterval, lblChartStation, txtChartStation, toolStripSeparatorChartStation, ddContours });
            toolStripChart.Name = "toolStripChart";
            toolStripChart.Visible = false;
            //
            // toolStripCalibVP
            //
            toolStripCalibVP.Items.AddRange(new ToolStripItem[] { lblCalibVPNavigate, tbCalibVP1, tbCalibVP2, tbCalibVP3, tbCalibVP4, tbCalibVP5, tbCalibVP6, tbCalibVP7, tbCalibVP8, tbCalibVP9, tbCalibVP10, tbCalibVP11, tbCalibVP12, tbCalibVP13, tbCalibVP14, tbCalibVP15, tbCalibVP16, tbCalibVP17, tbCalibVP18, tbCalibVP19, tbCalibVP20, tbCalibVPPreviousSeries, tbCalibVPNextSeries, bU74RrqUsib, tbCalibVPPreviousChart, tbCalibVPNextChart, txtCalibVPPage, RAe4R2PgiS8, tbCalibVPPreviousStation, tbCalibVPNextStation, tbCalibVPLayout, tbCalibVPGrid, lblCalibVPProfile, lblCalibVPStation, txtCalibVPStation });
            toolStripCalibVP.Name = "toolStripCalibVP";
            toolStripCalibVP.Visible = false;
            //
            // btnMFile
            //
            btnMFile.Items.AddRange(new ToolStripItem[] { btnOSMWizard, btnEOSInfo, ToolbarImportHindcast, candidateCSTMN, btnFIS, btnSEDZLJ });
            btnMFile.ImageList = tbImageList;
            btnMFile.Name = "btnMFile";
            //
            // toolStripSync
            //
            toolStripSync.Items.AddRange(new ToolStripItem[] { btnSync });
            toolStripSync.Name = "toolStripSync";
            //
            // toolStripURL
            //
            toolStripURL.Items.AddRange(new ToolStripItem[] { toolStripButtonURL });
            toolStripURL.Name = "toolStripURL";
            //
            // timeControl1
            //
            timeControl1.Name = "timeControl1";
            //
            // statusStrip
            //
            statusStrip.Items.AddRange(new ToolStripItem[] { statusLabel, statusBar });
            statusStrip.Name = "statusStrip";
            statusStrip.TabIndex = 2;
            //
            // mnuFile
            //
            mnuFile.DropDownItems.AddRange(new ToolStripItem[] { mnu_New, mnu_Open, model_Open, mnuRecentModels, mnuLoadClipboardModel, toolStripSeparatorMain1, model_Save, model_SaveAs, model_Close, mnuCloseModels, toolStripSeparatorMain2, mnuLoadParameterFiles, mnuSaveParameterFiles, toolStripSeparatorMain3, mnuPrintReport, mnuPrintPreview, mnuPrintSetup, toolStripSeparatorMain4, mnuExit });
            mnuFile.Name = "mnuFile";
            mnuFile.Text = "&File";
            //
            // mnuModel
            //
            mnuModel.DropDownItems.AddRange(new ToolStripItem[] { btn_Model_Initial, mnuBasicModelReport, mnuTimeStepLimitReport, mnuCheckOutput, mnuRefreshOutput, mnuCopyModelFolder, toolStripSeparatorMain5, run_Model, debug_Model, mnuWarmStart, mnuModelNesting, mnuCellMap, mnuGenerateGrid, menuItem7 });
            mnuModel.Name = "mnuModel";
            mnuModel.Text = "&Model";
            //
            // tsmView
            //
            tsmView.DropDownItems.AddRange(new ToolStripItem[] { viewCellsMap, viewMap3D, mnuLoad3DSettings, mnuLoadPlanSettings, toolStripSeparatorMain6, viewTSEE, viewProfile, mnuVerticalProfiles, mnuVerticalSlice, mnuLoadPlot, mnu_Tseries, mnuTimeSeriesChart, mnuStatsThetaLog, toolStripSeparatorMain7, mnuJulianDates, mnuTimeFrames, mnuPlotTimeFrames, mnuViewsToBegin, mnuRedrawViews, toolStripSeparatorMain8, mnuToolBar, mnuStatusBar, mnuDocking, mi_AutoKJ, mi_AutoToolStrip, mnuLogWindow });
            tsmView.Name = "tsmView";
            tsmView.Text = "&View";
            //
            // mnuPlan
            //
            mnuPlan.DropDownItems.AddRange(new ToolStripItem[] { mnuLayerControl2D, mnuFullExtent2D, mnuPrevious2D, mnuObjectProperties, mnuEditSettings2D, mnuLayout2D, mnuManageControls, mnuMeasure, mnuAreaCurve, mnuVolume, toolStripSeparatorMain9, mnuEditCellValues, mnuInterpolateIDW, mnuSetSelectedToZero, mnuFillMissingValues, mnuSetIJSlopes, mnuGeneratePolygon, mnuCreateLineData, mnuCellSelection, toolStripSeparatorMain10, mnuTidalAnalysis, mnuPredictedTides });
            mnuPlan.Name = "mnuPlan";
            mnuPlan.Text = "&Plan View";
            //
            // mnuOutput
            //
            mnuOutput.DropDownItems.AddRange(new ToolStripItem[] { output_Visualize, output_Animate, output_CreateAVIMovie, mnuCaptureWindows, output_Transport, output_HD_Average, output_HD_ExceedanceHours, output_Export, toolStripSeparatorMain11, mnuMassBalance, mnuWaterBalance, mnuChemicalBalance, mnuErrorStatistics, mnuConvertToConcentration });
            mnuOutput.Name = "mnuOutput";
            mnuOutput.Text = "&Output";
            //
            // tsmTools
            //
            tsmTools.DropDownItems.AddRange(new ToolStripItem[] { mnuOptions, mnuGeoReference, mnuBackgroundColor, mnuUnitConverter, mnuCoordinateConverter, mnuConvertFile, toolStripSeparatorMain12, mnuConvertField, mnuGenerateDEM, mnuImportShipTracks, mnuDownloadData, mnuTidePrediction, toolStripSeparatorMain13, toolsColorRangePicker, toolsDateColorConverter, toolsDelineationWizard, toolsGridCreator, toolsHydroDynAnalysis, toolsFPC, boundaryConditionPointDataGenerator, boundaryConditionsTSPGenerator });
            tsmTools.Name = "tsmTools";
            tsmTools.Text = "&Tools";
            //
            // tsmWindow
            //
            tsmWindow.DropDownItems.AddRange(new ToolStripItem[] { mnuTileCascade, mnuTileHorizontal, mnuTileVertical, mnuArrangeIcons, mnuArrangeWindows, toolStripSeparatorMain14, mnuSetWindowCenter, mnuLoadWindowCenter });
            tsmWindow.Name = "tsmWindow";
            tsmWindow.Text = "&Window";
            //
            // tsmControlHelp
            //
            tsmControlHelp.DropDownItems.AddRange(new ToolStripItem[] { mnuHelp, mnuMonitorPointsHelp, mnuDocuments, toolStripSeparatorMain15, mnuManageLicense, mnuAbout });
            tsmControlHelp.Name = "tsmControlHelp";
            tsmControlHelp.Text = "&Help";
            //
            // mnu_New
            //
            mnu_New.Name = "mnu_New";
            mnu_New.Text = "&New Model...";
            mnu_New.Click += new System.EventHandler(ToolStripMenuItem_Tool_New_Click);
            //
            // mnu_Open
            //
            mnu_Open.Name = "mnu_Open";
            mnu_Open.Text = "&Open Model...";
            mnu_Open.ShortcutKeys = Keys.Control | Keys.O;
            mnu_Open.Click += new System.EventHandler(ToolStripButton_OpenModel_Click);
            //
            // model_Open
            //
            model_Open.Name = "model_Open";
            model_Open.Text = "Open Model &Folder...";
            model_Open.Click += new System.EventHandler(ToolStripButton_OpenModel_Click);
            //
            // mnuRecentModels
            //
            mnuRecentModels.Name = "mnuRecentModels";
            mnuRecentModels.Text = "&Recent Models";
            //
            // mnuLoadClipboardModel
            //
            mnuLoadClipboardModel.Name = "mnuLoadClipboardModel";
            mnuLoadClipboardModel.Text = "Load Model from &Clipboard";
            mnuLoadClipboardModel.Click += new System.EventHandler(ChangeMouseModeClick);
            //
            // toolStripSeparatorMain1
            //
            toolStripSeparatorMain1.Name = "toolStripSeparatorMain1";
            //
            // model_Save
            //
            model_Save.Name = "model_Save";
            model_Save.Text = "&Save Model";
            model_Save.ShortcutKeys = Keys.Control | Keys.S;
            model_Save.Click += new System.EventHandler(GetActiveModelInput_Click);
            //
            // model_SaveAs
            //
            model_SaveAs.Name = "model_SaveAs";
            model_SaveAs.Text = "Save Model &As...";
            model_SaveAs.Click += new System.EventHandler(ExportModelAs_Click);
            //
            // model_Close
            //
            model_Close.Name = "model_Close";
            model_Close.Text = "&Close Model";
            model_Close.Click += new System.EventHandler(ToolStripButton_DeleteModel_Click);
            //
            // mnuCloseModels
            //
            mnuCloseModels.Name = "mnuCloseModels";
            mnuCloseModels.Text = "Close A&ll Models";
            mnuCloseModels.Click += new System.EventHandler(CloseModels_Click);
            //
            // toolStripSeparatorMain2
            //
            toolStripSeparatorMain2.Name = "toolStripSeparatorMain2";
            //
            // mnuLoadParameterFiles
            //
            mnuLoadParameterFiles.Name = "mnuLoadParameterFiles";
            mnuLoadParameterFiles.Text = "&Load Settings...";
            mnuLoadParameterFiles.Click += new System.EventHandler(LoadParameterFilesToolStripMenuItem_Click);
            //
            // mnuSaveParameterFiles
            //
            mnuSaveParameterFiles.Name = "mnuSaveParameterFiles";
            mnuSaveParameterFiles.Text = "Sa&ve Settings...";
            mnuSaveParameterFiles.Click += new System.EventHandler(SaveParameterFilesToolStripMenuItem_Click);
            //
            // toolStripSeparatorMain3
            //
            toolStripSeparatorMain3.Name = "toolStripSeparatorMain3";
            //
            // mnuPrintReport
            //
            mnuPrintReport.Name = "mnuPrintReport";
            mnuPrintReport.Text = "&Print Report";
            mnuPrintReport.Click += new System.EventHandler(tsmPrintReport_Click);
            //
            // mnuPrintPreview
            //
            mnuPrintPreview.Name = "mnuPrintPreview";
            mnuPrintPreview.Text = "Print Pre&view";
            mnuPrintPreview.Click += new System.EventHandler(tsmPrintPreview_Click);
            //
            // mnuPrintSetup
            //
            mnuPrintSetup.Name = "mnuPrintSetup";
            mnuPrintSetup.Text = "Print Set&up";
            mnuPrintSetup.Click += new System.EventHandler(PrintSetupToolStripMenuItem_Click);
            //
            // toolStripSeparatorMain4
            //
            toolStripSeparatorMain4.Name = "toolStripSeparatorMain4";
            //
            // mnuExit
            //
            mnuExit.Name = "mnuExit";
            mnuExit.Text = "E&xit";
            mnuExit.Click += new System.EventHandler(exitMenu_Click);
            //
            // btn_Model_Initial
            //
            btn_Model_Initial.Name = "btn_Model_Initial";
            btn_Model_Initial.Text = "Model &Control";
            btn_Model_Initial.Click += new System.EventHandler(ToolStripButton_ViewModelDetail_Click);
            //
            // mnuBasicModelReport
            //
            mnuBasicModelReport.Name = "mnuBasicModelReport";
            mnuBasicModelReport.Text = "Basic Model &Report";
            mnuBasicModelReport.Click += new System.EventHandler(mn_BasicModelReportClick);
            //
            // mnuTimeStepLimitReport
            //
            mnuTimeStepLimitReport.Name = "mnuTimeStepLimitReport";
            mnuTimeStepLimitReport.Text = "&Time Step Limit Report";
            mnuTimeStepLimitReport.Click += new System.EventHandler(TimeStepLimitReport_Click);
            //
            // mnuCheckOutput
            //
            mnuCheckOutput.Name = "mnuCheckOutput";
            mnuCheckOutput.Text = "Check Model &Output";
            mnuCheckOutput.Click += new System.EventHandler(outputCheck);
            //
            // mnuRefreshOutput
            //
            mnuRefreshOutput.Name = "mnuRefreshOutput";
            mnuRefreshOutput.Text = "Re&scan Model Output";
            mnuRefreshOutput.Click += new System.EventHandler(lsmiRefreshModelOutput_Click);
            //
            // mnuCopyModelFolder
            //
            mnuCopyModelFolder.Name = "mnuCopyModelFolder";
            mnuCopyModelFolder.Text = "Cop&y Model Folder";
            mnuCopyModelFolder.Click += new System.EventHandler(mnu_Copy_Click);
            //
            // toolStripSeparatorMain5
            //
            toolStripSeparatorMain5.Name = "toolStripSeparatorMain5";
            //
            // run_Model
            //
            run_Model.Name = "run_Model";
            run_Model.Text = "&Run Model...";
            run_Model.Click += new System.EventHandler(OnAfterRun);
            //
            // debug_Model
            //
            debug_Model.Name = "debug_Model";
            debug_Model.Text = "&Debug Model";
            //
            // mnuWarmStart
            //
            mnuWarmStart.Name = "mnuWarmStart";
            mnuWarmStart.Text = "Create &Warm Start...";
            mnuWarmStart.Click += new System.EventHandler(ConvertRangeToBlock);
            //
            // mnuModelNesting
            //
            mnuModelNesting.Name = "mnuModelNesting";
            mnuModelNesting.Text = "Model &Nesting...";
            mnuModelNesting.Click += new System.EventHandler(tsmiCreateCurvilinearGridGeometryAction_Click);
            //
            // mnuCellMap
            //
            mnuCellMap.Name = "mnuCellMap";
            mnuCellMap.Text = "Cell &Map Editor";
            mnuCellMap.Click += new System.EventHandler(AddKmlTracerStationsToolStripMenuItem_Click);
            //
            // mnuGenerateGrid
            //
            mnuGenerateGrid.Name = "mnuGenerateGrid";
            mnuGenerateGrid.Text = "&Generate Grid...";
            mnuGenerateGrid.Click += new System.EventHandler(GenerateGrid_Click);
            //
            // menuItem7
            //
            menuItem7.DropDownItems.AddRange(new ToolStripItem[] { importWatershed, importParameters, importHotStart, importBoundaryConditions, importPointConditions, importNextLevel });
            menuItem7.Name = "menuItem7";
            menuItem7.Text = "&Import";
            //
            // importWatershed
            //
            importWatershed.Name = "importWatershed";
            importWatershed.Text = "Watershed";
            //
            // importParameters
            //
            importParameters.Name = "importParameters";
            importParameters.Text = "Parameters";
            //
            // importHotStart
            //
            importHotStart.Name = "importHotStart";
            importHotStart.Text = "Hot Start";
            //
            // importBoundaryConditions
            //
            importBoundaryConditions.Name = "importBoundaryConditions";
            importBoundaryConditions.Text = "Boundary Conditions";
            //
            // importPointConditions
            //
            importPointConditions.Name = "importPointConditions";
            importPointConditions.Text = "Point Conditions";
            //
            // importNextLevel
            //
            importNextLevel.Name = "importNextLevel";
            importNextLevel.Text = "Next Level";
            //
            // viewCellsMap
            //
            viewCellsMap.Name = "viewCellsMap";
            viewCellsMap.Text = "&2D Plan View";
            viewCellsMap.Click += new System.EventHandler(View2DHClick);
            //
            // viewMap3D
            //
            viewMap3D.Name = "viewMap3D";
            viewMap3D.Text = "&3D View";
            viewMap3D.Click += new System.EventHandler(tsmView3D_Click);
            //
            // mnuLoad3DSettings
            //
            mnuLoad3DSettings.Name = "mnuLoad3DSettings";
            mnuLoad3DSettings.Text = "Load 3D View Settin&gs...";
            mnuLoad3DSettings.Click += new System.EventHandler(tsmLoad3DSettings_Click);
            //
            // mnuLoadPlanSettings
            //
            mnuLoadPlanSettings.Name = "mnuLoadPlanSettings";
            mnuLoadPlanSettings.Text = "Load Plan View Se&ttings...";
            mnuLoadPlanSettings.Click += new System.EventHandler(tsmiLineCalib_Click);
            //
            // toolStripSeparatorMain6
            //
            toolStripSeparatorMain6.Name = "toolStripSeparatorMain6";
            //
            // viewTSEE
            //
            viewTSEE.Name = "viewTSEE";
            viewTSEE.Text = "&Time Series...";
            viewTSEE.Click += new System.EventHandler(CreateTimeSeriesPlot);
            //
            // viewProfile
            //
            viewProfile.Name = "viewProfile";
            viewProfile.Text = "&Longitudinal Profiles...";
            viewProfile.Click += new System.EventHandler(mnuLongitudinalProfiles_Click);
            //
            // mnuVerticalProfiles
            //
            mnuVerticalProfiles.Name = "mnuVerticalProfiles";
            mnuVerticalProfiles.Text = "&Vertical Profiles...";
            mnuVerticalProfiles.Click += new System.EventHandler(mnuVerticalProfiles_Click);
            //
            // mnuVerticalSlice
            //
            mnuVerticalSlice.Name = "mnuVerticalSlice";
            mnuVerticalSlice.Text = "Vertical &Slice...";
            mnuVerticalSlice.Click += new System.EventHandler(mnuVerticalSlice_Click);
            //
            // mnuLoadPlot
            //
            mnuLoadPlot.DropDownItems.AddRange(new ToolStripItem[] { mnuLoadPlotTS, mnuLoadPlotVSlice, mnuLoadPlotLP, mnuLoadPlotVP });
            mnuLoadPlot.Name = "mnuLoadPlot";
            mnuLoadPlot.Text = "Load &Plot";
            //
            // mnuLoadPlotTS
            //
            mnuLoadPlotTS.Name = "mnuLoadPlotTS";
            mnuLoadPlotTS.Text = "Time Series...";
            mnuLoadPlotTS.Click += new System.EventHandler(OptionChartProcessing);
            //
            // mnuLoadPlotVSlice
            //
            mnuLoadPlotVSlice.Name = "mnuLoadPlotVSlice";
            mnuLoadPlotVSlice.Text = "Vertical Slice...";
            mnuLoadPlotVSlice.Click += new System.EventHandler(OptionChartProcessing);
            //
            // mnuLoadPlotLP
            //
            mnuLoadPlotLP.Name = "mnuLoadPlotLP";
            mnuLoadPlotLP.Text = "Longitudinal Profile...";
            mnuLoadPlotLP.Click += new System.EventHandler(OptionChartProcessing);
            //
            // mnuLoadPlotVP
            //
            mnuLoadPlotVP.Name = "mnuLoadPlotVP";
            mnuLoadPlotVP.Text = "Vertical Profile...";
            mnuLoadPlotVP.Click += new System.EventHandler(OptionChartProcessing);
            //
            // mnu_Tseries
            //
            mnu_Tseries.Name = "mnu_Tseries";
            mnu_Tseries.Text = "General &Chart";
            mnu_Tseries.Click += new System.EventHandler(mnu_Tseries_Click);
            //
            // mnuTimeSeriesChart
            //
            mnuTimeSeriesChart.Name = "mnuTimeSeriesChart";
            mnuTimeSeriesChart.Text = "Empty Time Series Chart";
            mnuTimeSeriesChart.Click += new System.EventHandler(tsmiTimeSerinesChart_Click);
            //
            // mnuStatsThetaLog
            //
            mnuStatsThetaLog.Name = "mnuStatsThetaLog";
            mnuStatsThetaLog.Text = "Theta Log Statistics";
            mnuStatsThetaLog.Click += new System.EventHandler(mnu_StatsThetaLog_Click);
            //
            // toolStripSeparatorMain7
            //
            toolStripSeparatorMain7.Name = "toolStripSeparatorMain7";
            //
            // mnuJulianDates
            //
            mnuJulianDates.Name = "mnuJulianDates";
            mnuJulianDates.Text = "&Julian Dates";
            mnuJulianDates.Click += new System.EventHandler(OnToggleJulianDates);
            //
            // mnuTimeFrames
            //
            mnuTimeFrames.Name = "mnuTimeFrames";
            mnuTimeFrames.Text = "Time &Frames...";
            mnuTimeFrames.Click += new System.EventHandler(goToTimeStepsToolStripMenuItem_Click);
            //
            // mnuPlotTimeFrames
            //
            mnuPlotTimeFrames.Name = "mnuPlotTimeFrames";
            mnuPlotTimeFrames.Text = "Plot Time Fra&mes...";
            mnuPlotTimeFrames.Click += new System.EventHandler(resetTime);
            //
            // mnuViewsToBegin
            //
            mnuViewsToBegin.Name = "mnuViewsToBegin";
            mnuViewsToBegin.Text = "Views to Model &Begin";
            mnuViewsToBegin.Click += new System.EventHandler(OnUpdateTime);
            //
            // mnuRedrawViews
            //
            mnuRedrawViews.Name = "mnuRedrawViews";
            mnuRedrawViews.Text = "&Redraw Views";
            mnuRedrawViews.Click += new System.EventHandler(UpdatePlots);
            //
            // toolStripSeparatorMain8
            //
            toolStripSeparatorMain8.Name = "toolStripSeparatorMain8";
            //
            // mnuToolBar
            //
            mnuToolBar.Name = "mnuToolBar";
            mnuToolBar.Text = "Tool&bars";
            mnuToolBar.Click += new System.EventHandler(tsmiToolBar_Click);
            //
            // mnuStatusBar
            //
            mnuStatusBar.Name = "mnuStatusBar";
            mnuStatusBar.Text = "Stat&us Bar";
            mnuStatusBar.Click += new System.EventHandler(StatusBarToolStripMenuItem_Click);
            //
            // mnuDocking
            //
            mnuDocking.Name = "mnuDocking";
            mnuDocking.Text = "&Dock Toolbars";
            mnuDocking.Click += new System.EventHandler(tsmiDocking_Click);
            //
            // mi_AutoKJ
            //
            mi_AutoKJ.Name = "mi_AutoKJ";
            mi_AutoKJ.Text = "Auto-size Chart Toolbar";
            mi_AutoKJ.Click += new System.EventHandler(mi_AutoKJ_Click);
            //
            // mi_AutoToolStrip
            //
            mi_AutoToolStrip.Name = "mi_AutoToolStrip";
            mi_AutoToolStrip.Text = "Auto-size Profile Toolbar";
            mi_AutoToolStrip.Click += new System.EventHandler(mi_AutoToolStrip_Click);
            //
            // mnuLogWindow
            //
            mnuLogWindow.Name = "mnuLogWindow";
            mnuLogWindow.Text = "&Log Window";
            mnuLogWindow.Click += new System.EventHandler(mnuStartFrame_Click);
            //
            // mnuLayerControl2D
            //
            mnuLayerControl2D.Name = "mnuLayerControl2D";
            mnuLayerControl2D.Text = "&Layer Control";
            mnuLayerControl2D.Click += new System.EventHandler(ToggleLayerControl2DHClick);
            //
            // mnuFullExtent2D
            //
            mnuFullExtent2D.Name = "mnuFullExtent2D";
            mnuFullExtent2D.Text = "&Full Extent";
            mnuFullExtent2D.Click += new System.EventHandler(ViewFullExtent2DHClick);
            //
            // mnuPrevious2D
            //
            mnuPrevious2D.Name = "mnuPrevious2D";
            mnuPrevious2D.Text = "&Previous View";
            mnuPrevious2D.Click += new System.EventHandler(ViewPrevious2DHClick);
            //
            // mnuObjectProperties
            //
            mnuObjectProperties.Name = "mnuObjectProperties";
            mnuObjectProperties.Text = "&Object Properties";
            mnuObjectProperties.Click += new System.EventHandler(tsmPropertyGrid_Click);
            //
            // mnuEditSettings2D
            //
            mnuEditSettings2D.Name = "mnuEditSettings2D";
            mnuEditSettings2D.Text = "&Edit Settings";
            mnuEditSettings2D.Click += new System.EventHandler(tsmiEdit_Click);
            //
            // mnuLayout2D
            //
            mnuLayout2D.Name = "mnuLayout2D";
            mnuLayout2D.Text = "La&yout and Legend";
            mnuLayout2D.Click += new System.EventHandler(tsmiLayout_Click);
            //
            // mnuManageControls
            //
            mnuManageControls.Name = "mnuManageControls";
            mnuManageControls.Text = "&Manage Controls";
            mnuManageControls.Click += new System.EventHandler(mnuManageControl_Click);
            //
            // mnuMeasure
            //
            mnuMeasure.Name = "mnuMeasure";
            mnuMeasure.Text = "Mea&sure";
            mnuMeasure.Click += new System.EventHandler(Measure_Click);
            //
            // mnuAreaCurve
            //
            mnuAreaCurve.Name = "mnuAreaCurve";
            mnuAreaCurve.Text = "&Area Curve";
            mnuAreaCurve.Click += new System.EventHandler(tsmiAreaCurve_Click);
            //
            // mnuVolume
            //
            mnuVolume.Name = "mnuVolume";
            mnuVolume.Text = "&Volume";
            mnuVolume.Click += new System.EventHandler(OnVolume_Click);
            //
            // toolStripSeparatorMain9
            //
            toolStripSeparatorMain9.Name = "toolStripSeparatorMain9";
            //
            // mnuEditCellValues
            //
            mnuEditCellValues.Name = "mnuEditCellValues";
            mnuEditCellValues.Text = "&Edit Cell Values...";
            mnuEditCellValues.Click += new System.EventHandler(EditCellValues2DHClick);
            //
            // mnuInterpolateIDW
            //
            mnuInterpolateIDW.Name = "mnuInterpolateIDW";
            mnuInterpolateIDW.Text = "&Interpolate Values (IDW)...";
            mnuInterpolateIDW.Click += new System.EventHandler(SetIDW2DHClick);
            //
            // mnuSetSelectedToZero
            //
            mnuSetSelectedToZero.Name = "mnuSetSelectedToZero";
            mnuSetSelectedToZero.Text = "Set Selected Values to &Zero";
            mnuSetSelectedToZero.Click += new System.EventHandler(OnFillRowColumnWithZero);
            //
            // mnuFillMissingValues
            //
            mnuFillMissingValues.Name = "mnuFillMissingValues";
            mnuFillMissingValues.Text = "Fill &Missing Values";
            mnuFillMissingValues.Click += new System.EventHandler(OnMKeyAction);
            //
            // mnuSetIJSlopes
            //
            mnuSetIJSlopes.Name = "mnuSetIJSlopes";
            mnuSetIJSlopes.Text = "Set I/J S&lopes";
            mnuSetIJSlopes.Click += new System.EventHandler(OnIKeyAction);
            //
            // mnuGeneratePolygon
            //
            mnuGeneratePolygon.Name = "mnuGeneratePolygon";
            mnuGeneratePolygon.Text = "&Generate Polygon from Selection";
            mnuGeneratePolygon.Click += new System.EventHandler(OnGeneratePolyline);
            //
            // mnuCreateLineData
            //
            mnuCreateLineData.Name = "mnuCreateLineData";
            mnuCreateLineData.Text = "Create Line &Data from Selection";
            mnuCreateLineData.Click += new System.EventHandler(OnCreateLineData);
            //
            // mnuCellSelection
            //
            mnuCellSelection.Name = "mnuCellSelection";
            mnuCellSelection.Text = "&Cell Selection...";
            mnuCellSelection.Click += new System.EventHandler(CellSelectClick);
            //
            // toolStripSeparatorMain10
            //
            toolStripSeparatorMain10.Name = "toolStripSeparatorMain10";
            //
            // mnuTidalAnalysis
            //
            mnuTidalAnalysis.Name = "mnuTidalAnalysis";
            mnuTidalAnalysis.Text = "Tidal &Analysis...";
            mnuTidalAnalysis.Click += new System.EventHandler(OnAnalyzeTimeSeries);
            //
            // mnuPredictedTides
            //
            mnuPredictedTides.Name = "mnuPredictedTides";
            mnuPredictedTides.Text = "Install &Predicted Tides...";
            mnuPredictedTides.Click += new System.EventHandler(OnIntallPredictedTides);
            //
            // output_Visualize
            //
            output_Visualize.Name = "output_Visualize";
            output_Visualize.Text = "&Visualize Results";
            output_Visualize.Click += new System.EventHandler(View2DHClick);
            //
            // output_Animate
            //
            output_Animate.Name = "output_Animate";
            output_Animate.Text = "&Tracer Animation";
            output_Animate.Click += new System.EventHandler(mnuCreateTracerAnimation_Click);
            //
            // output_CreateAVIMovie
            //
            output_CreateAVIMovie.Name = "output_CreateAVIMovie";
            output_CreateAVIMovie.Text = "Create &AVI Movie...";
            output_CreateAVIMovie.Click += new System.EventHandler(tsmCreateAnimation_Click);
            //
            // mnuCaptureWindows
            //
            mnuCaptureWindows.Name = "mnuCaptureWindows";
            mnuCaptureWindows.Text = "&Capture Windows...";
            mnuCaptureWindows.Click += new System.EventHandler(tsmCaptureWindows_Click);
            //
            // output_Transport
            //
            output_Transport.Name = "output_Transport";
            output_Transport.Text = "&Flux and Plume Tools...";
            output_Transport.Click += new System.EventHandler(btnFluxPlume_Click);
            //
            // output_HD_Average
            //
            output_HD_Average.Name = "output_HD_Average";
            output_HD_Average.Text = "Hydrodynamic A&verages";
            //
            // output_HD_ExceedanceHours
            //
            output_HD_ExceedanceHours.Name = "output_HD_ExceedanceHours";
            output_HD_ExceedanceHours.Text = "Exceedance &Hours";
            //
            // output_Export
            //
            output_Export.Name = "output_Export";
            output_Export.Text = "&Export to NetCDF...";
            output_Export.Click += new System.EventHandler(ExportNetCDF_Click);
            //
            // toolStripSeparatorMain11
            //
            toolStripSeparatorMain11.Name = "toolStripSeparatorMain11";
            //
            // mnuMassBalance
            //
            mnuMassBalance.Name = "mnuMassBalance";
            mnuMassBalance.Text = "&Mass Balance...";
            mnuMassBalance.Click += new System.EventHandler(tsmiMassBalance_Click);
            //
            // mnuWaterBalance
            //
            mnuWaterBalance.Name = "mnuWaterBalance";
            mnuWaterBalance.Text = "&Water Balance...";
            mnuWaterBalance.Click += new System.EventHandler(tsmiWaterBalance_Click);
            //
            // mnuChemicalBalance
            //
            mnuChemicalBalance.Name = "mnuChemicalBalance";
            mnuChemicalBalance.Text = "&Chemical Balance...";
            mnuChemicalBalance.Click += new System.EventHandler(tsmiChemicalBalance_Click);
            //
            // mnuErrorStatistics
            //
            mnuErrorStatistics.Name = "mnuErrorStatistics";
            mnuErrorStatistics.Text = "Error &Statistics of Chart...";
            mnuErrorStatistics.Click += new System.EventHandler(OnPlotMapStats);
            //
            // mnuConvertToConcentration
            //
            mnuConvertToConcentration.Name = "mnuConvertToConcentration";
            mnuConvertToConcentration.Text = "Convert Mass Loading to C&oncentration";
            mnuConvertToConcentration.Click += new System.EventHandler(OnConvert2DVToConcentration);
            //
            // mnuOptions
            //
            mnuOptions.Name = "mnuOptions";
            mnuOptions.Text = "&Options...";
            mnuOptions.Click += new System.EventHandler(OptionsClick);
            //
            // mnuGeoReference
            //
            mnuGeoReference.Name = "mnuGeoReference";
            mnuGeoReference.Text = "&Geo-Reference...";
            mnuGeoReference.Click += new System.EventHandler(mnuOptionsGeoRef_Click);
            //
            // mnuBackgroundColor
            //
            mnuBackgroundColor.Name = "mnuBackgroundColor";
            mnuBackgroundColor.Text = "&Background Colour...";
            mnuBackgroundColor.Click += new System.EventHandler(mnuOptionBGColor_Click);
            //
            // mnuUnitConverter
            //
            mnuUnitConverter.Name = "mnuUnitConverter";
            mnuUnitConverter.Text = "&Unit Converter...";
            mnuUnitConverter.Click += new System.EventHandler(UnitConvertClick);
            //
            // mnuCoordinateConverter
            //
            mnuCoordinateConverter.Name = "mnuCoordinateConverter";
            mnuCoordinateConverter.Text = "&Coordinate Converter...";
            mnuCoordinateConverter.Click += new System.EventHandler(ClickCoordinateConvertClick);
            //
            // mnuConvertFile
            //
            mnuConvertFile.Name = "mnuConvertFile";
            mnuConvertFile.Text = "Convert Coordinate &File...";
            mnuConvertFile.Click += new System.EventHandler(ConvertFileClick);
            //
            // toolStripSeparatorMain12
            //
            toolStripSeparatorMain12.Name = "toolStripSeparatorMain12";
            //
            // mnuConvertField
            //
            mnuConvertField.Name = "mnuConvertField";
            mnuConvertField.Text = "Convert Fi&eld...";
            mnuConvertField.Click += new System.EventHandler(ConvertField_Click);
            //
            // mnuGenerateDEM
            //
            mnuGenerateDEM.Name = "mnuGenerateDEM";
            mnuGenerateDEM.Text = "Generate &DEM...";
            mnuGenerateDEM.Click += new System.EventHandler(GenerateDEM_Click);
            //
            // mnuImportShipTracks
            //
            mnuImportShipTracks.Name = "mnuImportShipTracks";
            mnuImportShipTracks.Text = "Import &Ship Tracks...";
            mnuImportShipTracks.Click += new System.EventHandler(ImportPropWashTracks_Click);
            //
            // mnuDownloadData
            //
            mnuDownloadData.Name = "mnuDownloadData";
            mnuDownloadData.Text = "Do&wnload Data...";
            mnuDownloadData.Click += new System.EventHandler(OnDownloadData);
            //
            // mnuTidePrediction
            //
            mnuTidePrediction.Name = "mnuTidePrediction";
            mnuTidePrediction.Text = "&Tide Prediction to File...";
            mnuTidePrediction.Click += new System.EventHandler(resetTidePredictionToolStripMenuItem_Click);
            //
            // toolStripSeparatorMain13
            //
            toolStripSeparatorMain13.Name = "toolStripSeparatorMain13";
            //
            // toolsColorRangePicker
            //
            toolsColorRangePicker.Name = "toolsColorRangePicker";
            toolsColorRangePicker.Text = "Colour Range Picker";
            //
            // toolsDateColorConverter
            //
            toolsDateColorConverter.Name = "toolsDateColorConverter";
            toolsDateColorConverter.Text = "Date Colour Converter";
            //
            // toolsDelineationWizard
            //
            toolsDelineationWizard.Name = "toolsDelineationWizard";
            toolsDelineationWizard.Text = "Delineation Wizard";
            //
            // toolsGridCreator
            //
            toolsGridCreator.Name = "toolsGridCreator";
            toolsGridCreator.Text = "Grid Creator";
            //
            // toolsHydroDynAnalysis
            //
            toolsHydroDynAnalysis.Name = "toolsHydroDynAnalysis";
            toolsHydroDynAnalysis.Text = "Hydrodynamic Analysis";
            //
            // toolsFPC
            //
            toolsFPC.Name = "toolsFPC";
            toolsFPC.Text = "FPC";
            //
            // boundaryConditionPointDataGenerator
            //
            boundaryConditionPointDataGenerator.Name = "boundaryConditionPointDataGenerator";
            boundaryConditionPointDataGenerator.Text = "Boundary Point Data Generator";
            //
            // boundaryConditionsTSPGenerator
            //
            boundaryConditionsTSPGenerator.Name = "boundaryConditionsTSPGenerator";
            boundaryConditionsTSPGenerator.Text = "Boundary Time Series Generator";
            //
            // mnuTileCascade
            //
            mnuTileCascade.Name = "mnuTileCascade";
            mnuTileCascade.Text = "&Cascade";
            mnuTileCascade.Click += new System.EventHandler(tileWindowsClick);
            //
            // mnuTileHorizontal
            //
            mnuTileHorizontal.Name = "mnuTileHorizontal";
            mnuTileHorizontal.Text = "Tile &Horizontally";
            mnuTileHorizontal.Click += new System.EventHandler(tileHorizontallyClick);
            //
            // mnuTileVertical
            //
            mnuTileVertical.Name = "mnuTileVertical";
            mnuTileVertical.Text = "Tile &Vertically";
            mnuTileVertical.Click += new System.EventHandler(tileVerticallyClick);
            //
            // mnuArrangeIcons
            //
            mnuArrangeIcons.Name = "mnuArrangeIcons";
            mnuArrangeIcons.Text = "Arrange &Icons";
            mnuArrangeIcons.Click += new System.EventHandler(cascadeClick);
            //
            // mnuArrangeWindows
            //
            mnuArrangeWindows.Name = "mnuArrangeWindows";
            mnuArrangeWindows.Text = "&Arrange Windows...";
            mnuArrangeWindows.Click += new System.EventHandler(mnuArrangeWindows_Click);
            //
            // toolStripSeparatorMain14
            //
            toolStripSeparatorMain14.Name = "toolStripSeparatorMain14";
            //
            // mnuSetWindowCenter
            //
            mnuSetWindowCenter.Name = "mnuSetWindowCenter";
            mnuSetWindowCenter.Text = "&Set Window Position";
            mnuSetWindowCenter.Click += new System.EventHandler(tsmiSetCenter_Click);
            //
            // mnuLoadWindowCenter
            //
            mnuLoadWindowCenter.Name = "mnuLoadWindowCenter";
            mnuLoadWindowCenter.Text = "&Restore Window Position";
            mnuLoadWindowCenter.Click += new System.EventHandler(loadControlCenter_Click);
            //
            // mnuHelp
            //
            mnuHelp.Name = "mnuHelp";
            mnuHelp.Text = "&Help";
            mnuHelp.Click += new System.EventHandler(mnu_showhelp_Click);
            //
            // mnuMonitorPointsHelp
            //
            mnuMonitorPointsHelp.Name = "mnuMonitorPointsHelp";
            mnuMonitorPointsHelp.Text = "&Monitor Points";
            mnuMonitorPointsHelp.Click += new System.EventHandler(TSButton11_Click);
            //
            // mnuDocuments
            //
            mnuDocuments.DropDownItems.AddRange(new ToolStripItem[] { mnuRunReport, mnuOpenDocument });
            mnuDocuments.Name = "mnuDocuments";
            mnuDocuments.Text = "&Documents";
            mnuDocuments.MouseDown += new MouseEventHandler(ohterDocumentation_MouseClickRightShowMessage);
            //
            // mnuRunReport
            //
            mnuRunReport.Name = "mnuRunReport";
            mnuRunReport.Text = "&Run Report";
            mnuRunReport.Tag = "EFDC.Explorer.Run_Report.txt";
            mnuRunReport.Click += new System.EventHandler(openDocument);
            //
            // mnuOpenDocument
            //
            mnuOpenDocument.Name = "mnuOpenDocument";
            mnuOpenDocument.Text = "&Open Document...";
            mnuOpenDocument.Click += new System.EventHandler(btnUserFile_Click);
            //
            // toolStripSeparatorMain15
            //
            toolStripSeparatorMain15.Name = "toolStripSeparatorMain15";
            //
            // mnuManageLicense
            //
            mnuManageLicense.Name = "mnuManageLicense";
            mnuManageLicense.Text = "&Manage Licence...";
            mnuManageLicense.Click += new System.EventHandler(tsmiManageLicense_Click);
            //
            // mnuAbout
            //
            mnuAbout.Name = "mnuAbout";
            mnuAbout.Text = "&About...";
            mnuAbout.Click += new System.EventHandler(tsmiAbout_Click);
            //
            // btnOpenModel
            //
            btnOpenModel.Name = "btnOpenModel";
            btnOpenModel.Text = "Open";
            btnOpenModel.Click += new System.EventHandler(ToolStripButton_OpenModel_Click);
            //
            // btnNewModel
            //
            btnNewModel.Name = "btnNewModel";
            btnNewModel.Text = "New";
            btnNewModel.Click += new System.EventHandler(ToolStripMenuItem_Tool_New_Click);
            //
            // btnRunModel
            //
            btnRunModel.Name = "btnRunModel";
            btnRunModel.Text = "Run";
            btnRunModel.Click += new System.EventHandler(OnAfterRun);
            //
            // btnDebugModel
            //
            btnDebugModel.Name = "btnDebugModel";
            btnDebugModel.Text = "Debug";
            //
            // importGridMenu
            //
            importGridMenu.Name = "importGridMenu";
            importGridMenu.Text = "Import";
            //
            // toolStripDropDownButtonImportChannel
            //
            toolStripDropDownButtonImportChannel.Name = "toolStripDropDownButtonImportChannel";
            toolStripDropDownButtonImportChannel.Text = "Channels";
            //
            // toolStripSeparatorMain16
            //
            toolStripSeparatorMain16.Name = "toolStripSeparatorMain16";
            //
            // btnPlotTS
            //
            btnPlotTS.Name = "btnPlotTS";
            btnPlotTS.Text = "Time Series";
            btnPlotTS.Click += new System.EventHandler(CreateTimeSeriesPlot);
            //
            // btnPlotVP
            //
            btnPlotVP.Name = "btnPlotVP";
            btnPlotVP.Text = "Vertical Profile";
            btnPlotVP.Click += new System.EventHandler(mnuVerticalProfiles_Click);
            //
            // btnTimeFrames
            //
            btnTimeFrames.Name = "btnTimeFrames";
            btnTimeFrames.Text = "Time Frames";
            btnTimeFrames.Click += new System.EventHandler(btnSetCurrentTime_Click);
            //
            // toolbarParallelControl
            //
            toolbarParallelControl.Name = "toolbarParallelControl";
            toolbarParallelControl.Text = "Parallel";
            //
            // YZe45Xu3IRY
            //
            YZe45Xu3IRY.Name = "YZe45Xu3IRY";
            //
            // zGB4ED5BbLY
            //
            zGB4ED5BbLY.Name = "zGB4ED5BbLY";
            //
            // Dr74EARsdjx
            //
            Dr74EARsdjx.Name = "Dr74EARsdjx";
            //
            // btnOSMWizard
            //
            btnOSMWizard.Name = "btnOSMWizard";
            btnOSMWizard.Text = "OSM Wizard";
            //
            // btnEOSInfo
            //
            btnEOSInfo.Name = "btnEOSInfo";
            btnEOSInfo.Text = "EOS Info";
            //
            // ToolbarImportHindcast
            //
            ToolbarImportHindcast.Name = "ToolbarImportHindcast";
            ToolbarImportHindcast.Text = "Import Hindcast";
            //
            // candidateCSTMN
            //
            candidateCSTMN.Name = "candidateCSTMN";
            candidateCSTMN.Text = "Candidates";
            //
            // btnFIS
            //
            btnFIS.Name = "btnFIS";
            btnFIS.Text = "FIS";
            //
            // btnSEDZLJ
            //
            btnSEDZLJ.Name = "btnSEDZLJ";
            btnSEDZLJ.Text = "SEDZLJ";
            //
            // btnSync
            //
            btnSync.Name = "btnSync";
            btnSync.Text = "Sync";
            //
            // toolStripButtonURL
            //
            toolStripButtonURL.Name = "toolStripButtonURL";
            toolStripButtonURL.Text = "Web";
            //
            // lblActiveModel
            //
            lblActiveModel.Name = "lblActiveModel";
            lblActiveModel.Text = "Active Model:";
            //
            // cboActiveModels
            //
            cboActiveModels.Name = "cboActiveModels";
            cboActiveModels.DropDownStyle = ComboBoxStyle.DropDownList;
            cboActiveModels.Size = new Size(160, 25);
            cboActiveModels.SelectedIndexChanged += new System.EventHandler(cboActiveModels_SelectedIndexChanged);
            cboActiveModels.ComboBox.SelectionChangeCommitted += new System.EventHandler(cbx_ScaleMult_SelectionChangeCommitted);
            //
            // btnGoToFirstTestClicked
            //
            btnGoToFirstTestClicked.Name = "btnGoToFirstTestClicked";
            btnGoToFirstTestClicked.Text = "Model Control";
            btnGoToFirstTestClicked.Enabled = false;
            btnGoToFirstTestClicked.Click += new System.EventHandler(ToolStripButton_ViewModelDetail_Click);
            //
            // lblActiveLC
            //
            lblActiveLC.Name = "lblActiveLC";
            lblActiveLC.Text = "LC";
            //
            // txtActiveLC
            //
            txtActiveLC.Name = "txtActiveLC";
            txtActiveLC.ReadOnly = true;
            // Each box is held to its width: a tool strip may lay a text box out at its text's
            // width (Mono does), which would leave an empty box 1 px wide.
            txtActiveLC.TextBox.MinimumSize = txtActiveLC.TextBox.MaximumSize = new Size(60, 0);
            txtActiveLC.Size = new Size(60, 25);
            //
            // lblActiveKC
            //
            lblActiveKC.Name = "lblActiveKC";
            lblActiveKC.Text = "KC";
            //
            // txtActiveKC
            //
            txtActiveKC.Name = "txtActiveKC";
            txtActiveKC.ReadOnly = true;
            txtActiveKC.TextBox.MinimumSize = txtActiveKC.TextBox.MaximumSize = new Size(60, 0);
            txtActiveKC.Size = new Size(60, 25);
            //
            // lblActiveKB
            //
            lblActiveKB.Name = "lblActiveKB";
            lblActiveKB.Text = "KB";
            //
            // txtActiveKB
            //
            txtActiveKB.Name = "txtActiveKB";
            txtActiveKB.ReadOnly = true;
            txtActiveKB.TextBox.MinimumSize = txtActiveKB.TextBox.MaximumSize = new Size(60, 0);
            txtActiveKB.Size = new Size(60, 25);
            //
            // lblActiveTBEGIN
            //
            lblActiveTBEGIN.Name = "lblActiveTBEGIN";
            lblActiveTBEGIN.Text = "TBEGIN";
            //
            // txtActiveTBEGIN
            //
            txtActiveTBEGIN.Name = "txtActiveTBEGIN";
            txtActiveTBEGIN.ReadOnly = true;
            txtActiveTBEGIN.TextBox.MinimumSize = txtActiveTBEGIN.TextBox.MaximumSize = new Size(60, 0);
            txtActiveTBEGIN.Size = new Size(60, 25);
            //
            // lblActiveTEND
            //
            lblActiveTEND.Name = "lblActiveTEND";
            lblActiveTEND.Text = "TEND";
            //
            // txtActiveTEND
            //
            txtActiveTEND.Name = "txtActiveTEND";
            txtActiveTEND.ReadOnly = true;
            txtActiveTEND.TextBox.MinimumSize = txtActiveTEND.TextBox.MaximumSize = new Size(60, 0);
            txtActiveTEND.Size = new Size(60, 25);
            //
            // lblActiveGEOMFile
            //
            lblActiveGEOMFile.Name = "lblActiveGEOMFile";
            lblActiveGEOMFile.Text = "Folder";
            //
            // txtActiveGEOMFile
            //
            txtActiveGEOMFile.Name = "txtActiveGEOMFile";
            txtActiveGEOMFile.ReadOnly = true;
            txtActiveGEOMFile.Size = new Size(375, 25);
            txtActiveGEOMFile.MouseDown += new MouseEventHandler(MenuItemRightclick_CopyWorkpath);
            //
            // ddMouseMode
            //
            ddMouseMode.DropDownItems.AddRange(new ToolStripItem[] { mnuMouseArrow, mnuMousePan, mnuMouseZoom, mnuMouseInteract, mnuMouseSelect });
            ddMouseMode.Name = "ddMouseMode";
            ddMouseMode.Text = "Mouse";
            ddMouseMode.ImageIndex = 0;
            //
            // mnuMouseArrow
            //
            mnuMouseArrow.Name = "mnuMouseArrow";
            mnuMouseArrow.Text = "&Arrow";
            mnuMouseArrow.Tag = (int)MouseMode.Arrow;
            mnuMouseArrow.Click += new System.EventHandler(ToggleSelectionTool2RClick);
            //
            // mnuMousePan
            //
            mnuMousePan.Name = "mnuMousePan";
            mnuMousePan.Text = "&Pan";
            mnuMousePan.Tag = (int)MouseMode.Pan;
            mnuMousePan.Click += new System.EventHandler(ToggleSelectionTool2DHClick);
            //
            // mnuMouseZoom
            //
            mnuMouseZoom.Name = "mnuMouseZoom";
            mnuMouseZoom.Text = "&Zoom";
            mnuMouseZoom.Tag = (int)MouseMode.Zoom;
            mnuMouseZoom.Click += new System.EventHandler(ToggleSelectionTool2RClick);
            //
            // mnuMouseInteract
            //
            mnuMouseInteract.Name = "mnuMouseInteract";
            mnuMouseInteract.Text = "&Interact";
            mnuMouseInteract.Tag = (int)MouseMode.INTERACT;
            mnuMouseInteract.Click += new System.EventHandler(mnuChangeMouseMode_Click);
            //
            // mnuMouseSelect
            //
            mnuMouseSelect.Name = "mnuMouseSelect";
            mnuMouseSelect.Text = "&Select";
            mnuMouseSelect.Tag = (int)MouseMode.Select;
            mnuMouseSelect.Click += new System.EventHandler(ToggleSelectionTool2RClick);
            //
            // ddStatistics
            //
            ddStatistics.DropDownItems.AddRange(new ToolStripItem[] { mnuStatsGeneral, mnuStatsVolume, mnuStatsAverageDepth, mnuStatsArea, mnuStatsAreaWeighted });
            ddStatistics.Name = "ddStatistics";
            ddStatistics.Text = "Statistics";
            ddStatistics.ImageIndex = 5;
            //
            // mnuStatsGeneral
            //
            mnuStatsGeneral.Name = "mnuStatsGeneral";
            mnuStatsGeneral.Text = "&General Displayed cells";
            mnuStatsGeneral.Tag = (int)MouseMode.Select2DEQG;
            mnuStatsGeneral.Click += new System.EventHandler(ExportStatistics_ClickHandler);
            //
            // mnuStatsVolume
            //
            mnuStatsVolume.Name = "mnuStatsVolume";
            mnuStatsVolume.Text = "&Volume";
            mnuStatsVolume.Tag = (int)MouseMode.BalanceModification;
            mnuStatsVolume.Click += new System.EventHandler(ExportStatistics_ClickHandler);
            //
            // mnuStatsAverageDepth
            //
            mnuStatsAverageDepth.Name = "mnuStatsAverageDepth";
            mnuStatsAverageDepth.Text = "&Average Depth";
            mnuStatsAverageDepth.Tag = (int)MouseMode.TopoModification;
            mnuStatsAverageDepth.Click += new System.EventHandler(ExportStatistics_ClickHandler);
            //
            // mnuStatsArea
            //
            mnuStatsArea.Name = "mnuStatsArea";
            mnuStatsArea.Text = "&Area";
            mnuStatsArea.Tag = (int)MouseMode.WindWaterTransport;
            mnuStatsArea.Click += new System.EventHandler(ExportStatistics_ClickHandler);
            //
            // mnuStatsAreaWeighted
            //
            mnuStatsAreaWeighted.Name = "mnuStatsAreaWeighted";
            mnuStatsAreaWeighted.Text = "Area-&Weighted";
            mnuStatsAreaWeighted.Tag = (int)MouseMode.ModelingDesign;
            mnuStatsAreaWeighted.Click += new System.EventHandler(ExportStatistics_ClickHandler);
            //
            // ddSelection
            //
            ddSelection.DropDownItems.AddRange(new ToolStripItem[] { mnuSelectCells, mnuSelectPolygon, mnuSelectVerticalZone, mnuSelectWindCells, mnuSelectPoint, mnuSelectLine, mnuSelectPolyline, mnuSelectRectangle, mnuMeasureDistance, mnuMeasureArea, toolStripSeparatorMain17, mnuSelectByPolygonFile, mnuSelectByPolylineFile, mnuSelectByCellNumberFile, mnuInvertSelection, mnuClearSelection, mnuShowSelected, mnuSaveSelection, mnuLoadSelection, mnuLoadPolylines, mnuSavePolylines, mnuResetPolyTool });
            ddSelection.Name = "ddSelection";
            ddSelection.Text = "Selection";
            ddSelection.DropDownOpening += new System.EventHandler(ToggleHandlersForSelection);
            //
            // mnuSelectCells
            //
            mnuSelectCells.Name = "mnuSelectCells";
            mnuSelectCells.Text = "Select &Cells";
            mnuSelectCells.Tag = (int)MouseMode.SelectCell;
            mnuSelectCells.Click += new System.EventHandler(ToggleSelectionTool2DHClick);
            //
            // mnuSelectPolygon
            //
            mnuSelectPolygon.Name = "mnuSelectPolygon";
            mnuSelectPolygon.Text = "Select by &Polygon";
            mnuSelectPolygon.Tag = (int)MouseMode.SelectPolygon;
            mnuSelectPolygon.Click += new System.EventHandler(ToggleSelectionTool2DHClick);
            //
            // mnuSelectVerticalZone
            //
            mnuSelectVerticalZone.Name = "mnuSelectVerticalZone";
            mnuSelectVerticalZone.Text = "Select by &Vertical Zone";
            mnuSelectVerticalZone.Tag = (int)MouseMode.SelectVZ;
            mnuSelectVerticalZone.Click += new System.EventHandler(ToggleSelectionTool2DHClick);
            //
            // mnuSelectWindCells
            //
            mnuSelectWindCells.Name = "mnuSelectWindCells";
            mnuSelectWindCells.Text = "Select &Wind Cells";
            mnuSelectWindCells.Tag = (int)MouseMode.SelectWind;
            mnuSelectWindCells.Click += new System.EventHandler(ToggleSelectionTool2DHClick);
            //
            // mnuSelectPoint
            //
            mnuSelectPoint.Name = "mnuSelectPoint";
            mnuSelectPoint.Text = "Select P&oint";
            mnuSelectPoint.Tag = (int)MouseMode.SelectPoint;
            mnuSelectPoint.Click += new System.EventHandler(tsmMouseMode_Click);
            //
            // mnuSelectLine
            //
            mnuSelectLine.Name = "mnuSelectLine";
            mnuSelectLine.Text = "Select &Line";
            mnuSelectLine.Tag = (int)MouseMode.SelectLine;
            mnuSelectLine.Click += new System.EventHandler(tsmMouseMode_Click);
            //
            // mnuSelectPolyline
            //
            mnuSelectPolyline.Name = "mnuSelectPolyline";
            mnuSelectPolyline.Text = "Select by Pol&yline";
            mnuSelectPolyline.Tag = (int)MouseMode.SelectPolyline;
            mnuSelectPolyline.Click += new System.EventHandler(tsmMouseMode_Click);
            //
            // mnuSelectRectangle
            //
            mnuSelectRectangle.Name = "mnuSelectRectangle";
            mnuSelectRectangle.Text = "Select by &Rectangle";
            mnuSelectRectangle.Tag = (int)MouseMode.SelectRectangle;
            mnuSelectRectangle.Click += new System.EventHandler(tsmMouseMode_Click);
            //
            // mnuMeasureDistance
            //
            mnuMeasureDistance.Name = "mnuMeasureDistance";
            mnuMeasureDistance.Text = "Measure &Distance";
            mnuMeasureDistance.Tag = (int)MouseMode.MeasureDistance;
            mnuMeasureDistance.Click += new System.EventHandler(tsmMouseMode_Click);
            //
            // mnuMeasureArea
            //
            mnuMeasureArea.Name = "mnuMeasureArea";
            mnuMeasureArea.Text = "Measure &Area";
            mnuMeasureArea.Tag = (int)MouseMode.MeasureArea;
            mnuMeasureArea.Click += new System.EventHandler(tsmMouseMode_Click);
            //
            // toolStripSeparatorMain17
            //
            toolStripSeparatorMain17.Name = "toolStripSeparatorMain17";
            //
            // mnuSelectByPolygonFile
            //
            mnuSelectByPolygonFile.Name = "mnuSelectByPolygonFile";
            mnuSelectByPolygonFile.Text = "Select by Polygon &File...";
            mnuSelectByPolygonFile.Click += new System.EventHandler(SelectByPolyButton_Click);
            //
            // mnuSelectByPolylineFile
            //
            mnuSelectByPolylineFile.Name = "mnuSelectByPolylineFile";
            mnuSelectByPolylineFile.Text = "Select by Polyline F&ile...";
            mnuSelectByPolylineFile.Click += new System.EventHandler(SelectByPolyLineButton_Click);
            //
            // mnuSelectByCellNumberFile
            //
            mnuSelectByCellNumberFile.Name = "mnuSelectByCellNumberFile";
            mnuSelectByCellNumberFile.Text = "Select by Cell &Number File...";
            mnuSelectByCellNumberFile.Click += new System.EventHandler(SelectByCellNoButton_Click);
            //
            // mnuInvertSelection
            //
            mnuInvertSelection.Name = "mnuInvertSelection";
            mnuInvertSelection.Text = "&Invert Selection";
            mnuInvertSelection.Click += new System.EventHandler(InvertSelectClick);
            //
            // mnuClearSelection
            //
            mnuClearSelection.Name = "mnuClearSelection";
            mnuClearSelection.Text = "Clea&r Selection";
            mnuClearSelection.Click += new System.EventHandler(ClearSelectionButton_Click);
            //
            // mnuShowSelected
            //
            mnuShowSelected.Name = "mnuShowSelected";
            mnuShowSelected.Text = "S&how Selected Cells";
            mnuShowSelected.CheckOnClick = true;
            mnuShowSelected.Click += new System.EventHandler(btnShowSelected_Click);
            //
            // mnuSaveSelection
            //
            mnuSaveSelection.Name = "mnuSaveSelection";
            mnuSaveSelection.Text = "&Save Selection...";
            mnuSaveSelection.Click += new System.EventHandler(SaveSelectionClick);
            //
            // mnuLoadSelection
            //
            mnuLoadSelection.Name = "mnuLoadSelection";
            mnuLoadSelection.Text = "Loa&d Selection...";
            mnuLoadSelection.Click += new System.EventHandler(tsmSelectionLoadSelection_Click);
            //
            // mnuLoadPolylines
            //
            mnuLoadPolylines.Name = "mnuLoadPolylines";
            mnuLoadPolylines.Text = "Load Poly&lines...";
            mnuLoadPolylines.Click += new System.EventHandler(LoadPolylineFileButton_Click);
            //
            // mnuSavePolylines
            //
            mnuSavePolylines.Name = "mnuSavePolylines";
            mnuSavePolylines.Text = "Save Polyl&ines";
            mnuSavePolylines.Click += new System.EventHandler(SavePolylineFileButton_Click);
            //
            // mnuResetPolyTool
            //
            mnuResetPolyTool.Name = "mnuResetPolyTool";
            mnuResetPolyTool.Text = "Reset Poly &Tool";
            mnuResetPolyTool.Click += new System.EventHandler(tsmPolyToolReset_Click);
            //
            // tbLayerControl2D
            //
            tbLayerControl2D.Name = "tbLayerControl2D";
            tbLayerControl2D.Text = "Layers";
            tbLayerControl2D.Click += new System.EventHandler(ToggleLayerControl2DHClick);
            //
            // tbFullExtent2D
            //
            tbFullExtent2D.Name = "tbFullExtent2D";
            tbFullExtent2D.Text = "Full Extent";
            tbFullExtent2D.Click += new System.EventHandler(ViewFullExtent2DHClick);
            //
            // tbPrevious2D
            //
            tbPrevious2D.Name = "tbPrevious2D";
            tbPrevious2D.Text = "Previous";
            tbPrevious2D.Click += new System.EventHandler(ViewPrevious2DHClick);
            //
            // tb3DLayers
            //
            tb3DLayers.Name = "tb3DLayers";
            tb3DLayers.Text = "Layers";
            tb3DLayers.CheckOnClick = true;
            tb3DLayers.Click += new System.EventHandler(jpl_ToggleLayerControlClick);
            //
            // tb3DLights
            //
            tb3DLights.Name = "tb3DLights";
            tb3DLights.Text = "Lights";
            tb3DLights.Click += new System.EventHandler(jpl_LightOptionsClick);
            //
            // tb3DSettings
            //
            tb3DSettings.Name = "tb3DSettings";
            tb3DSettings.Text = "Settings";
            tb3DSettings.Click += new System.EventHandler(SetViewSettings_Click);
            //
            // tb3DRotate
            //
            tb3DRotate.Name = "tb3DRotate";
            tb3DRotate.Text = "Rotate";
            tb3DRotate.CheckOnClick = true;
            tb3DRotate.Click += new System.EventHandler(jiM_AnimateRotationZClick);
            //
            // tb3DFullExtent
            //
            tb3DFullExtent.Name = "tb3DFullExtent";
            tb3DFullExtent.Text = "Full Extent";
            tb3DFullExtent.Click += new System.EventHandler(jfr_ViewFullExtentClick);
            //
            // tb3DSide0
            //
            tb3DSide0.Name = "tb3DSide0";
            tb3DSide0.Text = "View 1";
            tb3DSide0.Tag = 0;
            tb3DSide0.Click += new System.EventHandler(_viewFromSideClick);
            //
            // tb3DSide1
            //
            tb3DSide1.Name = "tb3DSide1";
            tb3DSide1.Text = "View 2";
            tb3DSide1.Tag = 1;
            tb3DSide1.Click += new System.EventHandler(_viewFromSideClick);
            //
            // tb3DSide2
            //
            tb3DSide2.Name = "tb3DSide2";
            tb3DSide2.Text = "View 3";
            tb3DSide2.Tag = 2;
            tb3DSide2.Click += new System.EventHandler(_viewFromSideClick);
            //
            // tb3DSide3
            //
            tb3DSide3.Name = "tb3DSide3";
            tb3DSide3.Text = "View 4";
            tb3DSide3.Tag = 3;
            tb3DSide3.Click += new System.EventHandler(_viewFromSideClick);
            //
            // tb3DSide4
            //
            tb3DSide4.Name = "tb3DSide4";
            tb3DSide4.Text = "View 5";
            tb3DSide4.Tag = 4;
            tb3DSide4.Click += new System.EventHandler(_viewFromSideClick);
            //
            // tb3DClip
            //
            tb3DClip.Name = "tb3DClip";
            tb3DClip.Text = "Clip";
            tb3DClip.Click += new System.EventHandler(mnu_ClipSelectedLayer_Click);
            //
            // tb3DBlanking
            //
            tb3DBlanking.Name = "tb3DBlanking";
            tb3DBlanking.Text = "Blanking";
            tb3DBlanking.Tag = 0;
            tb3DBlanking.Click += new System.EventHandler(AnimateBlankButton_Click);
            //
            // tb3DFlight
            //
            tb3DFlight.Name = "tb3DFlight";
            tb3DFlight.Text = "Flight";
            tb3DFlight.Click += new System.EventHandler(AnimateFlightButtonClick);
            //
            // tb3DLayout
            //
            tb3DLayout.Name = "tb3DLayout";
            tb3DLayout.Text = "Layout";
            tb3DLayout.Click += new System.EventHandler(LayoutSettings3D_Click);
            //
            // tbChart1
            //
            tbChart1.Name = "tbChart1";
            tbChart1.Text = "Load Layout";
            tbChart1.Tag = 1;
            tbChart1.Click += new System.EventHandler(OptionChartProcessing);
            //
            // tbChart2
            //
            tbChart2.Name = "tbChart2";
            tbChart2.Text = "Save Layout";
            tbChart2.Tag = 2;
            tbChart2.Click += new System.EventHandler(OptionChartProcessing);
            //
            // tbChart3
            //
            tbChart3.Name = "tbChart3";
            tbChart3.Text = "Save All Layouts";
            tbChart3.Tag = 3;
            tbChart3.Click += new System.EventHandler(OptionChartProcessing);
            //
            // tbChart4
            //
            tbChart4.Name = "tbChart4";
            tbChart4.Text = "Graphics";
            tbChart4.Tag = 4;
            tbChart4.Click += new System.EventHandler(OptionChartProcessing);
            //
            // tbChart5
            //
            tbChart5.Name = "tbChart5";
            tbChart5.Text = "Data Series";
            tbChart5.Tag = 5;
            tbChart5.Click += new System.EventHandler(OptionChartProcessing);
            //
            // tbChart6
            //
            tbChart6.Name = "tbChart6";
            tbChart6.Text = "Import";
            tbChart6.Tag = 6;
            tbChart6.Click += new System.EventHandler(OptionChartProcessing);
            //
            // tbChart7
            //
            tbChart7.Name = "tbChart7";
            tbChart7.Text = "Export";
            tbChart7.Tag = 7;
            tbChart7.Click += new System.EventHandler(OptionChartProcessing);
            //
            // tbChart8
            //
            tbChart8.Name = "tbChart8";
            tbChart8.Text = "Comments";
            tbChart8.Tag = 8;
            tbChart8.Click += new System.EventHandler(OptionChartProcessing);
            //
            // tbChart9
            //
            tbChart9.Name = "tbChart9";
            tbChart9.Text = "Markers";
            tbChart9.Tag = 9;
            tbChart9.Click += new System.EventHandler(OptionChartProcessing);
            //
            // tbChartSettings
            //
            tbChartSettings.Name = "tbChartSettings";
            tbChartSettings.Text = "Settings";
            tbChartSettings.Tag = 10;
            tbChartSettings.Click += new System.EventHandler(OptionChartProcessing);
            //
            // tbChart11
            //
            tbChart11.Name = "tbChart11";
            tbChart11.Text = "Apply Style";
            tbChart11.Tag = 11;
            tbChart11.Click += new System.EventHandler(OptionChartProcessing);
            //
            // tbChart12
            //
            tbChart12.Name = "tbChart12";
            tbChart12.Text = "Left";
            tbChart12.Tag = 12;
            tbChart12.Click += new System.EventHandler(OptionChartProcessing);
            //
            // tbChart13
            //
            tbChart13.Name = "tbChart13";
            tbChart13.Text = "Down";
            tbChart13.Tag = 13;
            tbChart13.Click += new System.EventHandler(OptionChartProcessing);
            //
            // tbChart14
            //
            tbChart14.Name = "tbChart14";
            tbChart14.Text = "Up";
            tbChart14.Tag = 14;
            tbChart14.Click += new System.EventHandler(OptionChartProcessing);
            //
            // tbChart15
            //
            tbChart15.Name = "tbChart15";
            tbChart15.Text = "Right";
            tbChart15.Tag = 15;
            tbChart15.Click += new System.EventHandler(OptionChartProcessing);
            //
            // tbChart16
            //
            tbChart16.Name = "tbChart16";
            tbChart16.Text = "Zoom In";
            tbChart16.Tag = 16;
            tbChart16.Click += new System.EventHandler(OptionChartProcessing);
            //
            // tbChart17
            //
            tbChart17.Name = "tbChart17";
            tbChart17.Text = "Zoom Out";
            tbChart17.Tag = 17;
            tbChart17.Click += new System.EventHandler(OptionChartProcessing);
            //
            // tbChart18
            //
            tbChart18.Name = "tbChart18";
            tbChart18.Text = "Zoom Extents";
            tbChart18.Tag = 18;
            tbChart18.Click += new System.EventHandler(OptionChartProcessing);
            //
            // tbChartZoom
            //
            tbChartZoom.Name = "tbChartZoom";
            tbChartZoom.Text = "Zoom";
            tbChartZoom.Tag = 19;
            tbChartZoom.CheckOnClick = true;
            tbChartZoom.Click += new System.EventHandler(OptionChartProcessing);
            //
            // tbChartPan
            //
            tbChartPan.Name = "tbChartPan";
            tbChartPan.Text = "Pan";
            tbChartPan.Tag = 20;
            tbChartPan.CheckOnClick = true;
            tbChartPan.Click += new System.EventHandler(OptionChartProcessing);
            //
            // tbChart21
            //
            tbChart21.Name = "tbChart21";
            tbChart21.Text = "Animation";
            tbChart21.Tag = 21;
            tbChart21.Click += new System.EventHandler(OptionChartProcessing);
            //
            // tbChartPreviousSeries
            //
            tbChartPreviousSeries.Name = "tbChartPreviousSeries";
            tbChartPreviousSeries.Text = "Previous Series";
            tbChartPreviousSeries.Tag = 22;
            tbChartPreviousSeries.Click += new System.EventHandler(OptionChartProcessing);
            //
            // tbChartNextSeries
            //
            tbChartNextSeries.Name = "tbChartNextSeries";
            tbChartNextSeries.Text = "Next Series";
            tbChartNextSeries.Tag = 23;
            tbChartNextSeries.Click += new System.EventHandler(OptionChartProcessing);
            //
            // tbChartAxisFonts
            //
            tbChartAxisFonts.Name = "tbChartAxisFonts";
            tbChartAxisFonts.Text = "Axis Fonts";
            tbChartAxisFonts.Tag = 29;
            tbChartAxisFonts.Click += new System.EventHandler(OptionChartProcessing);
            //
            // tbChart30
            //
            tbChart30.Name = "tbChart30";
            tbChart30.Text = "Title Font";
            tbChart30.Tag = 30;
            tbChart30.Click += new System.EventHandler(OptionChartProcessing);
            //
            // tbChartAxisFontUp
            //
            tbChartAxisFontUp.Name = "tbChartAxisFontUp";
            tbChartAxisFontUp.Text = "Axis Font +";
            tbChartAxisFontUp.Tag = 31;
            tbChartAxisFontUp.Click += new System.EventHandler(OptionChartProcessing);
            //
            // tbChartAxisFontDown
            //
            tbChartAxisFontDown.Name = "tbChartAxisFontDown";
            tbChartAxisFontDown.Text = "Axis Font -";
            tbChartAxisFontDown.Tag = 32;
            tbChartAxisFontDown.Click += new System.EventHandler(OptionChartProcessing);
            //
            // tbChart33
            //
            tbChart33.Name = "tbChart33";
            tbChart33.Text = "Legend Font +";
            tbChart33.Tag = 33;
            tbChart33.Click += new System.EventHandler(OptionChartProcessing);
            //
            // tbChart34
            //
            tbChart34.Name = "tbChart34";
            tbChart34.Text = "Legend Font -";
            tbChart34.Tag = 34;
            tbChart34.Click += new System.EventHandler(OptionChartProcessing);
            //
            // tbChartAnimate
            //
            tbChartAnimate.Name = "tbChartAnimate";
            tbChartAnimate.Text = "Animate";
            tbChartAnimate.Tag = 35;
            tbChartAnimate.Click += new System.EventHandler(OptionChartProcessing);
            //
            // tbChartGrid
            //
            tbChartGrid.Name = "tbChartGrid";
            tbChartGrid.Text = "Grid";
            tbChartGrid.Tag = 36;
            tbChartGrid.Click += new System.EventHandler(OptionChartProcessing);
            //
            // btnPreviousInterval
            //
            btnPreviousInterval.Name = "btnPreviousInterval";
            btnPreviousInterval.Text = "Previous";
            btnPreviousInterval.Tag = 37;
            btnPreviousInterval.Click += new System.EventHandler(OptionChartProcessing);
            //
            // btnNextInterval
            //
            btnNextInterval.Name = "btnNextInterval";
            btnNextInterval.Text = "Next";
            btnNextInterval.Tag = 38;
            btnNextInterval.Click += new System.EventHandler(OptionChartProcessing);
            //
            // txtCurInterval
            //
            txtCurInterval.Name = "txtCurInterval";
            txtCurInterval.Tag = 39;
            txtCurInterval.Size = new Size(40, 25);
            txtCurInterval.KeyDown += new KeyEventHandler(CurInterval_KeyDown);
            //
            // lblChartStation
            //
            lblChartStation.Name = "lblChartStation";
            lblChartStation.Text = "Station";
            //
            // txtChartStation
            //
            txtChartStation.Name = "txtChartStation";
            txtChartStation.Tag = 40;
            txtChartStation.Size = new Size(40, 25);
            txtChartStation.KeyDown += new KeyEventHandler(MaxInterval_KeyDown);
            //
            // toolStripSeparatorChartStation
            //
            toolStripSeparatorChartStation.Name = "toolStripSeparatorChartStation";
            //
            // ddContours
            //
            ddContours.DropDownItems.AddRange(new ToolStripItem[] { mnuShowContours, mnuContourSettings });
            ddContours.Name = "ddContours";
            ddContours.Text = "Contours";
            //
            // mnuShowContours
            //
            mnuShowContours.Name = "mnuShowContours";
            mnuShowContours.Text = "&Show Contours";
            mnuShowContours.Tag = 1;
            mnuShowContours.CheckOnClick = true;
            mnuShowContours.Click += new System.EventHandler(OptionCalibProcessing);
            //
            // mnuContourSettings
            //
            mnuContourSettings.Name = "mnuContourSettings";
            mnuContourSettings.Text = "Contour &Settings...";
            mnuContourSettings.Tag = 2;
            mnuContourSettings.Click += new System.EventHandler(OptionCalibProcessing);
            //
            // lblCalibVPNavigate
            //
            lblCalibVPNavigate.Name = "lblCalibVPNavigate";
            lblCalibVPNavigate.Text = "Navigate";
            //
            // tbCalibVP1
            //
            tbCalibVP1.Name = "tbCalibVP1";
            tbCalibVP1.Text = "Open";
            tbCalibVP1.Tag = 1;
            tbCalibVP1.Click += new System.EventHandler(OptionCalibVPProcessing);
            //
            // tbCalibVP2
            //
            tbCalibVP2.Name = "tbCalibVP2";
            tbCalibVP2.Text = "Save";
            tbCalibVP2.Tag = 2;
            tbCalibVP2.Click += new System.EventHandler(OptionCalibVPProcessing);
            //
            // tbCalibVP3
            //
            tbCalibVP3.Name = "tbCalibVP3";
            tbCalibVP3.Text = "Save All";
            tbCalibVP3.Tag = 3;
            tbCalibVP3.Click += new System.EventHandler(OptionCalibVPProcessing);
            //
            // tbCalibVP4
            //
            tbCalibVP4.Name = "tbCalibVP4";
            tbCalibVP4.Text = "Graphics";
            tbCalibVP4.Tag = 4;
            tbCalibVP4.Click += new System.EventHandler(OptionCalibVPProcessing);
            //
            // tbCalibVP5
            //
            tbCalibVP5.Name = "tbCalibVP5";
            tbCalibVP5.Text = "Data";
            tbCalibVP5.Tag = 5;
            tbCalibVP5.Click += new System.EventHandler(OptionCalibVPProcessing);
            //
            // tbCalibVP6
            //
            tbCalibVP6.Name = "tbCalibVP6";
            tbCalibVP6.Text = "Import";
            tbCalibVP6.Tag = 6;
            tbCalibVP6.Click += new System.EventHandler(OptionCalibVPProcessing);
            //
            // tbCalibVP7
            //
            tbCalibVP7.Name = "tbCalibVP7";
            tbCalibVP7.Text = "Export";
            tbCalibVP7.Tag = 7;
            tbCalibVP7.Click += new System.EventHandler(OptionCalibVPProcessing);
            //
            // tbCalibVP8
            //
            tbCalibVP8.Name = "tbCalibVP8";
            tbCalibVP8.Text = "Comments";
            tbCalibVP8.Tag = 8;
            tbCalibVP8.Click += new System.EventHandler(OptionCalibVPProcessing);
            //
            // tbCalibVP9
            //
            tbCalibVP9.Name = "tbCalibVP9";
            tbCalibVP9.Text = "Markers";
            tbCalibVP9.Tag = 9;
            tbCalibVP9.Click += new System.EventHandler(OptionCalibVPProcessing);
            //
            // tbCalibVP10
            //
            tbCalibVP10.Name = "tbCalibVP10";
            tbCalibVP10.Text = "Settings";
            tbCalibVP10.Tag = 10;
            tbCalibVP10.Click += new System.EventHandler(OptionCalibVPProcessing);
            //
            // tbCalibVP11
            //
            tbCalibVP11.Name = "tbCalibVP11";
            tbCalibVP11.Text = "Apply Style";
            tbCalibVP11.Tag = 11;
            tbCalibVP11.Click += new System.EventHandler(OptionCalibVPProcessing);
            //
            // tbCalibVP12
            //
            tbCalibVP12.Name = "tbCalibVP12";
            tbCalibVP12.Text = "Left";
            tbCalibVP12.Tag = 12;
            tbCalibVP12.Click += new System.EventHandler(OptionCalibVPProcessing);
            //
            // tbCalibVP13
            //
            tbCalibVP13.Name = "tbCalibVP13";
            tbCalibVP13.Text = "Down";
            tbCalibVP13.Tag = 13;
            tbCalibVP13.Click += new System.EventHandler(OptionCalibVPProcessing);
            //
            // tbCalibVP14
            //
            tbCalibVP14.Name = "tbCalibVP14";
            tbCalibVP14.Text = "Up";
            tbCalibVP14.Tag = 14;
            tbCalibVP14.Click += new System.EventHandler(OptionCalibVPProcessing);
            //
            // tbCalibVP15
            //
            tbCalibVP15.Name = "tbCalibVP15";
            tbCalibVP15.Text = "Right";
            tbCalibVP15.Tag = 15;
            tbCalibVP15.Click += new System.EventHandler(OptionCalibVPProcessing);
            //
            // tbCalibVP16
            //
            tbCalibVP16.Name = "tbCalibVP16";
            tbCalibVP16.Text = "Zoom In";
            tbCalibVP16.Tag = 16;
            tbCalibVP16.Click += new System.EventHandler(OptionCalibVPProcessing);
            //
            // tbCalibVP17
            //
            tbCalibVP17.Name = "tbCalibVP17";
            tbCalibVP17.Text = "Zoom Out";
            tbCalibVP17.Tag = 17;
            tbCalibVP17.Click += new System.EventHandler(OptionCalibVPProcessing);
            //
            // tbCalibVP18
            //
            tbCalibVP18.Name = "tbCalibVP18";
            tbCalibVP18.Text = "Zoom Extents";
            tbCalibVP18.Tag = 18;
            tbCalibVP18.Click += new System.EventHandler(OptionCalibVPProcessing);
            //
            // tbCalibVP19
            //
            tbCalibVP19.Name = "tbCalibVP19";
            tbCalibVP19.Text = "Zoom";
            tbCalibVP19.Tag = 19;
            tbCalibVP19.CheckOnClick = true;
            tbCalibVP19.Click += new System.EventHandler(OptionCalibVPProcessing);
            //
            // tbCalibVP20
            //
            tbCalibVP20.Name = "tbCalibVP20";
            tbCalibVP20.Text = "Pan";
            tbCalibVP20.Tag = 20;
            tbCalibVP20.CheckOnClick = true;
            tbCalibVP20.Click += new System.EventHandler(OptionCalibVPProcessing);
            //
            // tbCalibVPPreviousSeries
            //
            tbCalibVPPreviousSeries.Name = "tbCalibVPPreviousSeries";
            tbCalibVPPreviousSeries.Text = "Previous Series";
            tbCalibVPPreviousSeries.Tag = 21;
            tbCalibVPPreviousSeries.Click += new System.EventHandler(OptionCalibVPProcessing);
            //
            // tbCalibVPNextSeries
            //
            tbCalibVPNextSeries.Name = "tbCalibVPNextSeries";
            tbCalibVPNextSeries.Text = "Next Series";
            tbCalibVPNextSeries.Tag = 22;
            tbCalibVPNextSeries.Click += new System.EventHandler(OptionCalibVPProcessing);
            //
            // bU74RrqUsib
            //
            bU74RrqUsib.Name = "bU74RrqUsib";
            //
            // tbCalibVPPreviousChart
            //
            tbCalibVPPreviousChart.Name = "tbCalibVPPreviousChart";
            tbCalibVPPreviousChart.Text = "Previous Chart";
            tbCalibVPPreviousChart.Tag = 23;
            tbCalibVPPreviousChart.Click += new System.EventHandler(OptionCalibVPProcessing);
            //
            // tbCalibVPNextChart
            //
            tbCalibVPNextChart.Name = "tbCalibVPNextChart";
            tbCalibVPNextChart.Text = "Next Chart";
            tbCalibVPNextChart.Tag = 24;
            tbCalibVPNextChart.Click += new System.EventHandler(OptionCalibVPProcessing);
            //
            // txtCalibVPPage
            //
            txtCalibVPPage.Name = "txtCalibVPPage";
            txtCalibVPPage.Tag = 29;
            txtCalibVPPage.Size = new Size(40, 25);
            txtCalibVPPage.KeyDown += new KeyEventHandler(ztb_KeyDown);
            //
            // RAe4R2PgiS8
            //
            RAe4R2PgiS8.Name = "RAe4R2PgiS8";
            //
            // tbCalibVPPreviousStation
            //
            tbCalibVPPreviousStation.Name = "tbCalibVPPreviousStation";
            tbCalibVPPreviousStation.Text = "Previous Station";
            tbCalibVPPreviousStation.Tag = 25;
            tbCalibVPPreviousStation.Click += new System.EventHandler(OptionCalibVPProcessing);
            //
            // tbCalibVPNextStation
            //
            tbCalibVPNextStation.Name = "tbCalibVPNextStation";
            tbCalibVPNextStation.Text = "Next Station";
            tbCalibVPNextStation.Tag = 26;
            tbCalibVPNextStation.Click += new System.EventHandler(OptionCalibVPProcessing);
            //
            // tbCalibVPLayout
            //
            tbCalibVPLayout.Name = "tbCalibVPLayout";
            tbCalibVPLayout.Text = "Layout";
            tbCalibVPLayout.Tag = 27;
            tbCalibVPLayout.Click += new System.EventHandler(OptionCalibVPProcessing);
            //
            // tbCalibVPGrid
            //
            tbCalibVPGrid.Name = "tbCalibVPGrid";
            tbCalibVPGrid.Text = "Grid";
            tbCalibVPGrid.Tag = 28;
            tbCalibVPGrid.Click += new System.EventHandler(OptionCalibVPProcessing);
            //
            // lblCalibVPProfile
            //
            lblCalibVPProfile.Name = "lblCalibVPProfile";
            lblCalibVPProfile.Text = "Profile";
            //
            // lblCalibVPStation
            //
            lblCalibVPStation.Name = "lblCalibVPStation";
            lblCalibVPStation.Text = "Station";
            //
            // txtCalibVPStation
            //
            txtCalibVPStation.Name = "txtCalibVPStation";
            txtCalibVPStation.Tag = 30;
            txtCalibVPStation.Size = new Size(40, 25);
            txtCalibVPStation.KeyDown += new KeyEventHandler(ztbCurStation_KeyDown);
            //
            // statusLabel
            //
            statusLabel.Name = "statusLabel";
            statusLabel.Text = "Ready";
            statusLabel.Spring = true;
            statusLabel.TextAlign = ContentAlignment.MiddleLeft;
            //
            // statusBar
            //
            statusBar.Name = "statusBar";
            statusBar.Visible = false;
            statusBar.Size = new Size(200, 16);
            //
            // mnuRecentModels (the recent models are listed by UpdateRecentModels)
            //
            mnuRecentModels.DropDown.ItemAdded += new ToolStripItemEventHandler(OnCheckDefault);
            //
            // timers and workers
            //
            timer_Timer.Tick += new System.EventHandler(CheckAutoGenerate);
            reportTimer.Tick += new System.EventHandler(reportTimer_Tick);
            dongleWorker.DoWork += new DoWorkEventHandler(Worker1_DoWork);
            backgroundWorkerLoadModel.WorkerReportsProgress = true;
            backgroundWorkerLoadModel.DoWork += new DoWorkEventHandler(LoadModel_DoWork);
            backgroundWorkerLoadModel.ProgressChanged += new ProgressChangedEventHandler(bw_MDS_ProgressChanged);
            backgroundWorkerLoadModel.RunWorkerCompleted += new RunWorkerCompletedEventHandler(LoadModelComplete);
            backgroundWorkerTelemetry.DoWork += new DoWorkEventHandler(BackgroundWorkerTelemetry_DoWork);
            //
            // frmMain
            //
            AllowDrop = true;
            // The window scales by DPI (the constructor sets that mode), so its sizes are given at 96 DPI.
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(1280, 800);
            Controls.Add(toolStripContainerMain);
            Controls.Add(menuStripMain);
            Controls.Add(statusStrip);
            IsMdiContainer = true;
            MainMenuStrip = menuStripMain;
            Name = "frmMain";
            StartPosition = FormStartPosition.Manual;
            Load += new System.EventHandler(frmMain_Load);
            Resize += new System.EventHandler(frmMain_Resize);
            FormClosing += new FormClosingEventHandler(frmMain_Closing);
            FormClosed += new FormClosedEventHandler(frmMain_Closed);
            DragEnter += new DragEventHandler(frmMain_DragEnter);
            DragOver += new DragEventHandler(frmMain_DragOver);
            DragDrop += new DragEventHandler(frmMain_DragDrop);
            KeyDown += new KeyEventHandler(OnKeyDown);
            HelpButtonClicked += new CancelEventHandler(frmMain_HelpButtonClicked);
            HelpRequested += new HelpEventHandler(frmMain_HelpRequested);
            tsmView.DropDownOpening += new System.EventHandler(ToolStripMenuItem_View_DropDownOpening);
            menuStripMain.ResumeLayout(false);
            menuStripMain.PerformLayout();
            toolStripContainerMain.TopToolStripPanel.ResumeLayout(false);
            toolStripContainerMain.TopToolStripPanel.PerformLayout();
            toolStripContainerMain.ContentPanel.ResumeLayout(false);
            toolStripContainerMain.ContentPanel.PerformLayout();
            toolStripContainerMain.ResumeLayout(false);
            toolStripContainerMain.PerformLayout();
            statusStrip.ResumeLayout(false);
            statusStrip.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

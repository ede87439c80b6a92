/*
 * Builds a Windows Forms dialog for editing algal (phytoplankton) group data, either for one
 * PhytoplanktonClass or for a list of them. Both constructors keep the caller's water quality
 * module in WQ and give the form its own WaterQualityModule in m_WQ, filled through GetDataFrom,
 * so the form's work starts on a separate object. The single-class constructor then runs DataSetup
 * and ReadData while isInitializing is raised. The list constructor binds the caller's list to the
 * group combo box and keeps a deep-cloned snapshot of it. It also sizes the index spinner to the
 * list's count.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    /// <summary>
    /// Algae Groups and Algal Group data dialog
    /// </summary>
    public partial class frmAlgalGroup : Form
    {
        // import modules
        private PhytoplanktonClass m_Class;   // for copy
        /// <summary>
        /// Created fresh in each constructor and loaded from the caller's module, so it is a
        /// distinct object from WQ.
        /// </summary>
        private WaterQualityModule m_WQ;
        /// <summary>
        /// Holds the very module object the caller passed in, not a copy.
        /// </summary>
        public WaterQualityModule WQ;
        /// <summary>
        /// Stores the nzoop argument given to either constructor.
        /// </summary>
        private int m_nZoop;

        // list of classes
        protected List<PhytoplanktonClass> m_Classes;
        /// <summary>
        /// Deep clone of the incoming list taken at construction, before any editing; unlike
        /// m_Classes it does not share objects with the caller's list.
        /// </summary>
        protected List<PhytoplanktonClass> m_Classesbk;
        /// <summary>
        /// Both this field and m_Zoop are assigned only by the list constructor and stay null when
        /// the single-class constructor is used.
        /// </summary>
        private PhytoplanktonModule m_Phyto;
        private ZooplanktonModule m_Zoop;
        /// <summary>
        /// Set to true only for the span of the DataSetup and ReadData calls in the single-class
        /// constructor, and false afterwards.
        /// </summary>
        private bool isInitializing;
        bool m_EditOnly;
        private Model m_Model;

        /// <summary>
        /// Designer-managed container for components created by InitializeComponent.
        /// </summary>
        private IContainer components;
        private Panel panel1;
        private TextBox textBox1;
        private Label label1;
        private Panel panel2;
        private Button button1;
        private Button button2;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private GroupBox groupBox1;
        private TextBox textBox2;
        private Label label2;
        private TabPage tabPage2;
        private TextBox textBox3;
        private Label label3;
        private TextBox textBox4;
        private Label label4;
        private GroupBox groupBox2;
        private TextBox textBox5;
        private Label label5;
        private Label label6;
        private TextBox textBox6;
        private TextBox textBox7;
        private TextBox textBox8;
        private Label label7;
        private Label label8;
        private GroupBox groupBox3;
        private TextBox textBox9;
        private Label label9;
        private Label label10;
        private TextBox textBox10;
        private Label label11;
        private TextBox textBox11;
        private Label label12;
        private TextBox textBox12;
        private TextBox textBox13;
        private Label label13;
        private TabPage tabPage3;
        private GroupBox groupBox4;
        private TextBox textBox14;
        private TextBox textBox15;
        private Label label14;
        private TextBox textBox16;
        private Label label15;
        private Label label16;
        private TabPage tabPage4;
        private GroupBox groupBox5;
        private TextBox textBox17;
        private Label label17;
        private GroupBox groupBox6;
        private TextBox textBox18;
        private TextBox textBox19;
        private TextBox textBox20;
        private Label label18;
        private Label label19;
        private Label label20;
        private Label label21;
        private TextBox textBox21;
        private TextBox textBox22;
        private Label label22;
        private TextBox textBox23;
        private Label label23;
        private Label label24;
        private TextBox textBox24;
        private TextBox textBox25;
        private Label label25;
        private Label label26;
        private TextBox textBox26;
        private Label label27;
        private TextBox textBox27;
        private Label label28;
        private TextBox textBox28;
        private Label label29;
        private TextBox textBox29;
        private Label label30;
        private TextBox textBox30;
        private CheckBox checkBox1;
        private GroupBox groupBox7;
        private TextBox textBox31;
        private TextBox textBox32;
        private TextBox textBox33;
        private Label label31;
        private Label label32;
        private Label label33;
        private Label label34;
        private TextBox textBox34;
        private TextBox textBox35;
        private Label label35;
        private TextBox textBox36;
        private Label label36;
        private Label label37;
        private TextBox textBox37;
        private TextBox textBox38;
        private Label label38;
        private Label label39;
        private TextBox textBox39;
        private Label label40;
        private TextBox textBox40;
        private Label label41;
        private TextBox textBox41;
        private GroupBox groupBox8;
        private Label label42;
        private TextBox textBox42;
        private TextBox textBox43;
        private TextBox textBox44;
        private Label label43;
        private Label label44;
        private TextBox textBox45;
        private Label label45;
        private GroupBox groupBox9;
        private TextBox textBox46;
        private Label label46;
        private Label label47;
        private TextBox textBox47;
        private TextBox textBox48;
        private TextBox textBox49;
        private Label label48;
        private Label label49;
        private CheckBox checkBox2;
        private CheckBox checkBox3;
        private TabPage tabPage5;
        private GroupBox groupBox10;
        private TextBox textBox50;
        private TextBox textBox51;
        private Label label50;
        private Label label51;
        private Label label52;
        private TextBox textBox52;
        private TextBox textBox53;
        private Label label53;
        private TextBox textBox54;
        private Label label54;
        private Label label55;
        private TextBox textBox55;
        private TextBox textBox56;
        private Label label56;
        private Label label57;
        private TextBox textBox57;
        private Label label58;
        private TextBox textBox58;
        private Label label59;
        private TextBox textBox59;
        private Label label60;
        private TextBox textBox60;
        private Label label61;
        private TextBox textBox61;
        private ToolTip toolTip1;
        private GroupBox groupBox11;
        private TextBox textBox62;
        private Label label62;
        private TextBox textBox63;
        private Label label63;
        private TextBox textBox64;
        private Label label64;
        private TextBox textBox65;
        private Label label65;
        private TextBox textBox66;
        private Label label66;
        private TextBox textBox67;
        private Label label67;
        private TextBox textBox68;
        private Label label68;
        private TextBox textBox69;
        private Label label69;
        private TextBox textBox70;
        private Label label70;
        private CheckBox checkBox4;
        private GroupBox groupBox12;
        private GroupBox groupBox13;
        private ErrorProvider errorProvider1;
        /// <summary>
        /// Filled by the list constructor with the number of classes in the list.
        /// </summary>
        private TextBox etxNumber;
        private Label label71;
        /// <summary>
        /// Selects a class by position; its range is set to 1 through the list count, or fixed at 0
        /// and disabled when the list is empty.
        /// </summary>
        private NumericUpDown nudIndx;
        /// <summary>
        /// Bound directly to m_Classes by the list constructor, so its items are the caller's class
        /// objects.
        /// </summary>
        private ComboBox cbGrpName;
        private Label label72;
        private GroupBox groupBox14;
        private Label label73;
        private TextBox textBox71;
        private Label label74;
        private NumericUpDown numericUpDown1;
        private Button button3;
        private TextBox textBox72;
        private Button button4;
        private Label label75;
        private CheckBox checkBox5;
        private CheckBox checkBox6;
        private ComboBox comboBox1;
        private Label label76;
        private Label label77;
        private TextBox textBox73;
        /// <summary>
        /// Enabled only when m_Class holds a class.
        /// </summary>
        private Button btnCopy;
        private TextBox textBox74;
        private Label label78;
        private TextBox textBox75;
        private Label label79;
        private TextBox textBox76;
        private Label label80;
        private ComboBox comboBox2;
        private Label label81;
        private TextBox textBox77;
        private Label label82;
        private TextBox textBox78;
        private Label label83;
        private TextBox textBox79;
        private Label label84;
        private TextBox textBox80;
        private Label label85;
        private TextBox textBox81;
        private Label label86;
        private TextBox textBox82;
        private Label label87;
        private Button button5;
        private Label label88;
        private Label label89;
        private TextBox textBox83;
        private Button button6;
        private GroupBox groupBox15;
        private ComboBox comboBox3;
        private Label label90;
        private TextBox textBox84;
        private NumericUpDown numericUpDown2;
        private Button button7;
        private Button button8;
        private Label label91;
        private Label label92;
        private CheckBox checkBox7;
        private CheckBox checkBox8;
        private ComboBox comboBox4;
        private Label label93;
        private Label label94;
        private TextBox textBox85;

        /// <summary>
        /// Constructor for single class
        /// </summary>
        /// <param name="model">Model reference</param>
        /// <param name="wq">Water Quality module</param>
        public frmAlgalGroup(Model model, WaterQualityModule wq, PhytoplanktonClass grp, int nzoop)
        {
            // Must run first so that every control exists before DataSetup and ReadData touch
            // them.
            InitializeComponent();

            m_Model = model;
            m_Class = grp;
            WQ = wq;
            // The form gets its own module built on the same model, and GetDataFrom then loads it
            // from the caller's module.
            m_WQ = new WaterQualityModule(m_Model);
            m_WQ.GetDataFrom(wq);
            m_nZoop = nzoop;
            // The flag is raised just around the two setup calls and cleared once they return.
            isInitializing = true;
            DataSetup();
            ReadData();
            isInitializing = false;

        }

        /// <summary>
        /// Constructor for list of classes
        /// </summary>
        /// <param name="model">Model instance</param>
        /// <param name="phyto">Phytoplankton module</param>
        public frmAlgalGroup(Model model, ref WaterQualityModule wq, PhytoplanktonModule phyto,
            ZooplanktonModule zoo, List<PhytoplanktonClass> Classes, int nzoop)
        {
            // Controls must exist before the list is bound and the spinner range is set below, or
            // those member accesses would hit null references.
            InitializeComponent();

            m_Model = model;
            WQ = wq;
            m_WQ = new WaterQualityModule(m_Model);
            m_WQ.GetDataFrom(wq);
            m_nZoop = nzoop;
            m_Phyto = phyto;
            m_Zoop = zoo;
            // The snapshot is taken before the list is bound or shown, so it reflects the list
            // exactly as the caller passed it.
            m_Classesbk = DeepCopyByExpressionTrees.DeepClone(Classes, null);
            // Keeps the same list reference, so changes made through the combo box act on the
            // caller's list and class objects.
            m_Classes = Classes;
            // Binding makes the combo box's items follow the contents of m_Classes.
            cbGrpName.DataSource = m_Classes;
            etxNumber.Text = m_Classes.Count.ToString();
            int n = m_Classes.Count;

            // set up the list
            nudIndx.Maximum = n;
            // Maximum is set before Minimum, so raising Minimum to 1 never exceeds a Maximum of at
            // least 1. For example, n = 0 gives a disabled spinner fixed at 0, while n = 4 gives
            // the range 1 to 4.
            nudIndx.Enabled = n > 0;
            nudIndx.Minimum = n > 0 ? 1 : 0;
            // These two checks bring the current value into the range 1..n when the list has
            // entries. For example, with n = 4 a value of 0 becomes 1, and with n = 0 neither
            // check changes the value.
            if (nudIndx.Value > n) { nudIndx.Value = n; }
            if (nudIndx.Value == 0 && n > 0) { nudIndx.Value = 1; }
            // This constructor never assigns m_Class, so the button's state here depends on
            // whatever m_Class already holds.
            btnCopy.Enabled = m_Class != null;
        }
    }
}

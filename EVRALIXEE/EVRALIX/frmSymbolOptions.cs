/*
 * Dialog that edits either a SymbolObject through the symbolSettings panel or a MarkerSettings
 * through the tbMarker panel, and the constructor chosen decides which panel is shown. Both panels
 * sit at the same location, so each constructor hides one, moves the buttons 6 pixels below the
 * other and sizes the form from them. The Apply button copies the visible panel's result into the
 * Symbol or MarkerSymbol property for the caller to read.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace EVRALIX
{
    public class frmSymbolOptions : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btOk;
        private System.Windows.Forms.Button btCancel;
        private bool InitializeForm;
        private EVRALIX.SymbolSettings symbolSettings;
        private SymbolObject symbol = null;
        private EVRALIX.MarkerSettings markerSettings;
        private EVRALIX.MarkerSettings tbMarker;

        public SymbolObject Symbol
        {
            set { symbol = value; }
            get { return symbol; }
        }

        public MarkerSettings MarkerSymbol
        {
            get
            {
                return markerSettings;
            }
            set
            {
                markerSettings = value;
            }
        }

        /// <summary>
        /// Creates a new instance of the frmSymbolOptions
        /// </summary>
        public frmSymbolOptions(EVRALIX.SymbolObject symbol, bool noStyle = false)
        {
            // Edits happen on the clone, which Symbol returns and which Apply replaces with the
            // panel's symbol. Example: with the designer's panel at top 11 and height 108, the
            // buttons go to 125 and the form height to 205.
            InitializeComponent();

            this.symbol = symbol.Clone();
            tbMarker.Visible = false;
            btOk.Top = symbolSettings.Top + symbolSettings.Height + 6;
            btCancel.Top = btOk.Top;
            Height = btOk.Top + 80;

            if (this.symbol != null)
            {
                symbolSettings.noStyle(noStyle);
                symbolSettings.Symbol = this.symbol;
            }
        }

        public frmSymbolOptions(EVRALIX.MarkerSettings symbol, bool noStyle = false)
        {
            InitializeComponent();

            // The caller's object is kept and only its Symbol is handed to tbMarker. With the
            // designer's panel at top 11 and height 142, the buttons go to 159 and the form height
            // to 239.
            markerSettings = symbol;
            tbMarker.Symbol = markerSettings.Symbol;
            tbMarker.Visible = true;
            tbMarker.Left = symbolSettings.Left;

            symbolSettings.Visible = false;

            ShowSymbol(null, null);

            btOk.Top = tbMarker.Top + tbMarker.Height + 6;
            btCancel.Top = btOk.Top;
            Height = btOk.Top + 80;
        }

        private void form_load(object sender, EventArgs e)
        {
        }

        private void ShowSymbol(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Only the visible panel is read. For markers, MarkerSymbol afterwards refers to the
        /// tbMarker control itself rather than to the object given to the constructor.
        /// </summary>
        private void ApplyClick(object sender, EventArgs args)
        {
            if (symbolSettings.Visible && symbol != null)
            {
                symbol = symbolSettings.Symbol;
            }

            if (tbMarker.Visible && markerSettings != null)
            {
                markerSettings = tbMarker;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// btCancel carries the Apply text and DialogResult.OK, so clicking it runs ApplyClick and
        /// sets the form result to OK. btOk carries the Close text and DialogResult.Cancel and has
        /// no handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSymbolOptions));

            this.btCancel = new System.Windows.Forms.Button();
            this.btOk = new System.Windows.Forms.Button();
            SymbolObject symbolObject4 = new EVRALIX.SymbolObject();
            this.tbMarker = new EVRALIX.MarkerSettings();
            SymbolObject symbolObject5 = new EVRALIX.SymbolObject();
            this.symbolSettings = new EVRALIX.SymbolSettings();

            this.SuspendLayout();

            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btCancel.Location = new System.Drawing.Point(252, 158);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 2;
            this.btCancel.Text = "Apply";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(ApplyClick);

            // 
            // btOk
            // 
            this.btOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btOk.Location = new System.Drawing.Point(342, 158);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(75, 23);
            this.btOk.TabIndex = 3;
            this.btOk.Text = "Close";
            this.btOk.UseVisualStyleBackColor = true;
            
            //
            // TBMarker
            //
            this.tbMarker.Location = new System.Drawing.Point(11, 11);
            this.tbMarker.Margin = new System.Windows.Forms.Padding(2);
            this.tbMarker.Name = "tbMarker";
            this.tbMarker.Size = new System.Drawing.Size(425, 142);
            symbolObject4.FillColor = System.Drawing.Color.White;
            symbolObject4.IsOutline = true;
            symbolObject4.IsPixels = true;
            symbolObject4.NoStyle = false;
            symbolObject4.Size = 9F;
            symbolObject4.Style = SymbolStyle.None;
            this.tbMarker.Symbol = symbolObject4;
            this.tbMarker.TabIndex = 4;
            this.tbMarker.Visible = false;

            // 
            // sbSettings
            // 
            this.symbolSettings.Location = new System.Drawing.Point(11, 11);
            this.symbolSettings.Margin = new System.Windows.Forms.Padding(2);
            this.symbolSettings.Name = "sbSettings";
            this.symbolSettings.Size = new System.Drawing.Size(372, 108);
            symbolObject5.FillColor = System.Drawing.Color.White;
            symbolObject5.IsOutline = true;
            symbolObject5.IsPixels = true;
            symbolObject5.NoStyle = false;
            symbolObject5.Size = 9F;
            symbolObject5.Style = SymbolStyle.None;
            this.symbolSettings.Symbol = symbolObject5;
            this.symbolSettings.TabIndex = 1;

            // 
            // frmSymbolProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(463, 187);

            this.Controls.Add(this.tbMarker);
            this.Controls.Add(this.symbolSettings);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.btCancel);

            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSymbolProperties";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Symbol Preferences";
            this.Load += new EventHandler(form_load);
            this.ResumeLayout(false);
        }
        #endregion

    }
}

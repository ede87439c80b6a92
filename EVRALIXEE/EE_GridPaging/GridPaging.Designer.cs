namespace EE_GridPaging
{
    partial class GridPaging
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GridPaging));
            this.grdView = new System.Windows.Forms.DataGridView();
            this.grdView_고정_ToolStrip = new System.Windows.Forms.ToolStrip();
            this.grdView_고정_ToolStripStatusFirst = new System.Windows.Forms.ToolStripButton();
            this.grdView_고정_ToolStripStatusPrevious = new System.Windows.Forms.ToolStripButton();
            this.grdView_고정_ToolStripStatusLabelPage = new System.Windows.Forms.ToolStripLabel();
            this.grdView_고정_ToolStripStatusLabelTotalPageRa = new System.Windows.Forms.ToolStripLabel();
            this.grdView_고정_ToolStripStatusNext = new System.Windows.Forms.ToolStripButton();
            this.grdView_고정_ToolStripStatusLast = new System.Windows.Forms.ToolStripButton();
            this.txtCurrentPage_고정 = new System.Windows.Forms.ToolStripTextBox();
            this.grdView_고정_ToolStripStatusLabelTotalRa = new System.Windows.Forms.ToolStripLabel();
            this.txtGridTotalRa_고정 = new System.Windows.Forms.ToolStripTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.grdView)).BeginInit();
            this.grdView_고정_ToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdView
            // 
            this.grdView.AllowUserToResizeColumns = false;
            this.grdView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdView.Location = new System.Drawing.Point(0, 0);
            this.grdView.Name = "grdView";
            this.grdView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToFirstHeader;
            this.grdView.Size = new System.Drawing.Size(512, 417);
            this.grdView.TabIndex = 16;
            this.grdView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdView_CellValueChanged);
            this.grdView.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.grdView_CellValidating);
            this.grdView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdView_EditingControlShowing);
            this.grdView.CurrentCellChanged += new System.EventHandler(this.grdView_CurrentCellChanged);
            this.grdView.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.grdView_KeyPress);
            // 
            // grdView_고정_ToolStrip
            // 
            this.grdView_고정_ToolStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grdView_고정_ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.grdView_고정_ToolStripStatusFirst,
            this.grdView_고정_ToolStripStatusPrevious,
            this.grdView_고정_ToolStripStatusLabelPage,
            this.txtCurrentPage_고정,
            this.grdView_고정_ToolStripStatusLabelTotalPageRa,
            this.grdView_고정_ToolStripStatusNext,
            this.grdView_고정_ToolStripStatusLast,
            this.grdView_고정_ToolStripStatusLabelTotalRa,
            this.txtGridTotalRa_고정});
            this.grdView_고정_ToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.grdView_고정_ToolStrip.Location = new System.Drawing.Point(0, 392);
            this.grdView_고정_ToolStrip.Name = "grdView_고정_ToolStrip";
            this.grdView_고정_ToolStrip.Padding = new System.Windows.Forms.Padding(72, 0, 1, 0);
            this.grdView_고정_ToolStrip.Size = new System.Drawing.Size(512, 25);
            this.grdView_고정_ToolStrip.TabIndex = 17;
            this.grdView_고정_ToolStrip.Text = "toolStrip1";
            // 
            // grdView_고정_ToolStripStatusFirst
            // 
            this.grdView_고정_ToolStripStatusFirst.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.grdView_고정_ToolStripStatusFirst.Image = ((System.Drawing.Image)(resources.GetObject("grdView_고정_ToolStripStatusFirst.Image")));
            this.grdView_고정_ToolStripStatusFirst.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.grdView_고정_ToolStripStatusFirst.Name = "grdView_고정_ToolStripStatusFirst";
            this.grdView_고정_ToolStripStatusFirst.Size = new System.Drawing.Size(23, 22);
            this.grdView_고정_ToolStripStatusFirst.Text = "First";
            this.grdView_고정_ToolStripStatusFirst.Click += new System.EventHandler(this.grdView_고정_ToolStripStatusFirst_Click);
            // 
            // grdView_고정_ToolStripStatusPrevious
            // 
            this.grdView_고정_ToolStripStatusPrevious.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.grdView_고정_ToolStripStatusPrevious.Image = ((System.Drawing.Image)(resources.GetObject("grdView_고정_ToolStripStatusPrevious.Image")));
            this.grdView_고정_ToolStripStatusPrevious.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.grdView_고정_ToolStripStatusPrevious.Name = "grdView_고정_ToolStripStatusPrevious";
            this.grdView_고정_ToolStripStatusPrevious.Size = new System.Drawing.Size(23, 22);
            this.grdView_고정_ToolStripStatusPrevious.Text = "Previous";
            this.grdView_고정_ToolStripStatusPrevious.Click += new System.EventHandler(this.grdView_고정_ToolStripStatusPrevious_Click);
            // 
            // grdView_고정_ToolStripStatusLabelPage
            // 
            this.grdView_고정_ToolStripStatusLabelPage.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grdView_고정_ToolStripStatusLabelPage.Name = "grdView_고정_ToolStripStatusLabelPage";
            this.grdView_고정_ToolStripStatusLabelPage.Size = new System.Drawing.Size(59, 22);
            this.grdView_고정_ToolStripStatusLabelPage.Text = "Page";
            // 
            // grdView_고정_ToolStripStatusLabelTotalPageRa
            // 
            this.grdView_고정_ToolStripStatusLabelTotalPageRa.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grdView_고정_ToolStripStatusLabelTotalPageRa.Name = "grdView_고정_ToolStripStatusLabelTotalPageRa";
            this.grdView_고정_ToolStripStatusLabelTotalPageRa.Size = new System.Drawing.Size(70, 22);
            this.grdView_고정_ToolStripStatusLabelTotalPageRa.Text = "/1";
            // 
            // grdView_고정_ToolStripStatusNext
            // 
            this.grdView_고정_ToolStripStatusNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.grdView_고정_ToolStripStatusNext.Image = ((System.Drawing.Image)(resources.GetObject("grdView_고정_ToolStripStatusNext.Image")));
            this.grdView_고정_ToolStripStatusNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.grdView_고정_ToolStripStatusNext.Name = "grdView_고정_ToolStripStatusNext";
            this.grdView_고정_ToolStripStatusNext.Size = new System.Drawing.Size(23, 22);
            this.grdView_고정_ToolStripStatusNext.Text = "Next";
            this.grdView_고정_ToolStripStatusNext.Click += new System.EventHandler(this.grdView_고정_ToolStripStatusNext_Click);
            // 
            // grdView_고정_ToolStripStatusLast
            // 
            this.grdView_고정_ToolStripStatusLast.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.grdView_고정_ToolStripStatusLast.Image = ((System.Drawing.Image)(resources.GetObject("grdView_고정_ToolStripStatusLast.Image")));
            this.grdView_고정_ToolStripStatusLast.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.grdView_고정_ToolStripStatusLast.Name = "grdView_고정_ToolStripStatusLast";
            this.grdView_고정_ToolStripStatusLast.Size = new System.Drawing.Size(23, 22);
            this.grdView_고정_ToolStripStatusLast.Text = "Last";
            this.grdView_고정_ToolStripStatusLast.Click += new System.EventHandler(this.grdView_고정_ToolStripStatusLast_Click);
            // 
            // txtCurrentPage_고정
            // 
            this.txtCurrentPage_고정.Name = "txtCurrentPage_고정";
            this.txtCurrentPage_고정.Size = new System.Drawing.Size(50, 25);
            this.txtCurrentPage_고정.Text = "1";
            this.txtCurrentPage_고정.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // grdView_고정_ToolStripStatusLabelTotalRa
            // 
            this.grdView_고정_ToolStripStatusLabelTotalRa.Name = "grdView_고정_ToolStripStatusLabelTotalRa";
            this.grdView_고정_ToolStripStatusLabelTotalRa.Size = new System.Drawing.Size(67, 22);
            this.grdView_고정_ToolStripStatusLabelTotalRa.Text = "Total";
            // 
            // txtGridTotalRa_고정
            // 
            this.txtGridTotalRa_고정.Name = "txtGridTotalRa_고정";
            this.txtGridTotalRa_고정.Size = new System.Drawing.Size(100, 23);
            // 
            // GridPaging
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grdView_고정_ToolStrip);
            this.Controls.Add(this.grdView);
            this.Name = "GridPaging";
            this.Size = new System.Drawing.Size(512, 417);
            ((System.ComponentModel.ISupportInitialize)(this.grdView)).EndInit();
            this.grdView_고정_ToolStrip.ResumeLayout(false);
            this.grdView_고정_ToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        public System.Windows.Forms.DataGridView grdView;
        private System.Windows.Forms.ToolStrip grdView_고정_ToolStrip;
        private System.Windows.Forms.ToolStripButton grdView_고정_ToolStripStatusFirst;
        private System.Windows.Forms.ToolStripButton grdView_고정_ToolStripStatusPrevious;
        private System.Windows.Forms.ToolStripButton grdView_고정_ToolStripStatusNext;
        private System.Windows.Forms.ToolStripButton grdView_고정_ToolStripStatusLast;
        private System.Windows.Forms.ToolStripLabel grdView_고정_ToolStripStatusLabelTotalPageRa;
        private System.Windows.Forms.ToolStripLabel grdView_고정_ToolStripStatusLabelPage;
        private System.Windows.Forms.ToolStripTextBox txtCurrentPage_고정;
        private System.Windows.Forms.ToolStripLabel grdView_고정_ToolStripStatusLabelTotalRa;
        private System.Windows.Forms.ToolStripTextBox txtGridTotalRa_고정;
    }
}

using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace EE_GridPaging
{
    public partial class GridPaging : UserControl
    {
        #region 변수
        int _index = 1;
        string _firstButtonText = string.Empty;
        //Defines the total pages
        int _totalPage;
        ErrorProvider _errorProvider = null;
        public double[,] Values;

        //Defines the variable for Last button
        string _lastButtonText = string.Empty;
        //Defines the variable for Previous button
        string _previousButtonText = string.Empty;
        //Defines the variable for Next button
        string _nextButtonText = string.Empty;
        //Defines the panel width of gridview
        int _controlWidth = 0;
        //Defines the panel height of gridview
        int _controlHeight = 0;
        //Defines the size of page
        int _pageSize;
        //Defines the grid view dataset
        DataTable _dataSource;
        #endregion

        #region 속성
        /// <summary>
        /// Gets or sets the button text value for First button.
        /// </summary>
        public string FirstButtonText
        {
            get
            {
                // An empty text falls back to the button's own text, so the designer value shows
                // until a text is set.
                if (this._firstButtonText == string.Empty)
                    return this.grdView_고정_ToolStripStatusFirst.Text;
                else
                    return this._firstButtonText;
            }
            set
            {
                this._firstButtonText = value;
                this.grdView_고정_ToolStripStatusFirst.Text = this._firstButtonText;
            }
        }

        /// <summary>
        /// Gets or sets the button text value for Last button.
        /// </summary>
        public string LastButtonText
        {
            get
            {
                if (this._lastButtonText == string.Empty)
                    return this.grdView_고정_ToolStripStatusLast.Text;
                else
                    return this._lastButtonText;
            }
            set
            {
                this._lastButtonText = value;
                this.grdView_고정_ToolStripStatusLast.Text = this._lastButtonText;
            }
        }

        /// <summary>
        /// Gets or sets the button text value for Previous button.
        /// </summary>
        public string PreviousButtonText
        {
            get
            {
                if (this._previousButtonText == string.Empty)
                    return this.grdView_고정_ToolStripStatusPrevious.Text;
                else
                    return this._previousButtonText;
            }
            set
            {
                this._previousButtonText = value;
                this.grdView_고정_ToolStripStatusPrevious.Text = this._previousButtonText;
            }
        }

        /// <summary>
        /// Gets or sets the button text value for Next button.
        /// </summary>
        public string NextButtonText
        {
            get
            {
                if (this._nextButtonText == string.Empty)
                    return this.grdView_고정_ToolStripStatusNext.Text;
                else
                    return this._nextButtonText;
            }
            set
            {
                this._nextButtonText = value;
                this.grdView_고정_ToolStripStatusNext.Text = this._nextButtonText;
            }
        }

        /// <summary>
        /// Gets or sets the width of the control.
        /// </summary>
        public int ControlWidth
        {
            get
            {
                // A width of 0 means none was set, and the grid's own width is returned.
                if (this._controlWidth == 0)
                    return this.grdView.Width;
                else
                    return this._controlWidth;
            }
            set
            {
                this._controlWidth = value;
                this.grdView.Width = this._controlWidth;
            }
        }

        /// <summary>
        /// Gets or sets the height of the control.
        /// </summary>
        public int ControlHeight
        {
            get
            {
                if (this._controlHeight == 0)
                    return this.grdView.Height;
                else
                    return this._controlHeight;
            }
            set
            {
                this._controlHeight = value;
                this.grdView.Height = this._controlHeight;
            }
        }

        /// <summary>
        /// Gets or sets number of records per page.
        /// </summary>
        public int PageSize
        {
            get
            {
                return this._pageSize;
            }
            set
            {
                this._pageSize = value;
            }
        }

        /// <summary>
        /// Gets or sets DataSource – Data should be generic (DataTable).
        /// </summary>
        public DataTable DataSource
        {
            get
            {
                return this._dataSource;
            }
            set
            {
                this._dataSource = value;
            }
        }
        #endregion

        #region 생성자
        public GridPaging()
        {
            this._index = 1;
            this._firstButtonText = string.Empty;
            // One ErrorProvider is shared by all cell edits, so each new error replaces the icon
            // on the editing control.
            this._errorProvider = new ErrorProvider();

            this._lastButtonText = string.Empty;
            this._previousButtonText = string.Empty;
            this._nextButtonText = string.Empty;
            this._pageSize = 10;

            InitializeComponent();
        }
        #endregion

        #region 공통함수 및 이벤트
        void BindDataGridView(DataTable dataTbl)
        {
            // Values is sized to the page being shown, so its row index matches the grid row on
            // this page.
            EVRALIX.ArrayResize.Resize2D(ref Values, dataTbl.Rows.Count, dataTbl.Columns.Count);

            try
            {
                #region 그리드 뷰에 열이름 및 데이터 바인딩
                //Sets the number of columns
                this.grdView.ColumnCount = dataTbl.Columns.Count;
                // Adds the column names
                for (int i = 0; i < dataTbl.Columns.Count; i++)
                {
                    // The first column is wider (90 against 64) because it is the leading column
                    // of the table.
                    if (i == 0)
                    {
                        this.grdView.Columns[0].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        this.grdView.Columns[0].Width = 90;
                    }
                    else
                    {
                        this.grdView.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        this.grdView.Columns[i].Width = 64;
                    }
                    this.grdView.Columns[i].HeaderText = dataTbl.Columns[i].ColumnName;
                    this.grdView.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                    this.grdView.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
                this.grdView.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;

                // Setting RowCount to 0 is not done, so an empty page clears the rows instead.
                if (dataTbl.Rows.Count > 0)
                {
                    this.grdView.RowCount = dataTbl.Rows.Count;

                    // Bind the records
                    for (int i = 0; i < dataTbl.Rows.Count; i++)
                    {
                        // The row header shows the absolute row number, e.g. the first row on page
                        // 2 with PageSize 10 is numbered 11.
                        grdView.Rows[i].HeaderCell.Value = string.Format("{0}", ((this._index - 1) * this.PageSize) + (i + 1));
                        for (int j = 0; j < dataTbl.Columns.Count; j++)
                        {
                            this.grdView.Rows[i].Cells[j].Value = dataTbl.Rows[i][j];
                            // A cell that does not parse as a number leaves 0 in Values for that
                            // position.
                            double.TryParse(dataTbl.Rows[i][j].ToString(), out this.Values[i, j]);
                        }
                    }
                }
                else
                {
                    this.grdView.Rows.Clear();
                }
                #endregion
            }
            catch (Exception ex)
            {
                string s = ex.Message;
            }
        }

        /// <summary>
        /// Bind Grid.
        /// </summary>
        /// <param name="dataTable"></param>
        public void DataBind(DataTable dataTable)
        {
            DataSource = dataTable;

            // Values is first sized to the whole table, then BindDataGridView resizes it again to
            // the first page.
            EVRALIX.ArrayResize.Resize2D(ref Values, dataTable.Rows.Count, dataTable.Columns.Count);

            // Binding always starts at page 1 and resets _index, so the paging buttons start
            // from page 1 after a rebind.
            this._index = 1;
            DataTable dataTbl = GetDataTable(1);
            BindDataGridView(dataTbl);

            this.txtGridTotalRa_고정.Text = this.DataSource.Rows.Count.ToString();
        }

        /// <summary>
        /// Get datatable
        /// </summary>
        /// <param name="page"></param>
        /// <returns></returns>
        DataTable GetDataTable(int page)
        {
            DataTable dataTbl = new DataTable();
            try
            {
                // A page size below 10 is raised to 10, so PageSize can never stay under 10 once a
                // page is built.
                if (this._pageSize < 10)
                    this._pageSize = 10;
                else
                    this.PageSize = this._pageSize;
            }
            catch
            {
                MessageBox.Show("자료의 추출 범위는 10 이상 입력하셔야 합니다.\n 보통의 경우는 15를 입력하시면 됩니다.", "알림");
                this._pageSize = 10;
                this.PageSize = this._pageSize;
            }

            // The first row of a page is zero-based, so page 1 starts at row 0 and page 3 with
            // PageSize 10 starts at row 20.
            int rowIndex = this.PageSize * (page - 1);
            // Get the rows of the requested page
            var data = this.DataSource.AsEnumerable()
                       .Where((s, k) => k >= rowIndex && k < rowIndex + this.PageSize);

            // Copy the column structure
            foreach (DataColumn dc in this.DataSource.Columns)
                dataTbl.Columns.Add(dc.ColumnName);

            // ImportRow copies each row into the page table, so the grid is bound to a copy and
            // edits must be written back to DataSource by row index.
            foreach (DataRow row in data)
                dataTbl.ImportRow(row);

            this.txtCurrentPage_고정.Text = string.Format("{0}", page);
            // The count is rounded up to whole pages. For 30 rows at 10 per page this gives 3,
            // and 0 rows still count as page 1.
            this._totalPage = (this.DataSource.Rows.Count - 1) / this.PageSize + 1;
            this.grdView_고정_ToolStripStatusLabelTotalPageRa.Text = string.Format("/{0}", this._totalPage);

            return dataTbl;
        }

        /// <summary>
        /// First page's event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void grdView_고정_ToolStripStatusFirst_Click(object sender, EventArgs e)
        {
            // Returning to page 1 is skipped when already there, to avoid rebinding the same rows.
            if (this._index != 1)
            {
                this._index = 1;
                DataTable dt = GetDataTable(this._index);
                BindDataGridView(dt);
            }
        }

        /// <summary>
        /// External Call
        /// </summary>
        public void Refresh()
        {
            DataTable dt = GetDataTable(this._index);
            BindDataGridView(dt);
        }

        /// <summary>
        /// Previous page's event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void grdView_고정_ToolStripStatusPrevious_Click(object sender, EventArgs e)
        {
            // Below page 1 nothing is rebuilt and the index is held at 1.
            if (this._index <= 1)
            {
                this._index = 1;
                return;
            }
            this._index -= 1;
            DataTable dt = GetDataTable(this._index);
            BindDataGridView(dt);
        }

        /// <summary>
        /// Next page's event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void grdView_고정_ToolStripStatusNext_Click(object sender, EventArgs e)
        {

            // This must use the same formula as GetDataTable and the Last button, or Next and Last
            // would disagree about where paging stops.
            int totalPage = (this.DataSource.Rows.Count - 1) / this.PageSize + 1;
            if (this._index >= totalPage)
            {
                this._index = totalPage;
                return;
            }
            this._index = this._index + 1;
            DataTable dt = GetDataTable(this._index);
            BindDataGridView(dt);
        }

        /// <summary>
        /// Last page's event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void grdView_고정_ToolStripStatusLast_Click(object sender, EventArgs e)
        {
            int ind = this._index;

            // The Last page is worked out directly rather than read from _totalPage, so it is
            // right even before GetDataTable has run for the current data.
            this._index = (this.DataSource.Rows.Count - 1) / this.PageSize + 1;

            if (ind != this._index)
            {
                DataTable dt = GetDataTable(this._index);
                BindDataGridView(dt);
            }
        }


        #region 셀, 행, 열 입력
        void grdView_고정_ToolStripStatus_btnOK_Click(object sender, EventArgs e)
        {
            if (this.DataSource != null)
            {
                // Refresh rebuilds the current page from DataSource, dropping any row order or
                // values left only in the grid.
                this.Refresh();
            }
        }

        void txtIndex_고정_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Enter) || (e.KeyCode == Keys.Return))
            {
                // TryParse writes 0 into _index on failure, so the fallback sets page 1 again.
                if (!int.TryParse(this.txtCurrentPage_고정.Text, out this._index))
                    this._index = 1;

                if (this._index < 1)
                    this._index = 1;

                // _totalPage is only set by GetDataTable, so this limit holds only after a page
                // has been built.
                if (this._index > _totalPage)
                    this._index = _totalPage;

                if (this.DataSource != null)
                {
                    this.Refresh();
                }
            }
        }
        #endregion
        #endregion

        #region Edit Cell
        //셀 값 수정 시 원본에 반영하기
        private void grdView_EditingControlShowing(object sender, DataGridViewCellEventArgs e)
        {
            // Array Reseze..
            EVRALIX.ArrayResize.Resize2D(ref Values, grdView.Rows.Count, grdView.Columns.Count);

            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                // Values holds the page being shown, so the edited cell's page-relative grid row
                // is used directly as its row in Values.
                int rowIndex = e.RowIndex;
                int colIndex = e.ColumnIndex;
                double.TryParse(grdView[e.ColumnIndex, e.RowIndex].Value.ToString(), out Values[rowIndex, colIndex]);
            }
        }

        private void grdView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // This handler is wired to CellEndEdit, so it runs once an edit is committed. The page
            // offset turns the grid row into a source row, e.g. page 2 with PageSize 15 and grid
            // row 0 gives row 15.
            int rowIndex = (this._index - 1) * this.PageSize + e.RowIndex;
            int colIndex = e.ColumnIndex;
            DataGridViewCell cell = grdView[e.ColumnIndex, e.RowIndex];
            // A null cell value is skipped, so clearing a cell leaves the old value in the source
            // table.
            if (cell.Value != null)
                this.DataSource.Rows[rowIndex][colIndex] = cell.Value.ToString();

        }
        #endregion

        #region 키보드 조작
        private void grdView_CurrentCellChanged(object sender, EventArgs e)
        {
        }

        private void grdView_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// 편집모드(true)일때 숫자로 수정하도록 하기
        /// </summary>
        private void grdView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;

            double dbl = 0.0;
            Control editControl = grdView.EditingControl;
            // Checked only while an editing control exists, so values set by code are not
            // validated. The cancel keeps focus in the cell until a number is typed.
            if (editControl != null && !double.TryParse(e.FormattedValue.ToString(), out dbl))
            {
                e.Cancel = true;
                this._errorProvider.SetError(editControl, "숫자만 입력가능합니다.");
                this._errorProvider.SetIconAlignment(editControl, ErrorIconAlignment.MiddleLeft);
                // The negative padding places the error icon inside the edit box's left edge.
                this._errorProvider.SetIconPadding(editControl, -20);
            }
            else if (editControl != null)
            {
                this._errorProvider.SetError(editControl, string.Empty);
            }
        }
        #endregion
    }
}

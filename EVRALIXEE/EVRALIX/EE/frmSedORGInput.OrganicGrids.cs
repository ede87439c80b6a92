/*
 * Builds and refreshes two parameter grids on the form. The first shows the first cohesiveCount
 * entries of sedimentClasses, and the second shows the noncohesiveCount entries stored after them.
 * Each grid binds a DataTable that has a read-only name column and one string column per class.
 * The refresh methods later rewrite a few cells from sedimentModule.SSG and each class's SEDDIA.
 * Pressing F2 on a selected cell shows help text for its row; any other key goes to
 * EVRALIX.DataGrid.dgvData_KeyDown. pageSedOrgOption_EnterPage sets option controls from the first
 * organic class and then rebuilds the second grid, whose 14 rows ValidateUIToModel checks cell by
 * cell.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace EVRALIX.EE
{
	public partial class frmSedORGInput : Form
	{
		/// <summary>
		/// Инициализация грида Уравнения распада органических веществ
		/// </summary>
		private void InitGridSedOrg()
		{
			// Grid for the first cohesiveCount entries of sedimentClasses: column 0 holds the parameter
			// names and column k (k >= 1) holds class k-1. The row order here must match the row
			// indexes used by DoDgSedClassKeyDown, RefreshDgSedClass and the cell-selection
			// handler.
			System.Data.DataTable dtGrid = new DataTable("ds");

			// добавляем заголовок таблицы
			dtGrid.Columns.Add("ds");
			// добавляем столбцы в таблицу
			for (int i = 0; i < cohesiveCount; i++)
			{
				// Headers are padded with spaces, so class 1 shows as "  1  ". With cohesiveCount =
				// 0 the table has only the name column.
				dtGrid.Columns.Add(String.Format("  {0}  ", i + 1));
			}

			// Each pass creates a row with the table's current schema and appends it, one row per
			// parameter. Cells stay DBNull until they are filled below.
			DataRow row = null;
			// добавляем строки в таблицу
			for (int i = 0; i < 15; i++)
			{
				row = dtGrid.NewRow();
				dtGrid.Rows.Add(row);
			}

			//add names
			dtGrid.Rows[0][0] = "Oxidation rate of organic material <i>i</i> by HS in the sediment layer";
			dtGrid.Rows[1][0] = "Oxidation rate for organic vertical flux into layer one by HS";
			dtGrid.Rows[2][0] = "Sediment concentration manually read from WASP";
			dtGrid.Rows[3][0] = "Class partition ( 1-->Po4, 2-->Nh4, 3-->Sorbed )";
			dtGrid.Rows[4][0] = "Class partition fraction in the water columen";
			dtGrid.Rows[5][0] = "Critical shear stress for deposition";
			dtGrid.Rows[6][0] = "Class <i> Critical shear stress for resuspasion";
			dtGrid.Rows[7][0] = "Conversion rate of sediment-->Class";
			dtGrid.Rows[8][0] = "Exponent of the sediment flux term ";
			dtGrid.Rows[9][0] = "Transport option for solids class in water column";
			dtGrid.Rows[10][0] = "Coefficient used in calculation of partitioning between water";
			dtGrid.Rows[11][0] = "Sediment/water mass transfer velocity";
			dtGrid.Rows[12][0] = "Sediment scour and deposition mechanics";
			dtGrid.Rows[13][0] = "Selection of the water depth zone";
			dtGrid.Rows[14][0] = "Diameter of the sorbing media";

			// заполняем грид
			for (int j = 0; j < cohesiveCount; j++)
			{
				// Values are stored as strings from ToString, which uses the current culture, so
				// 0.5 can show as "0,5" under a comma-decimal culture.
				dtGrid.Rows[0][j + 1] = sedimentClasses[j].SEDO.ToString();
				dtGrid.Rows[1][j + 1] = sedimentClasses[j].SEDBO.ToString();
				dtGrid.Rows[2][j + 1] = sedimentClasses[j].SSG.ToString();
				dtGrid.Rows[3][j + 1] = sedimentClasses[j].SDEN.ToString();
				dtGrid.Rows[4][j + 1] = sedimentClasses[j].WSEDO.ToString();
				dtGrid.Rows[5][j + 1] = sedimentClasses[j].TAUD.ToString();
				dtGrid.Rows[6][j + 1] = sedimentClasses[j].TAUR.ToString();
				dtGrid.Rows[7][j + 1] = sedimentClasses[j].WRSPO.ToString();
				dtGrid.Rows[8][j + 1] = sedimentClasses[j].TEXP.ToString();
				dtGrid.Rows[9][j + 1] = sedimentClasses[j].IWRSP.ToString();
				dtGrid.Rows[10][j + 1] = sedimentClasses[j].VDRRSPO.ToString();
				dtGrid.Rows[11][j + 1] = sedimentClasses[j].COSEDHID.ToString();
				dtGrid.Rows[12][j + 1] = sedimentClasses[j].ISEDSCOR.ToString();
				dtGrid.Rows[13][j + 1] = sedimentClasses[j].ISPROBDEP.ToString();
				dtGrid.Rows[14][j + 1] = sedimentClasses[j].SEDDIA.ToString();
			}


			// The selection mode is set before binding, so the bound columns are created under
			// this mode.
			gridCohesive.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
			// Binding creates the grid columns from the table columns, so Columns[k] exists only
			// after this line. The width loop below must run afterwards.
			gridCohesive.DataSource = dtGrid;




			// задаем ширину столбцов
			int colWidth = 90;
			for (int i = 0; i < cohesiveCount; i++)
			{
				// The offset i + 1 skips the name column and applies width and right alignment
				// only to value columns.
				gridCohesive.Columns[i + 1].Width = colWidth;
				gridCohesive.Columns[i + 1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight ;
			}
			// Makes the parameter labels non-editable. Value columns stay editable.
			gridCohesive.Columns[0].ReadOnly = true;
			gridCohesive.Columns[0].Width = 300;

			// блокируем выделение первого столбца
			List<DataGridViewColumn> firstColumn = gridCohesive.Columns.Cast<DataGridViewColumn>().ToList();
			// The lambda sets Selected to false on column 0 and true on every other column.
			firstColumn.ForEach(column => column.Selected = column.Index != 0);
		}

		/// <summary>
		/// F2: информация о выбранном параметре (интервал значений)
		/// </summary>
		void dgSedClass_KeyDown(object sender, KeyEventArgs e)
		{
			// F2 is handled here only when a cell is selected, because DoDgSedClassKeyDown reads
			// SelectedCells[0]. Pressing F2 with nothing selected falls through to the shared
			// handler.
			if (e.KeyCode == Keys.F2 && gridCohesive.SelectedCells.Count > 0)
			{
				DoDgSedClassKeyDown();
			}
			else
			{
				// Every key other than a handled F2 goes to the shared grid handler, with null as
				// its last argument.
				EVRALIX.DataGrid.dgvData_KeyDown(sender, e, gridCohesive, null);
			}
		}

		/// <summary>
		/// F2: информация о выбранном параметре (интервал значений)
		/// </summary>
		private void DoDgSedClassKeyDown()
		{
			string strMsg = "";


			// Only the row of the first selected cell decides the text. Rows 5–9, 11 and 13 have
			// help; any other row leaves strMsg empty.
			switch (gridCohesive.SelectedCells[0].RowIndex)
			{

				case 5:

					strMsg += "Critical shear stress for deposition" + "\n\n";
					strMsg += "Use Input Option ISTRAN=3 for Partheniades-Krone";
					strMsg += "\n";
					strMsg += "deposition , TAU(D) not used with Option ISTRAN=1";
					strMsg += "\n";

					strMsg += "for sand and ISTRAN=1";
					strMsg += "\n";
					strMsg += "use a very large value";
					strMsg += "\n";
					strMsg += "(999.) N/m^2";
					strMsg += "\n";

					strMsg += "Values are positive and should be specified, no default";
					strMsg += "\n";
					break;

				case 6:

					strMsg += "Critical shear stress for resuspension" + "\n\n";
					strMsg += "Values are positive and are specified by the parameter TAURCSED, 1.E21 in this file\n";

					break;

				case 7:

					strMsg += "Conversion rate of sediment mass into Class" + "\n\n";
					strMsg += "Values are non-negative, field is used only in the event of erosion";
					strMsg += "\n";
					break;

				case 8:

					strMsg += "Exponent of the sediment flux term" + "\n\n";
					strMsg += "Value is read but not used in current code version\n";

					break;

				case 9:

					strMsg += "Transport option for solids class in water column" + "\n\n";
					strMsg += "ISWASPTOX = 0, for FIRST WASP5/6 compartment";
					strMsg += "\n";

					strMsg += "ISWASPTOX = 1, for SECOND WASP5/6 compartment";
					strMsg += "\n";

					strMsg += "IWRSP(NW) = 2, WASP6 all bottom segments";
					strMsg += "\n";
					strMsg += "WASP6 Class=5 SEDx, x=AAcpfaomHY4, x(5-9)= SAND";
					strMsg += "\n";
					strMsg += "Unstable like cohesive";
					strMsg += "\n";
					strMsg += "IWRSP(NW) =1, WASP6 bottom segments except those with NSEDFLUME(NW)=1";
					strMsg += "\n";
					strMsg += "WASP Class=5 SEDx, x=AAcpfaomHY4, x(5-9)=CO.SAND Stable";
					strMsg += "\n";
					strMsg += "IWRSP(NW) = 3, WASP5/6 all bottom segments";
					strMsg += "\n";
					strMsg += "ISTRAN(x)=1=> Segments use WASP5/6 information only if";
					strMsg += "\n";
					strMsg += "NSEDFLUME(2-SEDMX)=-3=> All bottom segments";
					strMsg += "\n";


					break;

				case 11:

					strMsg += "Sediment/water mass transfer velocity over dispersion transfer" + "\n\n";
					strMsg += "Value is read but not used in current code version";
					strMsg += "\n";

					break;

				case 13:

					strMsg += "Selection of the water depth zone for erosion and" + "\n\n";
					strMsg += "deposition according to Krone's or Partheniades eq." + "\n\n";
					strMsg += "ISPROBDEP = 0, selects the surface layer as zone for deposition.";
					strMsg += "\n";
					strMsg += "The eroded sediment from the bottom layer goes to the suspended";
					strMsg += "\n";
					strMsg += "state for any the water column (WC) layer, if";
					strMsg += "\n";
					strMsg += "ISTRAN(N from 8.....) = 1,2,3";
					strMsg += "\n";
					strMsg += "ISPROBDEP = 1, selects the current WC layer as zone for deposition";
					strMsg += "\n";
					strMsg += "The eroded sediment from the actual bottom layer goes to";
					strMsg += "\n";
					strMsg += "the WC current layer, if ISTRAN(N from 8.....) = 1,2,3";
					strMsg += "\n";
					strMsg += "ISPROBDEP = 2, selects the nearest layer in depth of the WC as";
					strMsg += "\n";
					strMsg += "zone for deposition. The eroded sediment from the actual";
					strMsg += "\n";
					strMsg += "bottom layer goes to the WC nearest layer in depth, if ISTRAN(N from 8.....) = 1,2,3";
					strMsg += "\n";


					break;


			}

			// An empty message skips the box, so rows without help give no visible response to F2.
			if (strMsg != "") MessageBox.Show(strMsg);

		}


		/// <summary>
		/// Обновление грида
		/// </summary>
		private void RefreshDgSedClass()
		{
			// With zero cohesive classes the grid is left unchanged.
			if (cohesiveCount > 0)
			{
				int nc = 0;
				// Limits the loop to both the grid's value columns and cohesiveCount. For example,
				// a grid with 4 columns (3 value columns) and cohesiveCount 5 gives ncMax = 3, so
				// no missing column is indexed.
				int ncMax = Math.Min(gridCohesive.Columns.Count - 1, cohesiveCount);
				while (nc < ncMax)
				{
					EFDC.SedimentClass cls = sedimentClasses[nc];
					// Row 2 is filled from sedimentModule.SSG, while InitGridSedOrg filled it from
					// the class's own SSG. The value is rounded to a whole number, so 2650.4 shows
					// as "2650".
					gridCohesive.Rows[2].Cells[nc + 1].Value = sedimentModule.SSG[nc].ToString("0");
					// Row 3 shows 1e6 divided by SSG with two decimals. SSG 2650 gives 377.358…,
					// shown as "377.36". SSG 0 gives a double infinity, not an exception.
					gridCohesive.Rows[3].Cells[nc + 1].Value = (1.0 / sedimentModule.SSG[nc]*1E6).ToString("0.00");
					gridCohesive.Rows[14].Cells[nc + 1].Value = cls.SEDDIA.ToString();
					nc++;
				}
			}
		}

		/// <summary>
		/// Для грида - невозможность выделения первого столбца
		/// </summary>
		void dgSedClass_SelectionChanged(object sender, DataGridViewCellStateChangedEventArgs e)
		{
			// Ignores a null cell and state changes other than Selected, such as ReadOnly changes.
			if (e.Cell == null || e.StateChanged != DataGridViewElementStates.Selected) return;
			// Cancels any selection of a name-column cell, so only value cells can be selected.
			if (e.Cell.ColumnIndex == 0)
				e.Cell.Selected = false;
		}


		private bool ValidateUIToModel()
		{
			// This index is passed unchanged to both validators. The trailing note marks it as
			// zero-based.
			int wi = 2; // base 0

			// Checks the text box against the full float range. A failure ends validation at once,
			// so the grid is not checked.
			if (!EVRALIX.DataValid.NumericTextValid(errorProvider, txtISNDVW, "Used only with NS > 1, ISNDVW is Options for", p5Upo6odP3N, wi, float.MinValue, float.MaxValue)) return false;

			// Walks rows 0–13 and value columns 1..noncohesiveCount of gridNoncohesive. The first
			// invalid cell returns false, and later cells are not checked.
			for (int r = 0; r < 14; r++)
			{
				for (int c = 0; c < noncohesiveCount; c++)
				{
					if (!EVRALIX.DataValid.CellValid(gridNoncohesive.Rows[r].Cells[c + 1], "Type of sorbing media", p5Upo6odP3N, wi, float.MinValue, float.MaxValue)) return false;
				}
			}
			return true;
		}






		private void pageSedOrgOption_EnterPage()
		{
			// With no organic classes the option controls are left as they are, but the grid is
			// still rebuilt below.
			if (noncohesiveCount > 0)
			{
				// заполняем грид
				trspF2FXeoH.Checked = model.ISTOPT[7] > 0;
				// Shows the value from sedOrig, not from a class object.
				txtISNDVW.Text = sedOrig.ISNDVW.ToString();

				// The organic classes start at index cohesiveCount in sedimentClasses, after the
				// sediment classes, so this reads the first of them.
				var cls = sedimentClasses[cohesiveCount];
				// ISNDEQ values outside 0–5 are reset to 3 on the class object itself, so the
				// change persists. For example, -1 becomes 3, 7 becomes 3, and 4 stays 4.
				if (cls.ISNDEQ < 0) cls.ISNDEQ = 3;
				else if (cls.ISNDEQ > 5) cls.ISNDEQ = 3;
				// Checks the RadioButton whose non-null Tag, parsed by EVRALIX.Utilities.ParseInt,
				// equals ISNDEQ. If no Tag matches, no button's state is changed.
				foreach (Control ctrl in grpNoncohesiveMethod.Controls)
					if (ctrl is RadioButton && ((RadioButton)ctrl).Tag != null && cls.ISNDEQ == EVRALIX.Utilities.ParseInt(((RadioButton)ctrl).Tag.ToString(), 0, ""))
					{
						((RadioButton)ctrl).Checked = true;
						// Stops at the first matching button.
						break;
					}
			}

			// Runs on every page entry and rebuilds the table from sedimentClasses, replacing the
			// previously bound table.
			InitGridSedOrgClass();
		}

		private void InitGridSedOrgClass()
		{
			// This grid has the same layout as InitGridSedOrg, but it has 14 rows and one column
			// per organic class (noncohesiveCount of them). ValidateUIToModel relies on this row count.
			System.Data.DataTable dtGrid = new DataTable("ds1");

			// добавляем заголовок таблицы
			dtGrid.Columns.Add("ds");
			// добавляем столбцы в таблицу

			for (int i = 0; i < noncohesiveCount; i++)
			{
				// Headers are padded the same way as in the first grid, so class 1 shows as "  1
				// ".
				dtGrid.Columns.Add(string.Format("  {0}  ", i + 1));
			}

			DataRow row = null;
			// добавляем строки в таблицу
			for (int i = 0; i < 14; i++)
			{
				// Fourteen rows, which is the row count assumed by ValidateUIToModel and by the F2
				// cases up to 13.
				row = dtGrid.NewRow();
				dtGrid.Rows.Add(row);
			}

			//add name
			dtGrid.Rows[0][0] = "Class diameters";
			dtGrid.Rows[1][0] = "Class particulat deposition velocity";
			dtGrid.Rows[2][0] = "Class density";
			dtGrid.Rows[3][0] = "Specific Gravity";
			dtGrid.Rows[4][0] = "Class critical shear stress for resuspension";
			dtGrid.Rows[5][0] = "Class shear velocity at incipient motion";
			dtGrid.Rows[6][0] = "Class erosion rate";
			dtGrid.Rows[7][0] = "Class settling rate";
			dtGrid.Rows[8][0] = "Class long time constant";
			dtGrid.Rows[9][0] = "Class longi time constant";
			dtGrid.Rows[10][0] = "Class rouse number";
			dtGrid.Rows[11][0] = "Class mass 1/m";
			dtGrid.Rows[12][0] = "Class mass (WC)";
			dtGrid.Rows[13][0] = "Used only with NSNDM=1 or 2, RSNDM(NC) is Mass of sorbing";

			// заполняем грид
			for (int j = 0; j < noncohesiveCount; j++)
			{
				// Organic class j is stored after the sediment classes, at index cohesiveCount + j.
				EFDC.SedimentClass cls = sedimentClasses[cohesiveCount + j];
				// заполняем грид
				dtGrid.Rows[0][j + 1] = cls.SEDDIA.ToString();
				// This row order differs from the first grid. RefreshDgSedOrigClass writes rows 0,
				// 2 and 3 by index, so its indexes must follow this order.
				dtGrid.Rows[1][j + 1] = cls.WSEDO.ToString();
				dtGrid.Rows[2][j + 1] = cls.SSG.ToString();
				dtGrid.Rows[3][j + 1] = cls.SDEN.ToString();
				dtGrid.Rows[4][j + 1] = cls.TAUR.ToString();
				dtGrid.Rows[5][j + 1] = cls.TCSHIELDS.ToString();
				dtGrid.Rows[6][j + 1] = cls.SEDO.ToString();
				dtGrid.Rows[7][j + 1] = cls.SEDBO.ToString();
				dtGrid.Rows[8][j + 1] = cls.ISLTAUC.ToString();
				dtGrid.Rows[9][j + 1] = cls.IBLTAUC.ToString();
				dtGrid.Rows[10][j + 1] = cls.IROUSE.ToString();
				dtGrid.Rows[11][j + 1] = cls.ISNDM1.ToString();
				dtGrid.Rows[12][j + 1] = cls.ISNDM2.ToString();
				dtGrid.Rows[13][j + 1] = cls.RSNDM.ToString();
			}

			// Binding creates the columns used by the width loop that follows.
			gridNoncohesive.DataSource = dtGrid;

			// задаем ширину столбцов
			int colWidth = 90;
			for (int i = 0; i < noncohesiveCount; i++)
			{
				gridNoncohesive.Columns[i + 1].Width = colWidth;
				gridNoncohesive.Columns[i + 1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight ;
			}
			gridNoncohesive.Columns[0].ReadOnly = true;
			// The name column is 340 pixels wide here, against 300 in the first grid.
			gridNoncohesive.Columns[0].Width = 340;

			// блокируем выделение первого столбца
			List<DataGridViewColumn> firstColumn = gridNoncohesive.Columns.Cast<DataGridViewColumn>().ToList();
			firstColumn.ForEach(column => column.Selected = column.Index != 0);
		}

		/// <summary>
		/// F2: информация о выбранном параметре
		/// </summary>
		void dgSedOrigClass_KeyDown(object sender, KeyEventArgs e)
		{
			// The same guard as the first grid: F2 needs a selected cell because SelectedCells[0]
			// is read.
			if (e.KeyCode == Keys.F2 && gridNoncohesive.SelectedCells.Count > 0)
			{
				DoDgSedOrigClassKeyDown();
			}
			else
			{
				EVRALIX.DataGrid.dgvData_KeyDown(sender, e, gridNoncohesive, null);
			}
		}

		/// <summary>
		/// F2: информация о выбранном параметре
		/// </summary>
		private void DoDgSedOrigClassKeyDown()
		{
			string strMsg = "";


			// Rows 6–13 have help text. Rows 0–5 leave the message empty.
			switch (gridNoncohesive.SelectedCells[0].RowIndex)
			{

				case 6:

					strMsg += "Class erosion rate" + "\n\n";
					strMsg += "Use Input Option ISTOPT(x)=3 for surface aerosion rate formulation";
					strMsg += "\n";
					strMsg += "for suspension particles";
					strMsg += "\n";

					strMsg += "It is used only for suspension transport mechanics,";
					strMsg += "\n";
					strMsg += "ISTRAN(x)=2 or 3";
					strMsg += "\n";

					strMsg += "Values are positive and should be specified, no default";
					strMsg += "\n";
					break;

				case 7:

					strMsg += "Class partening velocity" + "\n\n";
					strMsg += "Values are positive and should be specified, no default";
					strMsg += "\n";
					strMsg += "Negative for lifting velocity.";
					strMsg += "\n";
					break;

				case 8:

					strMsg += "Class long time constant background exchange" + "\n\n";
					strMsg += "(or exchange coefficient) with ISLTAUC=1.";
					strMsg += "\n";
					strMsg += "Not used in current EFDC code version";
					strMsg += "\n";

					break;

				case 9:

					strMsg += "Class log time constant background exchange" + "\n\n";
					strMsg += "(or exchange coefficient) with ISLTAUC=1.";
					strMsg += "\n";
					strMsg += "Not used in current EFDC code version";
					strMsg += "\n";

					break;

				case 10:

					strMsg += "Class rouse number" + "\n\n";
					strMsg += "Values are positive and IROUSE=0 for a constant";
					strMsg += "\n";
					strMsg += "value and 1 for a computed value. No default!";
					strMsg += "\n";
					strMsg += "Exponent of the sediment flux term";
					strMsg += "\n";

					break;
				case 11:

					strMsg += "Class mass 1 (Bed)" + "\n\n";
					strMsg += "ISWASPTOX = 0, for FIRST WASP5/6 compartment";
					strMsg += "\n";

					break;

				case 12:

					strMsg += "Class mass (WC)" + "\n\n";

					break;

				case 13:

					strMsg += "Mass of sorbing media" + "\n\n";
					strMsg += "Prescribed mass of sorbing media; no default, used only if NSNDM > 0";
					strMsg += "\n";
					strMsg += "NSNDM=1, prescribed mass used for all layers";
					strMsg += "\n";
					strMsg += "NSNDM=2, multiplied by the layer surface area and used in all layers";
					strMsg += "\n";
					strMsg += "WASP6 Class=5 SEDx, x=AAcpfaomHY4, x(5-9)= SAND";
					strMsg += "\n";
					strMsg += "Unstable like cohesive";
					strMsg += "\n";
					strMsg += "IWRSP(NW) =1, WASP6 bottom segments except those with NSEDFLUME(NW)=1";
					strMsg += "\n";
					strMsg += "WASP Class=5 SEDx, x=AAcpfaomHY4, x(5-9)=CO.SAND Stable";
					strMsg += "\n";
					strMsg += "IWRSP(NW) = 3, WASP5/6 all bottom segments";
					strMsg += "\n";
					strMsg += "ISTRAN(x)=1=> Segments use WASP5/6 information only if";
					strMsg += "\n";
					strMsg += "NSEDFLUME(2-SEDMX)=-3=> All bottom segments";
					strMsg += "\n";


					break;


			}

			// Rows without help show nothing.
			if (strMsg != "") MessageBox.Show(strMsg);

		}



		/// <summary>
		/// Обновление грида
		/// </summary>
		private void RefreshDgSedOrigClass()
		{
			// With zero organic classes the grid is left unchanged.
			if (noncohesiveCount > 0)
			{
				int nc = 0;
				// Bounded the same way as the first grid. Column nc + 1 maps to class index
				// cohesiveCount + nc.
				int ncMax = Math.Min(gridNoncohesive.Columns.Count - 1, noncohesiveCount);
				while (nc < ncMax)
				{
					EFDC.SedimentClass cls = sedimentClasses[cohesiveCount + nc];

					// заполняем грид
					gridNoncohesive.Rows[3].Cells[nc + 1].Value = (1.0 / (sedimentModule.SSG[cohesiveCount + nc]*1e6)).ToString();
					// The value comes from sedimentModule.SSG at the offset index cohesiveCount + nc,
					// rounded to a whole number.
					gridNoncohesive.Rows[2].Cells[nc + 1].Value = sedimentModule.SSG[cohesiveCount + nc].ToString("0");
					// Row 0 is refreshed from the class object rather than from sedimentModule.
					gridNoncohesive.Rows[0].Cells[nc + 1].Value = cls.SEDDIA.ToString();
					nc++;
				}
			}
		}
	}
}

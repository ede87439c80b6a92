namespace EVRALIX.EE
{
    using EVRALIX.EFDC;
    using System;
    using System.Data;
    using System.Windows.Forms;

    /// <summary>
    /// The original sediment model dialog: the Show/Store methods and handlers that the main piece
    /// (frmSedORGInput.cs) and its designer (frmSedORGInput.Designer.cs) call. Pieces .SedimentOptions, .OrganicGrids, .Bedload,
    /// .DiagenesisAndCores and .SedimentModelForm hold an older
    /// version of this dialog under other control names and stay out of the build.
    /// </summary>
    public partial class frmSedORGInput : Form
    {
        // The cohesive grid's rows (one column a class, cohesive classes first in the list).
        private static readonly string[] CohesiveRows = { "SEDO", "SEDBO", "SSG", "SDEN", "WSEDO", "TAUD", "TAUR", "WRSPO", "TEXP", "IWRSP", "VDRRSPO", "COSEDHID", "ISEDSCOR", "ISPROBDEP", "SEDDIA" };
        // The noncohesive grid's rows (classes NSED and on).
        private static readonly string[] NoncohesiveRows = { "SEDDIA", "WSEDO", "SSG", "SDEN", "TAUR", "TCSHIELDS", "SEDO", "SEDBO", "ISLTAUC", "IBLTAUC", "IROUSE", "ISNDM1", "ISNDM2", "RSNDM" };

        private RadioButton[] BedStressButtons => new[] { this.radioButton6, this.radioButton5, this.radioButton4, this.radioButton3, this.radioButton2, this.radioButton1 };

        private RadioButton[] NoncohesiveMethodButtons => new[] { this.rdoNoncohesiveMethod0, this.rdoNoncohesiveMethod1, this.rdoNoncohesiveMethod2, this.rdoNoncohesiveMethod3, this.rdoNoncohesiveMethod4, this.rdoNoncohesiveMethod5 };

        private static object GetValue(SedimentClass sediment, string name)
        {
            return typeof(SedimentClass).GetField(name).GetValue(sediment);
        }

        private static void SetValue(SedimentClass sediment, string name, object cell)
        {
            var field = typeof(SedimentClass).GetField(name);
            string text = (cell == null) ? "" : cell.ToString();
            if (field.FieldType == typeof(int))
            {
                int.TryParse(text, out int value);
                field.SetValue(sediment, value);
            }
            else
            {
                double.TryParse(text, out double value);
                field.SetValue(sediment, value);
            }
        }

        private void ShowClassGrid(DataGridView grid, string[] rows, int first, int count)
        {
            DataTable table = new DataTable("");
            table.Columns.Add("");
            for (int i = 0; i < count; i++)
            {
                table.Columns.Add(string.Format("  {0}  ", i + 1));
            }

            foreach (string name in rows)
            {
                DataRow row = table.NewRow();
                row[0] = name;
                for (int i = 0; i < count; i++)
                {
                    row[i + 1] = GetValue(this.sedimentClasses[first + i], name).ToString();
                }

                table.Rows.Add(row);
            }

            grid.DataSource = table;
            grid.Columns[0].ReadOnly = true;
        }

        private void StoreClassGrid(DataGridView grid, string[] rows, int first, int count)
        {
            int columns = Math.Min(grid.Columns.Count - 1, count);
            for (int r = 0; r < Math.Min(rows.Length, grid.Rows.Count); r++)
            {
                for (int i = 0; i < columns; i++)
                {
                    SetValue(this.sedimentClasses[first + i], rows[r], grid.Rows[r].Cells[i + 1].Value);
                }
            }
        }

        private void ShowGeneralSettings()
        {
            RadioButton[] stress = this.BedStressButtons;
            if (this.sedOrig.ISBEDSTR >= 0 && this.sedOrig.ISBEDSTR < stress.Length)
            {
                stress[this.sedOrig.ISBEDSTR].Checked = true;
            }

            this.checkBox1.Checked = this.sedOrig.ISBSDFUF != 0;
            this.textBox2.Text = this.sedOrig.COEFTSBL.ToString();
            this.textBox1.Text = this.sedOrig.VISMUDST.ToString();
            if (this.sedOrig.ISBSDIAM >= 0 && this.sedOrig.ISBSDIAM < this.comboBox1.Items.Count)
            {
                this.comboBox1.SelectedIndex = this.sedOrig.ISBSDIAM;
            }

            this.checkBox2.Checked = this.sedOrig.ISDTXBUG > 0;
            this.textBox3.Text = this.sedimentBed.SEDSTEP.ToString();
            this.textBox14.Text = this.sedimentBed.SEDSTART.ToString();
            // ISBKERO is a combo index: a value outside its list becomes 0.
            if (this.sedOrig.ISBKERO < 0 || this.sedOrig.ISBKERO >= this.comboBox2.Items.Count)
            {
                this.sedOrig.ISBKERO = 0;
            }

            this.comboBox2.SelectedIndex = this.sedOrig.ISBKERO;
            this.textBox5.Text = this.sedOrig.RSKSDD50.ToString();
            this.textBox4.Text = this.sedOrig.IGRAINSND.ToString();
            this.chkCohesive.Checked = this.model.ISTRAN[6] > 0;
            this.chkNoncohesive.Checked = this.model.ISTRAN[7] > 0;
            this.chkBedload.Checked = (this.noncohesiveCount > 0) && (this.sedimentClasses[this.cohesiveCount].IBEDLD > 0);
        }

        /// <summary>The general tab's bed stress, bank erosion and step settings.</summary>
        private void ApplyStressSettings()
        {
            RadioButton[] stress = this.BedStressButtons;
            this.sedOrig.ISBEDSTR = Math.Max(0, Array.FindIndex(stress, b => b.Checked));
            // An existing nonzero ISBSDFUF is kept while the box stays checked.
            if (!this.checkBox1.Checked)
            {
                this.sedOrig.ISBSDFUF = 0;
            }
            else if (this.sedOrig.ISBSDFUF == 0)
            {
                this.sedOrig.ISBSDFUF = 1;
            }

            double.TryParse(this.textBox2.Text, out this.sedOrig.COEFTSBL);
            double.TryParse(this.textBox1.Text, out this.sedOrig.VISMUDST);
            this.sedOrig.ISBSDIAM = Math.Max(0, this.comboBox1.SelectedIndex);
            this.sedOrig.ISDTXBUG = this.checkBox2.Checked ? 1 : 0;
            double.TryParse(this.textBox3.Text, out this.sedimentBed.SEDSTEP);
            double.TryParse(this.textBox14.Text, out this.sedimentBed.SEDSTART);
            // The sediment step counted in hydrodynamic steps (TREF/NTSPTC each).
            double tref = (this.model.Timing.TREF > 0.0) ? this.model.Timing.TREF : 1.0;
            this.sedimentBed.ISEDDT = (int) (this.sedimentBed.SEDSTEP / (tref / this.model.Timing.NTSPTC));
            this.sedOrig.ISBKERO = Math.Max(0, this.comboBox2.SelectedIndex);
            double.TryParse(this.textBox5.Text, out this.sedOrig.RSKSDD50);
            int.TryParse(this.textBox4.Text, out this.sedOrig.IGRAINSND);
        }

        private void ShowCohesiveSettings()
        {
            this.ShowClassGrid(this.gridCohesive, CohesiveRows, 0, this.cohesiveCount);
            this.chkCohesiveBedResuspension.Checked = (this.cohesiveCount > 0) && (this.sedimentClasses[0].IWRSPB > 0);
            this.chkCohesiveArmoring.Checked = this.sedOrig.ISEDAL != 0;
            this.txtCohesiveDiagnostics.Text = this.sedOrig.ISEDVW.ToString();
            this.txtSedMdMin.Text = this.sedOrig.SEDMDMN.ToString();
            this.txtSedMdMax.Text = this.sedOrig.SEDMDMX.ToString();
            this.checkBox3.Checked = this.sedOrig.ISMUD > 0;
            this.checkBox4.Checked = this.model.ISTOPT[6] > 0;
        }

        private void StoreCohesiveGrid()
        {
            this.StoreClassGrid(this.gridCohesive, CohesiveRows, 0, this.cohesiveCount);
            this.sedOrig.ISMUD = this.checkBox3.Checked ? 1 : 0;
            this.model.ISTOPT[6] = this.checkBox4.Checked ? 1 : 0;
        }

        private void ShowNoncohesiveSettings()
        {
            this.UpdateNoncohesiveGrid();
            this.txtNoncohesiveDiagnostics.Text = this.sedOrig.ISNDVW.ToString();
            this.chkNoncohesiveOption.Checked = this.model.ISTOPT[7] > 0;
            int method = (this.noncohesiveCount > 0) ? this.sedimentClasses[this.cohesiveCount].ISNDEQ : 0;
            RadioButton[] methods = this.NoncohesiveMethodButtons;
            methods[(method > 0 && method < methods.Length) ? method : 0].Checked = true;
        }

        /// <summary>Shows the noncohesive classes in their grid again.</summary>
        private void UpdateNoncohesiveGrid()
        {
            this.ShowClassGrid(this.gridNoncohesive, NoncohesiveRows, this.cohesiveCount, this.noncohesiveCount);
        }

        private void StoreNoncohesiveGrid()
        {
            this.StoreClassGrid(this.gridNoncohesive, NoncohesiveRows, this.cohesiveCount, this.noncohesiveCount);
        }

        private void ShowBedloadSettings()
        {
            if (this.noncohesiveCount == 0)
            {
                return;
            }

            SedimentClass sediment = this.sedimentClasses[this.cohesiveCount];
            this.txtBedloadFactor.Text = sediment.BLBSNT.ToString();
            // ISBLFUC is a combo index: a value outside the list becomes 0.
            if (sediment.ISBLFUC < 0 || sediment.ISBLFUC >= this.cboBedloadFunction.Items.Count)
            {
                sediment.ISBLFUC = 0;
            }

            this.cboBedloadFunction.SelectedIndex = sediment.ISBLFUC;
            this.chkBedloadOption.Checked = sediment.IBEDLD == 1;
            this.UpdateClassScrollRange();
            this.StoreNoncohesiveClass(true, this.scrollClass.Value - 1, false);
            this.currentClassIndex = this.scrollClass.Value - 1;
        }

        /// <summary>
        /// toControls true shows noncohesive class <paramref name="index"/> (0 is the first
        /// noncohesive class) in the bedload boxes, false stores the boxes into it. applyAll only
        /// keeps the G2/G4 notice to the first class.
        /// </summary>
        private void StoreNoncohesiveClass(bool toControls, int index, bool applyAll)
        {
            if (this.noncohesiveCount == 0 || index < 0 || index >= this.noncohesiveCount)
            {
                return;
            }

            SedimentClass sediment = this.sedimentClasses[this.cohesiveCount + index];
            TextBox[] boxes = { this.textBox13, this.textBox11, this.textBox10, this.textBox9, this.textBox8, this.textBox7, this.textBox6 };
            string[] names = { "SBDLDA", "SBDLDB", "SBDLDG1", "SBDLDG2", "SBDLDG3", "SBDLDG4", "SBDLDP" };
            if (toControls)
            {
                bool wasLoading = this.isLoading;
                this.isLoading = true;
                for (int i = 0; i < boxes.Length; i++)
                {
                    boxes[i].Text = GetValue(sediment, names[i]).ToString();
                }

                this.textBox12.Text = (index + 1).ToString();
                if (sediment.ISBDLD >= 0 && sediment.ISBDLD < this.comboBox3.Items.Count)
                {
                    this.comboBox3.SelectedIndex = sediment.ISBDLD;
                }

                this.isLoading = wasLoading;
                return;
            }

            for (int i = 0; i < boxes.Length; i++)
            {
                SetValue(sediment, names[i], boxes[i].Text);
            }

            sediment.ISBDLD = Math.Max(0, this.comboBox3.SelectedIndex);
            // G2 and G4 are held at 1 or below.
            if (sediment.SBDLDG2 > 1.0 || sediment.SBDLDG4 > 1.0)
            {
                if (!applyAll || index == 0)
                {
                    MessageBox.Show("SBDLDG2 and SBDLDG4 must not exceed 1.");
                    this.textBox9.Text = "1";
                    this.textBox7.Text = "1";
                }

                sediment.SBDLDG2 = 1.0;
                sediment.SBDLDG4 = 1.0;
            }
        }

        private void ShowBedSettings()
        {
            this.chkMorphology.Checked = this.sedimentBed.IMORPH > 0;
            this.txtMaxBedThickness.Text = this.sedOrig.HBEDMAX.ToString();
            this.txtBedPorosity.Text = this.sedimentBed.BEDPORC.ToString();
            this.txtSedVdrd.Text = this.sedOrig.SEDVDRD.ToString();
            this.txtSedVdrm.Text = this.sedOrig.SEDVDRM.ToString();
            this.txtBmech.Text = this.sedOrig.IBMECH.ToString();
            this.txtSedVrdt.Text = this.sedOrig.SEDVRDT.ToString();
            this.txtBmechK.Text = this.sedOrig.IBMECHK.ToString();
            this.txtBmech1.Text = this.sedOrig.BMECH1.ToString();
            this.txtBmech2.Text = this.sedOrig.BMECH2.ToString();
            this.txtBmech3.Text = this.sedOrig.BMECH3.ToString();
            this.txtBmech4.Text = this.sedOrig.BMECH4.ToString();
            this.txtBmech5.Text = this.sedOrig.BMECH5.ToString();
        }

        private void ShowArmoringSettings()
        {
            (new[] { this.rdoArmoring0, this.rdoArmoring1, this.rdoArmoring2 })[(this.sedOrig.ISNDAL > 0 && this.sedOrig.ISNDAL < 3) ? this.sedOrig.ISNDAL : 0].Checked = true;
            this.rdoArmorType0.Checked = this.sedOrig.IALTYP == 0;
            this.rdoArmorType1.Checked = this.sedOrig.IALTYP == 1;
            (new[] { this.rdoEffect0, this.rdoEffect1, this.rdoEffect2 })[(this.sedOrig.ISEDEFF > 0 && this.sedOrig.ISEDEFF < 3) ? this.sedOrig.ISEDEFF : 0].Checked = true;
            this.txtEffectCoefficient1.Text = this.sedOrig.COEHEFF.ToString();
            this.txtEffectCoefficient2.Text = this.sedOrig.COEHEFF2.ToString();
            this.txtArmorLayerThickness.Text = this.sedOrig.HBEDAL.ToString();
            this.chkArmorStartup.Checked = this.sedOrig.IALSTUP > 0;
            this.chkBedMap.Checked = this.sedimentBed.ISBEDMAP > 0;
        }

        private void ShowInitialConditionSettings()
        {
            RadioButton[] initial = { this.rdoInitialConstant, this.rdoInitial1, this.rdoInitial2, this.rdoInitial3 };
            initial[(this.sedOrig.ISEDINT > 0 && this.sedOrig.ISEDINT < 4) ? this.sedOrig.ISEDINT : 0].Checked = true;
            this.rdoBedInitialConstant.Checked = this.sedOrig.ISEDBINT == 0;
            this.rdoBedInitialSpatial.Checked = this.sedOrig.ISEDBINT != 0;
        }

        /// <summary>Enables the controls that the checked options use.</summary>
        private void UpdateControlStates()
        {
            this.grpCohesiveOptions.Enabled = this.chkCohesive.Checked;
            this.gridCohesive.Enabled = this.chkCohesive.Checked;
            this.gridNoncohesive.Enabled = this.chkNoncohesive.Checked;
            this.grpNoncohesiveMethod.Enabled = this.chkNoncohesive.Checked;
            this.chkBedload.Enabled = this.chkNoncohesive.Checked;
            this.tabBedload.Enabled = this.chkNoncohesive.Checked && this.chkBedload.Checked;
            // Bed stress option 0 uses no formulation inputs; the fuf flag applies to options 0 to 3.
            RadioButton[] stress = this.BedStressButtons;
            int option = Math.Max(0, Array.FindIndex(stress, b => b.Checked));
            this.checkBox1.Enabled = option <= 3;
            this.textBox1.Enabled = this.textBox2.Enabled = this.comboBox1.Enabled = option != 0;
            this.textBox4.Enabled = this.textBox5.Enabled = this.comboBox2.SelectedIndex > 0;
            this.grpArmorType.Enabled = !this.rdoArmoring0.Checked;
            this.txtEffectCoefficient1.Enabled = !this.rdoEffect0.Checked;
            this.txtEffectCoefficient2.Enabled = this.rdoEffect2.Checked;
            this.grpBedInitial.Enabled = !this.rdoInitialConstant.Checked;
        }

        private void FormatClassMaxColumn(DataGridViewColumn column)
        {
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.model == null)
            {
                return;
            }

            // The grids and the shown bedload class go into the working classes first, then every
            // tab's settings into the model; the classes are stored last.
            this.StoreCohesiveGrid();
            this.StoreNoncohesiveGrid();
            this.StoreNoncohesiveClass(false, this.scrollClass.Value - 1, false);
            if (!this.ApplyClassCounts(true))
            {
                return;
            }

            this.ApplyGeneralSettings(false);
            this.ApplyStressSettings();
            this.ApplyCohesiveSettings();
            this.ApplyNoncohesiveSettings();
            this.ApplyBedloadSettings();
            this.ApplyBedSettings();
            this.ApplyArmoringSettings();
            this.ApplyInitialConditions();
            this.StoreClasses();
            this.model.Parameters.ActivateQuantities();
            this.refreshHandler?.Invoke(this, EventArgs.Empty);
            this.DialogResult = DialogResult.OK;
        }

        private void ClassCountsChanged()
        {
            if (this.isLoading || this.model == null)
            {
                return;
            }

            this.StoreCohesiveGrid();
            this.StoreNoncohesiveGrid();
            if (this.ApplyClassCounts(true))
            {
                this.ShowClassCounts();
                this.ShowCohesiveSettings();
                this.ShowNoncohesiveSettings();
                this.ShowBedloadSettings();
                this.ShowClassMaxGrid();
            }
        }

        private void txtBedLayers_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) this.ClassCountsChanged();
        }

        private void txtBedLayers_Leave(object sender, EventArgs e)
        {
            if (this.txtBedLayers.Text != this.bedLayerCount.ToString()) this.ClassCountsChanged();
        }

        private void txtCohesiveCount_KeyDown(object sender, KeyEventArgs e) => this.txtBedLayers_KeyDown(sender, e);

        private void txtCohesiveCount_Leave(object sender, EventArgs e)
        {
            if (this.txtCohesiveCount.Text != ((this.cohesiveCount > 0) ? this.cohesiveCount.ToString() : "")) this.ClassCountsChanged();
        }

        private void txtNoncohesiveCount_KeyDown(object sender, KeyEventArgs e) => this.txtBedLayers_KeyDown(sender, e);

        private void txtNoncohesiveCount_Leave(object sender, EventArgs e)
        {
            if (this.txtNoncohesiveCount.Text != ((this.noncohesiveCount > 0) ? this.noncohesiveCount.ToString() : "")) this.ClassCountsChanged();
        }

        private void OptionChanged(object sender, EventArgs e)
        {
            if (!this.isLoading) this.UpdateControlStates();
        }

        private void radioButton1_CheckedChanged(object sender, EventArgs e) => this.OptionChanged(sender, e);
        private void radioButton2_CheckedChanged(object sender, EventArgs e) => this.OptionChanged(sender, e);
        private void radioButton3_CheckedChanged(object sender, EventArgs e) => this.OptionChanged(sender, e);
        private void radioButton4_CheckedChanged(object sender, EventArgs e) => this.OptionChanged(sender, e);
        private void radioButton5_CheckedChanged(object sender, EventArgs e) => this.OptionChanged(sender, e);
        private void radioButton6_CheckedChanged(object sender, EventArgs e) => this.OptionChanged(sender, e);
        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e) => this.OptionChanged(sender, e);
        private void chkCohesive_CheckedChanged(object sender, EventArgs e) => this.OptionChanged(sender, e);
        private void chkNoncohesive_CheckedChanged(object sender, EventArgs e) => this.OptionChanged(sender, e);
        private void chkBedload_CheckedChanged(object sender, EventArgs e) => this.OptionChanged(sender, e);
        private void rdoArmoring0_CheckedChanged(object sender, EventArgs e) => this.OptionChanged(sender, e);
        private void rdoArmoring1_CheckedChanged(object sender, EventArgs e) => this.OptionChanged(sender, e);
        private void rdoArmoring2_CheckedChanged(object sender, EventArgs e) => this.OptionChanged(sender, e);
        private void rdoEffect0_CheckedChanged(object sender, EventArgs e) => this.OptionChanged(sender, e);
        private void rdoEffect1_CheckedChanged(object sender, EventArgs e) => this.OptionChanged(sender, e);
        private void rdoEffect2_CheckedChanged(object sender, EventArgs e) => this.OptionChanged(sender, e);
        private void rdoInitialConstant_CheckedChanged(object sender, EventArgs e) => this.OptionChanged(sender, e);
        private void rdoInitial1_CheckedChanged(object sender, EventArgs e) => this.OptionChanged(sender, e);
        private void rdoInitial2_CheckedChanged(object sender, EventArgs e) => this.OptionChanged(sender, e);
        private void rdoInitial3_CheckedChanged(object sender, EventArgs e) => this.OptionChanged(sender, e);

        /// <summary>The bed map box enables its edit button.</summary>
        private void chkBedMap_CheckedChanged(object sender, EventArgs e)
        {
            this.button5.Enabled = this.chkBedMap.Checked;
        }

        /// <summary>Shows another noncohesive class in the bedload boxes, storing the one shown before.</summary>
        private void scrollClass_ValueChanged(object sender, EventArgs e)
        {
            if (this.isLoading)
            {
                return;
            }

            if (this.currentClassIndex != -1)
            {
                this.StoreNoncohesiveClass(false, this.currentClassIndex, false);
            }

            this.StoreNoncohesiveClass(true, this.scrollClass.Value - 1, false);
            this.currentClassIndex = this.scrollClass.Value - 1;
        }

        /// <summary>The bedload formula of the class shown.</summary>
        private void comboBox3_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i = this.cohesiveCount + this.scrollClass.Value - 1;
            if (!this.isLoading && this.noncohesiveCount > 0 && i < this.sedimentClasses.Count)
            {
                this.sedimentClasses[i].ISBDLD = Math.Max(0, this.comboBox3.SelectedIndex);
            }
        }

        /// <summary>The bedload exponent of the class shown.</summary>
        private void textBox6_TextChanged(object sender, EventArgs e)
        {
            int i = this.cohesiveCount + this.scrollClass.Value - 1;
            if (!this.isLoading && this.noncohesiveCount > 0 && i < this.sedimentClasses.Count)
            {
                double.TryParse(this.textBox6.Text, out this.sedimentClasses[i].SBDLDP);
            }
        }

        /// <summary>Stores the bedload boxes into the class shown.</summary>
        private void button3_Click(object sender, EventArgs e)
        {
            this.StoreNoncohesiveClass(false, this.scrollClass.Value - 1, false);
        }

        /// <summary>Stores the bedload boxes into every noncohesive class.</summary>
        private void button4_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.noncohesiveCount; i++)
            {
                this.StoreNoncohesiveClass(false, i, true);
            }
        }

        /// <summary>Shows the noncohesive grid again from the classes, dropping its unstored edits.</summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.UpdateNoncohesiveGrid();
        }

        /// <summary>Stores the noncohesive grid into the classes.</summary>
        private void button2_Click(object sender, EventArgs e)
        {
            this.StoreNoncohesiveGrid();
        }

        // The bed map and bed initial condition dialogs (frmInterp2D, frmIC_SedBed) open from the
        // piece frmSedORGInput.Dialogs.cs, which joins the build with them.
        partial void EditBedMap();

        partial void EditBedInitialConditions();

        private void button5_Click(object sender, EventArgs e) => this.EditBedMap();

        private void button6_Click(object sender, EventArgs e) => this.EditBedInitialConditions();

        private void gridCohesive_CellStateChanged(object sender, DataGridViewCellStateChangedEventArgs e)
        {
            // Column 0 holds the row names and is never selected.
            if (e.Cell != null && e.StateChanged == DataGridViewElementStates.Selected && e.Cell.ColumnIndex == 0)
            {
                e.Cell.Selected = false;
            }
        }

        private void gridNoncohesive_CellStateChanged(object sender, DataGridViewCellStateChangedEventArgs e) => this.gridCohesive_CellStateChanged(sender, e);

        private void gridCohesive_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex > 0)
            {
                e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
        }

        private void gridNoncohesive_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) => this.gridCohesive_CellFormatting(sender, e);

        private void gridCohesive_KeyDown(object sender, KeyEventArgs e) => EVRALIX.DataGrid.dgvData_KeyDown(sender, e, this.gridCohesive, null);
        private void gridNoncohesive_KeyDown(object sender, KeyEventArgs e) => EVRALIX.DataGrid.dgvData_KeyDown(sender, e, this.gridNoncohesive, null);
        private void gridClassMax_KeyDown(object sender, KeyEventArgs e) => EVRALIX.DataGrid.dgvData_KeyDown(sender, e, this.gridClassMax, null);

        private void frmSedORGInput_LoadControls(object sender, EventArgs e)
        {
            this.UpdateControlStates();
        }

        private void frmSedORGInput_HelpRequested(object sender, HelpEventArgs e)
        {
            e.Handled = true;
        }

        private void frmSedORGInput_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
        }

        private void lblCohesiveCount_Click(object sender, EventArgs e)
        {
            this.txtCohesiveCount.Focus();
        }

        private void txtSedVrdt_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) this.SelectNextControl(this.txtSedVrdt, true, true, true, true);
        }
    }
}

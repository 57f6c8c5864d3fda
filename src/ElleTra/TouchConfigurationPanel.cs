/*
 * Shows and edits a TouchConfiguration across pages of a list-page control. Assigning
 * Configuration or IndicatorVersionNumber refills every control through UpdateView. Edits flow
 * back by three routes: UpdateConfiguration for the plain controls, CellValueChanged handlers for
 * the colour and threshold rows, and the ENIP panel's events, which also keep the general-settings
 * address list in step. The shared updating flag is raised while the panel writes to its own
 * controls, so the change events this causes are not copied back into the configuration.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using SolvoZa;
using IED;

namespace ElleTra
{
	/// <summary>
	/// Settings page for a Touch indicator. Edits to the controls and grids are written straight
	/// into the TouchConfiguration passed in; the panel keeps no copy of its own.
	/// </summary>
	public class TouchConfigurationPanel : UserControl
	{
		/// <summary>
		/// Trigger names, indexed by TouchSettingTrigger.
		/// </summary>
		private static readonly string[] Triggers = { "При снижении", "При превышении" };

		/// <summary>
		/// Raised by UpdateView, by the version setter and while a refused cell value is restored.
		/// UpdateConfiguration, both grid handlers and the address relay return early while it is
		/// set.
		/// </summary>
		private bool updating = false;

		/// <summary>
		/// The handlers dereference this without a null check, so they rely on Configuration being
		/// assigned before the user edits anything.
		/// </summary>
		private TouchConfiguration configuration;
		/// <summary>
		/// Only stored to be returned by the getter. The sub-panels receive their own copies.
		/// </summary>
		private int versionNumber;

		/// <summary>
		/// Hidden from the designer and its code serialization, as the object is only assigned at
		/// run time.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public TouchConfiguration Configuration
		{
			get
			{
				return configuration;
			}
			// Assigning null keeps the controls showing whatever they showed before.
			set
			{
				configuration = value;

				if (configuration != null)
				{
					UpdateView();
				}
			}
		}

		public int IndicatorVersionNumber
		{
			get
			{
				return versionNumber;
			}
			// The sub-panels rebuild their lists for the version, and EnipDescriptionsPanel clears
			// its rows, so the view is filled again afterwards.
			set
			{
				versionNumber = value;

				// Keeps change events raised by the sub-panels while they rebuild from being
				// written into the configuration.
				updating = true;
				pGeneralSettings.IndicatorVersionNumber = value;
				pEnipDescriptions.IndicatorVersionNumber = value;
				pScaleAndDecimals.IndicatorVersionNumber = value;
				// Only versions above 2 store a hysteresis for each threshold.
				colHysteresis.Visible = value > 2;
				updating = false;

				if (configuration != null)
				{
					UpdateView();
				}
			}
		}

		public TouchConfigurationPanel()
		{
			// Handlers are attached only after InitializeComponent has created every control they
			// refer to.
			InitializeComponent();
			AssignEventHandlers();
		}

		public void ResetView()
		{
			// Only switches back to the first page. No values change.
			listPageControl.SelectedIndex = 0;
		}

		private void AssignEventHandlers()
		{
			// The general settings, twelve numeric boxes, both track bars and the voltage combo
			// share one handler. Any single change rewrites all the plain fields.
			pGeneralSettings.ValuesChanged += UpdateConfiguration;
			// ValuesChanged is raised first, so configuration.Address is already the new one.
			pGeneralSettings.AddressChanged += (sender, e) => { if (!updating) pEnipDescriptions.Address = configuration.Address; };
			foreach (NumericUpDown upDown in new NumericUpDown[] { nudRequestInterval, nudSleepModeDelay, nudAnalogVoltageMinimum, nudAnalogVoltageMaximum,
				nudAnalogCurrentMinimum, nudAnalogCurrentMaximum, nudAnalogPowerMinimum, nudAnalogPowerMaximum,
				nudDiscreteInput1Duration, nudDiscreteInput2Duration, nudDiscreteInput4Duration, nudDiscreteInput5Duration })
				upDown.ValueChanged += UpdateConfiguration;
			trbBrightness.ValueChanged += UpdateConfiguration;
			trbContrast.ValueChanged += UpdateConfiguration;
			cmbDisplayedVoltage.SelectedIndexChanged += UpdateConfiguration;

			// These three handlers don't check updating. Each changes the general-settings panel
			// inside BeginUpdate/EndUpdate and writes the configuration directly.
			pEnipDescriptions.AddressChanged += pEnipDescriptions_AddressChanged;
			pEnipDescriptions.AddressesModified += pEnipDescriptions_AddressesModified;
			pEnipDescriptions.CoefficientsChanged += pEnipDescriptions_CoefficientsChanged;

			dgvColors.CellValueChanged += dgvColors_CellValueChanged;
			dgvSettings.CellValueChanged += dgvSettings_CellValueChanged;
			// A value of the wrong type is left in the editor instead of raising the error dialog.
			dgvSettings.DataError += (sender, e) => { };
			btnRestoreDefaultColors.Click += (sender, e) =>
				{
					// The configuration is reset first, then every control, including the colour
					// grid, is rebuilt from it.
					configuration.RestoreDefaultColors();
					UpdateView();
				};
		}

		private void UpdateView()
		{
			// Must only run with a non-null configuration.
			updating = true;

			// The ENIP type combo lists EnipResolution.Resolutions in order for Touch; the
			// configuration's resolution is matched by value, as a read one is a new object.
			int resolutionIndex = 0;
			// When several entries match, the last one wins. With no match the first entry (index
			// 0) is shown.
			for (int i = 0; i < EnipResolution.Resolutions.Count; i++)
			{
				if (EnipResolution.Resolutions[i].Current.Value == configuration.Resolution.Current.Value &&
					EnipResolution.Resolutions[i].Voltage.Value == configuration.Resolution.Voltage.Value)
					resolutionIndex = i;
			}

			pGeneralSettings.BeginUpdate();
			pGeneralSettings.ProtocolType = configuration.ProtocolType;
			pGeneralSettings.BaudRate = configuration.BaudRate;
			// The address list is rebuilt from the configuration's ENIP descriptions before
			// Address is assigned, so the address is set against the current list.
			pGeneralSettings.UpdateAddressCombo(configuration.EnipDescriptions);
			pGeneralSettings.Address = configuration.Address;
			pGeneralSettings.EnipTypeIndex = (ushort)resolutionIndex;
			pGeneralSettings.EndUpdate();

			pEnipDescriptions.Descriptions = configuration.EnipDescriptions;
			pEnipDescriptions.Address = configuration.Address;

			ControlManager.SetValue(nudRequestInterval, configuration.RequestInterval);
			ControlManager.SetValue(trbBrightness, configuration.Brightness, trbBrightness.Maximum);
			ControlManager.SetValue(trbContrast, configuration.Contrast, trbContrast.Maximum);
			ControlManager.SetValue(nudSleepModeDelay, configuration.SleepModeDelay);
			ControlManager.SetSelectedIndex(cmbDisplayedVoltage, (int)configuration.DisplayedVoltage);

			ControlManager.SetValue(nudAnalogVoltageMinimum, configuration.AnalogVoltageMinimum);
			ControlManager.SetValue(nudAnalogVoltageMaximum, configuration.AnalogVoltageMaximum);
			ControlManager.SetValue(nudAnalogCurrentMinimum, configuration.AnalogCurrentMinimum);
			ControlManager.SetValue(nudAnalogCurrentMaximum, configuration.AnalogCurrentMaximum);
			ControlManager.SetValue(nudAnalogPowerMinimum, configuration.AnalogPowerMinimum);
			ControlManager.SetValue(nudAnalogPowerMaximum, configuration.AnalogPowerMaximum);

			ControlManager.SetValue(nudDiscreteInput1Duration, configuration.DiscreteInput1Duration);
			ControlManager.SetValue(nudDiscreteInput2Duration, configuration.DiscreteInput2Duration);
			ControlManager.SetValue(nudDiscreteInput4Duration, configuration.DiscreteInput4Duration);
			ControlManager.SetValue(nudDiscreteInput5Duration, configuration.DiscreteInput5Duration);

			// This panel gets the same object and edits it in place.
			pScaleAndDecimals.Configuration = configuration;

			// Each grid row keeps the object it edits in its Tag, and its cells hold copies, so an
			// edit reaches the configuration only through the CellValueChanged handlers.
			dgvColors.Rows.Clear();
			string group = null;
			foreach (TouchConfiguration.IndicatorColor color in configuration.Colors)
			{
				// A header row is added whenever Group differs from the previous colour's. Groups
				// A, A, B, A therefore give three headers: A, B, then A again.
				if (color.Group != group)
				{
					group = color.Group;
					dgvColors.Rows.Add(new DataGridViewGroupRow(group));
				}
				// Rows.Add returns the new row's index, used to reach the row and attach its Tag.
				int index = dgvColors.Rows.Add(color.Name, new ColorRgb565(color.Value));
				dgvColors.Rows[index].Tag = color;
			}

			dgvSettings.Rows.Clear();
			foreach (TouchSettingCollection collection in configuration.Settings)
			{
				dgvSettings.Rows.Add(new DataGridViewGroupRow(collection.Name));
				for (int j = 0; j < collection.Count; j++)
				{
					TouchSetting setting = collection[j];
					// The flashing flag is not part of the 565 value, so it is copied separately.
					ColorRgb565f color = new ColorRgb565f(setting.Color.Value);
					color.Flashing = setting.Color.Flashing;
					// Cells follow column order: caption, value, hysteresis, trigger text, colour.
					// The caption number is 1-based, so the third threshold in a collection is
					// captioned 3.
					int index = dgvSettings.Rows.Add(string.Format("Уставка {0}", j + 1), setting.Value, setting.Hysteresis, Triggers[(int)setting.Trigger], color);
					DataGridViewRow row = dgvSettings.Rows[index];
					// The collection is kept with the setting because the handler needs its
					// acceptable range.
					row.Tag = new KeyValuePair<TouchSettingCollection, TouchSetting>(collection, setting);
					// With Decimals 2 the format is F2, so 12.5 shows as 12.50.
					row.Cells[colValue.Index].Style.Format = "F" + collection.Decimals;
					row.Cells[colHysteresis.Index].Style.Format = "F" + collection.Decimals;
				}
			}

			updating = false;
		}

		private void UpdateConfiguration(object sender, EventArgs e)
		{
			// Drops the events raised while the panel fills its own controls.
			if (updating)
				return;

			UpdateConfiguration();
		}

		/// <summary>
		/// Copies every control outside the grids into the configuration at once, whichever
		/// control changed. Each numeric box is bounded by its field's type.
		/// </summary>
		private void UpdateConfiguration()
		{
			configuration.ProtocolType = pGeneralSettings.ProtocolType;
			configuration.BaudRate = pGeneralSettings.BaudRate;
			configuration.Address = pGeneralSettings.Address;
			// An EnipTypeIndex past the end of Resolutions leaves the stored resolution unchanged.
			if (pGeneralSettings.EnipTypeIndex < EnipResolution.Resolutions.Count)
				configuration.Resolution = EnipResolution.Resolutions[pGeneralSettings.EnipTypeIndex];

			// nudRequestInterval starts at 500, so an interval below 500 ms can't be entered.
			configuration.RequestInterval = (ushort)nudRequestInterval.Value;
			// Multiplier is left at 1 for both bars, so ScaledValue equals the slider position.
			// Brightness 120 is written back as 120.
			configuration.Brightness = (ushort)trbBrightness.ScaledValue;
			configuration.Contrast = (ushort)trbContrast.ScaledValue;
			configuration.SleepModeDelay = (ushort)nudSleepModeDelay.Value;
			// The list index becomes the enum value: index 0 is phase voltage, index 1 is line
			// voltage.
			configuration.DisplayedVoltage = (TouchIndicatorVoltage)cmbDisplayedVoltage.SelectedIndex;

			configuration.AnalogVoltageMinimum = (ushort)nudAnalogVoltageMinimum.Value;
			configuration.AnalogVoltageMaximum = (ushort)nudAnalogVoltageMaximum.Value;
			configuration.AnalogCurrentMinimum = (ushort)nudAnalogCurrentMinimum.Value;
			configuration.AnalogCurrentMaximum = (ushort)nudAnalogCurrentMaximum.Value;
			configuration.AnalogPowerMinimum = (short)nudAnalogPowerMinimum.Value;
			configuration.AnalogPowerMaximum = (short)nudAnalogPowerMaximum.Value;

			configuration.DiscreteInput1Duration = (byte)nudDiscreteInput1Duration.Value;
			configuration.DiscreteInput2Duration = (byte)nudDiscreteInput2Duration.Value;
			configuration.DiscreteInput4Duration = (byte)nudDiscreteInput4Duration.Value;
			configuration.DiscreteInput5Duration = (byte)nudDiscreteInput5Duration.Value;
		}

		private void dgvColors_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// Negative row indexes (headers) and the read-only name column are skipped.
			if (updating || e.RowIndex < 0 || e.ColumnIndex != colColor.Index)
				return;

			TouchConfiguration.IndicatorColor color = (TouchConfiguration.IndicatorColor)dgvColors.Rows[e.RowIndex].Tag;
			// The cell holds its own ColorRgb565, so the value has to be copied into the
			// configuration's colour object.
			color.Value = ((ColorRgb565)dgvColors[e.ColumnIndex, e.RowIndex].Value).Value;
		}

		/// <summary>
		/// A value or hysteresis outside the quantity's acceptable range is refused and the cell
		/// shows the stored one again.
		/// </summary>
		private void dgvSettings_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if (updating || e.RowIndex < 0)
				return;

			KeyValuePair<TouchSettingCollection, TouchSetting> item = (KeyValuePair<TouchSettingCollection, TouchSetting>)dgvSettings.Rows[e.RowIndex].Tag;
			TouchSetting setting = item.Value;
			DataGridViewCell cell = dgvSettings[e.ColumnIndex, e.RowIndex];

			if (e.ColumnIndex == colValue.Index || e.ColumnIndex == colHysteresis.Index)
			{
				// The column's ValueType is float, and wrongly typed input stays in the editor, so
				// the cast holds here.
				float value = (float)cell.Value;
				// One range bounds both value and hysteresis. With a 0–100 range, entering 150 in
				// either column shows the message and restores the stored number.
				Range<float> range = item.Key.AcceptableValuesRange;

				if (value < range.Minimum || value > range.Maximum)
				{
					Notifier.Show(string.Format("Значение должно быть в пределах от {0} до {1}", range.Minimum, range.Maximum));
					// Restoring the cell raises CellValueChanged again. The flag makes that nested
					// call return at once.
					updating = true;
					cell.Value = e.ColumnIndex == colValue.Index ? setting.Value : setting.Hysteresis;
					updating = false;
				}
				else if (e.ColumnIndex == colValue.Index)
					setting.Value = value;
				else
					setting.Hysteresis = value;
			}
			else if (e.ColumnIndex == colTrigger.Index)
			{
				// The trigger is the position of the chosen text in Triggers, the same array that
				// fills the column's list.
				setting.Trigger = (TouchSettingTrigger)Array.IndexOf(Triggers, cell.Value);
			}
			else if (e.ColumnIndex == colSettingColor.Index)
			{
				// Both the 565 value and the flashing flag are written, since the cell's colour is
				// a separate copy.
				ColorRgb565f color = (ColorRgb565f)cell.Value;
				setting.Color.Value = color.Value;
				setting.Color.Flashing = color.Flashing;
			}
		}

		/// <summary>
		/// The address list is refreshed before the new address is selected in it.
		/// </summary>
		private void pEnipDescriptions_AddressChanged(object sender, ByteEventArgs e)
		{
			pGeneralSettings.BeginUpdate();
			pGeneralSettings.UpdateAddressCombo(configuration.EnipDescriptions);
			pGeneralSettings.Address = e.Value;
			pGeneralSettings.EndUpdate();
			// The address is read back from the panel rather than from e.Value, so the
			// configuration matches what the panel shows.
			configuration.Address = pGeneralSettings.Address;
		}

		private void pEnipDescriptions_AddressesModified(object sender, EventArgs e)
		{
			// Only the list is refreshed. configuration.Address is left as it was.
			pGeneralSettings.BeginUpdate();
			pGeneralSettings.UpdateAddressCombo(configuration.EnipDescriptions);
			pGeneralSettings.EndUpdate();
		}

		private void pEnipDescriptions_CoefficientsChanged(object sender, EnipDescriptionEventArgs e)
		{
			pGeneralSettings.BeginUpdate();
			pGeneralSettings.CurrentCoefficient = e.Value.CurrentCoefficient;
			pGeneralSettings.VoltageCoefficient = e.Value.VoltageCoefficient;
			pGeneralSettings.EndUpdate();

			// The coefficients are read back from the panel, as in the address handler, so both
			// sides agree.
			configuration.CurrentCoefficient = pGeneralSettings.CurrentCoefficient;
			configuration.VoltageCoefficient = pGeneralSettings.VoltageCoefficient;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.listPageControl = new SolvoZa.ListPageControl();
			this.pGeneralSettings = new GeneralSettingsPanel();
			this.pEnipDescriptions = new EnipDescriptionsPanel();
			this.pScaleAndDecimals = new ScaleAndDecimalsPanel();
			this.nudRequestInterval = CreateUpDown(500, 65535);
			this.trbBrightness = CreateTrackBar(IndicatorVersion.GetMaximumBrightness(IndicatorModel.Touch));
			this.trbContrast = CreateTrackBar(255);
			this.nudSleepModeDelay = CreateUpDown(0, 65535);
			this.cmbDisplayedVoltage = new System.Windows.Forms.ComboBox();
			this.dgvColors = CreateGrid();
			this.colColorName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colColor = new System.Windows.Forms.DataGridViewColumn(new DataGridViewColorCell());
			this.btnRestoreDefaultColors = new System.Windows.Forms.Button();
			this.dgvSettings = CreateGrid();
			this.colSetting = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colHysteresis = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTrigger = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.colSettingColor = new DataGridViewRgb565fColumn();
			this.nudAnalogVoltageMinimum = CreateUpDown(0, 65535);
			this.nudAnalogVoltageMaximum = CreateUpDown(0, 65535);
			this.nudAnalogCurrentMinimum = CreateUpDown(0, 65535);
			this.nudAnalogCurrentMaximum = CreateUpDown(0, 65535);
			this.nudAnalogPowerMinimum = CreateUpDown(short.MinValue, short.MaxValue);
			this.nudAnalogPowerMaximum = CreateUpDown(short.MinValue, short.MaxValue);
			this.nudDiscreteInput1Duration = CreateUpDown(0, 255);
			this.nudDiscreteInput2Duration = CreateUpDown(0, 255);
			this.nudDiscreteInput4Duration = CreateUpDown(0, 255);
			this.nudDiscreteInput5Duration = CreateUpDown(0, 255);
			this.listPageControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// listPageControl
			// 
			this.listPageControl.BackColor = System.Drawing.Color.Transparent;
			this.listPageControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listPageControl.ListBoxItemHeight = 24;
			this.listPageControl.Name = "listPageControl";
			this.listPageControl.Size = new System.Drawing.Size(608, 420);
			// 
			// pGeneralSettings
			// 
			this.pGeneralSettings.AutoScroll = true;
			this.pGeneralSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pGeneralSettings.IndicatorModel = IED.IndicatorModel.Touch;
			this.pGeneralSettings.Name = "pGeneralSettings";
			AddPage("Параметры опроса", this.pGeneralSettings);
			// 
			// pEnipDescriptions
			// 
			this.pEnipDescriptions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pEnipDescriptions.IndicatorModel = IED.IndicatorModel.Touch;
			this.pEnipDescriptions.Name = "pEnipDescriptions";
			AddPage("Адреса ЭНИПов", this.pEnipDescriptions);
			// 
			// cmbDisplayedVoltage
			// 
			this.cmbDisplayedVoltage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbDisplayedVoltage.Items.AddRange(new object[] { "Фазное", "Линейное" });
			this.cmbDisplayedVoltage.Size = new System.Drawing.Size(130, 21);
			AddPage("Дисплей",
				CreateRow("Период обновления, мс", this.nudRequestInterval),
				CreateRow("Яркость", this.trbBrightness),
				CreateRow("Контрастность", this.trbContrast),
				CreateRow("Время ожидания, мин", this.nudSleepModeDelay),
				CreateRow("Напряжение", this.cmbDisplayedVoltage));
			// 
			// dgvColors
			// 
			this.colColorName.HeaderText = "Элемент";
			this.colColorName.ReadOnly = true;
			this.colColorName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.colColor.HeaderText = "Цвет";
			this.colColor.Width = 120;
			this.dgvColors.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colColorName, this.colColor });
			this.btnRestoreDefaultColors.Size = new System.Drawing.Size(220, 23);
			this.btnRestoreDefaultColors.Location = new System.Drawing.Point(12, 3);
			this.btnRestoreDefaultColors.Text = "Восстановить цвета по умолчанию";
			System.Windows.Forms.Panel pRestoreDefaultColors = new System.Windows.Forms.Panel();
			pRestoreDefaultColors.Controls.Add(this.btnRestoreDefaultColors);
			pRestoreDefaultColors.Dock = System.Windows.Forms.DockStyle.Bottom;
			pRestoreDefaultColors.Size = new System.Drawing.Size(450, 29);
			AddPage("Цвета", this.dgvColors, pRestoreDefaultColors);
			// 
			// dgvSettings
			// 
			this.colSetting.HeaderText = "Уставка";
			this.colSetting.ReadOnly = true;
			this.colValue.HeaderText = "Значение";
			this.colValue.ValueType = typeof(float);
			this.colHysteresis.HeaderText = "Гистерезис";
			this.colHysteresis.ValueType = typeof(float);
			this.colTrigger.HeaderText = "Срабатывание";
			this.colTrigger.Items.AddRange(Triggers);
			this.colTrigger.Width = 120;
			this.colSettingColor.HeaderText = "Цвет";
			this.colSettingColor.Width = 120;
			this.dgvSettings.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colSetting, this.colValue, this.colHysteresis, this.colTrigger, this.colSettingColor });
			AddPage("Уставки", this.dgvSettings);
			// 
			// analog outputs
			// 
			AddPage("Аналоговые выходы",
				CreateRow("Напряжение, от", this.nudAnalogVoltageMinimum),
				CreateRow("Напряжение, до", this.nudAnalogVoltageMaximum),
				CreateRow("Ток, от", this.nudAnalogCurrentMinimum),
				CreateRow("Ток, до", this.nudAnalogCurrentMaximum),
				CreateRow("Мощность, от", this.nudAnalogPowerMinimum),
				CreateRow("Мощность, до", this.nudAnalogPowerMaximum));
			// 
			// discrete inputs
			// 
			AddPage("Дискретные входы",
				CreateRow("Длительность, вход 1", this.nudDiscreteInput1Duration),
				CreateRow("Длительность, вход 2", this.nudDiscreteInput2Duration),
				CreateRow("Длительность, вход 4", this.nudDiscreteInput4Duration),
				CreateRow("Длительность, вход 5", this.nudDiscreteInput5Duration));
			// 
			// pScaleAndDecimals
			// 
			this.pScaleAndDecimals.AutoScroll = true;
			this.pScaleAndDecimals.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pScaleAndDecimals.IndicatorModel = IED.IndicatorModel.Touch;
			this.pScaleAndDecimals.Name = "pScaleAndDecimals";
			AddPage("Единицы измерения", this.pScaleAndDecimals);
			// 
			// TouchConfigurationPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.listPageControl);
			this.DoubleBuffered = true;
			this.Name = "TouchConfigurationPanel";
			this.Size = new System.Drawing.Size(608, 420);
			this.listPageControl.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Adds a page holding the given controls. Docked controls stack from the last one added,
		/// so they are added in reverse.
		/// </summary>
		private void AddPage(string text, params Control[] controls)
		{
			SolvoZa.Page page = new SolvoZa.Page();
			page.AutoScroll = true;
			page.Size = new System.Drawing.Size(450, 420);
			// Rows A, B and C docked at the top and added as C, B, A end up with A on top and C at
			// the bottom.
			for (int i = controls.Length - 1; i >= 0; i--)
				page.Controls.Add(controls[i]);
			page.Text = text;
			// Pages are listed in the order they are added.
			this.listPageControl.Controls.Add(page);
		}

		/// <summary>
		/// A row of a page: its caption on the left and its control at x 200.
		/// </summary>
		private static System.Windows.Forms.Panel CreateRow(string text, Control control)
		{
			System.Windows.Forms.Panel row = new System.Windows.Forms.Panel();
			System.Windows.Forms.Label label = new System.Windows.Forms.Label();
			label.AutoSize = true;
			label.Location = new System.Drawing.Point(12, 9);
			label.Text = text;
			control.Location = new System.Drawing.Point(200, 6);
			row.Controls.Add(label);
			row.Controls.Add(control);
			row.Dock = System.Windows.Forms.DockStyle.Top;
			// The row height follows its control. An up-down 20 high at y 6 has its bottom at 26,
			// giving a 30-pixel row, and a 26-high track bar gives 36.
			row.Size = new System.Drawing.Size(450, control.Bottom + 4);
			return row;
		}

		private static System.Windows.Forms.NumericUpDown CreateUpDown(int minimum, int maximum)
		{
			System.Windows.Forms.NumericUpDown upDown = new System.Windows.Forms.NumericUpDown();
			// DecimalPlaces stays at 0, so only whole numbers are entered.
			upDown.Minimum = minimum;
			upDown.Maximum = maximum;
			upDown.Size = new System.Drawing.Size(130, 20);
			return upDown;
		}

		private static CustomTrackBar CreateTrackBar(int maximum)
		{
			CustomTrackBar trackBar = new CustomTrackBar();
			// A transparent BackColor is accepted because CustomTrackBar enables
			// SupportsTransparentBackColor. The 26-pixel height holds because it turns AutoSize
			// off.
			trackBar.BackColor = System.Drawing.Color.Transparent;
			trackBar.Maximum = maximum;
			trackBar.Padding = new System.Windows.Forms.Padding(1);
			trackBar.Size = new System.Drawing.Size(176, 26);
			trackBar.TickStyle = System.Windows.Forms.TickStyle.None;
			return trackBar;
		}

		private static SolvoZa.GroupingDataGridView CreateGrid()
		{
			SolvoZa.GroupingDataGridView grid = new SolvoZa.GroupingDataGridView();
			// Row deletion and row headers are turned off in both grids. The rows come only from
			// UpdateView.
			grid.AllowUserToDeleteRows = false;
			grid.BackgroundColor = System.Drawing.SystemColors.Window;
			grid.Dock = System.Windows.Forms.DockStyle.Fill;
			grid.RowHeadersVisible = false;
			return grid;
		}

		private System.ComponentModel.IContainer components;
		private SolvoZa.ListPageControl listPageControl;
		private GeneralSettingsPanel pGeneralSettings;
		private EnipDescriptionsPanel pEnipDescriptions;
		private ScaleAndDecimalsPanel pScaleAndDecimals;
		private System.Windows.Forms.NumericUpDown nudRequestInterval;
		private CustomTrackBar trbBrightness;
		private CustomTrackBar trbContrast;
		private System.Windows.Forms.NumericUpDown nudSleepModeDelay;
		private System.Windows.Forms.ComboBox cmbDisplayedVoltage;
		private SolvoZa.GroupingDataGridView dgvColors;
		private System.Windows.Forms.DataGridViewTextBoxColumn colColorName;
		/// <summary>
		/// A plain column whose template is DataGridViewColorCell, so every row's colour cell is a
		/// copy of that cell.
		/// </summary>
		private System.Windows.Forms.DataGridViewColumn colColor;
		private System.Windows.Forms.Button btnRestoreDefaultColors;
		private SolvoZa.GroupingDataGridView dgvSettings;
		private System.Windows.Forms.DataGridViewTextBoxColumn colSetting;
		private System.Windows.Forms.DataGridViewTextBoxColumn colValue;
		private System.Windows.Forms.DataGridViewTextBoxColumn colHysteresis;
		private System.Windows.Forms.DataGridViewComboBoxColumn colTrigger;
		private DataGridViewRgb565fColumn colSettingColor;
		private System.Windows.Forms.NumericUpDown nudAnalogVoltageMinimum;
		private System.Windows.Forms.NumericUpDown nudAnalogVoltageMaximum;
		private System.Windows.Forms.NumericUpDown nudAnalogCurrentMinimum;
		private System.Windows.Forms.NumericUpDown nudAnalogCurrentMaximum;
		private System.Windows.Forms.NumericUpDown nudAnalogPowerMinimum;
		private System.Windows.Forms.NumericUpDown nudAnalogPowerMaximum;
		private System.Windows.Forms.NumericUpDown nudDiscreteInput1Duration;
		private System.Windows.Forms.NumericUpDown nudDiscreteInput2Duration;
		private System.Windows.Forms.NumericUpDown nudDiscreteInput4Duration;
		private System.Windows.Forms.NumericUpDown nudDiscreteInput5Duration;
	}
}

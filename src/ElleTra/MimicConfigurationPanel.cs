/*
 * A WinForms user control that edits one MimicConfiguration object in place through a list of
 * pages. Assigning Configuration runs UpdateView, which copies the object's fields into the
 * controls while the updating flag is raised, so the change handlers wired in AssignEventHandlers
 * do not write anything back during the load. After that, an edit in any wired control runs
 * UpdateConfiguration, which copies every control back into the same object. Address and
 * coefficient events are relayed between the general settings panel and the ENIP descriptions
 * panel, and IndicatorVersionNumber adds or removes the mimic editor page. Handlers read
 * configuration without null checks, so it must be assigned before the user edits anything.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using IED;

namespace ElleTra
{
	public class MimicConfigurationPanel : UserControl
	{		
		/// <summary>
		/// True only while UpdateView runs. Handlers that check it return early, so control changes
		/// made while loading are not copied back into a half-loaded configuration. The three ENIP
		/// description handlers and the minimum-label lambdas do not check it.
		/// </summary>
		private bool updating = false;

		/// <summary>
		/// The object being edited. The panel writes straight into it, and pScaleAndDecimals is
		/// given the same instance, so the caller sees edits without any explicit save step.
		/// </summary>
		private MimicConfiguration configuration;
		private int versionNumber;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public MimicConfiguration Configuration
		{
			get
			{
				return configuration;
			}
			// A null value is stored, but the view is not refreshed, so the controls keep showing
			// the previous configuration's values.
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
			// OnIndicatorVersionChanged runs on every assignment, including when the value does
			// not change.
			set
			{
				versionNumber = value;
				
				OnIndicatorVersionChanged();
			}
		}

		/// <summary>
		/// Handlers are wired last, so the values that InitializeComponent sets and the
		/// display-mode items added here reach no handler while configuration is still null.
		/// </summary>
		public MimicConfigurationPanel()
		{
			InitializeComponent();
			
			foreach (IndicatorDisplayMode mode in IndicatorDisplayMode.MimicModes)
				cmbDisplayMode.Items.Add(mode);

			AssignEventHandlers();
		}

		/// <summary>
		/// Selects the first page of listPageControl.
		/// </summary>
		public void ResetView()
		{
			listPageControl.SelectedIndex = 0;
		}

		/// <summary>
		/// Some events carry more than one handler. For example, each power maximum box runs both
		/// UpdateConfiguration and a label lambda.
		/// </summary>
		private void AssignEventHandlers()
		{
			pGeneralSettings.ValuesChanged += UpdateConfiguration;
			pGeneralSettings.AddressChanged += pGeneralSettings_AddressChanged;
			pGeneralSettings.CurrentCoefficientChanged += pGeneralSettings_CoefficientChanged;
			pGeneralSettings.VoltageCoefficientChanged += pGeneralSettings_CoefficientChanged;
			nudRequestInterval.ValueChanged += UpdateConfiguration;
			cmbDisplayMode.SelectedIndexChanged += UpdateConfiguration;
			trbBrightness.ValueChanged += UpdateConfiguration;
			chbPowerSaving.CheckedChanged += UpdateConfiguration;
			chbInvertDisplay.CheckedChanged += UpdateConfiguration;
			chbRevertToPresetMode.CheckedChanged += UpdateConfiguration;
			chbReverseActivePowerDirection.CheckedChanged += UpdateConfiguration;
			chbReverseReactivePowerDirection.CheckedChanged += UpdateConfiguration;
			chbAutoMaximums.CheckedChanged += UpdateConfiguration;
			nudMaximumVoltage.ValueChanged += UpdateConfiguration;
			nudMaximumLineVoltage.ValueChanged += UpdateConfiguration;
			nudMaximumCurrent.ValueChanged += UpdateConfiguration;
			nudMaximumActivePower.ValueChanged += UpdateConfiguration;
			nudMaximumReactivePower.ValueChanged += UpdateConfiguration;
			nudMaximumTotalPower.ValueChanged += UpdateConfiguration;
			// These lambdas skip the updating check, so they also run when UpdateView loads the
			// maximums. That keeps the minimum labels in step with the loaded values.
			nudMaximumActivePower.ValueChanged += (sender, e) => { UpdateLabelMinimum((ushort)nudMaximumActivePower.Value, lMinimum4, lMinimumActivePower); };
			nudMaximumReactivePower.ValueChanged += (sender, e) => { UpdateLabelMinimum((ushort)nudMaximumReactivePower.Value, lMinimum5, lMinimumReactivePower); };
			nudMaximumTotalPower.ValueChanged += (sender, e) => { UpdateLabelMinimum((ushort)nudMaximumTotalPower.Value, lMinimum6, lMinimumTotalPower); };
			lEditDisplayMode.LinkClicked += lEditDisplayMode_LinkClicked;

			pEnipDescriptions.AddressChanged += pEnipDescriptions_AddressChanged;
			pEnipDescriptions.AddressesModified += pEnipDescriptions_AddressesModified;
			pEnipDescriptions.CoefficientsChanged += pEnipDescriptions_CoefficientsChanged;

			// Skipped during loading because UpdateView sets pMaximumValues.Enabled itself from
			// configuration.AutoMaximums.
			chbAutoMaximums.CheckedChanged += (sender, e) =>
				{
					if (updating)
						return;

					pMaximumValues.Enabled = !chbAutoMaximums.Checked;
				};
			
			// The edit link is shown only for the last combo entry. For example, with five modes
			// in the combo, only index 4 shows it. UpdateView applies the same rule directly.
			cmbDisplayMode.SelectedIndexChanged += (sender, e) =>
				{
					if (updating)
						return;

					lEditDisplayMode.Visible = cmbDisplayMode.SelectedIndex == cmbDisplayMode.Items.Count - 1;
				};
		}

		/// <summary>
		/// Loads every control from configuration. The updating flag must be raised before the
		/// first control is touched and lowered only after the last one is set.
		/// </summary>
		private void UpdateView()
		{
			updating = true;

			pGeneralSettings.BeginUpdate();
			pGeneralSettings.ProtocolType = configuration.ProtocolType;
			pGeneralSettings.BaudRate = configuration.BaudRate;
			pGeneralSettings.UpdateAddressCombo(configuration.EnipDescriptions);
			pGeneralSettings.Address = configuration.Address;
			pGeneralSettings.EnipTypeIndex = configuration.EnipTypeIndex;
			pGeneralSettings.CurrentCoefficient = configuration.CurrentCoefficient;
			pGeneralSettings.VoltageCoefficient = configuration.VoltageCoefficient;
			pGeneralSettings.EndUpdate();

			// The descriptions panel is given the configuration's own EnipDescriptions list, so
			// coefficient edits made through it change entries that this panel also reads.
			pEnipDescriptions.Descriptions = configuration.EnipDescriptions;
			pEnipDescriptions.Address = configuration.Address;

			ControlManager.SetValue(nudRequestInterval, configuration.RequestInterval);
			ControlManager.SetSelectedIndex(cmbDisplayMode, configuration.DisplayModeIndex);
			lEditDisplayMode.Visible = (cmbDisplayMode.SelectedIndex == cmbDisplayMode.Items.Count - 1);
			chbRevertToPresetMode.Checked = configuration.RevertToPresetMode;
			ControlManager.SetValue(trbBrightness, configuration.Brightness, trbBrightness.Maximum);
			chbPowerSaving.Checked = configuration.PowerSaving;
			chbInvertDisplay.Checked = configuration.InvertDisplay;
			chbReverseActivePowerDirection.Checked = configuration.ReverseActivePowerDirection;
			chbReverseReactivePowerDirection.Checked = configuration.ReverseReactivePowerDirection;

			// The same configuration instance is handed on, so the scale panel edits the same
			// object.
			pScaleAndDecimals.Configuration = configuration;

			chbAutoMaximums.Checked = configuration.AutoMaximums;
			pMaximumValues.Enabled = !configuration.AutoMaximums;
			// The limits are shown with automatic limits too, because UpdateConfiguration copies
			// the boxes into the Maximum fields on the next edit.
			ControlManager.SetValue(nudMaximumVoltage, configuration.MaximumVoltage);
			ControlManager.SetValue(nudMaximumLineVoltage, configuration.MaximumLineVoltage);
			ControlManager.SetValue(nudMaximumCurrent, configuration.MaximumCurrent);
			ControlManager.SetValue(nudMaximumActivePower, configuration.MaximumActivePower);
			ControlManager.SetValue(nudMaximumReactivePower, configuration.MaximumReactivePower);
			ControlManager.SetValue(nudMaximumTotalPower, configuration.MaximumTotalPower);

			updating = false;
		}

		private void UpdateConfiguration(object sender, EventArgs e)
		{
			if (updating)
				return;

			UpdateConfiguration();
		}

		/// <summary>
		/// Copies all controls in one pass, whichever control fired. The decimal-to-ushort casts
		/// fit within the designer ranges: 500 to 65535 for the interval and 1 to 999 for each
		/// maximum.
		/// </summary>
		private void UpdateConfiguration()
		{
			configuration.ProtocolType = pGeneralSettings.ProtocolType;
			configuration.BaudRate = pGeneralSettings.BaudRate;
			configuration.Address = pGeneralSettings.Address;
			configuration.EnipTypeIndex = pGeneralSettings.EnipTypeIndex;
			configuration.CurrentCoefficient = pGeneralSettings.CurrentCoefficient;
			configuration.VoltageCoefficient = pGeneralSettings.VoltageCoefficient;
			configuration.RequestInterval = (ushort) nudRequestInterval.Value;
			configuration.DisplayModeIndex = cmbDisplayMode.SelectedIndex;
			configuration.RevertToPresetMode = chbRevertToPresetMode.Checked;
			configuration.Brightness = (ushort) trbBrightness.ScaledValue;
			configuration.PowerSaving = chbPowerSaving.Checked;
			configuration.InvertDisplay = chbInvertDisplay.Checked;
			configuration.ReverseActivePowerDirection = chbReverseActivePowerDirection.Checked;
			configuration.ReverseReactivePowerDirection = chbReverseReactivePowerDirection.Checked;
			configuration.AutoMaximums = chbAutoMaximums.Checked;
			configuration.MaximumVoltage = (ushort) nudMaximumVoltage.Value;
			configuration.MaximumLineVoltage = (ushort) nudMaximumLineVoltage.Value;
			configuration.MaximumCurrent = (ushort) nudMaximumCurrent.Value;
			configuration.MaximumActivePower = (ushort) nudMaximumActivePower.Value;
			configuration.MaximumReactivePower = (ushort) nudMaximumReactivePower.Value;
			configuration.MaximumTotalPower = (ushort) nudMaximumTotalPower.Value;
		}

		/// <summary>
		/// Layout is suspended around the page change, so the page list is laid out once after the
		/// insert or remove.
		/// </summary>
		private void OnIndicatorVersionChanged()
		{
			this.SuspendLayout();
			if (IndicatorVersion.SupportsMimicPanel(IndicatorModel.Mimic, versionNumber))
			{
				// The mimic editor page goes back to position 3, after the display page, which
				// assumes at least three pages are present. Inserting it while it is already
				// present is left to ListPageControl.
				listPageControl.Pages.Insert(3, pgMimicEditor);
			}
			else
			{
				listPageControl.Pages.Remove(pgMimicEditor);
			}
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Reads configuration.Address rather than the panel's value. It therefore only sees the
		/// new address if UpdateConfiguration has already copied it in. If several descriptions
		/// share the address, the first one wins. If none matches, the coefficients are left as
		/// they are.
		/// </summary>
		private void pGeneralSettings_AddressChanged(object sender, EventArgs e)
		{
			if (updating)
				return;

			pEnipDescriptions.Address = configuration.Address;

			IndicatorEnipDescription description = null;

			foreach (IndicatorEnipDescription d in configuration.EnipDescriptions)
			{
				if (d.EnipAddress == configuration.Address)
				{
					description = d;
					break;
				}
			}

			if (description == null)
				return;

			// Loads the matching description's coefficients into the general panel.
			pGeneralSettings.BeginUpdate();
			pGeneralSettings.CurrentCoefficient = description.CurrentCoefficient;
			pGeneralSettings.VoltageCoefficient = description.VoltageCoefficient;
			pGeneralSettings.EndUpdate();
		}
		
		/// <summary>
		/// Writes the general panel's coefficients into the description whose EnipAddress matches
		/// the current address, changing it in place. The loop breaks on the first match, so index
		/// is that entry's position, and the descriptions panel is told to refresh only that row.
		/// With no match, nothing is written.
		/// </summary>
		private void pGeneralSettings_CoefficientChanged(object sender, EventArgs e)
		{
			if (updating)
				return;

			IndicatorEnipDescription description = null;

			int index = -1;
			
			for (index = 0; index < configuration.EnipDescriptions.Count; index++)
			{
				IndicatorEnipDescription d = configuration.EnipDescriptions[index];
				
				if (d.EnipAddress == configuration.Address)
				{
					description = d;
					break;
				}
			}

			if (description == null)
				return;
			
			description.CurrentCoefficient = pGeneralSettings.CurrentCoefficient;
			description.VoltageCoefficient = pGeneralSettings.VoltageCoefficient;
			
			pEnipDescriptions.UpdateCoefficients(index);
		}

		/// <summary>
		/// Runs when the descriptions panel selects an address. The address list is rebuilt, the
		/// address is set, and the panel's resulting Address is then read back into configuration,
		/// so configuration stores the value the panel actually holds.
		/// </summary>
		private void pEnipDescriptions_AddressChanged(object sender, ByteEventArgs e)
		{
			pGeneralSettings.BeginUpdate();
			pGeneralSettings.UpdateAddressCombo(configuration.EnipDescriptions);
			pGeneralSettings.Address = e.Value;
			pGeneralSettings.EndUpdate();
			configuration.Address = pGeneralSettings.Address;
		}

		/// <summary>
		/// Refreshes the general panel's address list after descriptions are added, removed or
		/// readdressed, without changing configuration.
		/// </summary>
		private void pEnipDescriptions_AddressesModified(object sender, EventArgs e)
		{
			pGeneralSettings.BeginUpdate();
			pGeneralSettings.UpdateAddressCombo(configuration.EnipDescriptions);
			pGeneralSettings.EndUpdate();
		}

		/// <summary>
		/// Shows the edited description's coefficients in the general panel, then reads them back
		/// into configuration's own coefficient fields.
		/// </summary>
		private void pEnipDescriptions_CoefficientsChanged(object sender, EnipDescriptionEventArgs e)
		{
			pGeneralSettings.BeginUpdate();
			pGeneralSettings.CurrentCoefficient = e.Value.CurrentCoefficient;
			pGeneralSettings.VoltageCoefficient = e.Value.VoltageCoefficient;
			pGeneralSettings.EndUpdate();

			configuration.CurrentCoefficient = pGeneralSettings.CurrentCoefficient;
			configuration.VoltageCoefficient = pGeneralSettings.VoltageCoefficient;
		}
		
		/// <summary>
		/// The dialog starts from the current DisplayItems. On OK, the existing list is cleared and
		/// refilled rather than replaced, so any holder of that list reference sees the new items.
		/// On any other result the list is unchanged.
		/// </summary>
		private void lEditDisplayMode_LinkClicked(object sender, EventArgs e)
		{
			DisplayModeEditorDialog form = new DisplayModeEditorDialog(configuration.DisplayItems);

			if (form.ShowDialog() == DialogResult.OK)
			{
				configuration.DisplayItems.Clear();

				foreach (IndicatorDisplayItem item in form.DisplayItems)
					configuration.DisplayItems.Add(item);
			}

			form.Dispose();
		}

		/// <summary>
		/// Shows the negative of the maximum as the minimum and keeps the right edge of both
		/// AutoSize labels fixed. For example, going from 1 to 250 changes the text from "-1" to
		/// "-250". If the width then grows from 16 to 28, both labels move 12 pixels left, and a
		/// shrinking width moves them right.
		/// </summary>
		private void UpdateLabelMinimum(ushort value, Label minimumLabel, Label minimumValue)
		{
			Size oldValueSize = minimumValue.Size;

			minimumValue.Text = (-1 * value).ToString();
			minimumValue.Location = new Point(minimumValue.Location.X - (minimumValue.Size.Width - oldValueSize.Width), minimumValue.Location.Y);
			minimumLabel.Location = new Point(minimumLabel.Location.X - (minimumValue.Size.Width - oldValueSize.Width), minimumLabel.Location.Y);
		}

		/// <summary>
		/// Passes straight through to the mimic editor panel, which is present even while its page
		/// is removed from the list.
		/// </summary>
		public IList<MimicObject> GetMimicObjects()
		{
			return pMimicEditor.GetMimicObjects();
		}

		public void SetMimicObjects(IList<MimicObject> objects)
		{
			pMimicEditor.SetMimicObjects(objects);			
		}
		
		/// <summary>
		/// Child controls are disposed by base.Dispose. components is disposed only when disposing
		/// and non-null.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the control tree. Pages are added in the order general, ENIP descriptions,
		/// display, mimic editor, scales and diagrams, which puts the mimic editor at index 3, the
		/// position OnIndicatorVersionChanged reinserts it at.
		/// </summary>
		private void InitializeComponent()
		{
			this.button1 = new System.Windows.Forms.Button();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.listPageControl = new SolvoZa.ListPageControl();
			this.pgGeneral = new SolvoZa.Page();
			this.pGeneralSettings = new GeneralSettingsPanel();
			this.pgEnipDescriptions = new SolvoZa.Page();
			this.pEnipDescriptions = new EnipDescriptionsPanel();
			this.pgDisplay = new SolvoZa.Page();
			this.pDisplayAdditional = new System.Windows.Forms.Panel();
			this.chbPowerSaving = new System.Windows.Forms.CheckBox();
			this.chbReverseReactivePowerDirection = new System.Windows.Forms.CheckBox();
			this.chbReverseActivePowerDirection = new System.Windows.Forms.CheckBox();
			this.chbInvertDisplay = new System.Windows.Forms.CheckBox();
			this.pBrightness = new System.Windows.Forms.Panel();
			System.Windows.Forms.Label lBrightness = new System.Windows.Forms.Label();
			this.trbBrightness = new ElleTra.CustomTrackBar();
			this.pDisplayGeneral = new System.Windows.Forms.Panel();
			this.chbRevertToPresetMode = new System.Windows.Forms.CheckBox();
			this.lEditDisplayMode = new System.Windows.Forms.LinkLabel();
			this.cmbDisplayMode = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.Label lDisplayMode = new System.Windows.Forms.Label();
			this.nudRequestInterval = new System.Windows.Forms.NumericUpDown();
			System.Windows.Forms.Label lRequestInterval = new System.Windows.Forms.Label();
			this.pgMimicEditor = new SolvoZa.Page();
			this.pMimicEditor = new ElleTra.MimicEditorPanel();
			this.pgScalesAndDecimals = new SolvoZa.Page();
			this.pScaleAndDecimals = new ElleTra.ScaleAndDecimalsPanel();
			this.pgDiagrams = new SolvoZa.Page();
			this.pMaximumValues = new System.Windows.Forms.Panel();
			System.Windows.Forms.Label lMaximum4 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lMaximum1 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lMaximum5 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lMaximum2 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lMaximum6 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lMaximum3 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lMinimumCurrent = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lMinimumLineVoltage = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lMinimumVoltage = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lMinimum1 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lMinimum2 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lMinimum3 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lMaximumTotalPower = new System.Windows.Forms.Label();
			this.lMinimumTotalPower = new System.Windows.Forms.Label();
			this.nudMaximumTotalPower = new System.Windows.Forms.NumericUpDown();
			System.Windows.Forms.Label lMaximumReactivePower = new System.Windows.Forms.Label();
			this.lMinimumReactivePower = new System.Windows.Forms.Label();
			this.lMinimum6 = new System.Windows.Forms.Label();
			this.nudMaximumReactivePower = new System.Windows.Forms.NumericUpDown();
			System.Windows.Forms.Label lMaximumActivePower = new System.Windows.Forms.Label();
			this.lMinimumActivePower = new System.Windows.Forms.Label();
			this.lMinimum5 = new System.Windows.Forms.Label();
			this.nudMaximumActivePower = new System.Windows.Forms.NumericUpDown();
			System.Windows.Forms.Label lMaximumLineVoltage = new System.Windows.Forms.Label();
			this.nudMaximumLineVoltage = new System.Windows.Forms.NumericUpDown();
			System.Windows.Forms.Label lMaximumCurrent = new System.Windows.Forms.Label();
			this.lMinimum4 = new System.Windows.Forms.Label();
			this.nudMaximumCurrent = new System.Windows.Forms.NumericUpDown();
			this.nudMaximumVoltage = new System.Windows.Forms.NumericUpDown();
			System.Windows.Forms.Label lMaximumValues = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lMaximumVoltage = new System.Windows.Forms.Label();
			this.pAutoMaximums = new System.Windows.Forms.Panel();
			this.chbAutoMaximums = new System.Windows.Forms.CheckBox();
			this.listPageControl.SuspendLayout();
			this.pgGeneral.SuspendLayout();
			this.pgEnipDescriptions.SuspendLayout();
			this.pgDisplay.SuspendLayout();
			this.pDisplayAdditional.SuspendLayout();
			this.pBrightness.SuspendLayout();
			this.pDisplayGeneral.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudRequestInterval)).BeginInit();
			this.pgMimicEditor.SuspendLayout();
			this.pgScalesAndDecimals.SuspendLayout();
			this.pgDiagrams.SuspendLayout();
			this.pMaximumValues.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudMaximumTotalPower)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudMaximumReactivePower)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudMaximumActivePower)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudMaximumLineVoltage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudMaximumCurrent)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudMaximumVoltage)).BeginInit();
			this.pAutoMaximums.SuspendLayout();
			this.SuspendLayout();
			// 
			// lBrightness
			// 
			lBrightness.AutoSize = true;
			lBrightness.Location = new System.Drawing.Point(12, 9);
			lBrightness.Name = "lBrightness";
			lBrightness.Size = new System.Drawing.Size(148, 13);
			lBrightness.TabIndex = 0;
			lBrightness.Text = "Яркость в рабочем режиме";


			// 
			// lDisplayMode
			// 
			lDisplayMode.AutoSize = true;
			lDisplayMode.Location = new System.Drawing.Point(12, 35);
			lDisplayMode.Name = "lDisplayMode";
			lDisplayMode.Size = new System.Drawing.Size(112, 13);
			lDisplayMode.TabIndex = 2;
			lDisplayMode.Text = "Режим отображения";


			// 
			// lRequestInterval
			// 
			lRequestInterval.AutoSize = true;
			lRequestInterval.Location = new System.Drawing.Point(12, 9);
			lRequestInterval.Name = "lRequestInterval";
			lRequestInterval.Size = new System.Drawing.Size(128, 13);
			lRequestInterval.TabIndex = 0;
			lRequestInterval.Text = "Период обновления, мс";


			// 
			// lMaximum4
			// 
			lMaximum4.AutoSize = true;
			lMaximum4.Location = new System.Drawing.Point(240, 113);
			lMaximum4.Name = "lMaximum4";
			lMaximum4.Size = new System.Drawing.Size(19, 13);
			lMaximum4.TabIndex = 19;
			lMaximum4.Text = "до";
			// 
			// lMaximum1
			// 
			lMaximum1.AutoSize = true;
			lMaximum1.Location = new System.Drawing.Point(240, 35);
			lMaximum1.Name = "lMaximum1";
			lMaximum1.Size = new System.Drawing.Size(19, 13);
			lMaximum1.TabIndex = 4;
			lMaximum1.Text = "до";
			// 
			// lMaximum5
			// 
			lMaximum5.AutoSize = true;
			lMaximum5.Location = new System.Drawing.Point(240, 139);
			lMaximum5.Name = "lMaximum5";
			lMaximum5.Size = new System.Drawing.Size(19, 13);
			lMaximum5.TabIndex = 24;
			lMaximum5.Text = "до";
			// 
			// lMaximum2
			// 
			lMaximum2.AutoSize = true;
			lMaximum2.Location = new System.Drawing.Point(240, 61);
			lMaximum2.Name = "lMaximum2";
			lMaximum2.Size = new System.Drawing.Size(19, 13);
			lMaximum2.TabIndex = 9;
			lMaximum2.Text = "до";
			// 
			// lMaximum6
			// 
			lMaximum6.AutoSize = true;
			lMaximum6.Location = new System.Drawing.Point(240, 165);
			lMaximum6.Name = "lMaximum6";
			lMaximum6.Size = new System.Drawing.Size(19, 13);
			lMaximum6.TabIndex = 29;
			lMaximum6.Text = "до";
			// 
			// lMaximum3
			// 
			lMaximum3.AutoSize = true;
			lMaximum3.Location = new System.Drawing.Point(240, 87);
			lMaximum3.Name = "lMaximum3";
			lMaximum3.Size = new System.Drawing.Size(19, 13);
			lMaximum3.TabIndex = 14;
			lMaximum3.Text = "до";
			// 
			// lMinimumCurrent
			// 
			lMinimumCurrent.AutoSize = true;
			lMinimumCurrent.Location = new System.Drawing.Point(221, 87);
			lMinimumCurrent.Name = "lMinimumCurrent";
			lMinimumCurrent.Size = new System.Drawing.Size(13, 13);
			lMinimumCurrent.TabIndex = 13;
			lMinimumCurrent.Text = "0";
			lMinimumCurrent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lMinimumLineVoltage
			// 
			lMinimumLineVoltage.AutoSize = true;
			lMinimumLineVoltage.Location = new System.Drawing.Point(221, 61);
			lMinimumLineVoltage.Name = "lMinimumLineVoltage";
			lMinimumLineVoltage.Size = new System.Drawing.Size(13, 13);
			lMinimumLineVoltage.TabIndex = 8;
			lMinimumLineVoltage.Text = "0";
			lMinimumLineVoltage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lMinimumVoltage
			// 
			lMinimumVoltage.AutoSize = true;
			lMinimumVoltage.Location = new System.Drawing.Point(221, 35);
			lMinimumVoltage.Name = "lMinimumVoltage";
			lMinimumVoltage.Size = new System.Drawing.Size(13, 13);
			lMinimumVoltage.TabIndex = 3;
			lMinimumVoltage.Text = "0";
			lMinimumVoltage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lMinimum1
			// 
			lMinimum1.AutoSize = true;
			lMinimum1.Location = new System.Drawing.Point(197, 35);
			lMinimum1.Name = "lMinimum1";
			lMinimum1.Size = new System.Drawing.Size(18, 13);
			lMinimum1.TabIndex = 2;
			lMinimum1.Text = "от";
			// 
			// lMinimum2
			// 
			lMinimum2.AutoSize = true;
			lMinimum2.Location = new System.Drawing.Point(197, 61);
			lMinimum2.Name = "lMinimum2";
			lMinimum2.Size = new System.Drawing.Size(18, 13);
			lMinimum2.TabIndex = 7;
			lMinimum2.Text = "от";
			// 
			// lMinimum3
			// 
			lMinimum3.AutoSize = true;
			lMinimum3.Location = new System.Drawing.Point(197, 87);
			lMinimum3.Name = "lMinimum3";
			lMinimum3.Size = new System.Drawing.Size(18, 13);
			lMinimum3.TabIndex = 12;
			lMinimum3.Text = "от";
			// 
			// lMaximumTotalPower
			// 
			lMaximumTotalPower.AutoSize = true;
			lMaximumTotalPower.Location = new System.Drawing.Point(22, 165);
			lMaximumTotalPower.Name = "lMaximumTotalPower";
			lMaximumTotalPower.Size = new System.Drawing.Size(100, 13);
			lMaximumTotalPower.TabIndex = 26;
			lMaximumTotalPower.Text = "Полная мощность";
			// 
			// lMinimumTotalPower
			// 
			this.lMinimumTotalPower.AutoSize = true;
			this.lMinimumTotalPower.Location = new System.Drawing.Point(218, 165);
			this.lMinimumTotalPower.Name = "lMinimumTotalPower";
			this.lMinimumTotalPower.Size = new System.Drawing.Size(16, 13);
			this.lMinimumTotalPower.TabIndex = 28;
			this.lMinimumTotalPower.Text = "-1";
			this.lMinimumTotalPower.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// nudMaximumTotalPower
			// 
			this.nudMaximumTotalPower.Location = new System.Drawing.Point(265, 163);
			this.nudMaximumTotalPower.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
			this.nudMaximumTotalPower.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nudMaximumTotalPower.Name = "nudMaximumTotalPower";
			this.nudMaximumTotalPower.Size = new System.Drawing.Size(65, 20);
			this.nudMaximumTotalPower.TabIndex = 30;
			this.nudMaximumTotalPower.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// lMaximumReactivePower
			// 
			lMaximumReactivePower.AutoSize = true;
			lMaximumReactivePower.Location = new System.Drawing.Point(22, 139);
			lMaximumReactivePower.Name = "lMaximumReactivePower";
			lMaximumReactivePower.Size = new System.Drawing.Size(122, 13);
			lMaximumReactivePower.TabIndex = 21;
			lMaximumReactivePower.Text = "Реактивная мощность";
			// 
			// lMinimumReactivePower
			// 
			this.lMinimumReactivePower.AutoSize = true;
			this.lMinimumReactivePower.Location = new System.Drawing.Point(218, 139);
			this.lMinimumReactivePower.Name = "lMinimumReactivePower";
			this.lMinimumReactivePower.Size = new System.Drawing.Size(16, 13);
			this.lMinimumReactivePower.TabIndex = 23;
			this.lMinimumReactivePower.Text = "-1";
			this.lMinimumReactivePower.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lMinimum6
			// 
			this.lMinimum6.AutoSize = true;
			this.lMinimum6.Location = new System.Drawing.Point(194, 165);
			this.lMinimum6.Name = "lMinimum6";
			this.lMinimum6.Size = new System.Drawing.Size(18, 13);
			this.lMinimum6.TabIndex = 27;
			this.lMinimum6.Text = "от";
			// 
			// nudMaximumReactivePower
			// 
			this.nudMaximumReactivePower.Location = new System.Drawing.Point(265, 137);
			this.nudMaximumReactivePower.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
			this.nudMaximumReactivePower.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nudMaximumReactivePower.Name = "nudMaximumReactivePower";
			this.nudMaximumReactivePower.Size = new System.Drawing.Size(65, 20);
			this.nudMaximumReactivePower.TabIndex = 25;
			this.nudMaximumReactivePower.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// lMaximumActivePower
			// 
			lMaximumActivePower.AutoSize = true;
			lMaximumActivePower.Location = new System.Drawing.Point(22, 113);
			lMaximumActivePower.Name = "lMaximumActivePower";
			lMaximumActivePower.Size = new System.Drawing.Size(110, 13);
			lMaximumActivePower.TabIndex = 16;
			lMaximumActivePower.Text = "Активная мощность";
			// 
			// lMinimumActivePower
			// 
			this.lMinimumActivePower.AutoSize = true;
			this.lMinimumActivePower.Location = new System.Drawing.Point(218, 113);
			this.lMinimumActivePower.Name = "lMinimumActivePower";
			this.lMinimumActivePower.Size = new System.Drawing.Size(16, 13);
			this.lMinimumActivePower.TabIndex = 18;
			this.lMinimumActivePower.Text = "-1";
			this.lMinimumActivePower.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lMinimum5
			// 
			this.lMinimum5.AutoSize = true;
			this.lMinimum5.Location = new System.Drawing.Point(194, 139);
			this.lMinimum5.Name = "lMinimum5";
			this.lMinimum5.Size = new System.Drawing.Size(18, 13);
			this.lMinimum5.TabIndex = 22;
			this.lMinimum5.Text = "от";
			// 
			// nudMaximumActivePower
			// 
			this.nudMaximumActivePower.Location = new System.Drawing.Point(265, 111);
			this.nudMaximumActivePower.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
			this.nudMaximumActivePower.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nudMaximumActivePower.Name = "nudMaximumActivePower";
			this.nudMaximumActivePower.Size = new System.Drawing.Size(65, 20);
			this.nudMaximumActivePower.TabIndex = 20;
			this.nudMaximumActivePower.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// lMaximumLineVoltage
			// 
			lMaximumLineVoltage.AutoSize = true;
			lMaximumLineVoltage.Location = new System.Drawing.Point(22, 61);
			lMaximumLineVoltage.Name = "lMaximumLineVoltage";
			lMaximumLineVoltage.Size = new System.Drawing.Size(122, 13);
			lMaximumLineVoltage.TabIndex = 6;
			lMaximumLineVoltage.Text = "Линейное напряжение";
			// 
			// nudMaximumLineVoltage
			// 
			this.nudMaximumLineVoltage.Location = new System.Drawing.Point(265, 59);
			this.nudMaximumLineVoltage.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
			this.nudMaximumLineVoltage.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nudMaximumLineVoltage.Name = "nudMaximumLineVoltage";
			this.nudMaximumLineVoltage.Size = new System.Drawing.Size(65, 20);
			this.nudMaximumLineVoltage.TabIndex = 10;
			this.nudMaximumLineVoltage.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// lMaximumCurrent
			// 
			lMaximumCurrent.AutoSize = true;
			lMaximumCurrent.Location = new System.Drawing.Point(22, 87);
			lMaximumCurrent.Name = "lMaximumCurrent";
			lMaximumCurrent.Size = new System.Drawing.Size(26, 13);
			lMaximumCurrent.TabIndex = 11;
			lMaximumCurrent.Text = "Ток";
			// 
			// lMinimum4
			// 
			this.lMinimum4.AutoSize = true;
			this.lMinimum4.Location = new System.Drawing.Point(194, 113);
			this.lMinimum4.Name = "lMinimum4";
			this.lMinimum4.Size = new System.Drawing.Size(18, 13);
			this.lMinimum4.TabIndex = 17;
			this.lMinimum4.Text = "от";
			// 
			// nudMaximumCurrent
			// 
			this.nudMaximumCurrent.Location = new System.Drawing.Point(265, 85);
			this.nudMaximumCurrent.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
			this.nudMaximumCurrent.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nudMaximumCurrent.Name = "nudMaximumCurrent";
			this.nudMaximumCurrent.Size = new System.Drawing.Size(65, 20);
			this.nudMaximumCurrent.TabIndex = 15;
			this.nudMaximumCurrent.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// nudMaximumVoltage
			// 
			this.nudMaximumVoltage.Location = new System.Drawing.Point(265, 33);
			this.nudMaximumVoltage.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
			this.nudMaximumVoltage.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nudMaximumVoltage.Name = "nudMaximumVoltage";
			this.nudMaximumVoltage.Size = new System.Drawing.Size(65, 20);
			this.nudMaximumVoltage.TabIndex = 5;
			this.nudMaximumVoltage.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// lMaximumValues
			// 
			lMaximumValues.AutoSize = true;
			lMaximumValues.Location = new System.Drawing.Point(12, 9);
			lMaximumValues.Name = "lMaximumValues";
			lMaximumValues.Size = new System.Drawing.Size(113, 13);
			lMaximumValues.TabIndex = 0;
			lMaximumValues.Text = "Пределы показаний:";

			// 
			// lMaximumVoltage
			// 
			lMaximumVoltage.AutoSize = true;
			lMaximumVoltage.Location = new System.Drawing.Point(22, 35);
			lMaximumVoltage.Name = "lMaximumVoltage";
			lMaximumVoltage.Size = new System.Drawing.Size(113, 13);
			lMaximumVoltage.TabIndex = 1;
			lMaximumVoltage.Text = "Фазное напряжение";

			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(76, 42);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 0;
			this.button1.Text = "button1";
			this.button1.UseVisualStyleBackColor = true;
			// 
			// tabPage2
			// 
			this.tabPage2.Location = new System.Drawing.Point(0, 0);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(200, 100);
			this.tabPage2.TabIndex = 0;
			this.tabPage2.Text = "tabPage2";
			// 
			// tabPage3
			// 
			this.tabPage3.Location = new System.Drawing.Point(0, 0);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage3.Size = new System.Drawing.Size(200, 100);
			this.tabPage3.TabIndex = 0;
			this.tabPage3.Text = "tabPage3";
			// 
			// tabPage4
			// 
			this.tabPage4.Location = new System.Drawing.Point(0, 0);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage4.Size = new System.Drawing.Size(200, 100);
			this.tabPage4.TabIndex = 0;
			this.tabPage4.Text = "tabPage4";
			// 
			// listPageControl
			// 
			this.listPageControl.BackColor = System.Drawing.Color.Transparent;
			this.listPageControl.Controls.Add(this.pgGeneral);
			this.listPageControl.Controls.Add(this.pgEnipDescriptions);
			this.listPageControl.Controls.Add(this.pgDisplay);
			this.listPageControl.Controls.Add(this.pgMimicEditor);
			this.listPageControl.Controls.Add(this.pgScalesAndDecimals);
			this.listPageControl.Controls.Add(this.pgDiagrams);
			this.listPageControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listPageControl.ListBoxItemHeight = 24;
			this.listPageControl.Location = new System.Drawing.Point(0, 0);
			this.listPageControl.Name = "listPageControl";
			this.listPageControl.Size = new System.Drawing.Size(608, 420);
			// 
			// pgGeneral
			// 
			this.pgGeneral.AutoScroll = true;
			this.pgGeneral.Controls.Add(this.pGeneralSettings);
			this.pgGeneral.Name = "pgGeneral";
			this.pgGeneral.Size = new System.Drawing.Size(450, 420);
			this.pgGeneral.Text = "Параметры опроса";
			// 
			// pGeneralSettings
			// 
			this.pGeneralSettings.AutoScroll = true;
			this.pGeneralSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pGeneralSettings.IndicatorModel = IED.IndicatorModel.Mimic;
			this.pGeneralSettings.IndicatorVersionNumber = 1;
			this.pGeneralSettings.Location = new System.Drawing.Point(0, 0);
			this.pGeneralSettings.Name = "pGeneralSettings";
			this.pGeneralSettings.Size = new System.Drawing.Size(450, 420);
			this.pGeneralSettings.TabIndex = 0;
			// 
			// pgEnipDescriptions
			// 
			this.pgEnipDescriptions.Controls.Add(this.pEnipDescriptions);
			this.pgEnipDescriptions.Name = "pgEnipDescriptions";
			this.pgEnipDescriptions.Size = new System.Drawing.Size(342, 350);
			this.pgEnipDescriptions.Text = "Адреса ЭНИПов";
			// 
			// pEnipDescriptions
			// 
			this.pEnipDescriptions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pEnipDescriptions.IndicatorModel = IED.IndicatorModel.Mimic;
			this.pEnipDescriptions.IndicatorVersionNumber = 0;
			this.pEnipDescriptions.Location = new System.Drawing.Point(0, 0);
			this.pEnipDescriptions.Name = "pEnipDescriptions";
			this.pEnipDescriptions.Size = new System.Drawing.Size(342, 350);
			this.pEnipDescriptions.TabIndex = 0;
			// 
			// pgDisplay
			// 
			this.pgDisplay.AutoScroll = true;
			this.pgDisplay.Controls.Add(this.pDisplayAdditional);
			this.pgDisplay.Controls.Add(this.pBrightness);
			this.pgDisplay.Controls.Add(this.pDisplayGeneral);
			this.pgDisplay.Name = "pgDisplay";
			this.pgDisplay.Size = new System.Drawing.Size(450, 420);
			this.pgDisplay.Text = "Дисплей";
			// 
			// pDisplayAdditional
			// 
			this.pDisplayAdditional.Controls.Add(this.chbPowerSaving);
			this.pDisplayAdditional.Controls.Add(this.chbReverseReactivePowerDirection);
			this.pDisplayAdditional.Controls.Add(this.chbReverseActivePowerDirection);
			this.pDisplayAdditional.Controls.Add(this.chbInvertDisplay);
			this.pDisplayAdditional.Dock = System.Windows.Forms.DockStyle.Top;
			this.pDisplayAdditional.Location = new System.Drawing.Point(0, 137);
			this.pDisplayAdditional.Name = "pDisplayAdditional";
			this.pDisplayAdditional.Size = new System.Drawing.Size(450, 117);
			this.pDisplayAdditional.TabIndex = 2;
			// 
			// chbPowerSaving
			// 
			this.chbPowerSaving.AutoSize = true;
			this.chbPowerSaving.Location = new System.Drawing.Point(14, 6);
			this.chbPowerSaving.Name = "chbPowerSaving";
			this.chbPowerSaving.Size = new System.Drawing.Size(166, 17);
			this.chbPowerSaving.TabIndex = 0;
			this.chbPowerSaving.Text = "Автоотключение подсветки";
			this.chbPowerSaving.UseVisualStyleBackColor = true;
			// 
			// chbReverseReactivePowerDirection
			// 
			this.chbReverseReactivePowerDirection.AutoSize = true;
			this.chbReverseReactivePowerDirection.Location = new System.Drawing.Point(14, 87);
			this.chbReverseReactivePowerDirection.Name = "chbReverseReactivePowerDirection";
			this.chbReverseReactivePowerDirection.Size = new System.Drawing.Size(261, 17);
			this.chbReverseReactivePowerDirection.TabIndex = 3;
			this.chbReverseReactivePowerDirection.Text = "Обратное направление реактивной мощности";
			this.chbReverseReactivePowerDirection.UseVisualStyleBackColor = true;
			// 
			// chbReverseActivePowerDirection
			// 
			this.chbReverseActivePowerDirection.AutoSize = true;
			this.chbReverseActivePowerDirection.Location = new System.Drawing.Point(14, 64);
			this.chbReverseActivePowerDirection.Name = "chbReverseActivePowerDirection";
			this.chbReverseActivePowerDirection.Size = new System.Drawing.Size(249, 17);
			this.chbReverseActivePowerDirection.TabIndex = 2;
			this.chbReverseActivePowerDirection.Text = "Обратное направление активной мощности";
			this.chbReverseActivePowerDirection.UseVisualStyleBackColor = true;
			// 
			// chbInvertDisplay
			// 
			this.chbInvertDisplay.AutoSize = true;
			this.chbInvertDisplay.Location = new System.Drawing.Point(14, 35);
			this.chbInvertDisplay.Name = "chbInvertDisplay";
			this.chbInvertDisplay.Size = new System.Drawing.Size(175, 17);
			this.chbInvertDisplay.TabIndex = 1;
			this.chbInvertDisplay.Text = "Инвертировать изображение";
			this.chbInvertDisplay.UseVisualStyleBackColor = true;
			// 
			// pBrightness
			// 
			this.pBrightness.Controls.Add(this.trbBrightness);
			this.pBrightness.Controls.Add(lBrightness);
			this.pBrightness.Dock = System.Windows.Forms.DockStyle.Top;
			this.pBrightness.Location = new System.Drawing.Point(0, 92);
			this.pBrightness.Name = "pBrightness";
			this.pBrightness.Size = new System.Drawing.Size(450, 45);
			this.pBrightness.TabIndex = 1;
			// 
			// trbBrightness
			// 
			this.trbBrightness.BackColor = System.Drawing.Color.Transparent;
			this.trbBrightness.Location = new System.Drawing.Point(192, 4);
			this.trbBrightness.Maximum = 20;
			this.trbBrightness.Multiplier = 5;
			this.trbBrightness.Name = "trbBrightness";
			this.trbBrightness.Padding = new System.Windows.Forms.Padding(1);
			this.trbBrightness.Size = new System.Drawing.Size(176, 26);
			this.trbBrightness.SmallChange = 5;
			this.trbBrightness.TabIndex = 1;
			this.trbBrightness.Value = 20;
			// 
			// pDisplayGeneral
			// 
			this.pDisplayGeneral.Controls.Add(this.chbRevertToPresetMode);
			this.pDisplayGeneral.Controls.Add(this.lEditDisplayMode);
			this.pDisplayGeneral.Controls.Add(this.cmbDisplayMode);
			this.pDisplayGeneral.Controls.Add(lDisplayMode);
			this.pDisplayGeneral.Controls.Add(this.nudRequestInterval);
			this.pDisplayGeneral.Controls.Add(lRequestInterval);
			this.pDisplayGeneral.Dock = System.Windows.Forms.DockStyle.Top;
			this.pDisplayGeneral.Location = new System.Drawing.Point(0, 0);
			this.pDisplayGeneral.Name = "pDisplayGeneral";
			this.pDisplayGeneral.Size = new System.Drawing.Size(450, 92);
			this.pDisplayGeneral.TabIndex = 0;
			// 
			// chbRevertToPresetMode
			// 
			this.chbRevertToPresetMode.AutoSize = true;
			this.chbRevertToPresetMode.Location = new System.Drawing.Point(25, 59);
			this.chbRevertToPresetMode.Name = "chbRevertToPresetMode";
			this.chbRevertToPresetMode.Size = new System.Drawing.Size(274, 17);
			this.chbRevertToPresetMode.TabIndex = 5;
			this.chbRevertToPresetMode.Text = "Автоматический переход на сохраненную форму";
			this.chbRevertToPresetMode.UseVisualStyleBackColor = true;
			// 
			// lEditDisplayMode
			// 
			this.lEditDisplayMode.AutoSize = true;
			this.lEditDisplayMode.Location = new System.Drawing.Point(336, 35);
			this.lEditDisplayMode.Name = "lEditDisplayMode";
			this.lEditDisplayMode.Size = new System.Drawing.Size(70, 13);
			this.lEditDisplayMode.TabIndex = 4;
			this.lEditDisplayMode.TabStop = true;
			this.lEditDisplayMode.Text = "Настроить...";
			// 
			// cmbDisplayMode
			// 
			this.cmbDisplayMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbDisplayMode.FormattingEnabled = true;
			this.cmbDisplayMode.Location = new System.Drawing.Point(200, 32);
			this.cmbDisplayMode.Name = "cmbDisplayMode";
			this.cmbDisplayMode.Size = new System.Drawing.Size(130, 21);
			this.cmbDisplayMode.TabIndex = 3;
			// 
			// nudRequestInterval
			// 
			this.nudRequestInterval.Location = new System.Drawing.Point(200, 6);
			this.nudRequestInterval.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
			this.nudRequestInterval.Minimum = new decimal(new int[] {
            500,
            0,
            0,
            0});
			this.nudRequestInterval.Name = "nudRequestInterval";
			this.nudRequestInterval.Size = new System.Drawing.Size(130, 20);
			this.nudRequestInterval.TabIndex = 1;
			this.nudRequestInterval.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
			// 
			// pgMimicEditor
			// 
			this.pgMimicEditor.AutoScroll = true;
			this.pgMimicEditor.Controls.Add(this.pMimicEditor);
			this.pgMimicEditor.Name = "pgMimicEditor";
			this.pgMimicEditor.Size = new System.Drawing.Size(342, 350);
			this.pgMimicEditor.Text = "Мнемосхема";
			// 
			// pMimicEditor
			// 
			this.pMimicEditor.AllowDrop = true;
			this.pMimicEditor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pMimicEditor.Location = new System.Drawing.Point(0, 0);
			this.pMimicEditor.MinimumSize = new System.Drawing.Size(450, 410);
			this.pMimicEditor.Name = "pMimicEditor";
			this.pMimicEditor.Size = new System.Drawing.Size(450, 410);
			this.pMimicEditor.TabIndex = 0;
			// 
			// pgScalesAndDecimals
			// 
			this.pgScalesAndDecimals.Controls.Add(this.pScaleAndDecimals);
			this.pgScalesAndDecimals.Name = "pgScalesAndDecimals";
			this.pgScalesAndDecimals.Size = new System.Drawing.Size(342, 350);
			this.pgScalesAndDecimals.Text = "Единицы измерения";
			// 
			// pScaleAndDecimals
			// 
			this.pScaleAndDecimals.AutoScroll = true;
			this.pScaleAndDecimals.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pScaleAndDecimals.IndicatorModel = IED.IndicatorModel.Mimic;
			this.pScaleAndDecimals.IndicatorVersionNumber = 0;
			this.pScaleAndDecimals.Location = new System.Drawing.Point(0, 0);
			this.pScaleAndDecimals.Name = "pScaleAndDecimals";
			this.pScaleAndDecimals.Size = new System.Drawing.Size(342, 350);
			this.pScaleAndDecimals.TabIndex = 0;
			// 
			// pgDiagrams
			// 
			this.pgDiagrams.AutoScroll = true;
			this.pgDiagrams.Controls.Add(this.pMaximumValues);
			this.pgDiagrams.Controls.Add(this.pAutoMaximums);
			this.pgDiagrams.Name = "pgDiagrams";
			this.pgDiagrams.Size = new System.Drawing.Size(342, 350);
			this.pgDiagrams.Text = "Диаграммы";
			// 
			// pMaximumValues
			// 
			this.pMaximumValues.Controls.Add(lMaximum4);
			this.pMaximumValues.Controls.Add(lMaximum1);
			this.pMaximumValues.Controls.Add(lMaximum5);
			this.pMaximumValues.Controls.Add(lMaximum2);
			this.pMaximumValues.Controls.Add(lMaximum6);
			this.pMaximumValues.Controls.Add(lMaximum3);
			this.pMaximumValues.Controls.Add(lMinimumCurrent);
			this.pMaximumValues.Controls.Add(this.lMinimumTotalPower);
			this.pMaximumValues.Controls.Add(this.lMinimumReactivePower);
			this.pMaximumValues.Controls.Add(this.lMinimum6);
			this.pMaximumValues.Controls.Add(this.lMinimumActivePower);
			this.pMaximumValues.Controls.Add(this.lMinimum5);
			this.pMaximumValues.Controls.Add(lMinimumLineVoltage);
			this.pMaximumValues.Controls.Add(this.lMinimum4);
			this.pMaximumValues.Controls.Add(lMinimumVoltage);
			this.pMaximumValues.Controls.Add(lMinimum1);
			this.pMaximumValues.Controls.Add(lMinimum2);
			this.pMaximumValues.Controls.Add(lMinimum3);
			this.pMaximumValues.Controls.Add(this.nudMaximumTotalPower);
			this.pMaximumValues.Controls.Add(this.nudMaximumReactivePower);
			this.pMaximumValues.Controls.Add(this.nudMaximumActivePower);
			this.pMaximumValues.Controls.Add(lMaximumTotalPower);
			this.pMaximumValues.Controls.Add(this.nudMaximumLineVoltage);
			this.pMaximumValues.Controls.Add(lMaximumReactivePower);
			this.pMaximumValues.Controls.Add(this.nudMaximumCurrent);
			this.pMaximumValues.Controls.Add(lMaximumActivePower);
			this.pMaximumValues.Controls.Add(this.nudMaximumVoltage);
			this.pMaximumValues.Controls.Add(lMaximumLineVoltage);
			this.pMaximumValues.Controls.Add(lMaximumCurrent);
			this.pMaximumValues.Controls.Add(lMaximumValues);
			this.pMaximumValues.Controls.Add(lMaximumVoltage);
			this.pMaximumValues.Dock = System.Windows.Forms.DockStyle.Top;
			this.pMaximumValues.Location = new System.Drawing.Point(0, 33);
			this.pMaximumValues.Name = "pMaximumValues";
			this.pMaximumValues.Size = new System.Drawing.Size(342, 197);
			this.pMaximumValues.TabIndex = 1;
			// 
			// pAutoMaximums
			// 
			this.pAutoMaximums.Controls.Add(this.chbAutoMaximums);
			this.pAutoMaximums.Dock = System.Windows.Forms.DockStyle.Top;
			this.pAutoMaximums.Location = new System.Drawing.Point(0, 0);
			this.pAutoMaximums.Name = "pAutoMaximums";
			this.pAutoMaximums.Size = new System.Drawing.Size(342, 33);
			this.pAutoMaximums.TabIndex = 0;
			// 
			// chbAutoMaximums
			// 
			this.chbAutoMaximums.AutoSize = true;
			this.chbAutoMaximums.Location = new System.Drawing.Point(15, 8);
			this.chbAutoMaximums.Name = "chbAutoMaximums";
			this.chbAutoMaximums.Size = new System.Drawing.Size(282, 17);
			this.chbAutoMaximums.TabIndex = 0;
			this.chbAutoMaximums.Text = "Автоматически раcсчитывать пределы показаний";
			this.chbAutoMaximums.UseVisualStyleBackColor = true;
			// 
			// MimicConfigurationPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.listPageControl);
			this.DoubleBuffered = true;
			this.Name = "MimicConfigurationPanel";
			this.Size = new System.Drawing.Size(608, 420);
			this.listPageControl.ResumeLayout(false);
			this.pgGeneral.ResumeLayout(false);
			this.pgEnipDescriptions.ResumeLayout(false);
			this.pgDisplay.ResumeLayout(false);
			this.pDisplayAdditional.ResumeLayout(false);
			this.pDisplayAdditional.PerformLayout();
			this.pBrightness.ResumeLayout(false);
			this.pBrightness.PerformLayout();
			this.pDisplayGeneral.ResumeLayout(false);
			this.pDisplayGeneral.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudRequestInterval)).EndInit();
			this.pgMimicEditor.ResumeLayout(false);
			this.pgScalesAndDecimals.ResumeLayout(false);
			this.pgDiagrams.ResumeLayout(false);
			this.pMaximumValues.ResumeLayout(false);
			this.pMaximumValues.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudMaximumTotalPower)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudMaximumReactivePower)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudMaximumActivePower)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudMaximumLineVoltage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudMaximumCurrent)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudMaximumVoltage)).EndInit();
			this.pAutoMaximums.ResumeLayout(false);
			this.pAutoMaximums.PerformLayout();
			this.ResumeLayout(false);

		}
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button button1;
		/// <summary>
		/// Holds the page list whose SelectedIndex ResetView sets and whose Pages collection
		/// OnIndicatorVersionChanged changes.
		/// </summary>
		private SolvoZa.ListPageControl listPageControl;
		private SolvoZa.Page pgGeneral;
		private SolvoZa.Page pgEnipDescriptions;
		private EnipDescriptionsPanel pEnipDescriptions;
		private SolvoZa.Page pgDisplay;
		private System.Windows.Forms.Panel pDisplayAdditional;
		private System.Windows.Forms.CheckBox chbPowerSaving;
		private System.Windows.Forms.CheckBox chbReverseReactivePowerDirection;
		private System.Windows.Forms.CheckBox chbReverseActivePowerDirection;
		private System.Windows.Forms.CheckBox chbInvertDisplay;
		private System.Windows.Forms.Panel pBrightness;
		private CustomTrackBar trbBrightness;
		private System.Windows.Forms.Panel pDisplayGeneral;
		private System.Windows.Forms.CheckBox chbRevertToPresetMode;
		private System.Windows.Forms.LinkLabel lEditDisplayMode;
		private System.Windows.Forms.ComboBox cmbDisplayMode;
		private System.Windows.Forms.NumericUpDown nudRequestInterval;
		private SolvoZa.Page pgScalesAndDecimals;
		private ScaleAndDecimalsPanel pScaleAndDecimals;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.TabPage tabPage4;
		private SolvoZa.Page pgDiagrams;
		private System.Windows.Forms.NumericUpDown nudMaximumTotalPower;
		private System.Windows.Forms.NumericUpDown nudMaximumReactivePower;
		private System.Windows.Forms.NumericUpDown nudMaximumActivePower;
		private System.Windows.Forms.NumericUpDown nudMaximumLineVoltage;
		private System.Windows.Forms.NumericUpDown nudMaximumCurrent;
		private System.Windows.Forms.NumericUpDown nudMaximumVoltage;
		private GeneralSettingsPanel pGeneralSettings;
		private System.Windows.Forms.Panel pAutoMaximums;
		private System.Windows.Forms.CheckBox chbAutoMaximums;
		private System.Windows.Forms.Panel pMaximumValues;
		/// <summary>
		/// These labels are fields, unlike the other minimum labels, because UpdateLabelMinimum
		/// moves them after the designer has placed them.
		/// </summary>
		private System.Windows.Forms.Label lMinimumTotalPower;
		private System.Windows.Forms.Label lMinimumReactivePower;
		private System.Windows.Forms.Label lMinimum6;
		private System.Windows.Forms.Label lMinimumActivePower;
		private System.Windows.Forms.Label lMinimum5;
		private System.Windows.Forms.Label lMinimum4;
		/// <summary>
		/// Kept as a field so the page can be removed from the list and inserted again later
		/// without being rebuilt.
		/// </summary>
		private SolvoZa.Page pgMimicEditor;
		private MimicEditorPanel pMimicEditor;
	}
}

/*
 * A WinForms panel edits a device's general link settings: protocol, passive Modbus reception,
 * baud rate, address, type, discrete output count, and current and voltage coefficients. It shows
 * only the rows that the chosen model and version number support. Callers read and write the
 * values through the hidden properties. SetVersion, or the IndicatorModel and
 * IndicatorVersionNumber setters, reruns OnIndicatorVersionChanged to rebuild the type list and
 * toggle row visibility. Every control change raises ValuesChanged, and the coefficient controls
 * and the address combo also raise their own events. BeginUpdate and EndUpdate bracket bulk
 * assignment so that the updating flag silences ValuesChanged and the coefficient events in
 * between.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using IED;

namespace ElleTra
{
	/// <summary>
	/// DockingBehavior.Ask makes the designer offer a docking choice when the panel is dropped onto
	/// a form.
	/// </summary>
	[Docking(DockingBehavior.Ask)]
	public class GeneralSettingsPanel : UserControl
	{
		/// <summary>
		/// While true, OnValuesChanged, OnCurrentCoefficientChanged and OnVoltageCoefficientChanged
		/// return without raising anything; OnAddressChanged does not check it.
		/// </summary>
		private bool updating;
		/// <summary>
		/// Together with versionNumber, this decides which rows are visible and which types the
		/// type combo lists; the constructor replaces the 0 default through SetVersion.
		/// </summary>
		private IndicatorModel model;
		private int versionNumber = 0;
		private NumericUpDown nudVoltageCoefficient;
		private NumericUpDown nudCurrentCoefficient;
		private ComboBox cmbEnipType;

		/// <summary>
		/// Модель ЭНИПа, панель для которой отображается
		/// </summary>
		[DefaultValue(IndicatorModel.Full2)]
		public IndicatorModel IndicatorModel
		{
			get { return model; }
			// Each of the two setters rebuilds on its own, so setting model and number separately
			// rebuilds twice; SetVersion assigns both fields first and rebuilds once.
			set { model = value; OnIndicatorVersionChanged(); }
		}

		/// <summary>
		/// Номер версии ЭНИПа
		/// </summary>
		public int IndicatorVersionNumber
		{
			get { return versionNumber; }
			set { versionNumber = value; OnIndicatorVersionChanged(); }
		}

		#region свойства для присваивания из класса конфигурации
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public IndicatorProtocolType ProtocolType
		{
			get
			{
				// Combo index 0 ("Modbus") maps to enum value 1 and index 1 ("FT3") maps to 0, so
				// the item order added in the constructor must match the enum.
				IndicatorProtocolType selectedType = (IndicatorProtocolType)(1 - cmbProtocol.SelectedIndex);

				// Passive reception counts only under Modbus, and the model picks the Touch
				// variant or the generic periodical variant.
				if (selectedType == IndicatorProtocolType.Modbus && chbPeriodicalModbus.Checked)
				{
					if (model == IndicatorModel.Touch)
						return IndicatorProtocolType.TouchPeriodicalModbus;
					else
						return IndicatorProtocolType.PeriodicalModbus;
				}

				return selectedType;
			}
			set
			{
				chbPeriodicalModbus.Enabled = value != IndicatorProtocolType.FT3;
				chbPeriodicalModbus.Checked = value == IndicatorProtocolType.PeriodicalModbus || value == IndicatorProtocolType.TouchPeriodicalModbus;
				// The periodical values have no combo row of their own, so Modbus is selected and
				// the checkbox carries the variant; any other value reverses the getter's mapping
				// with 1 - value.
				if (chbPeriodicalModbus.Enabled && chbPeriodicalModbus.Checked)
					cmbProtocol.SelectedIndex = 0;
				else
					ControlManager.SetSelectedIndex(cmbProtocol, 1 - (int)value);
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ushort BaudRate
		{
			// With nothing selected, the getter falls back to 19200; the unbox cast works only
			// because the constructor stores the items as ushort, since a boxed int would throw.
			get { return cmbBaudRate.SelectedItem == null ? (ushort)19200 : (ushort)cmbBaudRate.SelectedItem; }
			set { ControlManager.SetSelectedItem(cmbBaudRate, value); }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public byte Address
		{
			get
			{
				// Reads the control that is visible for the model. The combo holds boxed bytes, so
				// the cast needs a selected item; the up-down's maximum of 255 keeps its value a
				// byte.
				if (IndicatorVersion.SupportsEnipDescriptions(model))
					return (byte)cmbAddress.SelectedItem;
				else
					return (byte)nudAddress.Value;
			}
			set
			{
				// The up-down is always written, but the combo is written only for models with
				// descriptions, so the up-down keeps the last address across model switches.
				if (IndicatorVersion.SupportsEnipDescriptions(model))
					ControlManager.SetSelectedItem(cmbAddress, value);
				ControlManager.SetValue(nudAddress, value);
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ushort EnipTypeIndex
		{
			// The meaning of the index depends on the model: for non-Touch models index 0 is the
			// "Не определен" placeholder, while for Touch it is the first supported resolution.
			get { return (ushort)cmbEnipType.SelectedIndex; }
			set { ControlManager.SetSelectedIndex(cmbEnipType, value); }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ushort DiscreteOutputsCount
		{
			// The items are boxed ushort values 4 and 8, so the unbox cast matches.
			get { return (ushort)(cmbDiscreteOutputsCount.SelectedItem); }
			set { ControlManager.SetSelectedItem(cmbDiscreteOutputsCount, value); }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ushort CurrentCoefficient
		{
			// The up-down range of 1–65535 keeps the value inside ushort.
			get { return (ushort)nudCurrentCoefficient.Value; }
			set { ControlManager.SetValue(nudCurrentCoefficient, value); }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ushort VoltageCoefficient
		{
			get { return (ushort)nudVoltageCoefficient.Value; }
			set { ControlManager.SetValue(nudVoltageCoefficient, value); }
		}
		#endregion

		/// <summary>
		/// Событие, возникающее при изменении значений панели.
		/// </summary>
		public event EventHandler ValuesChanged;

		/// <summary>
		/// Событие, возникающее при изменении первичности тока.
		/// </summary>
		public event EventHandler CurrentCoefficientChanged;

		/// <summary>
		/// Событие, возникающее при изменении первичности напряжения.
		/// </summary>
		public event EventHandler VoltageCoefficientChanged;

		/// <summary>
		/// Событие, возникающее при изменении сетевого адреса.
		/// </summary>
		public event EventHandler AddressChanged;

		#region конструкторы и деструкторы
		public GeneralSettingsPanel()
		{
			// Event handlers are attached only after the combos are filled, so the initial
			// population raises none of the panel's events.
			InitializeComponent();

			SetVersion(IndicatorVersion.GetLatestVersion(IndicatorModel.Full2));

			// Заполнение комбобоксов
			cmbProtocol.Items.AddRange(new object[] { "Modbus", "FT3" });
			foreach (int rate in Protocol.GetBaudRates())
			{
				ushort r = (ushort)rate;
				cmbBaudRate.Items.Add(r);
			}
			UpdateEnipTypeCombo();
			cmbDiscreteOutputsCount.Items.AddRange(new object[] { (ushort)4, (ushort)8 });

			// Подписки на события
			cmbProtocol.SelectedIndexChanged += delegate { OnValuesChanged(); };
			chbPeriodicalModbus.CheckedChanged += delegate { OnValuesChanged(); };
			cmbBaudRate.SelectedIndexChanged += delegate { OnValuesChanged(); };
			cmbAddress.SelectedIndexChanged += delegate { OnValuesChanged(); };
			nudAddress.ValueChanged += delegate { OnValuesChanged(); };
			cmbEnipType.SelectedIndexChanged += delegate { OnValuesChanged(); };
			cmbDiscreteOutputsCount.SelectedIndexChanged += delegate { OnValuesChanged(); };
			nudCurrentCoefficient.ValueChanged += delegate { OnValuesChanged(); };
			nudVoltageCoefficient.ValueChanged += delegate { OnValuesChanged(); };
			// Choosing FT3 disables the passive checkbox but keeps its checked state; the getter
			// ignores that state because it looks at it only under Modbus.
			cmbProtocol.SelectedIndexChanged += delegate { chbPeriodicalModbus.Enabled = (cmbProtocol.SelectedIndex == 0); };
			// Only the combo raises AddressChanged; changes to the up-down reach listeners through
			// ValuesChanged alone.
			cmbAddress.SelectedIndexChanged += delegate { OnAddressChanged(); };
			nudCurrentCoefficient.ValueChanged += delegate { OnCurrentCoefficientChanged(); };
			nudVoltageCoefficient.ValueChanged += delegate { OnVoltageCoefficientChanged(); };
		}
		#endregion

		#region public методы
		/// <summary>
		/// There is no nesting count: EndUpdate clears the flag outright, and UpdateAddressCombo
		/// also clears it when it finishes.
		/// </summary>
		public void BeginUpdate()
		{
			updating = true;
		}
		public void EndUpdate()
		{
			updating = false;
		}

		public void SetVersion(IndicatorVersion version)
		{
			model = version.Model;
			versionNumber = version.Number;
			OnIndicatorVersionChanged();
		}

		/// <summary>
		/// Rebuilds the address list from the descriptions' nonzero addresses and tries to reselect
		/// the previous address. The flag keeps ValuesChanged quiet during the clear and refill,
		/// but AddressChanged can still fire because OnAddressChanged skips the flag.
		/// </summary>
		public void UpdateAddressCombo(IndicatorEnipDescriptionCollection descriptions)
		{
			updating = true;
			byte prevAddress = 0;
			if (cmbAddress.Items.Count > 0)
			{
				prevAddress = (byte)cmbAddress.SelectedItem;
				cmbAddress.Items.Clear();
			}
			if (descriptions != null)
				foreach (IndicatorEnipDescription description in descriptions)
					if (description.EnipAddress != 0)
						cmbAddress.Items.Add(description.EnipAddress);
			// Null or all-zero input leaves a single entry, 1, which matches the up-down's
			// minimum.
			if (cmbAddress.Items.Count == 0)
				cmbAddress.Items.Add((byte)1);
			// The flag is cleared before reselecting so that restoring the selection notifies
			// listeners. A prevAddress of 0, left when the combo started empty, is never among the
			// items because zero addresses are filtered out.
			updating = false;
			ControlManager.SetSelectedItem(cmbAddress, prevAddress);
		}
		#endregion

		#region protected методы. OnEvent & co
		/// <summary>
		/// Метод, генерирующий событие, возникающее при изменении значений панели.
		/// </summary>
		protected virtual void OnValuesChanged()
		{
			if (updating) return;

			if (ValuesChanged != null)
				ValuesChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Метод, генерирующий событие, возникающее при изменении первичности тока.
		/// </summary>
		protected virtual void OnCurrentCoefficientChanged()
		{
			if (updating) return;

			if (CurrentCoefficientChanged != null)
				CurrentCoefficientChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Метод, генерирующий событие, возникающее при изменении первичности напряжения.
		/// </summary>
		protected virtual void OnVoltageCoefficientChanged()
		{
			if (updating) return;

			if (VoltageCoefficientChanged != null)
				VoltageCoefficientChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Метод, генерирующий событие, возникающее при изменении сетевого адреса.
		/// </summary>
		protected virtual void OnAddressChanged()
		{
			if (AddressChanged != null)
				AddressChanged(this, EventArgs.Empty);
		}

		private void OnIndicatorVersionChanged()
		{
			// Suspending layout lets all the visibility changes reflow the top-docked rows in one
			// pass; hidden rows collapse and the rows below them shift up.
			SuspendLayout();
			UpdateEnipTypeCombo();
			pPeriodicalModbus.Visible = IndicatorVersion.SupportsPeriodicalModbus(model);
			pEnipType.Visible = IndicatorVersion.SupportsEnipType(model, versionNumber);
			bool suppEnip = IndicatorVersion.SupportsEnipDescriptions(model);
			pAddressCombo.Visible = suppEnip;
			pAddressUpDown.Visible = !suppEnip;
			pDiscreteOutputsCount.Visible = IndicatorVersion.SupportsDiscreteOutputsCount(model, versionNumber);
			// Touch hides both coefficient rows whatever the other support checks return.
			pCurrentCoefficient.Visible = model != IndicatorModel.Touch && IndicatorVersion.SupportsCurrentValues(model);
			pVoltageCoefficient.Visible = model != IndicatorModel.Touch;
			ResumeLayout(false);
			PerformLayout();
		}

		private void UpdateEnipTypeCombo()
		{
			// Clearing the items drops the selection to -1, so EnipTypeIndex has to be assigned
			// again after any model or version change.
			cmbEnipType.Items.Clear();
			if (model != IndicatorModel.Touch)
				cmbEnipType.Items.Add("Не определен");
			foreach (EnipResolution type in EnipResolution.Resolutions)
			{
				if (IndicatorVersion.SupportsResolution(model, type))
					cmbEnipType.Items.Add(type.Name);
			}
		}
		#endregion

		#region Component Designer generated code
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Every row is docked Top, and the last one added, pProtocol, sits at the top, which
		/// matches the Location values.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.Label lVoltageCoefficient;
			System.Windows.Forms.Label lCurrentCoefficient;
			System.Windows.Forms.Label lEnipType;
			System.Windows.Forms.Label lAddressCombo;
			System.Windows.Forms.Label lBaudRate;
			System.Windows.Forms.Label lProtocol;
			System.Windows.Forms.Label lDiscreteOutputsCount;
			System.Windows.Forms.Label lAddressUpDown;
			this.pEnipType = new System.Windows.Forms.Panel();
			this.cmbEnipType = new System.Windows.Forms.ComboBox();
			this.nudVoltageCoefficient = new System.Windows.Forms.NumericUpDown();
			this.nudCurrentCoefficient = new System.Windows.Forms.NumericUpDown();
			this.pBaudRate = new System.Windows.Forms.Panel();
			this.cmbAddress = new System.Windows.Forms.ComboBox();
			this.cmbBaudRate = new System.Windows.Forms.ComboBox();
			this.chbPeriodicalModbus = new System.Windows.Forms.CheckBox();
			this.cmbProtocol = new System.Windows.Forms.ComboBox();
			this.pCurrentCoefficient = new System.Windows.Forms.Panel();
			this.pDiscreteOutputsCount = new System.Windows.Forms.Panel();
			this.cmbDiscreteOutputsCount = new System.Windows.Forms.ComboBox();
			this.pVoltageCoefficient = new System.Windows.Forms.Panel();
			this.pPeriodicalModbus = new System.Windows.Forms.Panel();
			this.pProtocol = new System.Windows.Forms.Panel();
			this.pAddressUpDown = new System.Windows.Forms.Panel();
			this.nudAddress = new System.Windows.Forms.NumericUpDown();
			this.pAddressCombo = new System.Windows.Forms.Panel();
			lVoltageCoefficient = new System.Windows.Forms.Label();
			lCurrentCoefficient = new System.Windows.Forms.Label();
			lEnipType = new System.Windows.Forms.Label();
			lAddressCombo = new System.Windows.Forms.Label();
			lBaudRate = new System.Windows.Forms.Label();
			lProtocol = new System.Windows.Forms.Label();
			lDiscreteOutputsCount = new System.Windows.Forms.Label();
			lAddressUpDown = new System.Windows.Forms.Label();
			this.pEnipType.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudVoltageCoefficient)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudCurrentCoefficient)).BeginInit();
			this.pBaudRate.SuspendLayout();
			this.pCurrentCoefficient.SuspendLayout();
			this.pDiscreteOutputsCount.SuspendLayout();
			this.pVoltageCoefficient.SuspendLayout();
			this.pPeriodicalModbus.SuspendLayout();
			this.pProtocol.SuspendLayout();
			this.pAddressUpDown.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudAddress)).BeginInit();
			this.pAddressCombo.SuspendLayout();
			this.SuspendLayout();
			// 
			// lVoltageCoefficient
			// 
			lVoltageCoefficient.AutoSize = true;
			lVoltageCoefficient.Location = new System.Drawing.Point(12, 8);
			lVoltageCoefficient.Name = "lVoltageCoefficient";
			lVoltageCoefficient.Size = new System.Drawing.Size(127, 13);
			lVoltageCoefficient.TabIndex = 0;
			lVoltageCoefficient.Text = "Коэфф. по напряжению";
			// 
			// lCurrentCoefficient
			// 
			lCurrentCoefficient.AutoSize = true;
			lCurrentCoefficient.Location = new System.Drawing.Point(12, 8);
			lCurrentCoefficient.Name = "lCurrentCoefficient";
			lCurrentCoefficient.Size = new System.Drawing.Size(117, 13);
			lCurrentCoefficient.TabIndex = 0;
			lCurrentCoefficient.Text = "Коэффициент по току";
			// 
			// lEnipType
			// 
			lEnipType.AutoSize = true;
			lEnipType.Location = new System.Drawing.Point(12, 9);
			lEnipType.Name = "lEnipType";
			lEnipType.Size = new System.Drawing.Size(66, 13);
			lEnipType.TabIndex = 0;
			lEnipType.Text = "Тип ЭНИПа";
			// 
			// lAddressCombo
			// 
			lAddressCombo.AutoSize = true;
			lAddressCombo.Location = new System.Drawing.Point(12, 9);
			lAddressCombo.Name = "lAddressCombo";
			lAddressCombo.Size = new System.Drawing.Size(38, 13);
			lAddressCombo.TabIndex = 0;
			lAddressCombo.Text = "Адрес";
			// 
			// lBaudRate
			// 
			lBaudRate.AutoSize = true;
			lBaudRate.Location = new System.Drawing.Point(12, 9);
			lBaudRate.Name = "lBaudRate";
			lBaudRate.Size = new System.Drawing.Size(55, 13);
			lBaudRate.TabIndex = 0;
			lBaudRate.Text = "Скорость";
			// 
			// lProtocol
			// 
			lProtocol.AutoSize = true;
			lProtocol.Location = new System.Drawing.Point(12, 9);
			lProtocol.Name = "lProtocol";
			lProtocol.Size = new System.Drawing.Size(56, 13);
			lProtocol.TabIndex = 0;
			lProtocol.Text = "Протокол";
			// 
			// lDiscreteOutputsCount
			// 
			lDiscreteOutputsCount.AutoSize = true;
			lDiscreteOutputsCount.Location = new System.Drawing.Point(12, 9);
			lDiscreteOutputsCount.Name = "lDiscreteOutputsCount";
			lDiscreteOutputsCount.Size = new System.Drawing.Size(83, 13);
			lDiscreteOutputsCount.TabIndex = 0;
			lDiscreteOutputsCount.Text = "Количество ТС";
			// 
			// lAddressUpDown
			// 
			lAddressUpDown.AutoSize = true;
			lAddressUpDown.Location = new System.Drawing.Point(12, 8);
			lAddressUpDown.Name = "lAddressUpDown";
			lAddressUpDown.Size = new System.Drawing.Size(38, 13);
			lAddressUpDown.TabIndex = 0;
			lAddressUpDown.Text = "Адрес";
			// 
			// pEnipType
			// 
			this.pEnipType.Controls.Add(this.cmbEnipType);
			this.pEnipType.Controls.Add(lEnipType);
			this.pEnipType.Dock = System.Windows.Forms.DockStyle.Top;
			this.pEnipType.Location = new System.Drawing.Point(0, 142);
			this.pEnipType.Name = "pEnipType";
			this.pEnipType.Size = new System.Drawing.Size(379, 27);
			this.pEnipType.TabIndex = 5;
			// 
			// cmbEnipType
			// 
			this.cmbEnipType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbEnipType.FormattingEnabled = true;
			this.cmbEnipType.Location = new System.Drawing.Point(200, 6);
			this.cmbEnipType.Name = "cmbEnipType";
			this.cmbEnipType.Size = new System.Drawing.Size(130, 21);
			this.cmbEnipType.TabIndex = 1;
			// 
			// nudVoltageCoefficient
			// 
			this.nudVoltageCoefficient.Location = new System.Drawing.Point(200, 6);
			this.nudVoltageCoefficient.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
			this.nudVoltageCoefficient.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nudVoltageCoefficient.Name = "nudVoltageCoefficient";
			this.nudVoltageCoefficient.Size = new System.Drawing.Size(130, 20);
			this.nudVoltageCoefficient.TabIndex = 1;
			this.nudVoltageCoefficient.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// nudCurrentCoefficient
			// 
			this.nudCurrentCoefficient.Location = new System.Drawing.Point(200, 6);
			this.nudCurrentCoefficient.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
			this.nudCurrentCoefficient.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nudCurrentCoefficient.Name = "nudCurrentCoefficient";
			this.nudCurrentCoefficient.Size = new System.Drawing.Size(130, 20);
			this.nudCurrentCoefficient.TabIndex = 1;
			this.nudCurrentCoefficient.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// pBaudRate
			// 
			this.pBaudRate.Controls.Add(this.cmbBaudRate);
			this.pBaudRate.Controls.Add(lBaudRate);
			this.pBaudRate.Dock = System.Windows.Forms.DockStyle.Top;
			this.pBaudRate.Location = new System.Drawing.Point(0, 56);
			this.pBaudRate.Name = "pBaudRate";
			this.pBaudRate.Size = new System.Drawing.Size(379, 27);
			this.pBaudRate.TabIndex = 2;
			// 
			// cmbAddress
			// 
			this.cmbAddress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbAddress.FormattingEnabled = true;
			this.cmbAddress.Location = new System.Drawing.Point(200, 6);
			this.cmbAddress.Name = "cmbAddress";
			this.cmbAddress.Size = new System.Drawing.Size(130, 21);
			this.cmbAddress.TabIndex = 1;
			// 
			// cmbBaudRate
			// 
			this.cmbBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBaudRate.FormattingEnabled = true;
			this.cmbBaudRate.Location = new System.Drawing.Point(200, 6);
			this.cmbBaudRate.Name = "cmbBaudRate";
			this.cmbBaudRate.Size = new System.Drawing.Size(130, 21);
			this.cmbBaudRate.TabIndex = 1;
			// 
			// chbPeriodicalModbus
			// 
			this.chbPeriodicalModbus.AutoSize = true;
			this.chbPeriodicalModbus.Location = new System.Drawing.Point(25, 6);
			this.chbPeriodicalModbus.Name = "chbPeriodicalModbus";
			this.chbPeriodicalModbus.Size = new System.Drawing.Size(202, 17);
			this.chbPeriodicalModbus.TabIndex = 0;
			this.chbPeriodicalModbus.Text = "Пассивный режим приема данных";
			this.chbPeriodicalModbus.UseVisualStyleBackColor = true;
			// 
			// cmbProtocol
			// 
			this.cmbProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbProtocol.FormattingEnabled = true;
			this.cmbProtocol.Location = new System.Drawing.Point(200, 6);
			this.cmbProtocol.Name = "cmbProtocol";
			this.cmbProtocol.Size = new System.Drawing.Size(130, 21);
			this.cmbProtocol.TabIndex = 1;
			// 
			// pCurrentCoefficient
			// 
			this.pCurrentCoefficient.Controls.Add(this.nudCurrentCoefficient);
			this.pCurrentCoefficient.Controls.Add(lCurrentCoefficient);
			this.pCurrentCoefficient.Dock = System.Windows.Forms.DockStyle.Top;
			this.pCurrentCoefficient.Location = new System.Drawing.Point(0, 196);
			this.pCurrentCoefficient.Name = "pCurrentCoefficient";
			this.pCurrentCoefficient.Size = new System.Drawing.Size(379, 26);
			this.pCurrentCoefficient.TabIndex = 7;
			// 
			// pDiscreteOutputsCount
			// 
			this.pDiscreteOutputsCount.Controls.Add(this.cmbDiscreteOutputsCount);
			this.pDiscreteOutputsCount.Controls.Add(lDiscreteOutputsCount);
			this.pDiscreteOutputsCount.Dock = System.Windows.Forms.DockStyle.Top;
			this.pDiscreteOutputsCount.Location = new System.Drawing.Point(0, 169);
			this.pDiscreteOutputsCount.Name = "pDiscreteOutputsCount";
			this.pDiscreteOutputsCount.Size = new System.Drawing.Size(379, 27);
			this.pDiscreteOutputsCount.TabIndex = 6;
			// 
			// cmbDiscreteOutputsCount
			// 
			this.cmbDiscreteOutputsCount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbDiscreteOutputsCount.FormattingEnabled = true;
			this.cmbDiscreteOutputsCount.Location = new System.Drawing.Point(200, 6);
			this.cmbDiscreteOutputsCount.Name = "cmbDiscreteOutputsCount";
			this.cmbDiscreteOutputsCount.Size = new System.Drawing.Size(130, 21);
			this.cmbDiscreteOutputsCount.TabIndex = 1;
			// 
			// pVoltageCoefficient
			// 
			this.pVoltageCoefficient.Controls.Add(this.nudVoltageCoefficient);
			this.pVoltageCoefficient.Controls.Add(lVoltageCoefficient);
			this.pVoltageCoefficient.Dock = System.Windows.Forms.DockStyle.Top;
			this.pVoltageCoefficient.Location = new System.Drawing.Point(0, 222);
			this.pVoltageCoefficient.Name = "pVoltageCoefficient";
			this.pVoltageCoefficient.Size = new System.Drawing.Size(379, 26);
			this.pVoltageCoefficient.TabIndex = 8;
			// 
			// pPeriodicalModbus
			// 
			this.pPeriodicalModbus.Controls.Add(this.chbPeriodicalModbus);
			this.pPeriodicalModbus.Dock = System.Windows.Forms.DockStyle.Top;
			this.pPeriodicalModbus.Location = new System.Drawing.Point(0, 27);
			this.pPeriodicalModbus.Name = "pPeriodicalModbus";
			this.pPeriodicalModbus.Size = new System.Drawing.Size(379, 29);
			this.pPeriodicalModbus.TabIndex = 1;
			// 
			// pProtocol
			// 
			this.pProtocol.Controls.Add(this.cmbProtocol);
			this.pProtocol.Controls.Add(lProtocol);
			this.pProtocol.Dock = System.Windows.Forms.DockStyle.Top;
			this.pProtocol.Location = new System.Drawing.Point(0, 0);
			this.pProtocol.Name = "pProtocol";
			this.pProtocol.Size = new System.Drawing.Size(379, 27);
			this.pProtocol.TabIndex = 0;
			// 
			// pAddressUpDown
			// 
			this.pAddressUpDown.Controls.Add(this.nudAddress);
			this.pAddressUpDown.Controls.Add(lAddressUpDown);
			this.pAddressUpDown.Dock = System.Windows.Forms.DockStyle.Top;
			this.pAddressUpDown.Location = new System.Drawing.Point(0, 113);
			this.pAddressUpDown.Name = "pAddressUpDown";
			this.pAddressUpDown.Size = new System.Drawing.Size(379, 29);
			this.pAddressUpDown.TabIndex = 4;
			// 
			// nudAddress
			// 
			this.nudAddress.Location = new System.Drawing.Point(200, 6);
			this.nudAddress.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.nudAddress.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nudAddress.Name = "nudAddress";
			this.nudAddress.Size = new System.Drawing.Size(130, 20);
			this.nudAddress.TabIndex = 1;
			this.nudAddress.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// pAddressCombo
			// 
			this.pAddressCombo.Controls.Add(this.cmbAddress);
			this.pAddressCombo.Controls.Add(lAddressCombo);
			this.pAddressCombo.Dock = System.Windows.Forms.DockStyle.Top;
			this.pAddressCombo.Location = new System.Drawing.Point(0, 83);
			this.pAddressCombo.Name = "pAddressCombo";
			this.pAddressCombo.Size = new System.Drawing.Size(379, 30);
			this.pAddressCombo.TabIndex = 3;
			// 
			// GeneralSettingsPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pVoltageCoefficient);
			this.Controls.Add(this.pCurrentCoefficient);
			this.Controls.Add(this.pDiscreteOutputsCount);
			this.Controls.Add(this.pEnipType);
			this.Controls.Add(this.pAddressUpDown);
			this.Controls.Add(this.pAddressCombo);
			this.Controls.Add(this.pBaudRate);
			this.Controls.Add(this.pPeriodicalModbus);
			this.Controls.Add(this.pProtocol);
			this.Name = "GeneralSettingsPanel";
			this.Size = new System.Drawing.Size(379, 283);
			this.pEnipType.ResumeLayout(false);
			this.pEnipType.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudVoltageCoefficient)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudCurrentCoefficient)).EndInit();
			this.pBaudRate.ResumeLayout(false);
			this.pBaudRate.PerformLayout();
			this.pCurrentCoefficient.ResumeLayout(false);
			this.pCurrentCoefficient.PerformLayout();
			this.pDiscreteOutputsCount.ResumeLayout(false);
			this.pDiscreteOutputsCount.PerformLayout();
			this.pVoltageCoefficient.ResumeLayout(false);
			this.pVoltageCoefficient.PerformLayout();
			this.pPeriodicalModbus.ResumeLayout(false);
			this.pPeriodicalModbus.PerformLayout();
			this.pProtocol.ResumeLayout(false);
			this.pProtocol.PerformLayout();
			this.pAddressUpDown.ResumeLayout(false);
			this.pAddressUpDown.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudAddress)).EndInit();
			this.pAddressCombo.ResumeLayout(false);
			this.pAddressCombo.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		private System.Windows.Forms.Panel pEnipType;
		private System.Windows.Forms.Panel pBaudRate;
		private System.Windows.Forms.CheckBox chbPeriodicalModbus;
		private System.Windows.Forms.ComboBox cmbAddress;
		private System.Windows.Forms.ComboBox cmbBaudRate;
		private System.Windows.Forms.ComboBox cmbProtocol;
		private System.Windows.Forms.Panel pCurrentCoefficient;
		private System.Windows.Forms.Panel pDiscreteOutputsCount;
		private System.Windows.Forms.ComboBox cmbDiscreteOutputsCount;
		private System.Windows.Forms.Panel pVoltageCoefficient;
		private System.Windows.Forms.Panel pPeriodicalModbus;
		private System.Windows.Forms.Panel pProtocol;
		private System.Windows.Forms.Panel pAddressUpDown;
		/// <summary>
		/// The range of 1–255 lets the Address getter cast the value to byte without loss.
		/// </summary>
		private System.Windows.Forms.NumericUpDown nudAddress;
		private System.Windows.Forms.Panel pAddressCombo;
	}
}

/*
 * A WinForms panel for editing the display units and decimal places of an indicator's readings,
 * stored in an IndicatorConfiguration object. The indicator model and version number decide which
 * rows are visible and which entries each drop-down list holds. OnIndicatorVersionChanged rebuilds
 * those rows and lists, then copies the configuration back into the lists. Every list change goes
 * through one handler, which first corrects the choices against model rules in ApplyLogic and then
 * writes all fourteen lists into the configuration. The shared updating flag stops list changes
 * made by code from re-entering that handler, and all reads and writes go through Get/Set helpers
 * that undo the position shift caused by a missing "Авто" entry.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using SolvoZa;
using IED;

namespace ElleTra
{
    /// <summary>
    /// Each setting sits in its own Top-docked panel, so hiding a panel in
    /// OnIndicatorVersionChanged moves the rows below it up instead of leaving a gap.
    /// </summary>
    [Docking(DockingBehavior.Ask)]
    public class ScaleAndDecimalsPanel : UserControl
    {
        //module state
        bool updating;
        /// <summary>
        /// Version of the chosen model; for BasePQI2 and BaseU2 a value above 1 shows rows that
        /// version 1 hides.
        /// </summary>
        int versionNumber;
        IndicatorModel model;
        /// <summary>
        /// The object is edited in place and stays null until assigned; UpdateConfiguration
        /// dereferences it, so it must be set before the user changes a list.
        /// </summary>
        IndicatorConfiguration configuration;

        /// <summary>
        /// Assigning the model it already has does nothing; a different model rebuilds the rows and
        /// lists.
        /// </summary>
        [DefaultValue(IndicatorModel.Full2)]
        public IndicatorModel IndicatorModel
        {
            get { return model; }
            set
            {
                if (model == value)
                    return;
                model = value;
                OnIndicatorVersionChanged();
            }
        }

        /// <summary>
        /// Unlike IndicatorModel, every assignment rebuilds the lists, even when the number is
        /// unchanged.
        /// </summary>
        public int IndicatorVersionNumber
        {
            get { return versionNumber; }
            set
            {
                versionNumber = value;
                OnIndicatorVersionChanged();
            }
        }

        /// <summary>
        /// Hidden from the designer and not serialized; assigning a non-null object copies its
        /// values into the lists at once, while null leaves the lists as they are.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public IndicatorConfiguration Configuration
        {
            get { return configuration; }
            set
            {
                configuration = value;
                if (configuration != null)
                    UpdateView();
            }
        }

        /// <summary>
        /// The explicit OnIndicatorVersionChanged call builds the lists even when model already
        /// equals Full2 and the setter returns early. Handlers are attached only afterwards, so
        /// filling the lists never reaches UpdateConfiguration while configuration is still null.
        /// </summary>
        public ScaleAndDecimalsPanel()
        {
            InitializeComponent();
            this.IndicatorModel = IndicatorModel.Full2;
            OnIndicatorVersionChanged();
            cmbVoltageScale.SelectedIndexChanged += UpdateConfiguration;
            cmbCurrentScale.SelectedIndexChanged += UpdateConfiguration;
            cmbPowerScale.SelectedIndexChanged += UpdateConfiguration;
            cmbActivePowerScale.SelectedIndexChanged += UpdateConfiguration;
            cmbReactivePowerScale.SelectedIndexChanged += UpdateConfiguration;
            cmbTotalPowerScale.SelectedIndexChanged += UpdateConfiguration;
            cmbVoltageDecimals.SelectedIndexChanged += UpdateConfiguration;
            cmbCurrentDecimals.SelectedIndexChanged += UpdateConfiguration;
            cmbPowerDecimals.SelectedIndexChanged += UpdateConfiguration;
            cmbActivePowerDecimals.SelectedIndexChanged += UpdateConfiguration;
            cmbReactivePowerDecimals.SelectedIndexChanged += UpdateConfiguration;
            cmbTotalPowerDecimals.SelectedIndexChanged += UpdateConfiguration;
            cmbFrequencyDecimals.SelectedIndexChanged += UpdateConfiguration;
            cmbPowerFactorDecimals.SelectedIndexChanged += UpdateConfiguration;
        }

        /// <summary>
        /// Writes model and number through the fields so the lists are rebuilt once instead of once
        /// per property.
        /// </summary>
        public void SetVersion(IndicatorVersion version)
        {
            model = version.Model;
            versionNumber = version.Number;
            OnIndicatorVersionChanged();
        }

        /// <summary>
        /// Casts the list position straight to IndicatorScale. Touch lists lack the leading "Авто"
        /// entry, so their position is shifted up by one: on Touch, picking "кВ" at position 1
        /// yields enum value 2, the same value position 2 gives on other models. Any result outside
        /// Auto..Mega becomes Auto.
        /// </summary>
        IndicatorScale GetScale(ComboBox cmbScale)
        {
            var scale = model != IndicatorModel.Touch ? (IndicatorScale)cmbScale.SelectedIndex : (IndicatorScale)cmbScale.SelectedIndex + 1;
            if (scale < IndicatorScale.Auto || scale > IndicatorScale.Mega)
                return IndicatorScale.Auto;
            else
                return scale;
        }

        /// <summary>
        /// Takes the mapping from the list itself. If its first entry is "Авто", the position
        /// equals the IndicatorDecimals value; otherwise it is the position plus one, so a
        /// frequency list "0", "1", "2" turns position 2 into value 3. Positions outside 0..4 fall
        /// back to Auto, or to Three when the list has no "Авто".
        /// </summary>
        IndicatorDecimals GetDecimals(ComboBox cmbDecimals)
        {
            var hasAuto = ((string)cmbDecimals.Items[0]) == "Авто";
            if (cmbDecimals.SelectedIndex < 0 || cmbDecimals.SelectedIndex > 4)
                return hasAuto ? IndicatorDecimals.Auto : IndicatorDecimals.Three;
            else
                return (IndicatorDecimals)(hasAuto ? cmbDecimals.SelectedIndex : cmbDecimals.SelectedIndex + 1);
        }

        /// <summary>
        /// Inverse of GetScale: on Touch one is subtracted, so the value just after Auto lands on
        /// position 0.
        /// </summary>
        void SetScale(ComboBox cmbScale, IndicatorScale value)
        {
            ControlManager.SetSelectedIndex(cmbScale, model != IndicatorModel.Touch ? (int)value : (int)value - 1);
        }

        /// <summary>
        /// Inverse of GetDecimals, using the same first-entry test; it reads Items[0], so the lists
        /// must already be filled.
        /// </summary>
        void SetDecimals(ComboBox cmbDecimals, IndicatorDecimals value)
        {
            var hasAuto = ((string)cmbDecimals.Items[0]) == "Авто";
            ControlManager.SetSelectedIndex(cmbDecimals, hasAuto ? (int)value : (int)value - 1);
        }

        /// <summary>
        /// Each section first resets its panels to a default visibility and then overrides it per
        /// model, so the result does not depend on the previous model. Clearing and refilling the
        /// lists drops their selections, which is why UpdateView runs at the end when a
        /// configuration exists.
        /// </summary>
        void OnIndicatorVersionChanged()
        {
            var valueList = new object[] { "Авто", "0", "1", "2", "3" };
            SuspendLayout();
            pFrequencyAndPowerFactorDecimals.Visible = true;
            switch (model)
            {
                case IndicatorModel.BasePQI:
                case IndicatorModel.BaseU:
                    pFrequencyAndPowerFactorDecimals.Visible = false;
                    break;
                case IndicatorModel.BasePQI2:
                case IndicatorModel.BaseU2:
                    // Versions above 1 of these models show what BasePQI and BaseU always hide.
                    pFrequencyAndPowerFactorDecimals.Visible = versionNumber > 1;
                    break;
            }
            pPowerScale.Visible = true;
            pPowerDecimals.Visible = true;
            switch (model)
            {
                case IndicatorModel.BaseU:
                case IndicatorModel.Mimic:
                    pPowerScale.Visible = false;
                    pPowerDecimals.Visible = false;
                    break;
                case IndicatorModel.BaseU2:
                    pPowerScale.Visible = versionNumber > 1;
                    pPowerDecimals.Visible = versionNumber > 1;
                    break;
            }
            pDetailedPowerScale.Visible = false;
            pDetailedPowerDecimals.Visible = false;
            switch (model)
            {
                case IndicatorModel.Mimic:
                    pDetailedPowerScale.Visible = true;
                    pDetailedPowerDecimals.Visible = true;
                    break;
            }
            pVoltageScale.Visible = true;
            pVoltageDecimals.Visible = true;
            pCurrentScale.Visible = true;
            pCurrentDecimals.Visible = true;
            switch (model)
            {
                case IndicatorModel.BasePQI:
                    pVoltageScale.Visible = false;
                    pVoltageDecimals.Visible = false;
                    break;
                case IndicatorModel.BasePQI2:
                    pVoltageScale.Visible = versionNumber > 1;
                    pVoltageDecimals.Visible = versionNumber > 1;
                    break;
                case IndicatorModel.BaseU:
                    pCurrentScale.Visible = false;
                    pCurrentDecimals.Visible = false;
                    break;
                case IndicatorModel.BaseU2:
                    pCurrentScale.Visible = versionNumber > 1;
                    pCurrentDecimals.Visible = versionNumber > 1;
                    break;
            }
            cmbVoltageScale.Items.Clear();
            // Touch scale lists start directly with a unit, which is why GetScale and SetScale
            // shift by one on Touch.
            if (model != IndicatorModel.Touch)
                cmbVoltageScale.Items.Add("Авто");
            cmbVoltageScale.Items.AddRange(new object[]
                {
                    "В",
                    "кВ",
                });
            cmbCurrentScale.Items.Clear();
            if (model != IndicatorModel.Touch)
                cmbCurrentScale.Items.Add("Авто");
            cmbCurrentScale.Items.AddRange(new object[]
                {
                    "А",
                    "кА"
                });
            cmbPowerScale.Items.Clear();
            if (model != IndicatorModel.Touch)
                cmbPowerScale.Items.Add("Авто");
            cmbPowerScale.Items.AddRange(new object[]
                {
                    "Вт / ВАр / ВА",
                    "кВт / кВАр / кВА",
                    "МВт / МВАр / МВА"
                });
            cmbActivePowerScale.Items.Clear();
            cmbActivePowerScale.Items.AddRange(new object[]
                {
                    "Авто",
                    "Вт",
                    "кВт",
                    "МВт",
                });
            cmbReactivePowerScale.Items.Clear();
            cmbReactivePowerScale.Items.AddRange(new object[]
                {
                    "Авто",
                    "ВАр",
                    "кВАр",
                    "МВАр",
                });
            cmbTotalPowerScale.Items.Clear();
            cmbTotalPowerScale.Items.AddRange(new object[]
                {
                    "Авто",
                    "ВА",
                    "кВА",
                    "МВА",
                });
            cmbVoltageDecimals.Items.Clear();
            cmbVoltageDecimals.Items.AddRange(new object[]
                {
                    "Авто",
                    "0",
                    "1",
                    "2",
                });
            // On Touch the voltage list ends at "2" and the power list at "1"; both still start
            // with "Авто", so positions keep matching enum values.
            if (model != IndicatorModel.Touch)
                cmbVoltageDecimals.Items.Add("3");
            cmbCurrentDecimals.Items.Clear();
            cmbCurrentDecimals.Items.AddRange(valueList);
            cmbPowerDecimals.Items.Clear();
            cmbPowerDecimals.Items.AddRange(new object[]
                {
                    "Авто",
                    "0",
                    "1",
                });
            if (model != IndicatorModel.Touch)
                cmbPowerDecimals.Items.AddRange(new object[]
                {
                    "2",
                    "3",
                });
            cmbActivePowerDecimals.Items.Clear();
            cmbActivePowerDecimals.Items.AddRange(valueList);
            cmbReactivePowerDecimals.Items.Clear();
            cmbReactivePowerDecimals.Items.AddRange(valueList);
            cmbTotalPowerDecimals.Items.Clear();
            cmbTotalPowerDecimals.Items.AddRange(valueList);
            cmbFrequencyDecimals.Items.Clear();
            // Here the rule is reversed: frequency and power factor lists start with "Авто" only
            // on Touch. GetDecimals therefore maps position 0 to Auto on Touch and to the next
            // value on other models.
            if (model == IndicatorModel.Touch)
                cmbFrequencyDecimals.Items.Add("Авто");
            cmbFrequencyDecimals.Items.AddRange(new object[]
                {
                    "0",
                    "1",
                    "2",
                });
            // Only Full2, Mimic and Touch offer a fourth frequency choice, "3".
            switch (model)
            {
                case IndicatorModel.Full2:
                case IndicatorModel.Mimic:
                case IndicatorModel.Touch:
                    cmbFrequencyDecimals.Items.Add("3");
                    break;
            }
            cmbPowerFactorDecimals.Items.Clear();
            if (model == IndicatorModel.Touch)
                cmbPowerFactorDecimals.Items.Add("Авто");
            cmbPowerFactorDecimals.Items.AddRange(new object[]
                {
                    "0",
                    "1",
                    "2",
                    "3",
                });
            ResumeLayout(false);
            PerformLayout();
            if (configuration != null)
                UpdateView();
        }

        void UpdateView()
        {
            // Restoring selections raises SelectedIndexChanged. Without the flag, the first change
            // would copy the not-yet-restored lists into configuration and overwrite values that
            // are still to be read.
            updating = true;
            SetScale(cmbVoltageScale, configuration.VoltageScale);
            SetScale(cmbCurrentScale, configuration.CurrentScale);
            SetScale(cmbPowerScale, configuration.PowerScale);
            SetScale(cmbActivePowerScale, configuration.ActivePowerScale);
            SetScale(cmbReactivePowerScale, configuration.ReactivePowerScale);
            SetScale(cmbTotalPowerScale, configuration.TotalPowerScale);
            SetDecimals(cmbVoltageDecimals, configuration.VoltageDecimals);
            SetDecimals(cmbCurrentDecimals, configuration.CurrentDecimals);
            SetDecimals(cmbPowerDecimals, configuration.PowerDecimals);
            SetDecimals(cmbActivePowerDecimals, configuration.ActivePowerDecimals);
            SetDecimals(cmbReactivePowerDecimals, configuration.ReactivePowerDecimals);
            SetDecimals(cmbTotalPowerDecimals, configuration.TotalPowerDecimals);
            SetDecimals(cmbFrequencyDecimals, configuration.FrequencyDecimals);
            SetDecimals(cmbPowerFactorDecimals, configuration.PowerFactorDecimals);
            updating = false;
        }

        /// <summary>
        /// Copies all fourteen lists, hidden ones included, so fields for hidden rows receive
        /// whatever their lists currently hold.
        /// </summary>
        void UpdateConfiguration()
        {
            configuration.VoltageScale = GetScale(cmbVoltageScale);
            configuration.CurrentScale = GetScale(cmbCurrentScale);
            configuration.PowerScale = GetScale(cmbPowerScale);
            configuration.ActivePowerScale = GetScale(cmbActivePowerScale);
            configuration.ReactivePowerScale = GetScale(cmbReactivePowerScale);
            configuration.TotalPowerScale = GetScale(cmbTotalPowerScale);
            configuration.VoltageDecimals = GetDecimals(cmbVoltageDecimals);
            configuration.CurrentDecimals = GetDecimals(cmbCurrentDecimals);
            configuration.PowerDecimals = GetDecimals(cmbPowerDecimals);
            configuration.ActivePowerDecimals = GetDecimals(cmbActivePowerDecimals);
            configuration.ReactivePowerDecimals = GetDecimals(cmbReactivePowerDecimals);
            configuration.TotalPowerDecimals = GetDecimals(cmbTotalPowerDecimals);
            configuration.FrequencyDecimals = GetDecimals(cmbFrequencyDecimals);
            configuration.PowerFactorDecimals = GetDecimals(cmbPowerFactorDecimals);
        }

        /// <summary>
        /// ApplyLogic runs before the copy so the corrected choices, not the raw user pick, reach
        /// the configuration.
        /// </summary>
        void UpdateConfiguration(object sender, EventArgs e)
        {
            if (DesignMode)
                return;
            if (updating)
                return;
            ApplyLogic();
            UpdateConfiguration();
        }

        /// <summary>
        /// Sets updating so its own selection changes do not re-enter the handler.
        /// </summary>
        void ApplyLogic()
        {
            updating = true;
            if (model == IndicatorModel.Touch)
            {
                var changed = false;
                var power = GetScale(cmbPowerScale);
                var largePower = power == IndicatorScale.Mega;
                var voltage = GetScale(cmbVoltageScale);
                var largeVoltage = false;
                var i = 0;
                // Finds the description whose EnipAddress equals configuration.Address; with no
                // match both flags stay false and nothing is forced. A coefficient of 1000 or more
                // forces kilovolts or kiloamperes.
                for (i = 0; i < configuration.EnipDescriptions.Count; i++)
                    if (configuration.EnipDescriptions[i].EnipAddress == configuration.Address)
                    {
                        largeVoltage = (configuration.EnipDescriptions[i].VoltageCoefficient >= 1000);
                        break;
                    }
                if (largeVoltage && voltage != IndicatorScale.Kilo)
                {
                    changed = true;
                    SetScale(cmbVoltageScale, IndicatorScale.Kilo);
                }
                var current = GetScale(cmbCurrentScale);
                var largeCurrent = false;
                for (i = 0; i < configuration.EnipDescriptions.Count; i++)
                    if (configuration.EnipDescriptions[i].EnipAddress == configuration.Address)
                    {
                        largeCurrent = (configuration.EnipDescriptions[i].CurrentCoefficient >= 1000);
                        break;
                    }
                if (largeCurrent && current != IndicatorScale.Kilo)
                {
                    changed = true;
                    SetScale(cmbCurrentScale, IndicatorScale.Kilo);
                }
                // If both coefficients are large, power is raised to at least Mega; if only one
                // is, to at least Kilo. For example, a voltage coefficient of 1000 and a current
                // coefficient of 50 with power below Kilo set Kilo, while a power already at Mega
                // is left alone.
                if (largeCurrent && largeVoltage == true && power < IndicatorScale.Mega)
                {
                    changed = true;
                    SetScale(cmbPowerScale, IndicatorScale.Mega);
                }
                else if ((largeVoltage || largeCurrent) && power < IndicatorScale.Kilo)
                {
                    changed = true;
                    SetScale(cmbPowerScale, IndicatorScale.Kilo);
                }
                // One notice covers all the corrections made above.
                if (changed) Notifier.Show("Выбор единиц измерения ограничен заданными коэффициентами");
            }
            else
            {
                // On other models, decimals are capped per quantity when units are unscaled: Two
                // for voltage, Three for current, One for each power.
                LimitDecimalsChoice(IndicatorDecimals.Two, cmbVoltageDecimals, cmbVoltageScale);
                LimitDecimalsChoice(IndicatorDecimals.Three, cmbCurrentDecimals, cmbCurrentScale);
                LimitDecimalsChoice(IndicatorDecimals.One, cmbPowerDecimals, cmbPowerScale);
                LimitDecimalsChoice(IndicatorDecimals.One, cmbActivePowerDecimals, cmbActivePowerScale);
                LimitDecimalsChoice(IndicatorDecimals.One, cmbReactivePowerDecimals, cmbReactivePowerScale);
                LimitDecimalsChoice(IndicatorDecimals.One, cmbTotalPowerDecimals, cmbTotalPowerScale);
            }
            updating = false;
        }

        /// <summary>
        /// Leaves Auto decimals alone. With Auto units, decimals are reset to position 0, which is
        /// "Авто" in every list passed here. With unscaled units, a count above limit is lowered to
        /// the entry at position (int)limit, which is the limit itself because these lists start
        /// with "Авто"; so voltage "3" with unscaled units drops to the Two entry. Kilo and Mega
        /// units are not limited.
        /// </summary>
        void LimitDecimalsChoice(IndicatorDecimals limit, ComboBox cmbDecimals, ComboBox cmbScale)
        {
            var decimals = GetDecimals(cmbDecimals);
            var scale = GetScale(cmbScale);
            if (decimals != IndicatorDecimals.Auto)
                switch (scale)
                {
                    case IndicatorScale.Auto:
                        Notifier.Show(@"Количество десятичных знаков определяется автоматически");
                        ControlManager.SetSelectedIndex(cmbDecimals, 0);
                        break;
                    case IndicatorScale.NotScaled:
                        if (decimals > limit)
                        {
                            Notifier.Show("Количество десятичных знаков ограничено");
                            ControlManager.SetSelectedIndex(cmbDecimals, (int)limit);
                        }
                        break;
                }
        }

        #region Component Designer generated code

        IContainer components = null;

        /// <summary>
        /// Disposes the designer component container along with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Top-docked panels stack in reverse order of addition, so pScale, added
        /// last, sits at the top and pFrequencyAndPowerFactorDecimals at the bottom. Labels are
        /// locals because no code touches them after layout.
        /// </summary>
        void InitializeComponent()
        {
            this.pScale = new Panel();
            this.cmbCurrentScale = new ComboBox();
            this.cmbVoltageScale = new ComboBox();
            this.pPowerScale = new Panel();
            this.cmbPowerScale = new ComboBox();
            this.pDetailedPowerScale = new Panel();
            this.cmbTotalPowerScale = new ComboBox();
            this.cmbReactivePowerScale = new ComboBox();
            this.cmbActivePowerScale = new ComboBox();
            this.pDecimals = new Panel();
            this.cmbVoltageDecimals = new ComboBox();
            this.cmbCurrentDecimals = new ComboBox();
            this.pPowerDecimals = new Panel();
            this.cmbPowerDecimals = new ComboBox();
            this.pDetailedPowerDecimals = new Panel();
            this.cmbTotalPowerDecimals = new ComboBox();
            this.cmbReactivePowerDecimals = new ComboBox();
            this.cmbActivePowerDecimals = new ComboBox();
            this.pFrequencyAndPowerFactorDecimals = new Panel();
            this.cmbPowerFactorDecimals = new ComboBox();
            this.cmbFrequencyDecimals = new ComboBox();
            this.pVoltageScale = new Panel();
            this.pCurrentScale = new Panel();
            this.pVoltageDecimals = new Panel();
            this.pCurrentDecimals = new Panel();
            Label lScale = new Label();
            Label lCurrentScale = new Label();
            Label lVoltageScale = new Label();
            Label lPowerScale = new Label();
            Label lTotalPowerScale = new Label();
            Label lReactivePowerScale = new Label();
            Label lActivePowerScale = new Label();
            Label lDecimals = new Label();
            Label lCurrentDecimals = new Label();
            Label lVoltageDecimals = new Label();
            Label lPowerDecimals = new Label();
            Label lTotalPowerDecimals = new Label();
            Label lReactivePowerDecimals = new Label();
            Label lActivePowerDecimals = new Label();
            Label lPowerFactorDecimals = new Label();
            Label lFrequencyDecimals = new Label();
            this.pScale.SuspendLayout();
            this.pPowerScale.SuspendLayout();
            this.pDetailedPowerScale.SuspendLayout();
            this.pDecimals.SuspendLayout();
            this.pPowerDecimals.SuspendLayout();
            this.pDetailedPowerDecimals.SuspendLayout();
            this.pFrequencyAndPowerFactorDecimals.SuspendLayout();
            this.pVoltageScale.SuspendLayout();
            this.pCurrentScale.SuspendLayout();
            this.pVoltageDecimals.SuspendLayout();
            this.pCurrentDecimals.SuspendLayout();
            this.SuspendLayout();
            // lScale
            lScale.AutoSize = true;
            lScale.Location = new Point(12, 9);
            lScale.Name = "lScale";
            lScale.Size = new Size(114, 13);
            lScale.TabIndex = 0;
            lScale.Text = "Единицы измерения:";
            // lCurrentScale
            lCurrentScale.AutoSize = true;
            lCurrentScale.Location = new Point(22, 9);
            lCurrentScale.Name = "lCurrentScale";
            lCurrentScale.Size = new Size(26, 13);
            lCurrentScale.TabIndex = 0;
            lCurrentScale.Text = "Ток";
            // lVoltageScale
            lVoltageScale.AutoSize = true;
            lVoltageScale.Location = new Point(22, 9);
            lVoltageScale.Name = "lVoltageScale";
            lVoltageScale.Size = new Size(71, 13);
            lVoltageScale.TabIndex = 0;
            lVoltageScale.Text = "Напряжение";
            // lPowerScale
            lPowerScale.AutoSize = true;
            lPowerScale.Location = new Point(22, 9);
            lPowerScale.Name = "lPowerScale";
            lPowerScale.Size = new Size(60, 13);
            lPowerScale.TabIndex = 0;
            lPowerScale.Text = "Мощность";
            // lTotalPowerScale
            lTotalPowerScale.AutoSize = true;
            lTotalPowerScale.Location = new Point(22, 63);
            lTotalPowerScale.Name = "lTotalPowerScale";
            lTotalPowerScale.Size = new Size(100, 13);
            lTotalPowerScale.TabIndex = 4;
            lTotalPowerScale.Text = "Полная мощность";
            // lReactivePowerScale
            lReactivePowerScale.AutoSize = true;
            lReactivePowerScale.Location = new Point(22, 36);
            lReactivePowerScale.Name = "lReactivePowerScale";
            lReactivePowerScale.Size = new Size(122, 13);
            lReactivePowerScale.TabIndex = 2;
            lReactivePowerScale.Text = "Реактивная мощность";
            // lActivePowerScale
            lActivePowerScale.AutoSize = true;
            lActivePowerScale.Location = new Point(22, 9);
            lActivePowerScale.Name = "lActivePowerScale";
            lActivePowerScale.Size = new Size(110, 13);
            lActivePowerScale.TabIndex = 0;
            lActivePowerScale.Text = "Активная мощность";
            // lDecimals
            lDecimals.AutoSize = true;
            lDecimals.Location = new Point(12, 15);
            lDecimals.Name = "lDecimals";
            lDecimals.Size = new Size(170, 13);
            lDecimals.TabIndex = 0;
            lDecimals.Text = "Количество десятичных знаков:";
            // lCurrentDecimals
            lCurrentDecimals.AutoSize = true;
            lCurrentDecimals.Location = new Point(22, 9);
            lCurrentDecimals.Name = "lCurrentDecimals";
            lCurrentDecimals.Size = new Size(26, 13);
            lCurrentDecimals.TabIndex = 0;
            lCurrentDecimals.Text = "Ток";
            // lVoltageDecimals
            lVoltageDecimals.AutoSize = true;
            lVoltageDecimals.Location = new Point(22, 9);
            lVoltageDecimals.Name = "lVoltageDecimals";
            lVoltageDecimals.Size = new Size(71, 13);
            lVoltageDecimals.TabIndex = 0;
            lVoltageDecimals.Text = "Напряжение";
            // lPowerDecimals
            lPowerDecimals.AutoSize = true;
            lPowerDecimals.Location = new Point(22, 6);
            lPowerDecimals.Name = "lPowerDecimals";
            lPowerDecimals.Size = new Size(60, 13);
            lPowerDecimals.TabIndex = 0;
            lPowerDecimals.Text = "Мощность";
            // lTotalPowerDecimals
            lTotalPowerDecimals.AutoSize = true;
            lTotalPowerDecimals.Location = new Point(22, 60);
            lTotalPowerDecimals.Name = "lTotalPowerDecimals";
            lTotalPowerDecimals.Size = new Size(100, 13);
            lTotalPowerDecimals.TabIndex = 4;
            lTotalPowerDecimals.Text = "Полная мощность";
            // lReactivePowerDecimals
            lReactivePowerDecimals.AutoSize = true;
            lReactivePowerDecimals.Location = new Point(22, 33);
            lReactivePowerDecimals.Name = "lReactivePowerDecimals";
            lReactivePowerDecimals.Size = new Size(122, 13);
            lReactivePowerDecimals.TabIndex = 2;
            lReactivePowerDecimals.Text = "Реактивная мощность";
            // lActivePowerDecimals
            lActivePowerDecimals.AutoSize = true;
            lActivePowerDecimals.Location = new Point(22, 6);
            lActivePowerDecimals.Name = "lActivePowerDecimals";
            lActivePowerDecimals.Size = new Size(110, 13);
            lActivePowerDecimals.TabIndex = 0;
            lActivePowerDecimals.Text = "Активная мощность";
            // lPowerFactorDecimals
            lPowerFactorDecimals.AutoSize = true;
            lPowerFactorDecimals.Location = new Point(22, 33);
            lPowerFactorDecimals.Name = "lPowerFactorDecimals";
            lPowerFactorDecimals.Size = new Size(132, 13);
            lPowerFactorDecimals.TabIndex = 2;
            lPowerFactorDecimals.Text = "Коэффициент мощности";
            // lFrequencyDecimals
            lFrequencyDecimals.AutoSize = true;
            lFrequencyDecimals.Location = new Point(22, 6);
            lFrequencyDecimals.Name = "lFrequencyDecimals";
            lFrequencyDecimals.Size = new Size(49, 13);
            lFrequencyDecimals.TabIndex = 0;
            lFrequencyDecimals.Text = "Частота";
            // pScale
            this.pScale.Controls.Add(lScale);
            this.pScale.Dock = DockStyle.Top;
            this.pScale.Location = new Point(0, 0);
            this.pScale.Name = "pScale";
            this.pScale.Size = new Size(391, 27);
            this.pScale.TabIndex = 0;
            // cmbCurrentScale
            this.cmbCurrentScale.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCurrentScale.FormattingEnabled = true;
            this.cmbCurrentScale.Location = new Point(200, 6);
            this.cmbCurrentScale.Name = "cmbCurrentScale";
            this.cmbCurrentScale.Size = new Size(130, 21);
            this.cmbCurrentScale.TabIndex = 1;
            // cmbVoltageScale
            this.cmbVoltageScale.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbVoltageScale.FormattingEnabled = true;
            this.cmbVoltageScale.Location = new Point(200, 6);
            this.cmbVoltageScale.Name = "cmbVoltageScale";
            this.cmbVoltageScale.Size = new Size(130, 21);
            this.cmbVoltageScale.TabIndex = 1;
            // pPowerScale
            this.pPowerScale.Controls.Add(this.cmbPowerScale);
            this.pPowerScale.Controls.Add(lPowerScale);
            this.pPowerScale.Dock = DockStyle.Top;
            this.pPowerScale.Location = new Point(0, 81);
            this.pPowerScale.Name = "pPowerScale";
            this.pPowerScale.Size = new Size(391, 28);
            this.pPowerScale.TabIndex = 3;
            // cmbPowerScale
            this.cmbPowerScale.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPowerScale.FormattingEnabled = true;
            this.cmbPowerScale.Location = new Point(200, 6);
            this.cmbPowerScale.Name = "cmbPowerScale";
            this.cmbPowerScale.Size = new Size(130, 21);
            this.cmbPowerScale.TabIndex = 1;
            // pDetailedPowerScale
            this.pDetailedPowerScale.Controls.Add(this.cmbTotalPowerScale);
            this.pDetailedPowerScale.Controls.Add(lTotalPowerScale);
            this.pDetailedPowerScale.Controls.Add(this.cmbReactivePowerScale);
            this.pDetailedPowerScale.Controls.Add(lReactivePowerScale);
            this.pDetailedPowerScale.Controls.Add(this.cmbActivePowerScale);
            this.pDetailedPowerScale.Controls.Add(lActivePowerScale);
            this.pDetailedPowerScale.Dock = DockStyle.Top;
            this.pDetailedPowerScale.Location = new Point(0, 109);
            this.pDetailedPowerScale.Name = "pDetailedPowerScale";
            this.pDetailedPowerScale.Size = new Size(391, 82);
            this.pDetailedPowerScale.TabIndex = 4;
            // cmbTotalPowerScale
            this.cmbTotalPowerScale.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbTotalPowerScale.FormattingEnabled = true;
            this.cmbTotalPowerScale.Location = new Point(200, 60);
            this.cmbTotalPowerScale.Name = "cmbTotalPowerScale";
            this.cmbTotalPowerScale.Size = new Size(130, 21);
            this.cmbTotalPowerScale.TabIndex = 5;
            // cmbReactivePowerScale
            this.cmbReactivePowerScale.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbReactivePowerScale.FormattingEnabled = true;
            this.cmbReactivePowerScale.Location = new Point(200, 33);
            this.cmbReactivePowerScale.Name = "cmbReactivePowerScale";
            this.cmbReactivePowerScale.Size = new Size(130, 21);
            this.cmbReactivePowerScale.TabIndex = 3;
            // cmbActivePowerScale
            this.cmbActivePowerScale.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbActivePowerScale.FormattingEnabled = true;
            this.cmbActivePowerScale.Location = new Point(200, 6);
            this.cmbActivePowerScale.Name = "cmbActivePowerScale";
            this.cmbActivePowerScale.Size = new Size(130, 21);
            this.cmbActivePowerScale.TabIndex = 1;
            // pDecimals
            this.pDecimals.Controls.Add(lDecimals);
            this.pDecimals.Dock = DockStyle.Top;
            this.pDecimals.Location = new Point(0, 191);
            this.pDecimals.Name = "pDecimals";
            this.pDecimals.Size = new Size(391, 33);
            this.pDecimals.TabIndex = 5;
            // cmbVoltageDecimals
            this.cmbVoltageDecimals.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbVoltageDecimals.FormattingEnabled = true;
            this.cmbVoltageDecimals.Location = new Point(200, 6);
            this.cmbVoltageDecimals.Name = "cmbVoltageDecimals";
            this.cmbVoltageDecimals.Size = new Size(130, 21);
            this.cmbVoltageDecimals.TabIndex = 1;
            // cmbCurrentDecimals
            this.cmbCurrentDecimals.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCurrentDecimals.FormattingEnabled = true;
            this.cmbCurrentDecimals.Location = new Point(200, 6);
            this.cmbCurrentDecimals.Name = "cmbCurrentDecimals";
            this.cmbCurrentDecimals.Size = new Size(130, 21);
            this.cmbCurrentDecimals.TabIndex = 1;
            // pPowerDecimals
            this.pPowerDecimals.Controls.Add(this.cmbPowerDecimals);
            this.pPowerDecimals.Controls.Add(lPowerDecimals);
            this.pPowerDecimals.Dock = DockStyle.Top;
            this.pPowerDecimals.Location = new Point(0, 278);
            this.pPowerDecimals.Name = "pPowerDecimals";
            this.pPowerDecimals.Size = new Size(391, 27);
            this.pPowerDecimals.TabIndex = 8;
            // cmbPowerDecimals
            this.cmbPowerDecimals.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPowerDecimals.FormattingEnabled = true;
            this.cmbPowerDecimals.Location = new Point(200, 3);
            this.cmbPowerDecimals.Name = "cmbPowerDecimals";
            this.cmbPowerDecimals.Size = new Size(130, 21);
            this.cmbPowerDecimals.TabIndex = 1;
            // pDetailedPowerDecimals
            this.pDetailedPowerDecimals.Controls.Add(this.cmbTotalPowerDecimals);
            this.pDetailedPowerDecimals.Controls.Add(lTotalPowerDecimals);
            this.pDetailedPowerDecimals.Controls.Add(this.cmbReactivePowerDecimals);
            this.pDetailedPowerDecimals.Controls.Add(lReactivePowerDecimals);
            this.pDetailedPowerDecimals.Controls.Add(this.cmbActivePowerDecimals);
            this.pDetailedPowerDecimals.Controls.Add(lActivePowerDecimals);
            this.pDetailedPowerDecimals.Dock = DockStyle.Top;
            this.pDetailedPowerDecimals.Location = new Point(0, 305);
            this.pDetailedPowerDecimals.Name = "pDetailedPowerDecimals";
            this.pDetailedPowerDecimals.Size = new Size(391, 81);
            this.pDetailedPowerDecimals.TabIndex = 9;
            // cmbTotalPowerDecimals
            this.cmbTotalPowerDecimals.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbTotalPowerDecimals.FormattingEnabled = true;
            this.cmbTotalPowerDecimals.Location = new Point(200, 57);
            this.cmbTotalPowerDecimals.Name = "cmbTotalPowerDecimals";
            this.cmbTotalPowerDecimals.Size = new Size(130, 21);
            this.cmbTotalPowerDecimals.TabIndex = 5;
            // cmbReactivePowerDecimals
            this.cmbReactivePowerDecimals.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbReactivePowerDecimals.FormattingEnabled = true;
            this.cmbReactivePowerDecimals.Location = new Point(200, 30);
            this.cmbReactivePowerDecimals.Name = "cmbReactivePowerDecimals";
            this.cmbReactivePowerDecimals.Size = new Size(130, 21);
            this.cmbReactivePowerDecimals.TabIndex = 3;
            // cmbActivePowerDecimals
            this.cmbActivePowerDecimals.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbActivePowerDecimals.FormattingEnabled = true;
            this.cmbActivePowerDecimals.Location = new Point(200, 3);
            this.cmbActivePowerDecimals.Name = "cmbActivePowerDecimals";
            this.cmbActivePowerDecimals.Size = new Size(130, 21);
            this.cmbActivePowerDecimals.TabIndex = 1;
            // pFrequencyAndPowerFactorDecimals
            this.pFrequencyAndPowerFactorDecimals.Controls.Add(this.cmbPowerFactorDecimals);
            this.pFrequencyAndPowerFactorDecimals.Controls.Add(lPowerFactorDecimals);
            this.pFrequencyAndPowerFactorDecimals.Controls.Add(this.cmbFrequencyDecimals);
            this.pFrequencyAndPowerFactorDecimals.Controls.Add(lFrequencyDecimals);
            this.pFrequencyAndPowerFactorDecimals.Dock = DockStyle.Top;
            this.pFrequencyAndPowerFactorDecimals.Location = new Point(0, 386);
            this.pFrequencyAndPowerFactorDecimals.Name = "pFrequencyAndPowerFactorDecimals";
            this.pFrequencyAndPowerFactorDecimals.Size = new Size(391, 64);
            this.pFrequencyAndPowerFactorDecimals.TabIndex = 10;
            // cmbPowerFactorDecimals
            this.cmbPowerFactorDecimals.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPowerFactorDecimals.FormattingEnabled = true;
            this.cmbPowerFactorDecimals.Location = new Point(200, 30);
            this.cmbPowerFactorDecimals.Name = "cmbPowerFactorDecimals";
            this.cmbPowerFactorDecimals.Size = new Size(130, 21);
            this.cmbPowerFactorDecimals.TabIndex = 3;
            // cmbFrequencyDecimals
            this.cmbFrequencyDecimals.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbFrequencyDecimals.FormattingEnabled = true;
            this.cmbFrequencyDecimals.Location = new Point(200, 3);
            this.cmbFrequencyDecimals.Name = "cmbFrequencyDecimals";
            this.cmbFrequencyDecimals.Size = new Size(130, 21);
            this.cmbFrequencyDecimals.TabIndex = 1;
            // pVoltageScale
            this.pVoltageScale.Controls.Add(this.cmbVoltageScale);
            this.pVoltageScale.Controls.Add(lVoltageScale);
            this.pVoltageScale.Dock = DockStyle.Top;
            this.pVoltageScale.Location = new Point(0, 54);
            this.pVoltageScale.Name = "pVoltageScale";
            this.pVoltageScale.Size = new Size(391, 27);
            this.pVoltageScale.TabIndex = 2;
            // pCurrentScale
            this.pCurrentScale.Controls.Add(this.cmbCurrentScale);
            this.pCurrentScale.Controls.Add(lCurrentScale);
            this.pCurrentScale.Dock = DockStyle.Top;
            this.pCurrentScale.Location = new Point(0, 27);
            this.pCurrentScale.Name = "pCurrentScale";
            this.pCurrentScale.Size = new Size(391, 27);
            this.pCurrentScale.TabIndex = 1;
            // pVoltageDecimals
            this.pVoltageDecimals.Controls.Add(this.cmbVoltageDecimals);
            this.pVoltageDecimals.Controls.Add(lVoltageDecimals);
            this.pVoltageDecimals.Dock = DockStyle.Top;
            this.pVoltageDecimals.Location = new Point(0, 251);
            this.pVoltageDecimals.Name = "pVoltageDecimals";
            this.pVoltageDecimals.Size = new Size(391, 27);
            this.pVoltageDecimals.TabIndex = 7;
            // pCurrentDecimals
            this.pCurrentDecimals.Controls.Add(this.cmbCurrentDecimals);
            this.pCurrentDecimals.Controls.Add(lCurrentDecimals);
            this.pCurrentDecimals.Dock = DockStyle.Top;
            this.pCurrentDecimals.Location = new Point(0, 224);
            this.pCurrentDecimals.Name = "pCurrentDecimals";
            this.pCurrentDecimals.Size = new Size(391, 27);
            this.pCurrentDecimals.TabIndex = 6;
            // ScaleAndDecimalsPanel
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pFrequencyAndPowerFactorDecimals);
            this.Controls.Add(this.pDetailedPowerDecimals);
            this.Controls.Add(this.pPowerDecimals);
            this.Controls.Add(this.pVoltageDecimals);
            this.Controls.Add(this.pCurrentDecimals);
            this.Controls.Add(this.pDecimals);
            this.Controls.Add(this.pDetailedPowerScale);
            this.Controls.Add(this.pPowerScale);
            this.Controls.Add(this.pVoltageScale);
            this.Controls.Add(this.pCurrentScale);
            this.Controls.Add(this.pScale);
            this.Name = "ScaleAndDecimalsPanel";
            this.Size = new Size(391, 474);
            this.pScale.ResumeLayout(false);
            this.pScale.PerformLayout();
            this.pPowerScale.ResumeLayout(false);
            this.pPowerScale.PerformLayout();
            this.pDetailedPowerScale.ResumeLayout(false);
            this.pDetailedPowerScale.PerformLayout();
            this.pDecimals.ResumeLayout(false);
            this.pDecimals.PerformLayout();
            this.pPowerDecimals.ResumeLayout(false);
            this.pPowerDecimals.PerformLayout();
            this.pDetailedPowerDecimals.ResumeLayout(false);
            this.pDetailedPowerDecimals.PerformLayout();
            this.pFrequencyAndPowerFactorDecimals.ResumeLayout(false);
            this.pFrequencyAndPowerFactorDecimals.PerformLayout();
            this.pVoltageScale.ResumeLayout(false);
            this.pVoltageScale.PerformLayout();
            this.pCurrentScale.ResumeLayout(false);
            this.pCurrentScale.PerformLayout();
            this.pVoltageDecimals.ResumeLayout(false);
            this.pVoltageDecimals.PerformLayout();
            this.pCurrentDecimals.ResumeLayout(false);
            this.pCurrentDecimals.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// The panels are the units shown and hidden per model; the combo boxes are the lists read
        /// and written through the Get/Set helpers.
        /// </summary>
        Panel pScale;
        ComboBox cmbVoltageScale;
        ComboBox cmbCurrentScale;
        Panel pPowerScale;
        ComboBox cmbPowerScale;
        Panel pDetailedPowerScale;
        ComboBox cmbTotalPowerScale;
        ComboBox cmbReactivePowerScale;
        ComboBox cmbActivePowerScale;
        Panel pDecimals;
        ComboBox cmbVoltageDecimals;
        ComboBox cmbCurrentDecimals;
        Panel pPowerDecimals;
        ComboBox cmbPowerDecimals;
        Panel pDetailedPowerDecimals;
        ComboBox cmbTotalPowerDecimals;
        ComboBox cmbReactivePowerDecimals;
        ComboBox cmbActivePowerDecimals;
        Panel pFrequencyAndPowerFactorDecimals;
        ComboBox cmbPowerFactorDecimals;
        ComboBox cmbFrequencyDecimals;
        Panel pVoltageScale;
        Panel pCurrentScale;
        Panel pVoltageDecimals;
        Panel pCurrentDecimals;
    }
}

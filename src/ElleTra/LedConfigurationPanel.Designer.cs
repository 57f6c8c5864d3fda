namespace ElleTra
{
    partial class LedConfigurationPanel
    {
        private System.ComponentModel.IContainer components;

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.ColumnHeader chPriority;
            System.Windows.Forms.ColumnHeader chSetting;
            System.Windows.Forms.Label lBrightness;
            System.Windows.Forms.Label lSleepModeDelay;
            System.Windows.Forms.Label lSleepModeBrightness;
            System.Windows.Forms.Label lAdditionalDisplayMode;
            System.Windows.Forms.Label lDisplayMode;
            System.Windows.Forms.Label lRequestInterval;
            this.listPageControl = new SolvoZa.ListPageControl();
            this.pgGeneral = new SolvoZa.Page();
            this.pGeneralSettings = new GeneralSettingsPanel();
            this.pgEnipDescriptions = new SolvoZa.Page();
            this.pEnipDescriptions = new EnipDescriptionsPanel();
            this.pgSettings = new SolvoZa.Page();
            this.scSettings = new System.Windows.Forms.SplitContainer();
            this.dgvSettings = new SolvoZa.EsDataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MinSettingColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MaxSettingColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lvPriority = new SolvoZa.EsListView();
            this.pPriorityButtons = new System.Windows.Forms.Panel();
            this.btnPriorityDown = new System.Windows.Forms.Button();
            this.btnPriorityUp = new System.Windows.Forms.Button();
            this.pPriority = new System.Windows.Forms.Panel();
            this.chbUsePriority = new System.Windows.Forms.CheckBox();
            this.pgDisplay = new SolvoZa.Page();
            this.pBrightness = new System.Windows.Forms.Panel();
            this.trbBrightness = new CustomTrackBar();
            this.chbUseSleepMode = new System.Windows.Forms.CheckBox();
            this.pSleepMode = new System.Windows.Forms.Panel();
            this.trbSleepModeBrightness = new CustomTrackBar();
            this.nudSleepModeDelay = new System.Windows.Forms.NumericUpDown();
            this.pAdditionalDisplayMode = new System.Windows.Forms.Panel();
            this.cmbAdditionalDisplayMode = new System.Windows.Forms.ComboBox();
            this.pDisplayGeneral = new System.Windows.Forms.Panel();
            this.cmbDisplayMode = new System.Windows.Forms.ComboBox();
            this.nudRequestInterval = new System.Windows.Forms.NumericUpDown();
            this.pgScalesAndDecimals = new SolvoZa.Page();
            this.pScaleAndDecimals = new ScaleAndDecimalsPanel();
            chPriority = new System.Windows.Forms.ColumnHeader();
            chSetting = new System.Windows.Forms.ColumnHeader();
            lBrightness = new System.Windows.Forms.Label();
            lSleepModeDelay = new System.Windows.Forms.Label();
            lSleepModeBrightness = new System.Windows.Forms.Label();
            lAdditionalDisplayMode = new System.Windows.Forms.Label();
            lDisplayMode = new System.Windows.Forms.Label();
            lRequestInterval = new System.Windows.Forms.Label();
            this.listPageControl.SuspendLayout();
            this.pgGeneral.SuspendLayout();
            this.pgEnipDescriptions.SuspendLayout();
            this.pgSettings.SuspendLayout();
            this.scSettings.Panel1.SuspendLayout();
            this.scSettings.Panel2.SuspendLayout();
            this.scSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSettings)).BeginInit();
            this.pPriorityButtons.SuspendLayout();
            this.pPriority.SuspendLayout();
            this.pgDisplay.SuspendLayout();
            this.pBrightness.SuspendLayout();
            this.pSleepMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSleepModeDelay)).BeginInit();
            this.pAdditionalDisplayMode.SuspendLayout();
            this.pDisplayGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRequestInterval)).BeginInit();
            this.pgScalesAndDecimals.SuspendLayout();
            this.SuspendLayout();
            // 
            // listPageControl
            // 
            this.listPageControl.BackColor = System.Drawing.Color.Transparent;
            this.listPageControl.Controls.Add(this.pgGeneral);
            this.listPageControl.Controls.Add(this.pgEnipDescriptions);
            this.listPageControl.Controls.Add(this.pgSettings);
            this.listPageControl.Controls.Add(this.pgDisplay);
            this.listPageControl.Controls.Add(this.pgScalesAndDecimals);
            this.listPageControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listPageControl.ListBoxItemHeight = 24;
            this.listPageControl.Location = new System.Drawing.Point(0, 0);
            this.listPageControl.Name = "listPageControl";
            this.listPageControl.Size = new System.Drawing.Size(620, 514);
            // 
            // pgGeneral
            // 
            this.pgGeneral.AutoScroll = true;
            this.pgGeneral.Controls.Add(this.pGeneralSettings);
            this.pgGeneral.Name = "pgGeneral";
            this.pgGeneral.Size = new System.Drawing.Size(462, 514);
            this.pgGeneral.Text = "Параметры опроса";
            // 
            // pGeneralSettings
            // 
            this.pGeneralSettings.AutoScroll = true;
            this.pGeneralSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pGeneralSettings.IndicatorVersionNumber = 1;
            this.pGeneralSettings.Location = new System.Drawing.Point(0, 0);
            this.pGeneralSettings.Name = "pGeneralSettings";
            this.pGeneralSettings.Size = new System.Drawing.Size(462, 514);
            this.pGeneralSettings.TabIndex = 0;
            // 
            // pgEnipDescriptions
            // 
            this.pgEnipDescriptions.Controls.Add(this.pEnipDescriptions);
            this.pgEnipDescriptions.Name = "pgEnipDescriptions";
            this.pgEnipDescriptions.Size = new System.Drawing.Size(462, 514);
            this.pgEnipDescriptions.Text = "Адреса ЭНИПов";
            // 
            // pEnipDescriptions
            // 
            this.pEnipDescriptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pEnipDescriptions.IndicatorVersionNumber = 0;
            this.pEnipDescriptions.Location = new System.Drawing.Point(0, 0);
            this.pEnipDescriptions.Name = "pEnipDescriptions";
            this.pEnipDescriptions.Size = new System.Drawing.Size(462, 514);
            this.pEnipDescriptions.TabIndex = 0;
            // 
            // pgSettings
            // 
            this.pgSettings.AutoScroll = true;
            this.pgSettings.Controls.Add(this.scSettings);
            this.pgSettings.Name = "pgSettings";
            this.pgSettings.Size = new System.Drawing.Size(462, 514);
            this.pgSettings.Text = "Уставки";
            // 
            // scSettings
            // 
            this.scSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scSettings.Location = new System.Drawing.Point(0, 0);
            this.scSettings.Name = "scSettings";
            this.scSettings.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.scSettings.Panel1.Controls.Add(this.dgvSettings);
            this.scSettings.Panel1.Padding = new System.Windows.Forms.Padding(3);
            this.scSettings.Panel2.Controls.Add(this.lvPriority);
            this.scSettings.Panel2.Controls.Add(this.pPriorityButtons);
            this.scSettings.Panel2.Controls.Add(this.pPriority);
            this.scSettings.Panel2.Padding = new System.Windows.Forms.Padding(3);
            this.scSettings.Size = new System.Drawing.Size(462, 514);
            this.scSettings.SplitterDistance = 247;
            this.scSettings.TabIndex = 0;
            // 
            // dgvSettings
            // 
            this.dgvSettings.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvSettings.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.MinSettingColumn,
            this.MaxSettingColumn});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.NullValue = "—";
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSettings.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle2.NullValue = "—";
            this.dgvSettings.InactiveCellStyle = dataGridViewCellStyle2;
            this.dgvSettings.Location = new System.Drawing.Point(3, 3);
            this.dgvSettings.Name = "dgvSettings";
            this.dgvSettings.Size = new System.Drawing.Size(456, 241);
            this.dgvSettings.TabIndex = 1;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Физическая величина";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column1.Width = 180;
            // 
            // MinSettingColumn
            // 
            this.MinSettingColumn.HeaderText = "Мин.";
            this.MinSettingColumn.Name = "MinSettingColumn";
            this.MinSettingColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.MinSettingColumn.Width = 90;
            // 
            // MaxSettingColumn
            // 
            this.MaxSettingColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.MaxSettingColumn.HeaderText = "Макс.";
            this.MaxSettingColumn.Name = "MaxSettingColumn";
            this.MaxSettingColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // lvPriority
            // 
            this.lvPriority.AllowDrop = true;
            this.lvPriority.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            chPriority,
            chSetting});
            this.lvPriority.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvPriority.FullRowSelect = true;
            this.lvPriority.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvPriority.HideSelection = false;
            this.lvPriority.Location = new System.Drawing.Point(3, 33);
            this.lvPriority.Name = "lvPriority";
            this.lvPriority.Size = new System.Drawing.Size(345, 227);
            this.lvPriority.TabIndex = 1;
            this.lvPriority.UseCompatibleStateImageBehavior = false;
            this.lvPriority.View = System.Windows.Forms.View.Details;
            // 
            // chPriority
            // 
            chPriority.Text = "Приоритет";
            chPriority.Width = 80;
            // 
            // chSetting
            // 
            chSetting.Text = "Уставка";
            chSetting.Width = 206;
            // 
            // pPriorityButtons
            // 
            this.pPriorityButtons.Controls.Add(this.btnPriorityDown);
            this.pPriorityButtons.Controls.Add(this.btnPriorityUp);
            this.pPriorityButtons.Dock = System.Windows.Forms.DockStyle.Right;
            this.pPriorityButtons.Location = new System.Drawing.Point(348, 33);
            this.pPriorityButtons.Name = "pPriorityButtons";
            this.pPriorityButtons.Size = new System.Drawing.Size(111, 227);
            this.pPriorityButtons.TabIndex = 2;
            // 
            // btnPriorityDown
            // 
            this.btnPriorityDown.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnPriorityDown.Location = new System.Drawing.Point(9, 36);
            this.btnPriorityDown.Name = "btnPriorityDown";
            this.btnPriorityDown.Size = new System.Drawing.Size(90, 24);
            this.btnPriorityDown.TabIndex = 1;
            this.btnPriorityDown.Text = "Вниз";
            this.btnPriorityDown.UseVisualStyleBackColor = true;
            // 
            // btnPriorityUp
            // 
            this.btnPriorityUp.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnPriorityUp.Location = new System.Drawing.Point(9, 6);
            this.btnPriorityUp.Name = "btnPriorityUp";
            this.btnPriorityUp.Size = new System.Drawing.Size(90, 24);
            this.btnPriorityUp.TabIndex = 0;
            this.btnPriorityUp.Text = "Вверх";
            this.btnPriorityUp.UseVisualStyleBackColor = true;
            // 
            // pPriority
            // 
            this.pPriority.Controls.Add(this.chbUsePriority);
            this.pPriority.Dock = System.Windows.Forms.DockStyle.Top;
            this.pPriority.Location = new System.Drawing.Point(3, 3);
            this.pPriority.Name = "pPriority";
            this.pPriority.Size = new System.Drawing.Size(456, 30);
            this.pPriority.TabIndex = 0;
            // 
            // chbUsePriority
            // 
            this.chbUsePriority.AutoSize = true;
            this.chbUsePriority.Location = new System.Drawing.Point(15, 3);
            this.chbUsePriority.Name = "chbUsePriority";
            this.chbUsePriority.Size = new System.Drawing.Size(197, 17);
            this.chbUsePriority.TabIndex = 0;
            this.chbUsePriority.Text = "Использовать приоритет уставок";
            this.chbUsePriority.UseVisualStyleBackColor = true;
            // 
            // pgDisplay
            // 
            this.pgDisplay.AutoScroll = true;
            this.pgDisplay.Controls.Add(this.pBrightness);
            this.pgDisplay.Controls.Add(this.pAdditionalDisplayMode);
            this.pgDisplay.Controls.Add(this.pDisplayGeneral);
            this.pgDisplay.Name = "pgDisplay";
            this.pgDisplay.Size = new System.Drawing.Size(462, 514);
            this.pgDisplay.Text = "Дисплей";
            // 
            // pBrightness
            // 
            this.pBrightness.Controls.Add(this.trbBrightness);
            this.pBrightness.Controls.Add(lBrightness);
            this.pBrightness.Controls.Add(this.chbUseSleepMode);
            this.pBrightness.Controls.Add(this.pSleepMode);
            this.pBrightness.Dock = System.Windows.Forms.DockStyle.Top;
            this.pBrightness.Location = new System.Drawing.Point(0, 80);
            this.pBrightness.Name = "pBrightness";
            this.pBrightness.Size = new System.Drawing.Size(462, 139);
            this.pBrightness.TabIndex = 1;
            // 
            // trbBrightness
            // 
            this.trbBrightness.BackColor = System.Drawing.Color.Transparent;
            this.trbBrightness.Location = new System.Drawing.Point(192, 16);
            this.trbBrightness.Maximum = 15;
            this.trbBrightness.Name = "trbBrightness";
            this.trbBrightness.Padding = new System.Windows.Forms.Padding(1);
            this.trbBrightness.Size = new System.Drawing.Size(176, 26);
            this.trbBrightness.TabIndex = 1;
            this.trbBrightness.Value = 15;
            // 
            // lBrightness
            // 
            lBrightness.AutoSize = true;
            lBrightness.Location = new System.Drawing.Point(12, 21);
            lBrightness.Name = "lBrightness";
            lBrightness.Size = new System.Drawing.Size(148, 13);
            lBrightness.TabIndex = 0;
            lBrightness.Text = "Яркость в рабочем режиме";
            // 
            // chbUseSleepMode
            // 
            this.chbUseSleepMode.AutoSize = true;
            this.chbUseSleepMode.Location = new System.Drawing.Point(15, 50);
            this.chbUseSleepMode.Name = "chbUseSleepMode";
            this.chbUseSleepMode.Size = new System.Drawing.Size(174, 17);
            this.chbUseSleepMode.TabIndex = 2;
            this.chbUseSleepMode.Text = "Переходить в спящий режим";
            this.chbUseSleepMode.UseVisualStyleBackColor = true;
            // 
            // pSleepMode
            // 
            this.pSleepMode.Controls.Add(this.trbSleepModeBrightness);
            this.pSleepMode.Controls.Add(lSleepModeDelay);
            this.pSleepMode.Controls.Add(lSleepModeBrightness);
            this.pSleepMode.Controls.Add(this.nudSleepModeDelay);
            this.pSleepMode.Location = new System.Drawing.Point(19, 70);
            this.pSleepMode.Name = "pSleepMode";
            this.pSleepMode.Size = new System.Drawing.Size(390, 57);
            this.pSleepMode.TabIndex = 3;
            // 
            // trbSleepModeBrightness
            // 
            this.trbSleepModeBrightness.BackColor = System.Drawing.Color.Transparent;
            this.trbSleepModeBrightness.Location = new System.Drawing.Point(173, 27);
            this.trbSleepModeBrightness.Maximum = 15;
            this.trbSleepModeBrightness.Name = "trbSleepModeBrightness";
            this.trbSleepModeBrightness.Padding = new System.Windows.Forms.Padding(1);
            this.trbSleepModeBrightness.Size = new System.Drawing.Size(176, 26);
            this.trbSleepModeBrightness.TabIndex = 3;
            this.trbSleepModeBrightness.Value = 0;
            // 
            // lSleepModeDelay
            // 
            lSleepModeDelay.AutoSize = true;
            lSleepModeDelay.Location = new System.Drawing.Point(3, 5);
            lSleepModeDelay.Name = "lSleepModeDelay";
            lSleepModeDelay.Size = new System.Drawing.Size(119, 13);
            lSleepModeDelay.TabIndex = 0;
            lSleepModeDelay.Text = "Время ожидания, мин";
            // 
            // lSleepModeBrightness
            // 
            lSleepModeBrightness.AutoSize = true;
            lSleepModeBrightness.Location = new System.Drawing.Point(3, 32);
            lSleepModeBrightness.Name = "lSleepModeBrightness";
            lSleepModeBrightness.Size = new System.Drawing.Size(146, 13);
            lSleepModeBrightness.TabIndex = 2;
            lSleepModeBrightness.Text = "Яркость в спящем режиме";
            // 
            // nudSleepModeDelay
            // 
            this.nudSleepModeDelay.Location = new System.Drawing.Point(181, 3);
            this.nudSleepModeDelay.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudSleepModeDelay.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSleepModeDelay.Name = "nudSleepModeDelay";
            this.nudSleepModeDelay.Size = new System.Drawing.Size(130, 20);
            this.nudSleepModeDelay.TabIndex = 1;
            this.nudSleepModeDelay.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // pAdditionalDisplayMode
            // 
            this.pAdditionalDisplayMode.Controls.Add(this.cmbAdditionalDisplayMode);
            this.pAdditionalDisplayMode.Controls.Add(lAdditionalDisplayMode);
            this.pAdditionalDisplayMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.pAdditionalDisplayMode.Location = new System.Drawing.Point(0, 53);
            this.pAdditionalDisplayMode.Name = "pAdditionalDisplayMode";
            this.pAdditionalDisplayMode.Size = new System.Drawing.Size(462, 27);
            this.pAdditionalDisplayMode.TabIndex = 2;
            // 
            // cmbAdditionalDisplayMode
            // 
            this.cmbAdditionalDisplayMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAdditionalDisplayMode.FormattingEnabled = true;
            this.cmbAdditionalDisplayMode.Location = new System.Drawing.Point(200, 6);
            this.cmbAdditionalDisplayMode.Name = "cmbAdditionalDisplayMode";
            this.cmbAdditionalDisplayMode.Size = new System.Drawing.Size(130, 21);
            this.cmbAdditionalDisplayMode.TabIndex = 5;
            // 
            // lAdditionalDisplayMode
            // 
            lAdditionalDisplayMode.AutoSize = true;
            lAdditionalDisplayMode.Location = new System.Drawing.Point(12, 9);
            lAdditionalDisplayMode.Name = "lAdditionalDisplayMode";
            lAdditionalDisplayMode.Size = new System.Drawing.Size(178, 13);
            lAdditionalDisplayMode.TabIndex = 4;
            lAdditionalDisplayMode.Text = "Режим дополнительного дисплея";
            // 
            // pDisplayGeneral
            // 
            this.pDisplayGeneral.Controls.Add(this.cmbDisplayMode);
            this.pDisplayGeneral.Controls.Add(lDisplayMode);
            this.pDisplayGeneral.Controls.Add(this.nudRequestInterval);
            this.pDisplayGeneral.Controls.Add(lRequestInterval);
            this.pDisplayGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.pDisplayGeneral.Location = new System.Drawing.Point(0, 0);
            this.pDisplayGeneral.Name = "pDisplayGeneral";
            this.pDisplayGeneral.Size = new System.Drawing.Size(462, 53);
            this.pDisplayGeneral.TabIndex = 0;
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
            // lDisplayMode
            // 
            lDisplayMode.AutoSize = true;
            lDisplayMode.Location = new System.Drawing.Point(12, 35);
            lDisplayMode.Name = "lDisplayMode";
            lDisplayMode.Size = new System.Drawing.Size(143, 13);
            lDisplayMode.TabIndex = 2;
            lDisplayMode.Text = "Режим основного дисплея";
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
            // lRequestInterval
            // 
            lRequestInterval.AutoSize = true;
            lRequestInterval.Location = new System.Drawing.Point(12, 9);
            lRequestInterval.Name = "lRequestInterval";
            lRequestInterval.Size = new System.Drawing.Size(128, 13);
            lRequestInterval.TabIndex = 0;
            lRequestInterval.Text = "Период обновления, мс";
            // 
            // pgScalesAndDecimals
            // 
            this.pgScalesAndDecimals.Controls.Add(this.pScaleAndDecimals);
            this.pgScalesAndDecimals.Name = "pgScalesAndDecimals";
            this.pgScalesAndDecimals.Size = new System.Drawing.Size(462, 514);
            this.pgScalesAndDecimals.Text = "Единицы измерения";
            // 
            // pScaleAndDecimals
            // 
            this.pScaleAndDecimals.AutoScroll = true;
            this.pScaleAndDecimals.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pScaleAndDecimals.Location = new System.Drawing.Point(0, 0);
            this.pScaleAndDecimals.Name = "pScaleAndDecimals";
            this.pScaleAndDecimals.Size = new System.Drawing.Size(462, 514);
            this.pScaleAndDecimals.TabIndex = 0;
            // 
            // LedConfigurationPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listPageControl);
            this.DoubleBuffered = true;
            this.Name = "LedConfigurationPanel";
            this.Size = new System.Drawing.Size(620, 514);
            this.listPageControl.ResumeLayout(false);
            this.pgGeneral.ResumeLayout(false);
            this.pgEnipDescriptions.ResumeLayout(false);
            this.pgSettings.ResumeLayout(false);
            this.scSettings.Panel1.ResumeLayout(false);
            this.scSettings.Panel2.ResumeLayout(false);
            this.scSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSettings)).EndInit();
            this.pPriorityButtons.ResumeLayout(false);
            this.pPriority.ResumeLayout(false);
            this.pPriority.PerformLayout();
            this.pgDisplay.ResumeLayout(false);
            this.pBrightness.ResumeLayout(false);
            this.pBrightness.PerformLayout();
            this.pSleepMode.ResumeLayout(false);
            this.pSleepMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSleepModeDelay)).EndInit();
            this.pAdditionalDisplayMode.ResumeLayout(false);
            this.pAdditionalDisplayMode.PerformLayout();
            this.pDisplayGeneral.ResumeLayout(false);
            this.pDisplayGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRequestInterval)).EndInit();
            this.pgScalesAndDecimals.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private SolvoZa.ListPageControl listPageControl;
        private SolvoZa.Page pgGeneral;
        private SolvoZa.Page pgEnipDescriptions;
        private SolvoZa.Page pgDisplay;
        private SolvoZa.Page pgSettings;
        private SolvoZa.Page pgScalesAndDecimals;
        private EnipDescriptionsPanel pEnipDescriptions;
        private ScaleAndDecimalsPanel pScaleAndDecimals;
        private System.Windows.Forms.Panel pBrightness;
        private CustomTrackBar trbBrightness;
        private System.Windows.Forms.CheckBox chbUseSleepMode;
        private System.Windows.Forms.Panel pSleepMode;
        private CustomTrackBar trbSleepModeBrightness;
        private System.Windows.Forms.NumericUpDown nudSleepModeDelay;
        private System.Windows.Forms.Panel pDisplayGeneral;
        private System.Windows.Forms.ComboBox cmbDisplayMode;
        private System.Windows.Forms.NumericUpDown nudRequestInterval;
        private System.Windows.Forms.SplitContainer scSettings;
        private SolvoZa.EsDataGridView dgvSettings;
        private SolvoZa.EsListView lvPriority;
        private System.Windows.Forms.Panel pPriorityButtons;
        private System.Windows.Forms.Button btnPriorityDown;
        private System.Windows.Forms.Button btnPriorityUp;
        private System.Windows.Forms.Panel pPriority;
        private System.Windows.Forms.CheckBox chbUsePriority;
        private System.Windows.Forms.ComboBox cmbAdditionalDisplayMode;
        private GeneralSettingsPanel pGeneralSettings;
        private System.Windows.Forms.Panel pAdditionalDisplayMode;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn MinSettingColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn MaxSettingColumn;
    }
}

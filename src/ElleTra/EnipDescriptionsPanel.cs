/*
 * A WinForms user control that edits a collection of ENIP descriptions in a grid, with Add and
 * Remove available from buttons and from a right-click menu. The column layout comes from the
 * indicator model and version. Any model other than Mimic and Touch gets a numeric bay-number
 * column. Mimic and Touch get a text column capped at maxLength. The KI/KU columns show only when
 * the version supports coefficients. Initialize rebuilds the columns and drops all rows, so
 * Descriptions must be assigned again after a model or version change to refill the grid through
 * UpdateView. Edits go back to the collection in CellValidated and raise AddressChanged,
 * AddressesModified or CoefficientsChanged, depending on whether the edited entry holds the
 * panel's Address.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ElleTra
{
    /// <summary>
    /// Элемент для доступа к описаниям в составе панели.
    /// </summary>
    [Docking(DockingBehavior.Ask)]
    public class EnipDescriptionsPanel : UserControl
    {
        /// <summary>
        /// initialized is set by Initialize and checked by UpdateView; updating is raised around
        /// programmatic cell writes so that dgvDescriptions_CellValidated ignores them.
        /// </summary>
        private bool initialized, updating;
        
        /// <summary>
        /// Length cap for description text; it sets MaxInputLength of the text column and is passed
        /// to the parser on every CellParsing.
        /// </summary>
        private int maxLength;

        private IED.IndicatorModel model;
        private int versionNumber;

        private IED.IndicatorEnipDescriptionCollection descriptions;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pDescriptionControls;
        private System.Windows.Forms.Button btnRemoveDescriptions;
        private System.Windows.Forms.Button btnAddDescription;
        private System.Windows.Forms.Panel pPadding;
        private SolvoZa.EsDataGridView dgvDescriptions;
        private System.Windows.Forms.ContextMenuStrip cmiDescriptions;
        private System.Windows.Forms.ToolStripMenuItem miAddDescription;
        private System.Windows.Forms.ToolStripMenuItem miRemoveDescriptions;

        /// <summary>
        /// Тип устройства.
        /// </summary>
        [DefaultValue(IED.IndicatorModel.Full2)]
        public IED.IndicatorModel IndicatorModel
        {
            get { return model; }
            set
            {
                if (model == value) return;
                // Moving between two LED models returns before storing the value, so model keeps
                // the earlier LED value and neither maxLength nor the columns are rebuilt.
                if (IsLed(model) && IsLed(value)) return; // использую общее поля для Full-устройств

                model = value;

                switch (model)
                {
                    case IED.IndicatorModel.Mimic:
                        maxLength = IED.MimicEnipDecription.MaximumTextLength;
                        break;
                    case IED.IndicatorModel.Touch:
                        maxLength = IED.TouchEnipDecription.MaximumTextLength;
                        break;
                    default:
                        // LED models get 32; their last column holds bay numbers, but this value
                        // still reaches the parser through CellParsing.
                        maxLength = 32;
                        break;
                }

                // The rebuild clears all rows; they return only when Descriptions is set again.
                Initialize();
            }
        }

        /// <summary>
        /// Версия устройства.
        /// </summary>
        public int IndicatorVersionNumber
        {
            get { return versionNumber; }
            set
            {
                versionNumber = value;
                // Rebuilds even when the number is unchanged, which also clears the rows.
                Initialize();
            }
        }

        /// <summary>
        /// Адрес ЭНИП индикатора.
        /// </summary>
        public byte Address { private get; set; }

        /// <summary>
        /// Возвращает или задает список описаний ЭНИП конфигурируемого устройства.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
        public IED.IndicatorEnipDescriptionCollection Descriptions
        {
            get { return descriptions; }
            set
            {
                descriptions = value;
                // Assigning null stores it without touching the grid, so the previous rows stay on
                // screen.
                if (descriptions != null) UpdateView();
            }
        }

        /// <summary>
        /// Событие об изменении адреса ЭНИП.
        /// </summary>
        public event EventHandler<ByteEventArgs> AddressChanged;

        /// <summary>
        /// Событие об изменении содержимого.
        /// </summary>
        public event EventHandler AddressesModified;

        /// <summary>
        /// Событие об изменении коэффициентов.
        /// </summary>
        public event EventHandler<EnipDescriptionEventArgs> CoefficientsChanged;

        /// <summary>
        /// Инициализирует новый экземпляр класса.
        /// </summary>
        public EnipDescriptionsPanel()
        {
            InitializeComponent();
            // Assigned directly, bypassing the setter, so maxLength keeps its default 0 until the
            // model setter or SetVersion runs.
            model = IED.IndicatorModel.Full2;
            Initialize();

            // Parsing is delegated with the length cap and the replacement characters of the first
            // description, or null when the collection is empty.
            dgvDescriptions.CellParsing += (sender, e) => SolvoZa.Parser.Parse(sender as DataGridView, e, maxLength, descriptions.Count > 0 ? descriptions[0].ReplacedCharacters : null);
            dgvDescriptions.CellValidated += dgvDescriptions_CellValidated;
            // With an empty handler attached, DataGrid type errors are swallowed instead of
            // raising the grid's default error dialog.
            dgvDescriptions.DataError += (sender, e) => { }; // если пришло значение, не удовлетворяющее типу, было указано в ячейке NewRow
            dgvDescriptions.MouseClick += dgvDescriptions_MouseClick;
            // Remove is enabled whenever any cell is selected, whichever row it is in.
            dgvDescriptions.SelectionChanged += (sender, e) => btnRemoveDescriptions.Enabled = dgvDescriptions.SelectedCells.Count > 0;
            btnAddDescription.Click += (sender, e) => AddDescription();
            miAddDescription.Click += (sender, e) => AddDescription();
            btnRemoveDescriptions.Click += (sender, e) => RemoveSelectedDescriptions();
            miRemoveDescriptions.Click += (sender, e) => RemoveSelectedDescriptions();

            dgvDescriptions.ClearSelection();
        }

        /// <summary>
        /// Инициализирует элемент управления.
        /// </summary>
        private void Initialize()
        {
            // Each call rebuilds the grid from scratch, so whatever rows were shown are lost until
            // UpdateView runs again.
            dgvDescriptions.Rows.Clear();
            dgvDescriptions.Columns.Clear();

            DataGridViewTextBoxColumn colNumber = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colEnipAddress = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colCurrentCoefficient = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colVoltageCoefficient = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colEnipDescription = new DataGridViewTextBoxColumn();

            colNumber.HeaderText = "№";
            colEnipAddress.HeaderText = "Адрес ЭНИПа";
            colCurrentCoefficient.HeaderText = "KI";
            colVoltageCoefficient.HeaderText = "KU";

            // Same test as IsLed: the last column holds a UInt16 bay number for LED models and
            // length-limited text otherwise.
            if (IsLed(model))
            {
                colEnipDescription.HeaderText = "Номер ячейки";
                colEnipDescription.ValueType = typeof(UInt16);
            }
            else
            {
                colEnipDescription.HeaderText = "Описание";
                colEnipDescription.ValueType = typeof(String);
                colEnipDescription.MaxInputLength = maxLength;
            }

            colNumber.ReadOnly = true;
            colEnipAddress.ValueType = typeof(byte);
            colCurrentCoefficient.ValueType = typeof(UInt16);
            colVoltageCoefficient.ValueType = typeof(UInt16);

            colNumber.Width = 40;
            colEnipAddress.Width = 85;
            colCurrentCoefficient.Width = 60;
            colVoltageCoefficient.Width = 60;

            colNumber.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            colEnipAddress.AutoSizeMode = colNumber.AutoSizeMode;
            colCurrentCoefficient.AutoSizeMode = colNumber.AutoSizeMode;
            colVoltageCoefficient.AutoSizeMode = colNumber.AutoSizeMode;
            colEnipDescription.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            // The coefficient columns are hidden rather than left out, so the fixed indexes 0 to 4
            // used by UpdateView, UpdateCoefficients and CellValidated stay valid.
            bool supportsCoefficients = IED.IndicatorVersion.SupportsEnipCoefficients(model, versionNumber);
            colCurrentCoefficient.Visible = supportsCoefficients;
            colVoltageCoefficient.Visible = supportsCoefficients;

            dgvDescriptions.Columns.AddRange(new DataGridViewColumn[] { colNumber, colEnipAddress, colCurrentCoefficient, colVoltageCoefficient, colEnipDescription });
            // Sorting is disabled, so grid row i always matches descriptions[i]; removal,
            // coefficient updates and validation all index the collection by row index.
            foreach (DataGridViewColumn column in dgvDescriptions.Columns) column.SortMode = DataGridViewColumnSortMode.NotSortable;

            initialized = true;
        }

        /// <summary>
        /// Добавляет описание ЭНИП в текущую коллекцию.
        /// </summary>
        /// <returns></returns>
        public bool AddDescription()
        {
            // Without an assigned collection nothing is added and false is returned.
            if (descriptions == null) return false;

            // Every new entry starts at ENIP address 0; LED entries also start at bay number 1.
            IED.IndicatorEnipDescription description = null;
            switch (model)
            {
                case IED.IndicatorModel.Mimic:
                    description = new IED.MimicEnipDecription(0, String.Empty);
                    break;
                case IED.IndicatorModel.Touch:
                    description = new IED.TouchEnipDecription(0, String.Empty);
                    break;
                default:
                    description = new IED.LedEnipDecription(0, 1);
                    break;
            }

            // When Add refuses the entry, the grid is left unchanged and false is returned.
            if (descriptions.Add(description))
            {
                // LED rows show the new description's bay number, while the text column starts
                // empty and displays the null placeholder.
                object val = IsLed(model) ? (object)(description as IED.LedEnipDecription).BayNumber : null;
                // The number column gets the new Count, which is the entry's 1-based position; for
                // example, the third entry shows 3.
                int rowIndex = dgvDescriptions.Rows.Add(new object[] { descriptions.Count, description.EnipAddress, description.CurrentCoefficient, description.VoltageCoefficient, val });
                dgvDescriptions.CurrentCell = dgvDescriptions[1, rowIndex];
                // Editing starts in the address column with its text selected, so the user types
                // the new entry's address first.
                dgvDescriptions.BeginEdit(true);
                // Add stays disabled while the collection reports itself full.
                btnAddDescription.Enabled = !descriptions.IsFull;
                miAddDescription.Enabled = btnAddDescription.Enabled;
                OnAddressesModified();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Удаляет выделенные описания ЭНИП из текущей коллекции.
        /// </summary>
        public void RemoveSelectedDescriptions()
        {
            if (descriptions == null) return;

            bool currentEnipChanged = false;

            // SelectedCells may list several cells of one row, so the row indexes are
            // de-duplicated first.
            List<int> rowIndexes = new List<int>();
            foreach (DataGridViewCell cell in dgvDescriptions.SelectedCells)
            {
                if (!rowIndexes.Contains(cell.RowIndex)) rowIndexes.Add(cell.RowIndex);
            }
            // Rows are removed from the highest index down, so earlier removals don't shift
            // pending indexes: with rows 1 and 3 selected, row 3 goes first, then row 1.
            rowIndexes.Sort();
            rowIndexes.Reverse();

            foreach (int rowIndex in rowIndexes)
            {
                // Note whether any removed entry held the panel's current Address.
                if (descriptions[rowIndex].EnipAddress == Address) currentEnipChanged = true;
                dgvDescriptions.Rows.RemoveAt(rowIndex);
                descriptions.RemoveAt(rowIndex);
            }

            // Renumber column 0 as 1..n after the gaps left by removal.
            for (int i = 0; i < dgvDescriptions.RowCount; i++)
                dgvDescriptions[0, i].Value = i + 1;
            btnAddDescription.Enabled = !descriptions.IsFull;
            miAddDescription.Enabled = btnAddDescription.Enabled;

            // When the current address was removed, the change is reported as moving to the first
            // remaining entry's address, or to 1 when none are left; OnAddressChanged then sees
            // the old Address and raises AddressChanged.
            if (currentEnipChanged) OnAddressChanged(Address, descriptions.Count > 0 ? descriptions[0].EnipAddress : (byte)1);
            else OnAddressesModified();
        }

        /// <summary>
        /// Назначает версию устройства.
        /// </summary>
        /// <param name="version">Версия устройства.</param>
        public void SetVersion(IED.IndicatorVersion version)
        {
            // Sets both fields before a single rebuild; it skips the model setter, so the
            // LED-to-LED shortcut does not apply here, and the caption cap is set as that setter
            // sets it.
            model = version.Model;
            maxLength = model == IED.IndicatorModel.Mimic ? IED.MimicEnipDecription.MaximumTextLength : 32;
            versionNumber = version.Number;
            Initialize();
        }

        /// <summary>
        /// Обновляет коэффициенты в таблице описаний.
        /// </summary>
        /// <param name="index">Индекс ЭНИПа.</param>
        public void UpdateCoefficients(int index)
        {
            // index must be a valid row; the writes are wrapped in updating so that CellValidated
            // neither writes back nor raises events.
            if (descriptions == null) return;

            updating = true;
            dgvDescriptions[2, index].Value = descriptions[index].CurrentCoefficient;
            dgvDescriptions[3, index].Value = descriptions[index].VoltageCoefficient;
            updating = false;
        }

        /// <summary>
        /// Обновляет элемент для отображения данных.
        /// </summary>
        private void UpdateView()
        {
            // The constructor runs Initialize, so this only fails if UpdateView is reached before
            // construction finishes.
            if (!initialized) throw new InvalidOperationException("EnipDescriptionsPanel не инициализирован");
            if (descriptions == null) return;

            updating = true;
            dgvDescriptions.Rows.Clear();
            for (int i = 0; i < descriptions.Count; i++)
            {
                // Array sized to the five columns that Initialize creates.
                object[] vals = new object[dgvDescriptions.ColumnCount];
                IED.IndicatorEnipDescription d = descriptions[i];
                vals[0] = i + 1;
                vals[1] = d.EnipAddress;
                vals[2] = d.CurrentCoefficient;
                vals[3] = d.VoltageCoefficient;
                // Each entry is expected to be the description type that matches the current
                // model; LED entries show their bay number, Mimic and Touch entries their text.
                if (IsLed(model)) vals[4] = (d as IED.LedEnipDecription).BayNumber;
                else if (model == IED.IndicatorModel.Mimic) vals[4] = (d as IED.MimicEnipDecription).Text;
                else if (model == IED.IndicatorModel.Touch) vals[4] = (d as IED.TouchEnipDecription).Text;
                dgvDescriptions.Rows.Add(vals);
            }
            // The Add button and menu item follow IsFull after each refill.
            btnAddDescription.Enabled = !descriptions.IsFull;
            miAddDescription.Enabled = btnAddDescription.Enabled;
            updating = false;
        }

        /// <summary>
        /// Возвращает значение, указывающие, является ли индикатор ЕЛСИ-ОГР.
        /// </summary>
        /// <param name="m">Тип модели.</param>
        private bool IsLed(IED.IndicatorModel m)
        {
            // Every model other than Mimic and Touch counts as LED, including the default Full2.
            return m != IED.IndicatorModel.Mimic && m != IED.IndicatorModel.Touch;
        }

        /// <summary>
        /// Возникает при завершении редактирования ячейки.
        /// </summary>
        private void dgvDescriptions_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            // Ignore validation caused by UpdateView or UpdateCoefficients writing cells.
            if (updating) return;

            IED.IndicatorEnipDescription desc = descriptions[e.RowIndex];
            // The old address is read before any change, so the raised events can compare it with
            // Address.
            byte address = desc.EnipAddress;
            object v = dgvDescriptions[e.ColumnIndex, e.RowIndex].Value;

            switch (e.ColumnIndex)
            {
                case 1: // Адрес ЭНИПа
                    byte newAddress = (byte)v;

                    bool allow = true;
                    // Duplicate check, skipped entirely for address 0 so that several new rows may
                    // hold 0. With rows at 5 and 7, setting row 1 to 5 matches row 0 and is
                    // rejected.
                    for (int i = 0; newAddress != 0 && i < descriptions.Count && allow; i++)
                    {
                        allow = !(descriptions[i].EnipAddress == newAddress && e.RowIndex != i);
                    }

                    if (allow)
                    {
                        desc.EnipAddress = newAddress;
                        // OnAddressChanged decides whether this counts as a change of the current
                        // ENIP or only a change to the list.
                        OnAddressChanged(address, newAddress);
                    }
                    else
                    {
                        SolvoZa.Notifier.Show("Вы не можете указать адрес одного ЭНИП дважды");
                        // Rejected edits put the stored address back into the cell.
                        dgvDescriptions[e.ColumnIndex, e.RowIndex].Value = descriptions[e.RowIndex].EnipAddress;
                    }

                    break;
                case 2: // Коэффициент тока
                    desc.CurrentCoefficient = (UInt16)v;
                    // Coefficient changes are reported only for the entry at the panel's current
                    // Address.
                    OnCoefficientsChanged(address, desc);
                    break;
                case 3: // Коэффициент напряжения
                    desc.VoltageCoefficient = (UInt16)v;
                    OnCoefficientsChanged(address, desc);
                    break;
                case 4: // Номер ячейки/Описание
                    // Mimic and Touch keep the text in this column, LED models the bay number.
                    if (model == IED.IndicatorModel.Mimic)
                    {
                        (desc as IED.MimicEnipDecription).Text = (String)v;
                    }
                    else if (model == IED.IndicatorModel.Touch)
                    {
                        (desc as IED.TouchEnipDecription).Text = (string)v;
                    }
                    else
                    {
                        (desc as IED.LedEnipDecription).BayNumber = (UInt16)v;
                    }
                    break;
            }
        }

        /// <summary>
        /// Возникает при отображении контекстного меню.
        /// </summary>
        private void dgvDescriptions_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Find what lies under the right-click point.
                DataGridView.HitTestInfo info = dgvDescriptions.HitTest(e.Location.X, e.Location.Y);
                if (info.Type == DataGridViewHitTestType.Cell)
                {
                    miRemoveDescriptions.Enabled = true;
                    // Right-clicking an unselected cell makes it current and selects its whole
                    // row, so Remove acts on the clicked row; clicking inside an existing
                    // selection keeps the multi-row selection.
                    if (!dgvDescriptions[info.ColumnIndex, info.RowIndex].Selected)
                    {
                        dgvDescriptions.CurrentCell = dgvDescriptions[info.ColumnIndex, info.RowIndex];
                        dgvDescriptions.CurrentRow.Selected = true;
                    }
                }
                else
                {
                    // Outside the cells only Add remains usable in the menu.
                    miRemoveDescriptions.Enabled = false;
                }
                // MousePosition is in screen coordinates, as ContextMenuStrip.Show expects.
                cmiDescriptions.Show(MousePosition);
            }
        }

        #region События

        /// <summary>
        /// Возникает при отображении элемента управления.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // Nothing looks selected when the control first appears; SelectionChanged then
            // disables Remove.
            dgvDescriptions.ClearSelection();
            base.OnLoad(e);
        }

        /// <summary>
        /// Возникает при потере фокуса текущим элементом.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            // Leaving the control drops the selection, which also disables Remove through
            // SelectionChanged.
            dgvDescriptions.ClearSelection();
            base.OnLeave(e);
        }

        /// <summary>
        /// Вызывает событие <see cref="AddressChanged"/>.
        /// </summary>
        /// <param name="address">Предыдущий адрес ЭНИП.</param>
        /// <param name="newAddress">Устанавливаемый адрес ЭНИП.</param>
        protected virtual void OnAddressChanged(byte address, byte newAddress)
        {
            // AddressChanged fires when the old address equals Address, or when it was 0 and this
            // is the only entry. With Address 3, changing 3 to 9 raises AddressChanged(9), while
            // changing 4 to 9 raises AddressesModified.
            if (address == Address || ((address == 0) && (descriptions.Count == 1)))
            {
                if (AddressChanged != null) AddressChanged(this, new ByteEventArgs(newAddress));
            }
            else OnAddressesModified();
        }

        /// <summary>
        /// Вызывает событие <see cref="AddressesModified"/>.
        /// </summary>
        protected virtual void OnAddressesModified()
        {
            if (AddressesModified != null) AddressesModified(this, EventArgs.Empty);
        }

        /// <summary>
        /// Вызывает событие <see cref="CoefficientsChanged"/>.
        /// </summary>
        /// <param name="address">Адрес ЭНИП.</param>
        /// <param name="value">Описание ЭНИП.</param>
        protected virtual void OnCoefficientsChanged(byte address, IED.IndicatorEnipDescription value)
        {
            if (address == Address && CoefficientsChanged != null) CoefficientsChanged(this, new EnipDescriptionEventArgs(value));
        }

        #endregion

        #region Designer

        /// <summary>
        /// Освобождает используемые ресурсы.
        /// </summary>
        /// <param name="disposing">Значение true, если управляемые ресурсы должны быть освобождены.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the context menu created with it in InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout: a 35-pixel button strip docked at the top, and the grid filling a panel padded
        /// by 3 pixels; empty cells display "—" in both the active and the inactive style.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle defaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle inactiveCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.pDescriptionControls = new System.Windows.Forms.Panel();
            this.btnRemoveDescriptions = new System.Windows.Forms.Button();
            this.btnAddDescription = new System.Windows.Forms.Button();
            this.pPadding = new System.Windows.Forms.Panel();
            this.dgvDescriptions = new SolvoZa.EsDataGridView();
            this.cmiDescriptions = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miAddDescription = new System.Windows.Forms.ToolStripMenuItem();
            this.miRemoveDescriptions = new System.Windows.Forms.ToolStripMenuItem();
            this.pDescriptionControls.SuspendLayout();
            this.pPadding.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDescriptions)).BeginInit();
            this.cmiDescriptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // pDescriptionControls
            // 
            this.pDescriptionControls.Controls.Add(this.btnRemoveDescriptions);
            this.pDescriptionControls.Controls.Add(this.btnAddDescription);
            this.pDescriptionControls.Dock = System.Windows.Forms.DockStyle.Top;
            this.pDescriptionControls.Location = new System.Drawing.Point(0, 0);
            this.pDescriptionControls.Name = "pDescriptionControls";
            this.pDescriptionControls.Size = new System.Drawing.Size(418, 35);
            this.pDescriptionControls.TabIndex = 0;
            // 
            // btnRemoveDescriptions
            // 
            this.btnRemoveDescriptions.Location = new System.Drawing.Point(148, 6);
            this.btnRemoveDescriptions.Name = "btnRemoveDescriptions";
            this.btnRemoveDescriptions.Size = new System.Drawing.Size(130, 24);
            this.btnRemoveDescriptions.TabIndex = 1;
            this.btnRemoveDescriptions.Text = "Удалить";
            this.btnRemoveDescriptions.UseVisualStyleBackColor = true;
            // 
            // btnAddDescription
            // 
            this.btnAddDescription.Location = new System.Drawing.Point(12, 6);
            this.btnAddDescription.Name = "btnAddDescription";
            this.btnAddDescription.Size = new System.Drawing.Size(130, 24);
            this.btnAddDescription.TabIndex = 0;
            this.btnAddDescription.Text = "Добавить";
            this.btnAddDescription.UseVisualStyleBackColor = true;
            // 
            // pPadding
            // 
            this.pPadding.Controls.Add(this.dgvDescriptions);
            this.pPadding.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pPadding.Location = new System.Drawing.Point(0, 35);
            this.pPadding.Name = "pPadding";
            this.pPadding.Padding = new System.Windows.Forms.Padding(3);
            this.pPadding.Size = new System.Drawing.Size(418, 437);
            this.pPadding.TabIndex = 1;
            // 
            // dgvDescriptions
            // 
            this.dgvDescriptions.AllowUserToOrderColumns = false;
            this.dgvDescriptions.BackgroundColor = System.Drawing.SystemColors.Window;
            defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
            defaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            defaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            defaultCellStyle.NullValue = "—";
            defaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDescriptions.DefaultCellStyle = defaultCellStyle;
            this.dgvDescriptions.Dock = System.Windows.Forms.DockStyle.Fill;
            inactiveCellStyle.BackColor = System.Drawing.SystemColors.ControlLight;
            inactiveCellStyle.NullValue = "—";
            this.dgvDescriptions.InactiveCellStyle = inactiveCellStyle;
            this.dgvDescriptions.Location = new System.Drawing.Point(3, 3);
            this.dgvDescriptions.Name = "dgvDescriptions";
            this.dgvDescriptions.Size = new System.Drawing.Size(412, 431);
            this.dgvDescriptions.TabIndex = 0;
            // 
            // cmiDescriptions
            // 
            this.cmiDescriptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miAddDescription,
            this.miRemoveDescriptions});
            this.cmiDescriptions.Name = "cmiDescriptions";
            this.cmiDescriptions.Size = new System.Drawing.Size(127, 48);
            // 
            // miAddDescription
            // 
            this.miAddDescription.Name = "miAddDescription";
            this.miAddDescription.Size = new System.Drawing.Size(126, 22);
            this.miAddDescription.Text = "Добавить";
            // 
            // miRemoveDescriptions
            // 
            this.miRemoveDescriptions.Name = "miRemoveDescriptions";
            this.miRemoveDescriptions.Size = new System.Drawing.Size(126, 22);
            this.miRemoveDescriptions.Text = "Удалить";
            // 
            // EnipDescriptionsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pPadding);
            this.Controls.Add(this.pDescriptionControls);
            this.Name = "EnipDescriptionsPanel";
            this.Size = new System.Drawing.Size(418, 472);
            this.pDescriptionControls.ResumeLayout(false);
            this.pPadding.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDescriptions)).EndInit();
            this.cmiDescriptions.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

    }

    /// <summary>
    /// Данные события, возникающего при изменении описания ЭНИП.
    /// </summary>
    public class EnipDescriptionEventArgs : EventArgs
    {
        /// <summary>
        /// Описание ЭНИП.
        /// </summary>
        public IED.IndicatorEnipDescription Value { get; private set; }

        /// <summary>
        /// Инициализирует новый экземпляр класса.
        /// </summary>
        /// <param name="value">Описание ЭНИП.</param>
        public EnipDescriptionEventArgs(IED.IndicatorEnipDescription value)
        {
            Value = value;
        }
    }

}

/*
 * Lets the user edit a LedConfiguration through the controls built in InitializeComponent.
 * UpdateView copies the configuration into the controls, and change events copy the controls back
 * through UpdateConfiguration. The shared updating flag is set while code fills controls, and
 * handlers that check it ignore those changes so half-filled values are not written back. The
 * model and version number decide the brightness range, the display mode lists, which setting rows
 * are visible and which pages appear, and OnIndicatorVersionChanged applies them. Thresholds
 * edited in the grid go straight to the matching LedSetting, while moving rows in the priority
 * list rewrites the settings' Priority values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IED;
using SolvoZa;

namespace ElleTra
{
    public partial class LedConfigurationPanel : UserControl
    {
        /// <summary>
        /// Edited in place. It is null until Configuration is set, and only the event form of
        /// UpdateConfiguration checks for null; the other handlers expect a configuration to be
        /// assigned.
        /// </summary>
        private LedConfiguration configuration;
        private IndicatorModel model;
        private int versionNumber;
        /// <summary>
        /// True while the panel fills its own controls. Handlers that see it skip writing back; for
        /// example, setting cmbDisplayMode's index in UpdateView does not reset
        /// AdditionalDisplayModeIndex.
        /// </summary>
        private bool updating;

        public LedConfigurationPanel()
        {
            InitializeComponent();

            // Matches the DefaultValue on IndicatorModel, and versionNumber stays 0.
            // OnIndicatorVersionChanged is not called here, so pages and ranges keep their
            // designer values until a version property or SetVersion is set.
            model = IndicatorModel.Full2;

            // dgvSettings_CellValidated unboxes cell values with a (float) cast, so these two
            // columns must hold float values.
            MinSettingColumn.ValueType = typeof(float);
            MaxSettingColumn.ValueType = typeof(float);

            AssignEventHandlers();
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public LedConfiguration Configuration
        {
            get { return configuration; }
            // A null value keeps the controls showing the previous configuration; only a non-null
            // value refreshes them.
            set
            {
                configuration = value;

                if (configuration != null)
                    UpdateView();
            }
        }

        [DefaultValue(IndicatorModel.Full2)]
        public IndicatorModel IndicatorModel
        {
            get { return model; }
            set
            {
                // Each setter reapplies the version-dependent layout at once.
                model = value;
                OnIndicatorVersionChanged();
            }
        }

        public int IndicatorVersionNumber
        {
            get { return versionNumber; }
            set
            {
                versionNumber = value;
                OnIndicatorVersionChanged();
            }
        }

        public void ResetView()
        {
            // Returns the page list to its first page.
            listPageControl.SelectedIndex = 0;
        }

        public void SetVersion(IndicatorVersion version)
        {
            // The fields are assigned directly rather than through the properties, so the layout
            // is applied only once, after the child panels have received the version.
            model = version.Model;
            versionNumber = version.Number;
            pGeneralSettings.SetVersion(version);
            pEnipDescriptions.SetVersion(version);
            pScaleAndDecimals.SetVersion(version);
            OnIndicatorVersionChanged();
        }

        private void AssignEventHandlers()
        {
            // ValuesChanged writes the whole form back. The address and coefficient events also
            // keep the general panel and the ENIP description list in step.
            pGeneralSettings.ValuesChanged += UpdateConfiguration;
            pGeneralSettings.AddressChanged += pGeneralSettings_AddressChanged;
            pGeneralSettings.CurrentCoefficientChanged += pGeneralSettings_CoefficientChanged;
            pGeneralSettings.VoltageCoefficientChanged += pGeneralSettings_CoefficientChanged;

            nudRequestInterval.ValueChanged += UpdateConfiguration;

            // Handler order matters: this one is attached first, so it rebuilds the sub-mode list
            // and resets the stored index to 0 before UpdateConfiguration reads
            // cmbAdditionalDisplayMode.SelectedIndex.
            cmbDisplayMode.SelectedIndexChanged += delegate
            {
                if (!updating)
                {
                    UpdateAdditionalDisplayModes();
                    configuration.AdditionalDisplayModeIndex = 0;
                }
            };
            cmbDisplayMode.SelectedIndexChanged += UpdateConfiguration;
            cmbAdditionalDisplayMode.SelectedIndexChanged += UpdateConfiguration;

            trbBrightness.ValueChanged += UpdateConfiguration;

            chbUseSleepMode.CheckedChanged += UpdateConfiguration;
            nudSleepModeDelay.ValueChanged += UpdateConfiguration;
            trbSleepModeBrightness.ValueChanged += UpdateConfiguration;

            chbUsePriority.CheckedChanged += UpdateConfiguration;

            pEnipDescriptions.AddressChanged += pEnipDescriptions_AddressChanged;
            pEnipDescriptions.AddressesModified += pEnipDescriptions_AddressesModified;
            pEnipDescriptions.CoefficientsChanged += pEnipDescriptions_CoefficientsChanged;

            // With an empty DataError handler attached, the grid does not show its default error
            // dialog for values it cannot convert.
            dgvSettings.DataError += delegate { };
            // Typed cell text is converted by Parser.Parse during CellParsing, before the grid
            // stores it.
            dgvSettings.CellParsing += (sender, e) => Parser.Parse(sender as DataGridView, e);
            dgvSettings.CellValidated += dgvSettings_CellValidated;

            lvPriority.DragDrop += lvPriority_DragDrop;
            lvPriority.DragEnter += lvPriority_DragEnter;
            lvPriority.ItemDrag += lvPriority_ItemDrag;

            btnPriorityUp.Click += (sender, e) => MoveSelectedItems(ListViewItemMoveDirection.Up);
            btnPriorityDown.Click += (sender, e) => MoveSelectedItems(ListViewItemMoveDirection.Down);

            // Greys the priority list when priority is off. The BackColorChanged handler below
            // then paints each item in the same colour, because items keep a back colour of their
            // own.
            chbUsePriority.CheckedChanged += (sender, e) =>
            {
                if (!updating)
                    lvPriority.BackColor = chbUsePriority.Checked ? SystemColors.Window : SystemColors.Control;
            };
            lvPriority.BackColorChanged += (sender, e) => { foreach (ListViewItem item in lvPriority.Items) item.BackColor = lvPriority.BackColor; };
            // Skipped while updating; UpdateView sets pSleepMode.Enabled itself.
            chbUseSleepMode.CheckedChanged += (sender, e) => { if (!updating) pSleepMode.Enabled = chbUseSleepMode.Checked; };
        }

        private void OnIndicatorVersionChanged()
        {
            SuspendLayout();

            // The flag is raised while the maxima change, so any ValueChanged these setters raise
            // is not written back. The sleep brightness always shares the working brightness
            // maximum.
            updating = true;

            trbBrightness.Maximum = IndicatorVersion.GetMaximumBrightness(model);
            trbSleepModeBrightness.Maximum = trbBrightness.Maximum;

            updating = false;
            // Hidden only for BaseU and BasePQI; BaseU2 and BasePQI2 still show the brightness
            // panel.
            pBrightness.Visible = model != IndicatorModel.BaseU && model != IndicatorModel.BasePQI;

            // Rebuilds both mode lists for the new model and selects the first mode, with no write
            // to the configuration.
            UpdateDisplayModes();

            // Rows already in the grid are shown or hidden again for the new model.
            for (int i = 0; i < dgvSettings.RowCount; i++)
                SetSettingsRowVisibility(i);

            // The priority half of the split is shown only for Full and Full2.
            switch (model)
            {
                case IndicatorModel.Full:
                case IndicatorModel.Full2:
                    scSettings.Panel2Collapsed = false;
                    break;
                default:
                    scSettings.Panel2Collapsed = true;
                    break;
            }

            // Page order is kept by index: ENIP descriptions go at 1 when supported.
            if (IndicatorVersion.SupportsEnipDescriptions(model))
                listPageControl.Pages.Insert(1, pgEnipDescriptions);
            else
                listPageControl.Pages.Remove(pgEnipDescriptions);

            if (IndicatorVersion.SupportsSettings(model, versionNumber))
                listPageControl.Pages.Insert(pgEnipDescriptions.Index == 1 ? 2 : 1, pgSettings);
            else
                listPageControl.Pages.Remove(pgSettings);

            // Scales and decimals are always appended as the last page.
            if (IndicatorVersion.SupportsScales(model, versionNumber))
                listPageControl.Pages.Add(pgScalesAndDecimals);
            else
                listPageControl.Pages.Remove(pgScalesAndDecimals);

            ResumeLayout(false);
            PerformLayout();
        }

        private void UpdateView()
        {
            // Every control is filled with the flag set, so none of the change events write back.
            // The flag is cleared only at the end.
            updating = true;

            pGeneralSettings.BeginUpdate();
            pGeneralSettings.ProtocolType = configuration.ProtocolType;
            pGeneralSettings.BaudRate = configuration.BaudRate;
            // The address combo is rebuilt from the descriptions before Address is assigned to it.
            pGeneralSettings.UpdateAddressCombo(configuration.EnipDescriptions);
            pGeneralSettings.Address = configuration.Address;
            pGeneralSettings.EnipTypeIndex = configuration.EnipTypeIndex;
            pGeneralSettings.DiscreteOutputsCount = configuration.DiscreteOutputsCount;
            pGeneralSettings.CurrentCoefficient = configuration.CurrentCoefficient;
            pGeneralSettings.VoltageCoefficient = configuration.VoltageCoefficient;
            pGeneralSettings.EndUpdate();

            pEnipDescriptions.Descriptions = configuration.EnipDescriptions;
            pEnipDescriptions.Address = configuration.Address;

            // Grid rows and priority items are rebuilt from scratch on each call.
            dgvSettings.Rows.Clear();

            lvPriority.Items.Clear();

            // The priority list uses a sorted copy, ordered by LedSetting's own comparison. The
            // grid keeps configuration.Settings order, so a grid row index equals the setting's
            // index, which dgvSettings_CellValidated relies on.
            List<LedSetting> byPriority = new List<LedSetting>(configuration.Settings);
            byPriority.Sort();

            // Rows.Add returns the new row's index, which is used to apply the model's visibility
            // to that row.
            foreach (LedSetting setting in configuration.Settings)
                SetSettingsRowVisibility(dgvSettings.Rows.Add(new object[] { setting.Name, setting.MinValue, setting.MaxValue }));

            foreach (LedSetting setting in byPriority)
                lvPriority.Items.Add(new ListViewItem(new string[] { setting.Priority.ToString(), setting.Name }));

            // Replaces the priority texts just added with Count down to 1 from the top, which is
            // the numbering MoveItem assumes.
            UpdateListViewPriorities();

            ControlManager.SetValue(nudRequestInterval, configuration.RequestInterval);

            // The main mode is selected first, then its sub-mode list is rebuilt, then the saved
            // additional index is restored. In the reverse order the index would be applied to the
            // wrong list.
            ControlManager.SetSelectedIndex(cmbDisplayMode, configuration.DisplayModeIndex);
            UpdateAdditionalDisplayModes();
            ControlManager.SetSelectedIndex(cmbAdditionalDisplayMode, configuration.AdditionalDisplayModeIndex);

            // Brightness is applied against the maximum computed for the current model.
            ControlManager.SetValue(trbBrightness, configuration.Brightness, trbBrightness.Maximum);

            chbUseSleepMode.Checked = configuration.UseSleepMode;
            pSleepMode.Enabled = configuration.UseSleepMode;
            ControlManager.SetValue(nudSleepModeDelay, configuration.SleepModeDelay);
            ControlManager.SetValue(trbSleepModeBrightness, configuration.SleepModeBrightness);

            chbUsePriority.Checked = configuration.UsePriority;
            // Set directly, because the CheckedChanged colour handler is skipped while updating.
            lvPriority.BackColor = configuration.UsePriority ? SystemColors.Window : SystemColors.Control;

            pScaleAndDecimals.Configuration = configuration;

            updating = false;
        }

        private void UpdateDisplayModes()
        {
            // If GetVersion returns null or the version lists no modes, the main combo is left
            // empty and the sub-mode list is not rebuilt.
            updating = true;

            cmbDisplayMode.Items.Clear();

            IndicatorVersion version = IndicatorVersion.GetVersion(model, versionNumber);
            if (version != null)
            {
                if (version.DisplayModes != null && version.DisplayModes.Count > 0)
                {
                    foreach (IndicatorDisplayMode mode in version.DisplayModes)
                        cmbDisplayMode.Items.Add(mode.Name);

                    ControlManager.SetSelectedIndex(cmbDisplayMode, 0);
                    UpdateAdditionalDisplayModes();
                }
            }

            updating = false;
        }

        private void UpdateAdditionalDisplayModes()
        {
            // The flag is restored rather than cleared, so a caller such as UpdateView keeps it set.
            bool wasUpdating = updating;
            updating = true;

            cmbAdditionalDisplayMode.Items.Clear();

            IndicatorVersion version = IndicatorVersion.GetVersion(model, versionNumber);

            // Requires a version, a selected main mode and an index within DisplayModes.
            // Otherwise, or when SubModes is null, the list stays empty.
            if (version != null && cmbDisplayMode.SelectedIndex >= 0 && version.DisplayModes != null && version.DisplayModes.Count > cmbDisplayMode.SelectedIndex)
            {
                IEnumerable<IndicatorDisplayMode> subModes = version.DisplayModes[cmbDisplayMode.SelectedIndex].SubModes;
                if (subModes != null)
                {
                    foreach (IndicatorDisplayMode subMode in subModes)
                        cmbAdditionalDisplayMode.Items.Add(subMode.Name);

                    ControlManager.SetSelectedIndex(cmbAdditionalDisplayMode, 0);
                }
            }

            // The additional mode row is hidden whenever the selected main mode has no sub-modes.
            pAdditionalDisplayMode.Visible = cmbAdditionalDisplayMode.Items.Count > 0;

            updating = wasUpdating;
        }

        private void UpdateListViewPriorities()
        {
            // Numbers rows from the top down. For example, three items get the texts 3, 2, 1, so
            // the top row has the highest priority.
            int priority = lvPriority.Items.Count;
            foreach (ListViewItem item in lvPriority.Items)
                item.Text = priority--.ToString();
        }

        private void SetSettingsRowVisibility(int i)
        {
            // Rows are chosen by index in configuration.Settings order: BasePQI models show rows 2
            // to 4, BaseU models show rows 0 and 1, and every other model shows all rows.
            switch (model)
            {
                case IndicatorModel.BasePQI:
                case IndicatorModel.BasePQI2:
                    dgvSettings.Rows[i].Visible = i > 1 && i < 5;
                    break;
                case IndicatorModel.BaseU:
                case IndicatorModel.BaseU2:
                    dgvSettings.Rows[i].Visible = i < 2;
                    break;
                default:
                    dgvSettings.Rows[i].Visible = true;
                    break;
            }
        }

        private void UpdateConfiguration(object sender, EventArgs e)
        {
            // Events raised while filling controls, or before a configuration is assigned, are
            // ignored.
            if (updating || configuration == null) return;

            UpdateConfiguration();
        }

        /// <summary>
        /// Copies every control back, even when only one changed. The ushort casts fit, because
        /// both numeric boxes are limited to 65535.
        /// </summary>
        private void UpdateConfiguration()
        {
            configuration.ProtocolType = pGeneralSettings.ProtocolType;
            configuration.BaudRate = pGeneralSettings.BaudRate;
            configuration.Address = pGeneralSettings.Address;
            configuration.EnipTypeIndex = pGeneralSettings.EnipTypeIndex;
            configuration.DiscreteOutputsCount = pGeneralSettings.DiscreteOutputsCount;
            configuration.CurrentCoefficient = pGeneralSettings.CurrentCoefficient;
            configuration.VoltageCoefficient = pGeneralSettings.VoltageCoefficient;

            configuration.RequestInterval = (ushort)nudRequestInterval.Value;

            configuration.DisplayModeIndex = cmbDisplayMode.SelectedIndex;
            configuration.AdditionalDisplayModeIndex = cmbAdditionalDisplayMode.SelectedIndex;

            configuration.Brightness = (ushort)trbBrightness.Value;

            configuration.UseSleepMode = chbUseSleepMode.Checked;
            configuration.SleepModeDelay = (ushort)nudSleepModeDelay.Value;
            configuration.SleepModeBrightness = (ushort)trbSleepModeBrightness.Value;

            configuration.UsePriority = chbUsePriority.Checked;
        }

        private void pGeneralSettings_AddressChanged(object sender, EventArgs e)
        {
            // Reads configuration.Address rather than the panel, so it expects the new address to
            // have been written back already.
            if (updating) return;

            pEnipDescriptions.Address = configuration.Address;

            IndicatorEnipDescription description = null;
            foreach (IndicatorEnipDescription enipDescription in configuration.EnipDescriptions)
                if (enipDescription.EnipAddress == configuration.Address)
                {
                    description = enipDescription;
                    break;
                }

            // With no description for this address, the coefficients are left as they are.
            if (description == null) return;

            // The matching description's coefficients are loaded inside BeginUpdate and EndUpdate.
            pGeneralSettings.BeginUpdate();
            pGeneralSettings.CurrentCoefficient = description.CurrentCoefficient;
            pGeneralSettings.VoltageCoefficient = description.VoltageCoefficient;
            pGeneralSettings.EndUpdate();
        }

        private void pGeneralSettings_CoefficientChanged(object sender, EventArgs e)
        {
            if (updating) return;

            IndicatorEnipDescription description = null;

            // The loop index is kept so that the descriptions panel can refresh the row that
            // matched.
            int i = -1;
            for (i = 0; i < configuration.EnipDescriptions.Count; i++)
            {
                IndicatorEnipDescription currDescription = configuration.EnipDescriptions[i];
                if (currDescription.EnipAddress == configuration.Address)
                {
                    description = currDescription;
                    break;
                }
            }

            // With no matching description, nothing is copied.
            if (description == null) return;

            description.CurrentCoefficient = pGeneralSettings.CurrentCoefficient;
            description.VoltageCoefficient = pGeneralSettings.VoltageCoefficient;

            pEnipDescriptions.UpdateCoefficients(i);
        }

        private void pEnipDescriptions_AddressChanged(object sender, ByteEventArgs e)
        {
            // Rebuilds the combo with the current descriptions, selects the address raised by the
            // event, then stores whatever address the general panel holds after EndUpdate.
            pGeneralSettings.BeginUpdate();
            pGeneralSettings.UpdateAddressCombo(configuration.EnipDescriptions);
            pGeneralSettings.Address = e.Value;
            pGeneralSettings.EndUpdate();
            configuration.Address = pGeneralSettings.Address;
        }

        /// <summary>
        /// Only the address choices are refreshed; the selected address is not written to the
        /// configuration.
        /// </summary>
        private void pEnipDescriptions_AddressesModified(object sender, EventArgs e)
        {
            pGeneralSettings.BeginUpdate();
            pGeneralSettings.UpdateAddressCombo(configuration.EnipDescriptions);
            pGeneralSettings.EndUpdate();
        }

        /// <summary>
        /// The coefficients go into the general panel and are also written to the configuration
        /// directly, not through UpdateConfiguration.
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

        private ListViewItem MoveItem(int fromIndex, int toIndex)
        {
            // Priority is taken as Count minus the list index. For example, with 5 settings,
            // moving index 3 to 1 gives from 2 and to 4: the setting with priority 2 becomes 4, 3
            // becomes 2 and 4 becomes 3.
            ushort fromPriority = (ushort)(configuration.Settings.Count - fromIndex);
            ushort toPriority = (ushort)(configuration.Settings.Count - toIndex);

            // Settings whose priority lies between the two values shift by one toward the vacated
            // value, so priorities stay a permutation of 1 to Count.
            foreach (LedSetting setting in configuration.Settings)
                if (setting.Priority == fromPriority)
                    setting.Priority = toPriority;
                else if (fromPriority > toPriority && setting.Priority <= fromPriority && setting.Priority >= toPriority)
                    setting.Priority++;
                else if (fromPriority < toPriority && setting.Priority >= fromPriority && setting.Priority <= toPriority)
                    setting.Priority--;

            // The list item itself is removed and reinserted (Mono draws no sub-item text for a
            // reinserted clone), and returned so callers can reselect it.
            ListViewItem movedItem = lvPriority.Items[fromIndex];
            lvPriority.Items.RemoveAt(fromIndex);
            lvPriority.Items.Insert(toIndex, movedItem);
            return movedItem;
        }

        /// <summary>
        /// The target index must be inside the list and not part of the selection. Each selected
        /// item is moved to the target in turn; those from below it go in one after another, so
        /// the block keeps its order.
        /// </summary>
        private void MoveSelectedItems(int targetIndex)
        {
            if (targetIndex < 0 || targetIndex >= lvPriority.Items.Count || lvPriority.SelectedIndices.Contains(targetIndex))
                return;

            // Each selected item goes through MoveItem, which also rewrites the settings'
            // priorities.
            Cursor = Cursors.WaitCursor;

            // Items are captured first, because MoveItem removes and reinserts rows while the loop
            // runs.
            ListViewItem[] itemsToMove = new ListViewItem[lvPriority.SelectedItems.Count], movedItems = new ListViewItem[lvPriority.SelectedItems.Count];
            for (int i = 0; i <= lvPriority.SelectedItems.Count - 1; i++)
                itemsToMove[i] = lvPriority.SelectedItems[i];

            int movedUp = 0;
            for (int i = 0; i < itemsToMove.Length; i++)
            {
                ListViewItem item = itemsToMove[i];
                // Items below the target fill consecutive slots from the target. For example, with
                // target 1 and a selection at 3 and 4, they land at 1 and 2. Items above each go
                // to the target, pushing earlier ones up.
                int toIndex = item.Index > targetIndex ? targetIndex + movedUp++ : targetIndex;
                if (toIndex == item.Index) return;

                movedItems[i] = MoveItem(item.Index, toIndex);
            }

            // MoveItem's remove and insert can drop the selection, so the moved items are selected
            // again.
            for (int i = 0; i < movedItems.Length; i++)
                movedItems[i].Selected = true;

            // Priority texts are renumbered from the new row order.
            UpdateListViewPriorities();

            Cursor = Cursors.Default;
        }

        private void MoveSelectedItems(ListViewItemMoveDirection direction)
        {
            if (lvPriority.SelectedIndices.Count == 0)
                return;

            // No move happens when the selection already touches the edge in that direction.
            if (direction == ListViewItemMoveDirection.Up && lvPriority.SelectedIndices[0] == 0)
                return;

            if (direction == ListViewItemMoveDirection.Down && lvPriority.SelectedIndices[lvPriority.SelectedIndices.Count - 1] == lvPriority.Items.Count - 1)
                return;

            ListViewItem[] itemsToMove = new ListViewItem[lvPriority.SelectedItems.Count];
            for (int i = 0; i <= lvPriority.SelectedItems.Count - 1; i++)
                itemsToMove[i] = lvPriority.SelectedItems[i];

            // The whole block shifts by moving a single neighbour across it. For example, with
            // rows 2 and 3 selected, Up calls MoveItem(1, 3), so row 1 goes below the block and
            // the selection ends at 1 and 2.
            if (direction == ListViewItemMoveDirection.Up)
                MoveItem(itemsToMove[0].Index - 1, itemsToMove[itemsToMove.Length - 1].Index);
            else
                MoveItem(itemsToMove[itemsToMove.Length - 1].Index + 1, itemsToMove[0].Index);

            // The same item objects are selected again after the move.
            for (int i = 0; i < itemsToMove.Length; i++)
                itemsToMove[i].Selected = true;

            UpdateListViewPriorities();
        }

        private void dgvSettings_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            // The row index maps straight to configuration.Settings, because UpdateView adds the
            // rows in that order. Column 0 is the read-only name, so only columns 1 and 2 are
            // stored.
            LedSetting setting = configuration.Settings[e.RowIndex];
            object value = dgvSettings[e.ColumnIndex, e.RowIndex].Value;

            switch (e.ColumnIndex)
            {
                case 1:
                    setting.MinValue = (float)value;
                    break;
                case 2:
                    setting.MaxValue = (float)value;
                    break;
            }
        }

        private void lvPriority_ItemDrag(object sender, ItemDragEventArgs e)
        {
            EsListView listView = sender as EsListView;
            // Drags the selected item collection. DragEnter accepts only that data format, so
            // drops from anywhere else get no effect.
            listView.DoDragDrop(listView.SelectedItems, DragDropEffects.Move | DragDropEffects.Copy);
        }

        private void lvPriority_DragEnter(object sender, DragEventArgs e)
        {
            string[] formats = e.Data.GetFormats();
            // Exactly one format, named by the nested collection type, is accepted as a move.
            if (formats.Length == 1 && formats[0] == "System.Windows.Forms.ListView+SelectedListViewItemCollection")
                e.Effect = DragDropEffects.Move;
            else
                e.Effect = DragDropEffects.None;
        }

        private void lvPriority_DragDrop(object sender, DragEventArgs e)
        {
            // The target comes from the list's insertion mark; an index of -1 means there is no
            // mark, and the drop is ignored.
            int targetIndex = lvPriority.InsertionMark.Index;
            System.Collections.IList items = lvPriority.SelectedIndices;
            int count = items.Count;

            if (targetIndex == -1 || count < 1)
                return;

            // Adjusts for the side of the mark. For example, a selection at 5 dropped after item 2
            // targets 3. A selection at 0 dropped before item 4 targets 3, which leaves it just
            // above the former item 4.
            if (lvPriority.InsertionMark.AppearsAfterItem)
            {
                if ((int)items[count - 1] > targetIndex)
                    ++targetIndex;
            }
            else
            {
                if (targetIndex > 0 && (int)items[count - 1] < targetIndex)
                    --targetIndex;
            }

            MoveSelectedItems(targetIndex);

            // Scrolls so the drop position stays in view.
            lvPriority.EnsureVisible(targetIndex);
        }
    }
}

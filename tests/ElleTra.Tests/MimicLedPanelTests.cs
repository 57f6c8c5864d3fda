/*
 * Tests the Mimic and LED configuration panels outside MainForm, checking that edits reach the
 * configuration object bound to them. Controls are found by name anywhere in the panel. User
 * actions are simulated by setting control values or by invoking protected raisers through
 * reflection. Tests that edit grid cells or click the page list host the panel in a shown Form.
 * One test checks that MovablePictureBox stops painting an image once it is cleared.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IED;
using Xunit;

namespace ElleTra.Tests
{
    public class MimicLedPanelTests
    {
        private static T Find<T>(Control parent, string name) where T : Control
        {
            // The search includes nested children, and Single throws on zero or several matches,
            // so each name must be unique within the panel.
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// The Mimic panel as MainForm binds it to a new configuration.
        /// </summary>
        private static MimicConfigurationPanel CreateMimicPanel(MimicConfiguration configuration)
        {
            MimicConfigurationPanel panel = new MimicConfigurationPanel();
            panel.Configuration = configuration;
            // Configuration is set before the version number, the order MainForm uses, so the
            // panel lays out its pages for a configuration it already holds.
            panel.IndicatorVersionNumber = IndicatorVersion.GetLatestVersion(IndicatorModel.Mimic).Number;
            return panel;
        }

        [Fact]
        public void DisplayModeDialogChoiceReachesDisplayItems()
        {
            MimicConfiguration configuration = (MimicConfiguration)IndicatorConfiguration.GetConfiguration(IndicatorModel.Mimic);
            MimicConfigurationPanel panel = CreateMimicPanel(configuration);
            // This link opens the modal display-mode dialog.
            LinkLabel lEditDisplayMode = Find<LinkLabel>(panel, "lEditDisplayMode");

            // The dialog is modal, so a timer inside its message loop picks the readings and
            // presses OK, as the user would. The fourth slot keeps the reading it was opened with.
            Timer timer = new Timer { Interval = 50 };
            // The WinForms timer ticks on the UI thread, including inside the dialog's modal loop;
            // ticks before the dialog opens just return.
            timer.Tick += (sender, e) =>
            {
                DisplayModeEditorDialog dialog = Application.OpenForms.OfType<DisplayModeEditorDialog>().FirstOrDefault();
                if (dialog == null)
                    return;

                // Stopped before anything else so that no later tick runs again while the dialog
                // closes.
                timer.Stop();
                ComboBox[] combos = dialog.Controls.OfType<ComboBox>().ToArray();
                // If the dialog does not hold exactly four combos, OK is pressed with nothing
                // changed and the assertion below fails.
                if (combos.Length == 4)
                {
                    combos[0].SelectedItem = IndicatorDisplayItem.Frequency;
                    combos[1].SelectedItem = IndicatorDisplayItem.PowerFactor;
                    combos[2].SelectedItem = IndicatorDisplayItem.Empty;
                }
                dialog.AcceptButton.PerformClick();
            };
            timer.Start();

            MethodInfo onLinkClicked = typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic);
            // A LinkLabel has one link spanning its text by default; this call blocks until the
            // timer closes the dialog.
            onLinkClicked.Invoke(lEditDisplayMode, new object[] { new LinkLabelLinkClickedEventArgs(lEditDisplayMode.Links[0]) });
            timer.Dispose();

            // With slots Frequency, PowerFactor, Empty and an untouched fourth, the test expects
            // the Empty slot dropped and the fourth slot's AverageLineVoltage moved up into third
            // place.
            Assert.Equal(new[] { IndicatorDisplayItem.Frequency, IndicatorDisplayItem.PowerFactor, IndicatorDisplayItem.AverageLineVoltage },
                configuration.DisplayItems.ToArray());
        }

        [Fact]
        public void PowerMaximaReachConfiguration()
        {
            MimicConfiguration configuration = (MimicConfiguration)IndicatorConfiguration.GetConfiguration(IndicatorModel.Mimic);
            MimicConfigurationPanel panel = CreateMimicPanel(configuration);

            // Setting Value raises ValueChanged, so the panel must write each maximum through at
            // once, with no separate commit.
            Find<NumericUpDown>(panel, "nudMaximumActivePower").Value = 250;
            Find<NumericUpDown>(panel, "nudMaximumReactivePower").Value = 260;
            Find<NumericUpDown>(panel, "nudMaximumTotalPower").Value = 270;

            Assert.Equal(250, configuration.MaximumActivePower);
            Assert.Equal(260, configuration.MaximumReactivePower);
            Assert.Equal(270, configuration.MaximumTotalPower);
        }

        [Fact]
        public void CaptionReachesMimicObjectLabels()
        {
            MimicConfigurationPanel panel = CreateMimicPanel((MimicConfiguration)IndicatorConfiguration.GetConfiguration(IndicatorModel.Mimic));
            // Uses the first catalog object with more than one label, so the second caption box
            // has a label to write to.
            MimicObject element = MimicObject.Create(MimicObject.Objects.First(o => o.LabelCount > 1).Id);
            panel.SetMimicObjects(new[] { element });

            MovablePictureBoxContainer pDraw = Find<MovablePictureBoxContainer>(panel, "pDraw");
            ((MovablePictureBox)pDraw.Controls[0]).IsSelected = true;
            Find<TextBox>(panel, "tbName2").Text = "Ввод 2";
            // The first key typed into a caption may be a character that has no glyph.
            Find<TextBox>(panel, "tbName1").Text = "«";

            // Elements are read back from the panel and matched by Id, not by position.
            MimicObject saved = panel.GetMimicObjects().Single(o => o.Id == element.Id);
            Assert.Equal("Ввод 2", saved.Labels[1]);
            Assert.Equal("«", saved.Labels[0]);
        }

        [Fact]
        public void LoadedMimicReplacesOldElementsAndCaptions()
        {
            MimicConfigurationPanel panel = CreateMimicPanel((MimicConfiguration)IndicatorConfiguration.GetConfiguration(IndicatorModel.Mimic));
            byte id = MimicObject.Objects.First(o => o.LabelCount > 1).Id;
            // A first load puts one element and its label controls on the panel; the second load
            // below must replace them rather than add to them.
            panel.SetMimicObjects(new[] { MimicObject.Create(id) });
            MovablePictureBox old = (MovablePictureBox)Find<MovablePictureBoxContainer>(panel, "pDraw").Controls[0];

            panel.SetMimicObjects(new[] { MimicObject.Create(id) });

            // Only the new element's label controls may remain.
            Assert.Equal(2, Find<Panel>(panel, "pLabels").Controls.Count);
            Assert.True(old.IsDisposed);
            Assert.All(old.LabelControls, label => Assert.True(label.IsDisposed));
        }

        [Fact]
        public void AutoMaximumsKeepTheirStoredLimits()
        {
            MimicConfiguration earlier = (MimicConfiguration)IndicatorConfiguration.GetConfiguration(IndicatorModel.Mimic);
            // The earlier configuration holds a non-default voltage limit, so its values stay in
            // the panel's controls after rebinding.
            earlier.MaximumVoltage = 200;
            MimicConfigurationPanel panel = CreateMimicPanel(earlier);
            MimicConfiguration configuration = (MimicConfiguration)IndicatorConfiguration.GetConfiguration(IndicatorModel.Mimic);
            configuration.AutoMaximums = true;
            // The new configuration uses automatic maximums and must not take limits left over in
            // the controls.
            panel.Configuration = configuration;

            // Flipping with xor changes the box whatever its start state, so the change handler
            // runs and the panel writes its values back.
            Find<CheckBox>(panel, "chbPowerSaving").Checked ^= true;

            // The test expects 100 from the fresh configuration, not the 200 left by the earlier
            // one.
            Assert.Equal(100, configuration.MaximumVoltage);
        }

        [Fact]
        public void MimicPageReturnsAfterDisplayPage()
        {
            MimicConfigurationPanel panel = CreateMimicPanel((MimicConfiguration)IndicatorConfiguration.GetConfiguration(IndicatorModel.Mimic));
            SolvoZa.ListPageControl pages = Find<SolvoZa.ListPageControl>(panel, "listPageControl");

            panel.IndicatorVersionNumber = 1;
            // Dropping to version 1 and returning to 2 must rebuild the page list in this order,
            // with pgMimicEditor right after pgDisplay.
            panel.IndicatorVersionNumber = 2;

            Assert.Equal(new[] { "pgGeneral", "pgEnipDescriptions", "pgDisplay", "pgMimicEditor", "pgScalesAndDecimals", "pgDiagrams" },
                pages.Pages.Select(page => page.Name).ToArray());
        }

        [Fact]
        public void PictureBoxPaintsNothingOnceImageCleared()
        {
            using (Bitmap image = new Bitmap(4, 4))
            using (MovablePictureBox pictureBox = new MovablePictureBox { BackColor = Color.White })
            using (Bitmap shot = new Bitmap(4, 4))
            {
                using (Graphics graphics = Graphics.FromImage(image))
                    graphics.Clear(Color.Black);
                pictureBox.Image = image;
                // Clearing the image must also stop the old bitmap being painted.
                pictureBox.Image = null;

                pictureBox.DrawToBitmap(shot, new Rectangle(0, 0, 4, 4));

                // An inner pixel must show the white BackColor and not the black of the cleared
                // image.
                Assert.Equal(Color.White.ToArgb(), shot.GetPixel(1, 1).ToArgb());
            }
        }

        [Fact]
        public void LedBayNumberReachesDescription()
        {
            IndicatorVersion version = IndicatorVersion.GetLatestVersion(IndicatorModel.Full2);
            LedConfiguration configuration = (LedConfiguration)IndicatorConfiguration.GetConfiguration(IndicatorModel.Full2);
            LedConfigurationPanel panel = new LedConfigurationPanel();
            // Here SetVersion comes before Configuration, so the grid's columns exist for the
            // current model when descriptions are bound.
            panel.SetVersion(version);
            panel.Configuration = configuration;

            // A row is added, its bay number typed into its cell, and the user moves on to the
            // next column.
            DataGridView grid = Find<DataGridView>(panel, "dgvDescriptions");
            using (Form form = new Form())
            {
                panel.Dock = DockStyle.Fill;
                // The panel is hosted in a shown form so the grid has a handle, which cell editing
                // relies on.
                form.Controls.Add(panel);
                form.Show();
                // Adds a new description as row 1, after the configuration's existing row.
                Find<EnipDescriptionsPanel>(panel, "pEnipDescriptions").AddDescription();
                // The indexer takes column then row: column 4, the bay number, of the new row.
                grid.CurrentCell = grid[4, 1];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "7";
                // Moving the current cell ends the edit, which commits the typed text to the
                // description.
                grid.CurrentCell = grid[3, 1];
            }

            Assert.Equal(7, ((LedEnipDecription)configuration.EnipDescriptions[1]).BayNumber);
        }

        [Fact]
        public void LedViewKeepsPrioritySleepAndDelay()
        {
            LedConfigurationPanel panel = new LedConfigurationPanel();
            panel.SetVersion(IndicatorVersion.GetLatestVersion(IndicatorModel.Full));
            LedConfiguration configuration = (LedConfiguration)IndicatorConfiguration.GetConfiguration(IndicatorModel.Full);
            configuration.UsePriority = true;
            configuration.UseSleepMode = true;
            configuration.SleepModeDelay = 7;

            // Binding must keep these values rather than overwrite them from the panel's controls.
            panel.Configuration = configuration;

            Assert.True(configuration.UsePriority);
            Assert.True(configuration.UseSleepMode);
            Assert.Equal(7, configuration.SleepModeDelay);
        }

        [Fact]
        public void TypedAddressStaysWithinAByte()
        {
            // BaseU keeps no ENIP list, so its address is typed into the up-down.
            LedConfigurationPanel panel = new LedConfigurationPanel();
            panel.SetVersion(IndicatorVersion.GetLatestVersion(IndicatorModel.BaseU));
            LedConfiguration configuration = (LedConfiguration)IndicatorConfiguration.GetConfiguration(IndicatorModel.BaseU);
            panel.Configuration = configuration;
            NumericUpDown address = Find<NumericUpDown>(panel, "nudAddress");

            address.Text = "300";
            // Validate commits the typed text as leaving the box would; the configuration must end
            // at 255, the largest byte, not 300.
            address.Validate();

            Assert.Equal(255, configuration.Address);
        }

        [Fact]
        public void ClickOnPageListOpensThatPage()
        {
            LedConfigurationPanel panel = new LedConfigurationPanel();
            panel.SetVersion(IndicatorVersion.GetLatestVersion(IndicatorModel.Full));
            panel.Configuration = (LedConfiguration)IndicatorConfiguration.GetConfiguration(IndicatorModel.Full);
            SolvoZa.ListPageControl pages = Find<SolvoZa.ListPageControl>(panel, "listPageControl");
            // The page names sit in a ListBox inside the page control's one child Panel that is
            // not a Page; Single throws if that layout changes.
            ListBox list = pages.Controls.OfType<Panel>().Where(c => !(c is SolvoZa.Page)).Single().Controls.OfType<ListBox>().Single();
            // Each click is as a user's: the mouse goes down and up on the item.
            void Click(int index)
            {
                Rectangle item = list.GetItemRectangle(index);
                // Points 5 pixels into the item and halfway down it, so the click lands on that
                // item.
                MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, item.X + 5, item.Y + item.Height / 2, 0);
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { click });
                typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { click });
            }
            using (Form form = new Form())
            {
                panel.Dock = DockStyle.Fill;
                form.Controls.Add(panel);
                form.Show();

                // A later page of the five, then one of a model with fewer pages.
                Click(3);
                Assert.Same(pages.Pages[3], pages.SelectedPage);
                // BaseU shows fewer pages; index 1 in the list must still open Pages[1].
                panel.SetVersion(IndicatorVersion.GetLatestVersion(IndicatorModel.BaseU));
                Click(1);
                Assert.Same(pages.Pages[1], pages.SelectedPage);
            }
        }

        [Fact]
        public void ModelChangeLeavesOneShownPageSelected()
        {
            LedConfigurationPanel panel = new LedConfigurationPanel();
            panel.SetVersion(IndicatorVersion.GetLatestVersion(IndicatorModel.Full));
            SolvoZa.ListPageControl pages = Find<SolvoZa.ListPageControl>(panel, "listPageControl");
            using (Form form = new Form())
            {
                form.Controls.Add(panel);
                // No configuration is bound here, so page switching is checked on the version
                // alone.
                form.Show();

                // The settings page is open when a model without it is chosen, then Full again.
                pages.SelectedIndex = 2;
                panel.SetVersion(IndicatorVersion.GetLatestVersion(IndicatorModel.BaseU));
                // The selection must stay on a page in the list after its own page is dropped.
                Assert.Contains(pages.SelectedPage, pages.Pages);
                Assert.Equal(new[] { pages.SelectedPage }, pages.Pages.Where(p => p.Visible));
                panel.SetVersion(IndicatorVersion.GetLatestVersion(IndicatorModel.Full));
                // After returning to Full, exactly one page is visible and it is the selected one.
                Assert.Equal(new[] { pages.SelectedPage }, pages.Pages.Where(p => p.Visible));
            }
        }
    }
}

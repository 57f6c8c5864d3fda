/*
 * Tests MainForm by reading its private fields by name and calling protected event raisers through
 * reflection, so each check sees what a user's action would leave. They cover choosing a model in
 * the view strip, restoring defaults, starting from an autosave file with no top-level model, and
 * accepting dropped files by extension. The autosave test writes to the path in MainForm's static
 * AutosavePath field and deletes it in finally, so it leaves no file for later runs.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using IED;
using Xunit;

namespace ElleTra.Tests
{
    public class MainFormTests
    {
        /// <summary>
        /// Reads a private instance field by its exact name; a wrong name makes GetField return
        /// null and the call throws, and a field of another type fails the cast.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        [Fact]
        public void ModelChosenInTheViewStripShowsItsPanel()
        {
            using (MainForm form = new MainForm())
            {
                // Control.Visible reports false while any parent is hidden, so the form is shown
                // before the panels' visibility is checked.
                form.Show();
                ComboBox models = (ComboBox)Field<ViewPanel>(form, "pView").Controls["cmbModel"];

                // The user's choice in the strip, as the combo reports it.
                models.SelectedIndex = IndicatorVersion.Models.IndexOf(IndicatorModel.Touch);
                // Setting SelectedIndex does not raise SelectionChangeCommitted, which WinForms
                // raises only for user actions, so the protected raiser is invoked directly.
                typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(models, new object[] { System.EventArgs.Empty });

                Assert.True(Field<TouchConfigurationPanel>(form, "pTouch").Visible);
                Assert.False(Field<LedConfigurationPanel>(form, "pLed").Visible);
                // The indicator must also switch to a Touch configuration, not only the visible
                // panel.
                Assert.IsType<TouchConfiguration>(Field<EnipIndicator>(form, "indicator").Configuration);
            }
        }

        [Fact]
        public void DefaultsForEveryModelShowTheNewConfiguration()
        {
            using (MainForm form = new MainForm())
            {
                LedConfigurationPanel led = Field<LedConfigurationPanel>(form, "pLed");
                // Kept so the test can prove that restoring defaults binds a new object rather
                // than editing this one.
                LedConfiguration shown = led.Configuration;

                // Without the dialog the answer is Да: every slot is reset.
                typeof(MainForm).GetMethod("RestoreDefaults", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(form, new object[] { false });

                Assert.NotSame(shown, led.Configuration);
                // The LED panel and the indicator must share one instance, so later edits in the
                // panel reach the indicator.
                Assert.Same(Field<EnipIndicator>(form, "indicator").Configuration, led.Configuration);
                Assert.Equal("xml", Field<OpenFileDialog>(form, "openFileDialog").DefaultExt);
            }
        }

        [Fact]
        public void AutosaveWithoutAModelStartsOnTheDefaultView()
        {
            string autosave = (string)typeof(MainForm).GetField("AutosavePath", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            // Holds one default entry for every model, so the form has a configuration for
            // whichever model it falls back to.
            Settings settings = new Settings { PortName = "/dev/ttyS0", BaudRate = 19200, Model = IndicatorModel.Touch };
            foreach (IndicatorModel model in IndicatorVersion.Models)
                settings.Configurations.Add(new SerializedConfiguration(IndicatorConfiguration.GetConfiguration(model), model));
            Serializer.Serialize(autosave, settings);
            // The file's own model comes first, before the entries' models.
            string text = File.ReadAllText(autosave);
            // Only the first occurrence is removed, which is the top-level model; IndexOf returns
            // -1 if the text is absent, and Remove then throws.
            File.WriteAllText(autosave, text.Remove(text.IndexOf("<Model>Touch</Model>"), "<Model>Touch</Model>".Length));
            try
            {
                // The form starts from the file and writes it back as it closes.
                using (MainForm form = new MainForm())
                {
                    form.Show();
                    form.Close();
                }

                // Closing writes the file back, so its model shows the view the form started on;
                // with no model in the file, the test expects Full2.
                Assert.Equal(IndicatorModel.Full2, Serializer.Deserialize<Settings>(autosave).Model);
            }
            finally
            {
                File.Delete(autosave);
            }
        }

        [Fact]
        public void DroppedFileIsTakenOnlyWithItsExtension()
        {
            FileDrop drop = new FileDrop(new[] { ".xml" });
            // The upper-case extension checks that the comparison ignores case.
            DragEventArgs xml = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { "/tmp/a.XML" }), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
            DragEventArgs text = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { "/tmp/b.txt" }), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);

            drop.OnDragEnter(xml);
            drop.OnDragEnter(text);

            Assert.Equal(DragDropEffects.Copy, xml.Effect);
            Assert.Equal(DragDropEffects.None, text.Effect);
            // The rejected .txt drop came second but must not replace the name taken from the
            // accepted one.
            Assert.Equal("/tmp/a.XML", drop.FileName);
        }
    }
}

/*
 * Main configurator window. It keeps one configuration per indicator model in an array ordered
 * like IndicatorVersion.Models, and ChangeView binds the current version's slot to the device
 * object, the connection panel and one of three model panels. File loading, defaults, the view
 * selector and device events reach the screen through ChangeView. Port, baud rate, slots and mimic
 * objects are saved to and loaded from XML; an autosave is written on close and read back at
 * start. Device events are re-posted to the UI thread, where a configuration read or write is
 * followed by a mimic read or write when the version supports it.
 */
using System;
using System.Windows.Forms;
using System.IO;
using SolvoZa;
using IED;


namespace ElleTra
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// The autosave file sits beside the executable and takes the executable's name without
        /// extension, e.g. Tool.exe in the startup folder gives Tool.autosave.xml in that folder.
        /// </summary>
        private static readonly string AutosavePath =
            String.Format("{0}\\{1}.autosave.xml",
                          Application.StartupPath,
                          Path.GetFileNameWithoutExtension(Application.ExecutablePath));

        private OpenFileDialog openFileDialog;
        private SaveFileDialog saveFileDialog;
        private FileDrop fileDrop;

        private EnipIndicator indicator;
        /// <summary>
        /// Holds one slot per entry of IndicatorVersion.Models, in the same order. A slot is null
        /// until defaults, a file or a device read fills it.
        /// </summary>
        private IndicatorConfiguration[] configurations;
        /// <summary>
        /// Holds the version shown on screen. It is null until the first ChangeView with a non-null
        /// version, and ChangeView compares against it to skip re-laying out panels when model and
        /// number are unchanged.
        /// </summary>
        private IndicatorVersion _version;

        public MainForm()
        {
            InitializeComponent();

            openFileDialog = new OpenFileDialog();
            saveFileDialog = new SaveFileDialog();
            // FileDrop is given the accepted extension list, and the drag-enter handling and the
            // dropped file name come from it.
            fileDrop = new FileDrop(new[] { ".xml" });

            saveFileDialog.Filter = "Документ XML (*.xml)|*.xml";
            openFileDialog.Filter = saveFileDialog.Filter;
            saveFileDialog.DefaultExt = "xml";
            openFileDialog.DefaultExt = saveFileDialog.DefaultExt;
            // FileOk fires only after the user confirms a file name, so Cancel never reaches
            // SaveFile. The dialog's own overwrite prompt runs before FileOk, so SaveFile only gets
            // confirmed names.
            saveFileDialog.FileOk += (sender, e) => SaveFile(saveFileDialog.FileName);

            // Connection and transfer results arrive as events on this object, and the handlers
            // below marshal them to the UI thread and update the status label.
            indicator = new EnipIndicator();
            indicator.Connected += indicator_Connected;
            indicator.ConnectionFailed += indicator_ConnectionFailed;
            indicator.ConfigurationReceived += indicator_ConfigurationReceived;
            indicator.ConfigurationWritten += indicator_ConfigurationWritten;
            indicator.MimicObjectsReceived += indicator_MimicObjectsReceived;
            indicator.MimicObjectsReadError += indicator_MimicObjectsReadError;
            indicator.MimicObjectsWritten += indicator_MimicObjectsWritten;
            indicator.MimicObjectsWriteError += indicator_MimicObjectsWriteError;

            this.DragEnter += (sender, e) => fileDrop.OnDragEnter(e);
            this.DragDrop += (sender, e) => OpenFile(fileDrop.FileName);
            // Closing the form writes the current state to the autosave file, which this
            // constructor reads back on the next start.
            this.FormClosing += (sender, e) => SaveFile(AutosavePath);

            // The file is opened once the dialog has closed with OK: while it is up, Mono disables
            // the form's controls, and the port, speed and protocol would not take the file's values.
            miOpen.Click += (sender, e) => { if (openFileDialog.ShowDialog() == DialogResult.OK) OpenFile(openFileDialog.FileName); };
            miSave.Click += (sender, e) => saveFileDialog.ShowDialog();
            miDefault.Click += (sender, e) => RestoreDefaults(true);
            miExit.Click += (sender, e) => Close();
            miAbout.Click += (sender, e) => new AboutBox().ShowDialog();
            pConnection.DeviceAction += (sender, e) =>
            {
                switch (e.Value)
                {
                    case DeviceActionType.ReadConfiguration:
                        lStatus.Text = "Чтение конфигурации...";
                        break;
                    case DeviceActionType.WriteConfiguration:
                        lStatus.Text = "Запись конфигурации...";
                        break;
                    default:
                        lStatus.Text = String.Empty;
                        break;
                }
            };

            pConnection.PortException += (sender, e) =>
            {
                var ex = e.GetException();
                if (ex is UnauthorizedAccessException)
                    Notifier.Show("Порт занят другим процессом");
                else
                    Notifier.Show("Ошибка открытия порта");
            };

            // The view panel already shows the chosen model, so updateViewPanel is false here; the
            // latest version of that model is what gets shown.
            pView.ViewChanged += (sender, e) => ChangeView(IndicatorVersion.GetLatestVersion(e.Model), false);

            Notifier.Set(lStatus);
            // The array is allocated before any file is opened or defaults are restored, since
            // both write into it by model index.
            configurations = new IndicatorConfiguration[IndicatorVersion.Models.Count];

            pConnection.Indicator = indicator;
            // Flips the connection panel's visibility and sets the button text from the new state:
            // visible gives "5" and hidden gives "6".
            miToggleConnectionPanel.Click += (sender, e) => miToggleConnectionPanel.Text = (pConnection.Visible = !pConnection.Visible) ? "5" : "6";
            // A readable autosave replaces the defaults completely. On success the constructor
            // skips the defaults, and shows the default view only if the file chose none.
            if (File.Exists(AutosavePath) && OpenFile(AutosavePath))
            {
                if (_version == null)
                    ChangeView(IndicatorVersion.GetLatestVersion(IndicatorModel.Full2));
                return;
            }

            // _version is still null here, so the ChangeView inside RestoreDefaults returns at
            // once, and the default view is shown by the next line.
            RestoreDefaults(false);
            ChangeView(IndicatorVersion.GetLatestVersion(IndicatorModel.Full2));
        }

        /// <summary>
        /// The slot index is the model's position in IndicatorVersion.Models, e.g. the third model
        /// listed uses configurations[2]. Only the model counts, so every version of a model shares
        /// one slot.
        /// </summary>
        private int GetConfigurationIndex(IndicatorVersion version)
        {
            return IndicatorVersion.Models.IndexOf(version.Model);
        }

        /// <summary>
        /// Yes resets every model's slot, No resets only the current model's slot; both redraw the
        /// current slot, and Cancel leaves everything unchanged. Without the dialog the result stays Yes, so all
        /// slots are reset.
        /// </summary>
        private void RestoreDefaults(bool dialog)
        {
            DialogResult result = DialogResult.Yes;
            if (dialog)
                result = MessageBox.Show("Нажмите Да, если вы хотите сбросить конфигурации для всех моделей устройств, или Нет, если только для выбранного", Application.ProductName,
                                         MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
            if (result == DialogResult.Yes)
            {
                for (int i = 0; i < configurations.Length; i++)
                {
                    configurations[i] = IndicatorConfiguration.GetConfiguration(IndicatorVersion.Models[i]);
                }
                // Rebinds the panels to the freshly created objects; the visibility switch is
                // skipped because the version is unchanged.
                ChangeView(_version);
            }
            else if (result == DialogResult.No)
            {
                int index = GetConfigurationIndex(_version);
                configurations[index] = IndicatorConfiguration.GetConfiguration(IndicatorVersion.Models[index]);
                ChangeView(_version);
            }
        }

        private void ChangeView(IndicatorVersion version)
        {
            ChangeView(version, true);
        }

        /// <summary>
        /// Binds the version's slot to the device object and panels on every call, then rebuilds
        /// panel visibility only when model or number differs from _version.
        /// </summary>
        private void ChangeView(IndicatorVersion version, bool updateViewPanel)
        {
            if (version == null)
                return;

            indicator.Configuration = configurations[GetConfigurationIndex(version)];
            // A new slot carries the model's latest version; it takes the one shown, e.g. the one
            // detected on connect, so the device is read and written with that version's layout.
            indicator.Configuration.SetVersion(version);
            pConnection.Configuration = indicator.Configuration;
            // False when the call comes from the view panel's own ViewChanged event.
            if (updateViewPanel)
                pView.View = version.Model;

            // Mimic and Touch have their own panels, while every other model uses the LED panel,
            // which takes the whole version rather than just its number.
            switch (version.Model)
            {
                case IndicatorModel.Mimic:
                    pMimic.Configuration = pConnection.Configuration as MimicConfiguration;
                    pMimic.IndicatorVersionNumber = version.Number;
                    break;
                case IndicatorModel.Touch:
                    pTouch.Configuration = pConnection.Configuration as TouchConfiguration;
                    pTouch.IndicatorVersionNumber = version.Number;
                    break;
                default:
                    pLed.SetVersion(version);
                    pLed.Configuration = pConnection.Configuration as LedConfiguration;
                    break;
            }

            // With the same model and number, the panels above are already rebound to the current
            // slot, so the hide-and-reset below is skipped and each panel keeps its view state.
            if (_version != null && _version.Model == version.Model && _version.Number == version.Number)
                return;

            _version = version;
            // Layout is suspended while the three Fill-docked panels change visibility and is
            // resumed once, so the form is laid out a single time.
            SuspendLayout();

            if (indicator.Configuration == null)
                indicator.Configuration = pConnection.Configuration;

            // Hide and reset all config panels
            pMimic.Visible = false;
            pLed.Visible = false;
            pTouch.Visible = false;
            pTouch.ResetView();
            pMimic.ResetView();
            pLed.ResetView();

            switch (version.Model)
            {
                case IndicatorModel.Mimic:
                    pMimic.Visible = true;
                    break;
                case IndicatorModel.Touch:
                    pTouch.Visible = true;
                    break;
                default:
                    pLed.Visible = true;
                    break;
            }

            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Returns false when the file cannot be read or an entry is unusable. In that case the
        /// port and baud rate, and any slots from entries before the bad one, stay applied.
        /// </summary>
        private bool OpenFile(string fileName)
        {
            var settings = Serializer.Deserialize<Settings>(fileName);
            if (settings == null)
            {
                lStatus.Text = "Ошибка открытия файла";
                return false;
            }

            pConnection.PortName = settings.PortName;
            pConnection.BaudRate = settings.BaudRate;
            // Each entry goes into the slot of its model. An entry with a null configuration or a
            // model outside IndicatorVersion.Models stops the load.
            foreach (var conf in settings.Configurations)
            {
                if (conf.Configuration == null) return false;
                if (!IndicatorVersion.Models.Contains(conf.Model)) return false;

                for (int i = 0; i < IndicatorVersion.Models.Count; i++)
                {
                    if (conf.Model == IndicatorVersion.Models[i])
                    {
                        configurations[i] = conf.Configuration;
                        break;
                    }
                }

                // This loop runs after every entry, so any model the file leaves out gets its
                // defaults. A file with no entries leaves all slots as they were.
                for (int i = 0; i < configurations.Length; i++)
                {
                    if (configurations[i] == null)
                        configurations[i] = IndicatorConfiguration.GetConfiguration(IndicatorVersion.Models[i]);
                }
            }

            // Mimic objects from the file, skipping null entries, replace the mimic panel's list;
            // the list is created with capacity 20.
            var mimicObjects = new RestrictedList<MimicObject>(20);
            foreach (var obj in settings.MimicObjects)
            {
                if (obj.MimicObject == null) continue;
                mimicObjects.Add(obj.MimicObject);
            }

            pMimic.SetMimicObjects(mimicObjects);

            // A model outside IndicatorVersion.Models leaves the current view as it is. Otherwise
            // that model's latest version is shown, and ChangeView sets it on the loaded slot.
            if (IndicatorVersion.Models.Contains(settings.Model))
                ChangeView(IndicatorVersion.GetLatestVersion(settings.Model));
            lStatus.Text = "Файл открыт";
            return true;
        }

        /// <summary>
        /// Builds Settings from the connection panel, the current model, every slot in Models order
        /// and the mimic objects, then reports the result of Serializer.Serialize in the status
        /// label.
        /// </summary>
        private void SaveFile(string fileName)
        {
            var settings = new Settings();
            settings.PortName = pConnection.PortName;
            settings.BaudRate = pConnection.BaudRate;
            settings.Model = _version.Model;


            for (int i = 0; i < configurations.Length; i++)
            {
                // Null slots are written as null entries, so each entry's position still matches
                // its model's position in IndicatorVersion.Models.
                if (configurations[i] != null)
                    settings.Configurations.Add(new SerializedConfiguration(configurations[i], IndicatorVersion.Models[i]));
                else
                    settings.Configurations.Add(null);
            }

            foreach (var mimicObject in pMimic.GetMimicObjects())
            {
                // Only objects with an Id below 255 are saved, e.g. Id 254 is kept and Id 255 is
                // dropped.
                if (mimicObject.Id < 255)
                    settings.MimicObjects.Add(new SerializedMimicObject(mimicObject));
            }

            if (Serializer.Serialize(fileName, settings))
                lStatus.Text = "Файл сохранен";
            else
                lStatus.Text = "Ошибка сохранения файла";
        }

        /// <summary>
        /// On the UI thread this shows the connected device's version. On another thread it
        /// disconnects and re-posts itself with BeginInvoke, so the UI work runs on the UI thread.
        /// </summary>
        private void indicator_Connected(object sender, EventArgs e)
        {
            if (InvokeRequired == false)
            {
                // Switches the screen to the model and version the device reported.
                ChangeView(indicator.Version);
                // A missing or zero firmware version gives only the plain connection message.
                // Otherwise the firmware version is shown, with the hardware version appended only
                // when it is present and non-zero.
                if (indicator.Version.FirmwareVersion == null || indicator.Version.FirmwareVersion.Value == 0)
                {
                    lStatus.Text = "Подключение установлено";
                    return;
                }
                else
                {
                    lStatus.Text = "Версия микропрограммы: " + indicator.Version.FirmwareVersion.ToString();
                    if (indicator.Version.HardwareVersion != null && indicator.Version.HardwareVersion.Value != 0)
                        lStatus.Text += ". Версия прибора: " + indicator.Version.HardwareVersion.ToString();
                }
            }
            else
            {
                indicator.Disconnect();
                BeginInvoke(new EventHandler(indicator_Connected), sender, e);
            }
        }

        private void indicator_ConnectionFailed(object sender, EventArgs e)
        {
            if (InvokeRequired == false)
            {
                lStatus.Text = String.Empty;
            }
            else
            {
                indicator.Disconnect();
                BeginInvoke(new EventHandler(indicator_ConnectionFailed), sender, e);
            }
        }

        /// <summary>
        /// Reading chain: the received configuration replaces its model's slot before ChangeView
        /// binds it. A mimic-capable version then keeps the connection open to read the mimic
        /// objects, while other versions disconnect here.
        /// </summary>
        private void indicator_ConfigurationReceived(object sender, EventArgs e)
        {
            if (InvokeRequired == false)
            {
                configurations[GetConfigurationIndex(indicator.Version)] = indicator.Configuration;
                ChangeView(indicator.Version);
                if (IndicatorVersion.SupportsMimicPanel(indicator.Version.Model, indicator.Version.Number))
                {
                    lStatus.Text = "Чтение мнемосхемы...";
                    indicator.ReadMimicObjects();
                }
                else
                {
                    lStatus.Text = "Конфигурация прочитана";
                    indicator.Disconnect();
                }
            }
            else
            {
                // The connection is left open in this branch, since the UI branch may go on to
                // read mimic objects.
                BeginInvoke(new EventHandler(indicator_ConfigurationReceived), sender, e);

            }
        }

        /// <summary>
        /// Writing chain: a mimic-capable version goes on to write the mimic panel's objects, and
        /// any other version disconnects.
        /// </summary>
        private void indicator_ConfigurationWritten(object sender, EventArgs e)
        {
            if (InvokeRequired == false)
            {
                if (IndicatorVersion.SupportsMimicPanel(indicator.Version.Model, indicator.Version.Number))
                {
                    lStatus.Text = "Запись мнемосхемы...";
                    // The mimic write uses the baud rate stored in the configuration that was just
                    // written.
                    indicator.BaudRate = indicator.Configuration.BaudRate;
                    indicator.WriteMimicObjects(pMimic.GetMimicObjects());
                }
                else
                {
                    indicator.Disconnect();
                    lStatus.Text = "Конфигурация записана";
                }
            }
            else
            {
                BeginInvoke(new EventHandler(indicator_ConfigurationWritten), sender, e);
            }
        }

        /// <summary>
        /// Ends the reading chain. Disconnect is called only in the off-thread branch, before the
        /// handler is re-posted.
        /// </summary>
        private void indicator_MimicObjectsReceived(object sender, EventArgs e)
        {
            if (InvokeRequired == false)
            {
                pMimic.SetMimicObjects(indicator.MimicObjects);
                lStatus.Text = "Конфигурация и мнемосхема прочитаны";
            }
            else
            {
                indicator.Disconnect();
                BeginInvoke(new EventHandler(indicator_MimicObjectsReceived), sender, e);
            }
        }

        /// <summary>
        /// Keeps the configuration that was already read and reports only the mimic failure.
        /// </summary>
        private void indicator_MimicObjectsReadError(object sender, EventArgs e)
        {
            if (InvokeRequired == false)
            {
                lStatus.Text = "Конфигурация прочитана. Не удалось прочитать мнемосхему";
            }
            else
            {
                indicator.Disconnect();
                BeginInvoke(new EventHandler(indicator_MimicObjectsReadError), sender, e);
            }
        }

        private void indicator_MimicObjectsWritten(object sender, EventArgs e)
        {
            if (InvokeRequired == false)
            {
                lStatus.Text = "Конфигурация и мнемосхема записаны";
            }
            else
            {
                indicator.Disconnect();
                BeginInvoke(new EventHandler(indicator_MimicObjectsWritten), sender, e);
            }
        }

        /// <summary>
        /// Reports that the configuration write succeeded and the mimic write failed.
        /// </summary>
        private void indicator_MimicObjectsWriteError(object sender, EventArgs e)
        {
            if (InvokeRequired == false)
            {
                lStatus.Text = "Конфигурация записана. Не удалось записать мнемосхему";
            }
            else
            {
                indicator.Disconnect();
                BeginInvoke(new EventHandler(indicator_MimicObjectsWriteError), sender, e);
            }
        }

        /// <summary>
        /// When disposing is true, disposes the device object along with the designer's components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                indicator.Dispose();

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}

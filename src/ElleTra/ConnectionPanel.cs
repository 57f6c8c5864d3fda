/*
 * A WinForms control that chooses a serial port and baud rate, connects an EnipIndicator with
 * them, and offers reading and writing of its configuration. User actions go through Connect or
 * the button handlers. These call the device on the UI thread via SafeInvoke, raise DeviceAction
 * and switch the panel to Connecting. The device's events later move the panel to Connected or
 * NotAvailable, marshalled back to the UI thread. UpdateConnectionColtrolsState stores each new
 * state and keeps the combos, buttons, status bullet and model label in step with it. With
 * AutoConnect set, changing the port or rate reconnects by itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SolvoZa;
using IED;

namespace ElleTra
{
	/// <summary>
	/// Панель настроек подключения
	/// </summary>
	[DefaultEvent("DeviceConnect")]
	public class ConnectionPanel : UserControl
	{
		/// <summary>
		/// Status bullets indexed by the integer value of ConnectionState in
		/// UpdateConnectionColtrolsState, so their order must follow the enum's order.
		/// </summary>
		private static Bitmap[] ConnectionBitmaps { get; set; }

		/// <summary>
		/// Label texts indexed the same way, used only for states other than Connected, which shows
		/// the device's model name instead.
		/// </summary>
		private static string[] ConnectionStrings { get; set; }

		/// <summary>
		/// When true, SmartConnect reconnects after the port or rate selection changes; when false,
		/// a change waits for an explicit Connect.
		/// </summary>
		[Browsable(true)]
		public bool AutoConnect { get; set; }

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IndicatorConfiguration Configuration
		{
			get { return configuration; }
			set
			{
				configuration = value;

				// The value is always stored, but the Write button is re-evaluated only while
				// connected: it is enabled only when the configuration type matches the connected
				// model, so a TouchConfiguration on a Mimic device leaves Write disabled.
				if (_state != ConnectionState.Connected)
					return;

				switch (device.Version.Model)
				{
					case IndicatorModel.Mimic:	btnWrite.Enabled = configuration is MimicConfiguration; break;
					case IndicatorModel.Touch:	btnWrite.Enabled = configuration is TouchConfiguration; break;
					default:					btnWrite.Enabled = configuration is LedConfiguration;   break;
				}
			}
		}
		private IndicatorConfiguration configuration;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public EnipIndicator Indicator
		{
			get { return device; }
			set
			{
				// Handlers are detached from the previous device so a replaced indicator no longer
				// drives this panel and reassigning the same device does not subscribe twice.
				if (device != null)
				{
					device.Connected -= OnConnected;
					device.ConnectionFailed -= OnConnectionFailed;
					device.ConfigurationReceived -= OnConnectedSmart;
					device.ConfigurationWritten -= OnConnectedSmart;
					device.MimicObjectsReceived -= OnConnected;
					device.MimicObjectsReadError -= OnConnected;
					device.MimicObjectsWritten -= OnConnected;
					device.MimicObjectsWriteError -= OnConnected;
				}

				device = value;

				if (device != null)
				{
					device.Connected += OnConnected;
					device.ConnectionFailed += OnConnectionFailed;
					// Configuration read and write completion goes through OnConnectedSmart, while
					// every mimic object result, including read and write errors, returns the
					// panel to Connected.
					device.ConfigurationReceived += OnConnectedSmart;
					device.ConfigurationWritten += OnConnectedSmart;
					device.MimicObjectsReceived += OnConnected;
					device.MimicObjectsReadError += OnConnected;
					device.MimicObjectsWritten += OnConnected;
					device.MimicObjectsWriteError += OnConnected;
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string PortName
		{
			get { return (string)cmbPortName.SelectedItem; }
			// Ignored while the combo is disabled, which UpdateConnectionColtrolsState does during
			// Connecting, so outside code cannot change the port mid-attempt.
			set { if (cmbPortName.Enabled) ControlManager.SetSelectedItem(cmbPortName, value); }
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int BaudRate
		{
			get { return (int)cmbBaudRate.SelectedItem; }
			set { if (cmbBaudRate.Enabled) ControlManager.SetSelectedItem(cmbBaudRate, value); }
		}

		public event EventHandler<DeviceActionEventArgs> DeviceAction
		{
			// Synchronized add and remove lock on the panel instance, so subscriptions from
			// several threads do not lose handlers.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { deviceActionHandler += value; }

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { deviceActionHandler -= value; }
		}
		private EventHandler<DeviceActionEventArgs> deviceActionHandler;

		public event ErrorEventHandler PortException
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { portExceptionHandler += value; }

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { portExceptionHandler -= value; }
		}
		private ErrorEventHandler portExceptionHandler;


		#region Методы

		static ConnectionPanel()
		{
			ConnectionBitmaps = new Bitmap[]
			{
				Properties.Resources.BulletRed,
				Properties.Resources.BulletOrange,
				Properties.Resources.BulletGreen
			};

			ConnectionStrings = new string[]
			{
				"Не найдено",
				"Поиск..."
			};
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		public ConnectionPanel()
		{
			InitializeComponent();
			_state = ConnectionState.NotAvailable;

			// The port list is read once here; ports that appear later are not listed.
			foreach (string portName in GalbeRa.GetPortNames())
				cmbPortName.Items.Add(portName);

			foreach (int rate in IED.Protocol.GetBaudRates())
				cmbBaudRate.Items.Add(rate);

			if (cmbPortName.Items.Count > 0)
				cmbPortName.SelectedIndex = 0;

			cmbBaudRate.SelectedItem = 19200;

			// Handlers are attached after the initial selections, so filling the combos does not
			// trigger SmartConnect.
			cmbPortName.SelectedIndexChanged += (sender, e) => SmartConnect();
			cmbBaudRate.SelectedIndexChanged += (sender, e) => SmartConnect();

			// Double-clicking the status bullet or model label retries through SmartConnect, which
			// reconnects only with AutoConnect on and a selection differing from the device's.
			pbConnectionState.DoubleClick += (sender, e) => SmartConnect();
			lModel.DoubleClick += (sender, e) => SmartConnect();

			btnConnect.Click += (sender, e) =>
			{
				Connect();
			};

			btnRead.Click += (sender, e) =>
			{
				if (device == null || _state != ConnectionState.Connected)
					return;

				// On success the panel stays in Connecting until the device raises
				// ConfigurationReceived, handled by OnConnectedSmart.
				var method = new MethodInvoker(() => device.ReadConfiguration());

				if (SafeInvoke(method))
				{
					OnDeviceAction(DeviceActionType.ReadConfiguration);
					UpdateConnectionColtrolsState(ConnectionState.Connecting);
				}
			};

			btnWrite.Click += (sender, e) =>
			{
				// Write needs a configuration; the Configuration setter already disables the
				// button when its type does not match the model.
				if (device == null || _state != ConnectionState.Connected || Configuration == null)
					return;

				var method = new MethodInvoker(() => device.WriteConfiguration(Configuration));

				if (SafeInvoke(method))
				{
					OnDeviceAction(DeviceActionType.WriteConfiguration);
					UpdateConnectionColtrolsState(ConnectionState.Connecting);
				}
			};
		}

		/// <summary>
		/// Установка скорости подключения.
		/// </summary>
		/// <param name="baudRate">Скорость передачи данных.</param>
		public void SetBaudRate(int baudRate)
		{
			// Unlike the BaudRate property, this sets the selection even while the combo is
			// disabled, and the resulting SelectedIndexChanged may run SmartConnect.
			cmbBaudRate.SelectedItem = baudRate;
		}

		/// <summary>
		/// Подключиться
		/// </summary>
		public void Connect()
		{
			if (device == null)
				return;

			// A second Connect during an attempt is ignored; the attempt ends when the device
			// raises a connected or failure event.
			if (_state == ConnectionState.Connecting)
				return;

			var portName = (string)cmbPortName.SelectedItem;
			var baudRate = (int)cmbBaudRate.SelectedItem;

			// The existing link is closed first so the new port and rate take effect on a fresh
			// connection.
			if (device.IsConnected)
				device.Disconnect();

			device.PortName = portName;
			device.BaudRate = baudRate;
			var method = new MethodInvoker(() => device.Connect());

			// If the call throws, SafeInvoke has already set NotAvailable and raised
			// PortException, and no DeviceAction is raised.
			if (SafeInvoke(method))
			{
				OnDeviceAction(DeviceActionType.Connect);
				UpdateConnectionColtrolsState(ConnectionState.Connecting);
			}
		}

		/// <summary>
		/// Сброс состояния подключения
		/// </summary>
		public void Reset()
		{
			// Only the panel's state is reset; the device connection itself is left as it is.
			UpdateConnectionColtrolsState(ConnectionState.NotAvailable);
		}

		/// <summary>
		/// Загрузка компонента.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Starts in NotAvailable, then tries to auto-connect if a device is already assigned
			// and its port or rate differ from the selection.
			UpdateConnectionColtrolsState(ConnectionState.NotAvailable);
			SmartConnect();
		}

		/// <summary>
		/// Прорисовка фона.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// Alpha 53 of 255 makes the gradient end roughly a fifth opaque; the bottom line at
			// 127 is about half opaque.
			var gradientColor = Color.FromArgb(53, SystemColors.ControlDark);
			var lineColor = Color.FromArgb(127, SystemColors.ControlDark);

			// Height - 1 leaves the last pixel row for the separator line drawn below.
			var rect = new Rectangle(0, 0, Width, Height - 1);
			// The brush is built on the full rectangle before clipping, so the gradient spans the
			// whole control and a partial repaint matches the rest.
			using (var brGradient = new LinearGradientBrush(rect, BackColor, gradientColor, LinearGradientMode.Vertical))
			{
				rect.Intersect(e.ClipRectangle);
				e.Graphics.FillRectangle(brGradient, rect);
			}

			using (var p = new Pen(lineColor))
			{
				e.Graphics.DrawLine(p, new Point(0, ClientRectangle.Bottom - 1), new Point(Width, ClientRectangle.Bottom - 1));
			}
		}

		/// <summary>
		/// Действие.
		/// </summary>
		/// <param name="type"></param>
		protected virtual void OnDeviceAction(DeviceActionType type)
		{
			// Raised synchronously on the caller's thread, which for the button handlers is the UI
			// thread.
			if (deviceActionHandler != null)
				deviceActionHandler(this, new DeviceActionEventArgs(type));
		}

		/// <summary>
		/// Исключительная ситуация последовательного порта.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnPortException(ErrorEventArgs e)
		{
			if (portExceptionHandler != null)
				portExceptionHandler(this, e);
		}

		/// <summary>
		/// Безопасный вызов метода с обработкой исключений порта.
		/// </summary>
		/// <param name="action"></param>
		private bool SafeInvoke(MethodInvoker action)
		{
			try
			{
				// Control.Invoke runs the call on the UI thread and waits for it, so exceptions
				// thrown by the device call surface here.
				Invoke(action);
			}
			catch (Exception ex)
			{
				UpdateConnectionColtrolsState(ConnectionState.NotAvailable);
				OnPortException(new ErrorEventArgs(ex));
				return false;
			}

			return true;
		}

		/// <summary>
		/// Обновляет состояние элементов панели в соответствии с указанным состоянием подключения.
		/// </summary>
		/// <param name="state">Состояние подключения</param>
		private void UpdateConnectionColtrolsState(ConnectionState state)
		{
			_state = state;

			// While Connecting, the port, rate and connect controls are locked; Read and Write are
			// enabled only in Connected.
			cmbPortName.Enabled = state != ConnectionState.Connecting;
			cmbBaudRate.Enabled = state != ConnectionState.Connecting;
			btnConnect.Enabled = state != ConnectionState.Connecting;
			btnRead.Enabled = state == ConnectionState.Connected;
			btnWrite.Enabled = state == ConnectionState.Connected;

			pbConnectionState.Image = ConnectionBitmaps[(int)state];

			if (state != ConnectionState.Connected)
				lModel.Text = ConnectionStrings[(int)state];
			else
				lModel.Text = device.ModelName;
		}

		/// <summary>
		/// Умное соединение с устройством (соединиться, только если выбран другой порт или скорость).
		/// </summary>
		private void SmartConnect()
		{
			if (device == null)
				return;

			if (_state == ConnectionState.Connecting)
				return;

			var portName = (string)cmbPortName.SelectedItem;
			var baudRate = (int)cmbBaudRate.SelectedItem;

			// Example: device on COM1 at 19200, user picks 38400, so connectionChanged is true and
			// with AutoConnect Connect runs; reselecting 19200 changes nothing.
			bool connectionChanged = device.PortName != portName || device.BaudRate != baudRate;

			if (connectionChanged && AutoConnect)
				Connect();
		}

		/// <summary>
		/// Устанавливает скорость подключения из конфигурации.
		/// </summary>
		private void OnConnectedSmart(object sender, EventArgs e)
		{
			// A device that reports no version after the configuration exchange is treated as a
			// failed connection.
			if (device.Version == null)
			{
				OnConnectionFailed(sender, e);
				return;
			}

			// Models and versions without mimic panel support count as connected right away.
			if (!IndicatorVersion.SupportsMimicPanel(device.Version.Model, device.Version.Number))
			{
				OnConnected(sender, e);
				return;
			}

			if (Indicator.Configuration != null)
			{
				// Otherwise the combo takes the baud rate stored in the device configuration;
				// BeginInvoke posts this to the UI thread, and the change raises
				// SelectedIndexChanged, which runs SmartConnect.
				var method = new MethodInvoker(() => cmbBaudRate.SelectedItem = (int)Indicator.Configuration.BaudRate);
				BeginInvoke(method);
			}
		}

		/// <summary>
		/// Устройство подключено.
		/// </summary>
		private void OnConnected(object sender, EventArgs e)
		{
			// Device events may arrive on another thread; the handler then re-posts itself to the
			// UI thread with BeginInvoke, without blocking, and performs the update there.
			if (!InvokeRequired)
			{
				UpdateConnectionColtrolsState(ConnectionState.Connected);
				return;
			}

			var method = new EventHandler(OnConnected);
			BeginInvoke(method, new[] { sender, e });
		}

		/// <summary>
		/// Ошибка подключения к устройству.
		/// </summary>
		private void OnConnectionFailed(object sender, EventArgs e)
		{
			// Same marshalling as OnConnected, ending in NotAvailable.
			if (!InvokeRequired)
			{
				UpdateConnectionColtrolsState(ConnectionState.NotAvailable);
				return;
			}

			var method = new EventHandler(OnConnectionFailed);
			BeginInvoke(method, new[] { sender, e });
		}

		#endregion


		#region Компоненты

		private IContainer components;
		private PictureBox pbConnectionState;
		private Button btnConnect;
		private Label lModel;
		private ComboBox cmbBaudRate;
		private ComboBox cmbPortName;
		private Button btnRead;
		private Button btnWrite;

		/// <summary>
		/// Устройство.
		/// </summary>
		private EnipIndicator device;

		/// <summary>
		/// Состояние подключения.
		/// </summary>
		private ConnectionState _state;

		/// <summary>
		/// Disposes the designer component container when disposing explicitly, then the base
		/// control.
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
		/// Designer layout; the three caption labels are locals because nothing refers to them
		/// later.
		/// </summary>
		private void InitializeComponent()
		{
			this.lModel = new System.Windows.Forms.Label();
			this.cmbBaudRate = new System.Windows.Forms.ComboBox();
			this.cmbPortName = new System.Windows.Forms.ComboBox();
			this.pbConnectionState = new System.Windows.Forms.PictureBox();
			this.btnConnect = new System.Windows.Forms.Button();
			this.btnRead = new System.Windows.Forms.Button();
			this.btnWrite = new System.Windows.Forms.Button();
			Label lDevice = new System.Windows.Forms.Label();
			Label lBaudRate = new System.Windows.Forms.Label();
			Label lPortName = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pbConnectionState)).BeginInit();
			this.SuspendLayout();
			// 
			// lDevice
			// 
			lDevice.AutoSize = true;
			lDevice.BackColor = System.Drawing.Color.Transparent;
			lDevice.Location = new System.Drawing.Point(12, 69);
			lDevice.Name = "lDevice";
			lDevice.Size = new System.Drawing.Size(67, 13);
			lDevice.TabIndex = 4;
			lDevice.Text = "Устройство";
			// 
			// lBaudRate
			// 
			lBaudRate.AutoSize = true;
			lBaudRate.BackColor = System.Drawing.Color.Transparent;
			lBaudRate.Location = new System.Drawing.Point(12, 39);
			lBaudRate.Name = "lBaudRate";
			lBaudRate.Size = new System.Drawing.Size(55, 13);
			lBaudRate.TabIndex = 2;
			lBaudRate.Text = "Скорость";
			// 
			// lPortName
			// 
			lPortName.AutoSize = true;
			lPortName.BackColor = System.Drawing.Color.Transparent;
			lPortName.Location = new System.Drawing.Point(12, 12);
			lPortName.Name = "lPortName";
			lPortName.Size = new System.Drawing.Size(32, 13);
			lPortName.TabIndex = 0;
			lPortName.Text = "Порт";
			// 
			// lModel
			// 
			this.lModel.BackColor = System.Drawing.Color.Transparent;
			this.lModel.Location = new System.Drawing.Point(132, 69);
			this.lModel.Name = "lModel";
			this.lModel.Size = new System.Drawing.Size(80, 13);
			this.lModel.TabIndex = 5;
			this.lModel.Text = "Не найдено";
			// 
			// cmbBaudRate
			// 
			this.cmbBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBaudRate.FormattingEnabled = true;
			this.cmbBaudRate.Location = new System.Drawing.Point(114, 36);
			this.cmbBaudRate.Name = "cmbBaudRate";
			this.cmbBaudRate.Size = new System.Drawing.Size(130, 21);
			this.cmbBaudRate.TabIndex = 3;
			// 
			// cmbPortName
			// 
			this.cmbPortName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPortName.FormattingEnabled = true;
			this.cmbPortName.Location = new System.Drawing.Point(114, 9);
			this.cmbPortName.Name = "cmbPortName";
			this.cmbPortName.Size = new System.Drawing.Size(130, 21);
			this.cmbPortName.TabIndex = 1;
			// 
			// pbConnectionState
			// 
			this.pbConnectionState.BackColor = System.Drawing.Color.Transparent;
			this.pbConnectionState.Image = global::ElleTra.Properties.Resources.BulletRed;
			this.pbConnectionState.InitialImage = global::ElleTra.Properties.Resources.BulletRed;
			this.pbConnectionState.Location = new System.Drawing.Point(110, 67);
			this.pbConnectionState.Name = "pbConnectionState";
			this.pbConnectionState.Size = new System.Drawing.Size(16, 16);
			this.pbConnectionState.TabIndex = 9;
			this.pbConnectionState.TabStop = false;
			// 
			// btnConnect
			// 
			this.btnConnect.Image = global::ElleTra.Properties.Resources.Refresh;
			this.btnConnect.Location = new System.Drawing.Point(220, 63);
			this.btnConnect.Name = "btnConnect";
			this.btnConnect.Size = new System.Drawing.Size(24, 24);
			this.btnConnect.TabIndex = 6;
			this.btnConnect.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnConnect.UseVisualStyleBackColor = true;
			// 
			// btnRead
			// 
			this.btnRead.Enabled = false;
			this.btnRead.Location = new System.Drawing.Point(14, 94);
			this.btnRead.Name = "btnRead";
			this.btnRead.Size = new System.Drawing.Size(90, 24);
			this.btnRead.TabIndex = 7;
			this.btnRead.Text = "Прочитать";
			this.btnRead.UseVisualStyleBackColor = true;
			// 
			// btnWrite
			// 
			this.btnWrite.Enabled = false;
			this.btnWrite.Location = new System.Drawing.Point(110, 94);
			this.btnWrite.Name = "btnWrite";
			this.btnWrite.Size = new System.Drawing.Size(90, 24);
			this.btnWrite.TabIndex = 8;
			this.btnWrite.Text = "Записать";
			this.btnWrite.UseVisualStyleBackColor = true;
			// 
			// ConnectionPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnWrite);
			this.Controls.Add(this.btnRead);
			this.Controls.Add(lDevice);
			this.Controls.Add(lBaudRate);
			this.Controls.Add(lPortName);
			this.Controls.Add(this.pbConnectionState);
			this.Controls.Add(this.cmbBaudRate);
			this.Controls.Add(this.btnConnect);
			this.Controls.Add(this.lModel);
			this.Controls.Add(this.cmbPortName);
			this.MinimumSize = new System.Drawing.Size(260, 125);
			this.Name = "ConnectionPanel";
			this.Size = new System.Drawing.Size(261, 125);
			((System.ComponentModel.ISupportInitialize)(this.pbConnectionState)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}

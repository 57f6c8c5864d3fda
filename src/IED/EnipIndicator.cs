/*
 * Talks to an indicator over a serial port by running each job as a chain of request and reply.
 * Connect opens the port and starts a one-shot 750 ms timer. When that timer expires, the device
 * is switched to slave mode, and the reply starts whichever job is pending (configuration read,
 * configuration write or mimic write) or else a version read. Each request stores its kind in
 * sentPacketType and its bytes in LastPacketSent. Port_DataReceived then hands a complete frame to
 * the handler for that kind, and TryResend can repeat the request. Handlers either send the next
 * request or raise one of the public events.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Timers;
using SolvoZa;
using IED.Protocols;
using IED.Protocols.Modbus;
using Timer = System.Timers.Timer;

namespace IED
{
    /// <summary>
    /// Events are raised on the thread that handles serial data or timer expiry, since
    /// SerialPort.DataReceived and a System.Timers.Timer with no synchronizing object both run on
    /// pool threads.
    /// </summary>
    public class EnipIndicator : IDevice, IDisposable
    {
        #region Fields

        /// <summary>
        /// Milliseconds allowed for the next bytes of a reply before TryResend runs.
        /// </summary>
        private const double ShortInterval = 300.0;
        /// <summary>
        /// Milliseconds between opening the port in Connect and the first slave-mode request.
        /// </summary>
        private const double LongInterval = 750.0;

        /// <summary>
        /// Kind of the request awaiting a reply. AnalyzeData picks a handler by it, and None makes
        /// Port_DataReceived drop incoming bytes.
        /// </summary>
        private enum SentPacketType
        {
            None,
            ModbusSwitch,
            SlaveModeSwitch,
            MasterModeSwitch,
            VersionInfoRead,
            AdditionalVersionInfoRead,
            ConfigurationRead,
            ConfigurationWrite,
            WriteToFlashMemoryRequest,
            WriteMimicObjects,
            WriteMimicImages,
            ReadMimicObjects
        }

        /// <summary>
        /// Failed tries for the current request. It is reset to zero by any valid frame and after
        /// the third failure. At zero, SwitchSlaveMode also sends its preliminary switch packet.
        /// </summary>
        private int attempts;

        /// <summary>
        /// Pending-job flags are set by the public operations before Connect. OnSlaveModeSwitched
        /// clears the one it starts, and TryResend clears all of them after three failures.
        /// _configurationWritten lets OnConfigurationWritten raise its event once per completed
        /// write.
        /// </summary>
        private bool _writeConfigurationOnConnect, _readConfigurationOnConnect, _configurationWritten, _writeMimicObjectsOnConnect;
        /// <summary>
        /// Byte offset into configurationBytes of the next chunk; halved, it is the register
        /// address.
        /// </summary>
        private int configurationReadWriteIndex;
        /// <summary>
        /// Raw id from the version read, kept for the additional version read.
        /// </summary>
        private uint versionId;

        /// <summary>
        /// Bytes of the last request, resent unchanged by TryResend.
        /// </summary>
        private byte[] LastPacketSent;
        /// <summary>
        /// Whole configuration image: filled chunk by chunk on read, sent chunk by chunk on write.
        /// </summary>
        private byte[] configurationBytes;
        private SerialPort Port;
        private DataProcessor processor;
        private SentPacketType sentPacketType;

        private Timer connectTimeOut;
        private Timer responseTimeOut;

        private Stopwatch stopwatch;
        
        /// <summary>
        /// Signalled when a mimic write reply is handled, which ends the sender's wait.
        /// </summary>
        private AutoResetEvent mimicWaitHandle;
        
        private IndicatorConfiguration configurationToWrite;
        private IList<MimicObject> mimicObjectsToWrite;
        /// <summary>
        /// State images still to send, in object order and then state order; one is taken from the
        /// front per reply.
        /// </summary>
        private List<Bitmap> stateImages;

        #endregion

        #region Events

        public event EventHandler Connected;
        public event EventHandler ConnectionFailed;
        public event EventHandler ConfigurationWritten;
        public event EventHandler ConfigurationReceived;
        public event EventHandler MimicObjectsReceived;
        public event EventHandler MimicObjectsReadError;
        public event EventHandler MimicObjectsWritten;
        public event EventHandler MimicObjectsWriteError;

        public event EventHandler ThirdPartyModbusDeviceEncountered;

        #endregion

        #region Properties

        public bool IsConnected => Port.IsOpen;

        /// <summary>
        /// Always reads 0 and ignores assignment. Requests are built for address 0, and AnalyzeData
        /// treats a reply whose first byte is not 0 as coming from another station.
        /// </summary>
        public byte Address
        {
            get { return 0; }
            set { }
        }

        public int BaudRate
        {
            get { return Port.BaudRate; }
            set { Port.BaudRate = value; }
        }

        public IndicatorVersion Version { get; private set; }

        public string PortName
        {
            get { return Port.PortName; }
            set { Port.PortName = value; }
        }

        /// <summary>
        /// Empty until a version has been determined.
        /// </summary>
        public string ModelName => Version == null ? string.Empty : Version.Name;

        /// <summary>
        /// Must be set before connecting, because the slave and master switch requests take their
        /// register values from it. OnVersionDetermined replaces it when its type does not suit the
        /// model found.
        /// </summary>
        public IndicatorConfiguration Configuration { get; set; }

        public IList<MimicObject> MimicObjects { get; private set; }

        /// <summary>
        /// Fixed null; assignments are ignored.
        /// </summary>
        public IPAddress IPAddress            {
            get { return null; }

            set { }
        }
        #endregion

        #region .ctor

        /// <summary>
        /// Only builds the objects; the port is opened later by Connect or by Send.
        /// </summary>
        public EnipIndicator()
        {
            connectTimeOut = new Timer(LongInterval);
            responseTimeOut = new Timer(ShortInterval);
            mimicWaitHandle = new AutoResetEvent(false);
            
            Port = new SerialPort();
            processor = new ModbusEx();

            connectTimeOut.AutoReset = false;
            connectTimeOut.Elapsed += (sender, e) => SwitchSlaveMode();

            responseTimeOut.AutoReset = false;
            // A response timeout that fires while the connect delay still runs is dropped; the
            // slave-mode switch at the end of that delay sends instead.
            responseTimeOut.Elapsed += (sender, e) => { if (!connectTimeOut.Enabled) TryResend(); };

            Port.DataReceived += Port_DataReceived;
        }

        #endregion

        #region IDevice members

        /// <summary>
        /// Version is cleared only for a plain connection, which rereads it. A pending job skips
        /// the version read and relies on the Version from an earlier connection, so it is kept.
        /// The first request goes out only when connectTimeOut elapses.
        /// </summary>
        public void Connect()
        {
            if (!_readConfigurationOnConnect && !_writeConfigurationOnConnect && !_writeMimicObjectsOnConnect)
            {
                Version = null;
            }

            if (!Port.IsOpen)
            {
                Port.Open();
            }

            connectTimeOut.Start();
        }

        public void Disconnect()
        {
            Disconnect(true);
        }

        /// <summary>
        /// With switchMaster, the method writes Configuration.MasterValue to register 0 (function
        /// 6) and then closes through the false branch. Setting None first drops any reply, and the
        /// close stops the response timer that Send started. A closed port makes this do nothing.
        /// </summary>
        public void Disconnect(bool switchMaster)
        {
            if (!Port.IsOpen)
            {
                return;
            }

            if (switchMaster)
            {
                sentPacketType = SentPacketType.None;
                Send(new RequestBuilder(0, 6, 0, Configuration.MasterValue));
                Disconnect(false);
            }
            else
            {
                responseTimeOut.Stop();
                sentPacketType = SentPacketType.None;
                Port.Close();
            }
        }

        public void SwitchMasterMode()
        {
            Disconnect(true);
        }

        /// <summary>
        /// On a first try (attempts 0), a switch packet from the FT3 builder is sent with no reply
        /// awaited. After 100 ms the input buffer is emptied so bytes from that exchange are not
        /// parsed as the Modbus reply. Register 0 is then written with Configuration.SlaveValue. A
        /// retry sends only that write.
        /// </summary>
        public void SwitchSlaveMode()
        {
            if (attempts == 0)
            {
                sentPacketType = SentPacketType.ModbusSwitch;
                Send(new IED.Protocols.FT3.RequestBuilder(0, 0x59));
                Thread.Sleep(100);
                if (Port.IsOpen)
                {
                    Port.DiscardInBuffer();
                }
            }
            sentPacketType = SentPacketType.SlaveModeSwitch;
            Send(new RequestBuilder(0, 6, 0, Configuration.SlaveValue));
        }
        
        /// <summary>
        /// The buffer has Configuration.ByteLength bytes, so Configuration must already be of the
        /// device's type. If Connect throws, the flag is cleared so a later connection does not
        /// start the read.
        /// </summary>
        public void ReadConfiguration()
        {
            configurationReadWriteIndex = 0;
            configurationBytes = new byte[Configuration.ByteLength];
            _readConfigurationOnConnect = true;
            try
            {
                Connect();
            }
            catch (Exception)
            {
                _readConfigurationOnConnect = false;
                throw;
            }
        }

        /// <summary>
        /// The new object becomes Configuration only after its last chunk is acknowledged.
        /// </summary>
        public void WriteConfiguration(IndicatorConfiguration configuration)
        {
            configurationToWrite = configuration;

            configurationReadWriteIndex = 0;
            configurationBytes = configuration.GetBytes();
            
            _writeConfigurationOnConnect = true;
            try
            {
                Connect();
            }
            catch (Exception)
            {
                _writeConfigurationOnConnect = false;
                throw;
            }
        }

        public void WriteMimicObjects(IList<MimicObject> objects)
        {
            _writeMimicObjectsOnConnect = true;
            mimicObjectsToWrite = objects;
            try
            {
                Connect();
            }
            catch (Exception)
            {
                _writeMimicObjectsOnConnect = false;
                throw;
            }
        }

        /// <summary>
        /// Sent at once, with no connect delay or slave-mode switch; Send opens the port if needed.
        /// </summary>
        public void ReadMimicObjects()
        {
            sentPacketType = SentPacketType.ReadMimicObjects;
            Send(new RequestBuilderEx(0, 0x24));
        }
        
        #endregion

        #region IEnipIndicator members

        /// <summary>
        /// Reads two registers (function 3) at 0x1400; OnVersionInfoRead decodes them.
        /// </summary>
        public void ReadVersionInfo()
        {
            sentPacketType = SentPacketType.VersionInfoRead;
            Send(new RequestBuilder(0, 3, 0x1400, 2));
        }

        #endregion

        #region Additional methods

        /// <summary>
        /// Reads at most 250 bytes (125 registers, the Modbus limit for one read) from register
        /// configurationReadWriteIndex/2. The index advances only once the reply is stored. A
        /// 600-byte image is read as 125 registers from 0, 125 from 125, then 50 from 250.
        /// </summary>
        private void _readConfigurationBytes()
        {
            int length = configurationBytes.Length - configurationReadWriteIndex;
            if (length > 250)
            {
                length = 250;
            }

            sentPacketType = SentPacketType.ConfigurationRead;
            Send(new RequestBuilder(0, 3, (ushort)(configurationReadWriteIndex / 2), (ushort)(length / 2)));
        }

        /// <summary>
        /// Writes at most 246 bytes (123 registers, the Modbus write-multiple limit) with function
        /// 16 at register index/2. The index advances as soon as the chunk is sent. A 600-byte
        /// image goes as 246 bytes at register 0, 246 at 123 and 108 at 246.
        /// </summary>
        private void _writeConfigurationBytes()
        {
            int length = configurationBytes.Length - configurationReadWriteIndex;
            if (length > 246)
            {
                length = 246;
            }

            var bytesToSend = new byte[length];

            for (int i = 0; i < length; i++)
            {
                bytesToSend[i] = configurationBytes[i + configurationReadWriteIndex];
            }

            sentPacketType = SentPacketType.ConfigurationWrite;
            Send(new RequestBuilder(0, 16, (ushort)(configurationReadWriteIndex / 2), bytesToSend));

            configurationReadWriteIndex += length;
        }

        private void _writeMimicObjects()
        {
            // All images are gathered first so that OnMimicObjectsWritten can send them one per
            // reply.
            stateImages = new List<Bitmap>();
            foreach (var mimicObject in mimicObjectsToWrite)
            {
                foreach (var mimicState in mimicObject.States)
                {
                    stateImages.Add((Bitmap) mimicState.Image);
                }
            }

            sentPacketType = SentPacketType.WriteMimicObjects;
            Send(new RequestBuilderEx(0, 0x22, MimicObject.GetBytes(mimicObjectsToWrite)));
            stopwatch = Stopwatch.StartNew();
            // The response timer is stopped while the thread waits up to 1500 ms for the reply
            // handler's signal. Only if no reply comes in time does the timer start and lead to a
            // resend.
            responseTimeOut.Stop();
            if (!mimicWaitHandle.WaitOne(1500))
            {
                responseTimeOut.Start();
            }
        }

        private void WriteStateImage(Bitmap image)
        {
            sentPacketType = SentPacketType.WriteMimicImages;
            Send(new RequestBuilderEx(0, 0x23, SolvoZa.CalsaLor.GetBytes(image)));
            stopwatch = Stopwatch.StartNew();
            // Same wait as for the objects packet, but only 150 ms per image.
            responseTimeOut.Stop();
            if (!mimicWaitHandle.WaitOne(150))
            {
                responseTimeOut.Start();
            }
        }

        #endregion

        #region Send and receive data

        private void Send(IRequestBuilder requestBuilder)
        {
            Send(requestBuilder.GetBytes());
        }

        /// <summary>
        /// Each send records the bytes for resending, opens a closed port and passes the request to
        /// the processor before any reply is parsed.
        /// </summary>
        private void Send(byte[] data)
        {
            LastPacketSent = data;
            
            if (!Port.IsOpen)
            {
                Port.Open();
            }

            Port.Write(data, 0, data.Length);
            processor.OnRequest(data);

            // No reply is awaited for the preliminary switch packet, or for a master switch on a
            // known non-Touch model, so no response timer is started for them.
            if (sentPacketType == SentPacketType.ModbusSwitch
                || (sentPacketType == SentPacketType.MasterModeSwitch && Version != null && Version.Model != IndicatorModel.Touch))
            {
                return;
            }

            responseTimeOut.Start();
        }

        /// <summary>
        /// Called on a timeout, a failed frame or an unexpected function code. Trace: attempts goes
        /// 0→1 and resends, 1→2 and resends, then at 2→3 there is no resend; the count is reset to
        /// 0, the flags are cleared and ConnectionFailed is raised. A request therefore goes out at
        /// most three times. With no recorded packet, the sequence restarts at SwitchSlaveMode.
        /// </summary>
        private void TryResend()
        {
            if (sentPacketType == SentPacketType.ModbusSwitch)
            {
                return;
            }
            
            if (++attempts < 3)
            {
                Thread.Sleep(10);
                if (LastPacketSent != null)
                {
                    Send(LastPacketSent);
                }
                else
                {
                    SwitchSlaveMode();
                }
                
            }

            if (attempts >= 3)
            {
                attempts = 0;
                _readConfigurationOnConnect = _writeConfigurationOnConnect = _writeMimicObjectsOnConnect = false;
                OnConnectionFailed();
            }
        }

        /// <summary>
        /// Reads whatever bytes are buffered and feeds them to the processor, which may need
        /// several events to build one frame. A partial frame or a CRC failure restarts the timer,
        /// so the code waits for more bytes or a timeout resend. A parse failure resends at once. A
        /// read error drops the bytes.
        /// </summary>
        private void Port_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (sentPacketType == SentPacketType.None)
            {
                return;
            }

            byte[] data = null;
            try
            {
                int length = Port.BytesToRead;
                data = new byte[length];
                Port.Read(data, 0, length);
            }
            catch
            {
                return;
            }

            if (data == null)
            {
                return;
            }

            // Stopped while the bytes are processed; each branch that still waits restarts it.
            responseTimeOut.Stop();

            DataProcessResult result = processor.Process(data);

            switch (result)
            {
                case DataProcessResult.Full:
                    if (processor.CrcCheck)
                    {
                        AnalyzeData(processor.Data);
                    }
                    else
                    {
                        responseTimeOut.Start();
                    }
                    break;

                case DataProcessResult.Fail:
                    TryResend();
                    break;

                default:
                    responseTimeOut.Start();
                    break;
            }

        }

        /// <summary>
        /// Any frame with a valid CRC ends the retry count. A reply arriving with kind None closes
        /// the port without a master switch and reports failure.
        /// </summary>
        private void AnalyzeData(byte[] data)
        {
            attempts = 0;

            if (data[0] != 0) // сбой чтения третьей стороной (другая modbus станция)
            {
                OnThirdPartyModbusDeviceEncountered();
                OnConnectionFailed();
                return;
            }

            switch (sentPacketType)
            {
                case SentPacketType.SlaveModeSwitch:
                {
                    OnSlaveModeSwitched();
                    break;
                }
                case SentPacketType.VersionInfoRead:
                {
                    OnVersionInfoRead(data);
                    break;
                }
                case SentPacketType.AdditionalVersionInfoRead:
                {
                    OnAdditionalVersionInfoRead(data);
                    break;
                }
                case SentPacketType.ConfigurationRead:
                {
                    OnConfigurationRead(data);
                    break;
                }
                case SentPacketType.ConfigurationWrite:
                {
                    OnConfirugationWritten(data);
                    break;
                }
                case SentPacketType.MasterModeSwitch:
                case SentPacketType.WriteToFlashMemoryRequest:
                {
                    OnMasterModeSwitched();
                    break;
                }
                case SentPacketType.ReadMimicObjects:
                {
                    OnMimicObjectsReceived(data);
                    break;
                }
                case SentPacketType.WriteMimicObjects:
                case SentPacketType.WriteMimicImages:
                {
                    OnMimicObjectsWritten(data);
                    break;
                }
                case SentPacketType.None:
                    Disconnect(false);
                    OnConnectionFailed();
                    break;

                default:
                    break;
            }
        }

        #endregion

        #region Packet processing
        #region On...

        /// <summary>
        /// Pauses 25 ms, then starts one job in this priority: configuration read, configuration
        /// write, mimic write, else version read. The flag is cleared first so a later slave-mode
        /// reply does not start the job again.
        /// </summary>
        private void OnSlaveModeSwitched()
        {
            Thread.Sleep(25);
            if (_readConfigurationOnConnect)
            {
                _readConfigurationOnConnect = false;
                _readConfigurationBytes();
            }
            else if (_writeConfigurationOnConnect)
            {
                _writeConfigurationOnConnect = false;
                _writeConfigurationBytes();
            }
            else if (_writeMimicObjectsOnConnect)
            {
                _writeMimicObjectsOnConnect = false;
                _writeMimicObjects();
            }
            else
            {
                ReadVersionInfo();
            }
        }

        private void OnVersionInfoRead(byte[] data)
        {
            // Bit 0x80 of the function byte marks a Modbus exception reply.
            if ((data[1] & 0x80) == 0x80)
            {
                OnConnectionFailed();
                return;
            }

            // The id comes from bytes 3–6, high word first.
            versionId = ModbusBitConverter.ToUInt32(data, 3, WordOrder.HighFirst);
            Version = IndicatorVersion.GetVersion(versionId);

            // For this one id, or any id with every bit of the mask set, a second two-register
            // read at 0x1404 fetches a hardware version before the version is settled.
            bool additionalNeeded = versionId == 0x36171112 || (versionId & 0xE2431110) == 0xE2431110;

            if (!additionalNeeded)
            {
                OnVersionDetermined();
            }
            else
            {
                sentPacketType = SentPacketType.AdditionalVersionInfoRead;
                Send(new RequestBuilder(0, 3, 0x1404, 2));
            }
        }

        private void OnAdditionalVersionInfoRead(byte[] data)
        {
            if ((data[1] & 0x80) == 0x80)
            {
                OnConnectionFailed();
                return;
            }

            int hwVersion = ModbusBitConverter.ToInt32(data, 3, WordOrder.HighFirst);

            // For mask ids, a hardware value of 3 is looked up as 0x300 (768). An id and hardware
            // pair with no known version fails the connection.
            if ((versionId & 0xE2431110) == 0xE2431110 && hwVersion == 3)
            {
                hwVersion = 0x300;
            }

            Version = IndicatorVersion.GetVersion(versionId, hwVersion);
            
            if (Version != null)
            {
                OnVersionDetermined();
            }
            else
            {
                OnConnectionFailed();
            }
        }

        /// <summary>
        /// Connected is raised only when SetVersion accepts the version;
        /// InvalidIndicatorVersionException leads to ConnectionFailed instead.
        /// </summary>
        private void OnVersionDetermined()
        {
            switch (Version.Model)
            {
                case IndicatorModel.Mimic:
                    // The configuration object is replaced only when it is not of the model, so
                    // values already held in a fitting object are kept.
                    if (!(Configuration is MimicConfiguration))
                    {
                        Configuration = new MimicConfiguration();
                    }
                    break;

                case IndicatorModel.Touch:
                    if (!(Configuration is TouchConfiguration))
                    {
                        Configuration = new TouchConfiguration();
                    }
                    break;

                default:
                    // The LED models share one type; another model's object keeps its own version.
                    if (!(Configuration is LedConfiguration) || Configuration.Version.Model != Version.Model)
                    {
                        Configuration = new LedConfiguration();
                    }
                    break;
            }

            bool configured = true;
            try
            {
                Configuration.SetVersion(Version);
            }
            catch (InvalidIndicatorVersionException)
            {
                configured = false;
            }

            if (configured)
            {
                OnConnected();
            }
            else
            {
                OnConnectionFailed();
            }
        }

        private void OnConfigurationRead(byte[] data)
        {
            // An exception reply fails the read. Its pending flag was cleared at the slave-mode
            // switch, so a new connection sequence would only identify the device.
            if ((data[1] & 0x80) == 0x80)
            {
                OnConnectionFailed();
                return;
            }

            // A reply that is not function 3 is treated as garbled, and the same chunk is
            // requested again.
            if (data[1] != 3)
            {
                TryResend();
                return;
            }

            // The payload is the frame without its three header bytes (address, function, byte
            // count) and its two CRC bytes.
            var bytesRead = new byte[data.Length - 5];
            for (int i = 0; i < bytesRead.Length; i++)
            {
                bytesRead[i] = data[i + 3];
            }

            bytesRead.CopyTo(configurationBytes, configurationReadWriteIndex);
            configurationReadWriteIndex += bytesRead.Length;

            // In the 600-byte example, an index of 250 or 500 requests the next chunk; at 600 the
            // image is parsed into Configuration.
            if (configurationReadWriteIndex < configurationBytes.Length)
            {
                _readConfigurationBytes();
            }
            else
            {
                Configuration.FromBinaryData(configurationBytes);
                OnConfigurationReceived();
            }
        }

        private void OnConfirugationWritten(byte[] data)
        {
            // An exception reply fails the write, as it fails the read.
            if ((data[1] & 0x80) == 0x80)
            {
                OnConnectionFailed();
                return;
            }

            if (data[1] != 0x10)
            {
                TryResend();
                return;
            }

            // The index was already advanced when the chunk was sent, so equality means the last
            // chunk is acknowledged.
            if (configurationReadWriteIndex < configurationBytes.Length)
            {
                _writeConfigurationBytes();
            }
            else
            {
                // With the kind set to None, a stray reply during the 25 ms pause is dropped.
                sentPacketType = SentPacketType.None;
                Configuration = configurationToWrite;
                _configurationWritten = true;
                Thread.Sleep(25);

                // Touch models get one more write, value 1 to register 0x2800. Its reply goes
                // through OnMasterModeSwitched to raise ConfigurationWritten. Version.Model needs
                // the Version kept from an earlier connection.
                if (Version.Model == IndicatorModel.Touch)
                {
                    sentPacketType = SentPacketType.WriteToFlashMemoryRequest;
                    Send(new RequestBuilder(0, 6, 0x2800, 1));
                }
                else
                {
                    OnConfigurationWritten();
                }
            }
        }

        private void OnMasterModeSwitched()
        {
            OnConfigurationWritten();
        }

        /// <summary>
        /// The kind is set to None first, so later bytes are dropped. The objects are parsed from
        /// the frame without its 5 leading and 3 trailing bytes.
        /// </summary>
        private void OnMimicObjectsReceived(byte[] data)
        {
            sentPacketType = SentPacketType.None;
            if ((data[1] & 0x80) == 0x80)
            {
                OnMimicObjectsReadError();
            }
            else
            {
                MimicObjects = MimicObject.FromBinary(data, 5, data.Length - 8);
                OnMimicObjectsReceived();
            }
        }

        private void OnMimicObjectsWritten(byte[] data)
        {
            // Set first, so a sender waiting in _writeMimicObjects or WriteStateImage stops
            // waiting.
            mimicWaitHandle.Set();
            sentPacketType = SentPacketType.None;
            // With no image queue, the reply cannot belong to this write sequence and is reported
            // as an error. A write with an empty queue reports success right after the objects
            // reply.
            if (((data[1] & 0x80) == 0x80) || (stateImages == null))
            {
                OnMimicObjectsWriteError();
            }
            else
            {
                if (stateImages.Count > 0)
                {
                    // The image leaves the queue before it is sent: its reply may come, and send
                    // the next one, while WriteStateImage still waits.
                    Bitmap image = stateImages[0];
                    stateImages.RemoveAt(0);
                    WriteStateImage(image);
                }
                else
                {
                    OnMimicObjectsWritten();
                }
            }
        }

        #endregion

        #region OnEvent

        private void OnConnected()
        {
            Connected?.Invoke(this, EventArgs.Empty);
        }

        private void OnConnectionFailed()
        {
            ConnectionFailed?.Invoke(this, EventArgs.Empty);
        }

        private void OnConfigurationReceived()
        {
            ConfigurationReceived?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Fires at most once per completed write: the flag is cleared first, then handlers run
        /// after a 50 ms pause.
        /// </summary>
        private void OnConfigurationWritten()
        {
            if (_configurationWritten)
            {
                _configurationWritten = false;
                Thread.Sleep(50);
                ConfigurationWritten?.Invoke(this, EventArgs.Empty);
            }
        }

        private void OnMimicObjectsReceived()
        {
            MimicObjectsReceived?.Invoke(this, EventArgs.Empty);
        }

        private void OnMimicObjectsReadError()
        {
            MimicObjectsReadError?.Invoke(this, EventArgs.Empty);
        }

        private void OnMimicObjectsWritten()
        {
            MimicObjectsWritten?.Invoke(this, EventArgs.Empty);
        }

        private void OnMimicObjectsWriteError()
        {
            MimicObjectsWriteError?.Invoke(this, EventArgs.Empty);
        }

        private void OnThirdPartyModbusDeviceEncountered()
        {
            ThirdPartyModbusDeviceEncountered?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #endregion

        public void Dispose()
        {
            connectTimeOut.Dispose();
            responseTimeOut.Dispose();
            Port.Dispose();
            mimicWaitHandle.Dispose();
        }
    }
}

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using IED;
using Xunit;

namespace ElleTra.Tests
{
    /// <summary>
    /// The device jobs through EnipIndicator on the serial-port stand-in, against the indicator
    /// stand-in linked at a path of the tests' own.
    /// </summary>
    public class DeviceTests
    {
        /// <summary>
        /// An indicator stand-in and an EnipIndicator set up as the program starts one, with the
        /// events it raises queued by name.
        /// </summary>
        private sealed class Session : IDisposable
        {
            private readonly Stubs.Indicator device;
            private readonly BlockingCollection<string> events = new BlockingCollection<string>();

            public string Link { get; } = Path.Combine(Path.GetTempPath(), "elletra-tests-" + Guid.NewGuid().ToString("N"));

            public EnipIndicator Indicator { get; } = new EnipIndicator();

            public Session(IndicatorModel model, int number)
            {
                device = new Stubs.Indicator(IndicatorVersion.GetVersion(model, number), Link);
                // MainForm starts on the Full2 view, with that model's configuration.
                Indicator.Configuration = IndicatorConfiguration.GetConfiguration(IndicatorModel.Full2);
                Indicator.PortName = Link;
                Indicator.BaudRate = 19200;
                Indicator.Connected += (sender, e) => events.Add("Connected");
                Indicator.ConnectionFailed += (sender, e) => events.Add("ConnectionFailed");
                Indicator.ConfigurationReceived += (sender, e) => events.Add("ConfigurationReceived");
                Indicator.ConfigurationWritten += (sender, e) => events.Add("ConfigurationWritten");
                Indicator.MimicObjectsReceived += (sender, e) => events.Add("MimicObjectsReceived");
                Indicator.MimicObjectsReadError += (sender, e) => events.Add("MimicObjectsReadError");
                Indicator.MimicObjectsWritten += (sender, e) => events.Add("MimicObjectsWritten");
                Indicator.MimicObjectsWriteError += (sender, e) => events.Add("MimicObjectsWriteError");
            }

            /// <summary>
            /// Starts an operation and returns the name of the event that ends it.
            /// </summary>
            public string Await(Action operation)
            {
                operation();
                string name;
                return events.TryTake(out name, 5000) ? name : "no event";
            }

            /// <summary>
            /// Connects, then switches the device back to master and closes, as MainForm does.
            /// </summary>
            public void Connect()
            {
                Assert.Equal("Connected", Await(Indicator.Connect));
                Indicator.Disconnect();
            }

            public void Dispose()
            {
                Indicator.Dispose();
                device.Dispose();
            }
        }

        [Theory]
        [InlineData(IndicatorModel.Full2, 1)] // its id asks for the second number at 0x1404
        [InlineData(IndicatorModel.Touch, 3)] // its id alone names the version
        public void ConnectDetectsModelAndVersion(IndicatorModel model, int number)
        {
            using (var session = new Session(model, number))
            {
                session.Connect();

                Assert.Equal(model, session.Indicator.Version.Model);
                Assert.Equal(number, session.Indicator.Version.Number);
                Assert.Equal(IndicatorVersion.GetModelName(model), session.Indicator.ModelName);
                Assert.Equal(model, session.Indicator.Configuration.Version.Model);
            }
        }

        [Fact]
        public void ReadTakesTheDeviceConfiguration()
        {
            using (var session = new Session(IndicatorModel.Full2, 1))
            {
                session.Connect();
                Assert.Equal("ConfigurationReceived", session.Await(session.Indicator.ReadConfiguration));
                session.Indicator.Disconnect();

                // The device holds address 1, 19200 baud and zeros; a new configuration asks 500.
                Assert.Equal(19200, session.Indicator.Configuration.BaudRate);
                Assert.Equal(0, session.Indicator.Configuration.RequestInterval);
            }
        }

        [Fact]
        public void WrittenConfigurationReadsBack()
        {
            using (var session = new Session(IndicatorModel.Touch, 3))
            {
                session.Connect();
                IndicatorConfiguration written = session.Indicator.Configuration;
                written.Address = 7;
                written.RequestInterval = 900;
                // A Touch write ends with the flash write at 0x2800.
                Assert.Equal("ConfigurationWritten", session.Await(() => session.Indicator.WriteConfiguration(written)));
                session.Indicator.Disconnect();

                session.Indicator.Configuration = IndicatorConfiguration.GetConfiguration(IndicatorModel.Touch);
                Assert.Equal("ConfigurationReceived", session.Await(session.Indicator.ReadConfiguration));
                session.Indicator.Disconnect();

                Assert.Equal(7, session.Indicator.Configuration.Address);
                Assert.Equal(900, session.Indicator.Configuration.RequestInterval);
            }
        }

        [Fact]
        public void WrittenMimicObjectsReadBack()
        {
            using (var session = new Session(IndicatorModel.Mimic, 2))
            {
                session.Connect();
                MimicObject written = MimicObject.Create(0x31, 0);
                written.X = 10;
                written.Y = 20;
                var objects = new List<MimicObject> { written };

                // As MainForm does: the configuration first, then the objects on the port still open.
                Assert.Equal("ConfigurationWritten", session.Await(() => session.Indicator.WriteConfiguration(session.Indicator.Configuration)));
                session.Indicator.BaudRate = session.Indicator.Configuration.BaudRate;
                Assert.Equal("MimicObjectsWritten", session.Await(() => session.Indicator.WriteMimicObjects(objects)));
                session.Indicator.Disconnect();

                Assert.Equal("ConfigurationReceived", session.Await(session.Indicator.ReadConfiguration));
                Assert.Equal("MimicObjectsReceived", session.Await(session.Indicator.ReadMimicObjects));
                session.Indicator.Disconnect();

                Assert.Equal(MimicObject.GetBytes(objects), MimicObject.GetBytes(session.Indicator.MimicObjects));
            }
        }

        [Fact]
        public void OlderVersionIsReadWithItsOwnLength()
        {
            using (var session = new Session(IndicatorModel.Full, 4))
            {
                // The model's slot carries its latest version, Full 6 with 188 registers; the
                // device has 124 and refuses a read past them.
                session.Indicator.Configuration = IndicatorConfiguration.GetConfiguration(IndicatorModel.Full);
                session.Connect();
                Assert.Equal("ConfigurationReceived", session.Await(session.Indicator.ReadConfiguration));
                session.Indicator.Disconnect();

                Assert.Equal(4, session.Indicator.Configuration.Version.Number);
                Assert.Equal(19200, session.Indicator.Configuration.BaudRate);
            }
        }

        [Fact]
        public void RefusedReadFailsTheConnection()
        {
            using (var session = new Session(IndicatorModel.Full, 4))
            {
                // As when the view is switched to Full2 after connecting: the device has 124
                // registers and refuses a read of 188.
                session.Connect();
                session.Indicator.Configuration = IndicatorConfiguration.GetConfiguration(IndicatorModel.Full2);
                Assert.Equal("ConnectionFailed", session.Await(session.Indicator.ReadConfiguration));
            }
        }

        [Fact]
        public void AnotherLedModelLeavesTheViewConfigurationAlone()
        {
            using (var session = new Session(IndicatorModel.Full, 4))
            {
                // The program shows Full2 when a Full answers; the Full2 slot keeps its version.
                IndicatorConfiguration shown = session.Indicator.Configuration;
                session.Connect();

                Assert.NotSame(shown, session.Indicator.Configuration);
                Assert.Equal(IndicatorModel.Full2, shown.Version.Model);
                Assert.Equal(shown.Version.ByteLength, shown.GetBytes().Length);
            }
        }

        [Fact]
        public void MissingPortThrowsAndLeavesNoPendingRead()
        {
            using (var session = new Session(IndicatorModel.Full2, 1))
            {
                // ConnectionPanel shows 'Не найдено' on this exception.
                session.Indicator.PortName = session.Link + "-missing";
                Assert.Throws<IOException>(() => session.Indicator.ReadConfiguration());

                session.Indicator.PortName = session.Link;
                session.Connect();
            }
        }
    }
}

/*
 * Tests how Serializer writes and reads Settings: a full round trip through a temporary file, a
 * bare file name resolved against the current folder, and input that must come back as null
 * instead of an exception. Round-tripped configurations and mimic objects are compared by their
 * GetBytes output, so every stored field is checked, and configurations are also checked by
 * version number.
 */
using System.IO;
using IED;
using Xunit;

namespace ElleTra.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SettingsFileKeepsConfigurationsAndMimicObjects()
        {
            Settings settings = new Settings();
            settings.PortName = "/dev/ttyUSB0";
            settings.BaudRate = 38400;
            settings.Model = IndicatorModel.Touch;
            // One configuration for each of three models, so each kind goes through the file.
            IndicatorConfiguration[] configurations =
            {
                IndicatorConfiguration.GetConfiguration(IndicatorModel.Full),
                IndicatorConfiguration.GetConfiguration(IndicatorModel.Mimic),
                IndicatorConfiguration.GetConfiguration(IndicatorModel.Touch)
            };
            // Full is set to version 4, so the check below proves the stored version survives
            // instead of reverting to the latest.
            configurations[0].SetVersion(IndicatorVersion.GetVersion(IndicatorModel.Full, 4));
            foreach (IndicatorConfiguration configuration in configurations)
            {
                // A non-default address on every entry makes the byte comparison check that it is
                // written.
                configuration.Address = 9;
                // Each entry records the model taken from its configuration's version, as the
                // reader needs it to rebuild the right type.
                settings.Configurations.Add(new SerializedConfiguration(configuration, configuration.Version.Model));
            }
            MimicObject breaker = MimicObject.Create(0x31, 1);
            // A non-default position and label make the byte comparison check both.
            breaker.X = 30;
            breaker.Labels[0] = "Q5";
            settings.MimicObjects.Add(new SerializedMimicObject(breaker));
            settings.MimicObjects.Add(new SerializedMimicObject(MimicObject.Create(0x30)));
            string path = Path.GetTempFileName();

            // Serialize reports success as a bool.
            Assert.True(Serializer.Serialize(path, settings));
            Settings read = Serializer.Deserialize<Settings>(path);
            // The file is deleted before the asserts so that a failing check does not leave it
            // behind.
            File.Delete(path);

            Assert.Equal("/dev/ttyUSB0", read.PortName);
            Assert.Equal(38400, read.BaudRate);
            Assert.Equal(IndicatorModel.Touch, read.Model);
            Assert.Equal(3, read.Configurations.Count);
            for (int i = 0; i < configurations.Length; i++)
            {
                // Entries come back in the order written, so index i is compared with the same
                // source.
                Assert.Equal(configurations[i].GetBytes(), read.Configurations[i].Configuration.GetBytes());
                Assert.Equal(configurations[i].Version.Number, read.Configurations[i].Configuration.Version.Number);
            }
            Assert.Equal(2, read.MimicObjects.Count);
            Assert.Equal(breaker.GetBytes(), read.MimicObjects[0].MimicObject.GetBytes());
            // The second object is checked only by Id, which is enough to show that its entry
            // survived.
            Assert.Equal(0x30, read.MimicObjects[1].MimicObject.Id);
        }

        [Fact]
        public void BareFileNameIsWrittenToTheCurrentFolder()
        {
            string folder = Directory.GetCurrentDirectory();
            // The current directory is process-wide, so it is restored in finally for other tests.
            Directory.SetCurrentDirectory(Path.GetTempPath());
            try
            {
                Assert.True(Serializer.Serialize("elletra-tests-bare.xml", new Settings { Model = IndicatorModel.Touch }));
                // Reading back by full path proves that the bare name was resolved against the
                // current folder.
                Assert.NotNull(Serializer.Deserialize<Settings>(Path.Combine(Path.GetTempPath(), "elletra-tests-bare.xml")));
                File.Delete("elletra-tests-bare.xml");
            }
            finally
            {
                Directory.SetCurrentDirectory(folder);
            }
        }

        [Fact]
        public void FileThatIsNotSettingsGivesNull()
        {
            string path = Path.GetTempFileName();
            // Valid XML with a different root element.
            File.WriteAllText(path, "<?xml version=\"1.0\"?><Other />");

            // Deserialize returns null rather than throwing for a file that is not settings.
            Assert.Null(Serializer.Deserialize<Settings>(path));
            File.Delete(path);
        }

        [Fact]
        public void EntryThatCannotBeRebuiltIsNull()
        {
            // A Mimic entry whose data the test expects not to rebuild; the Configuration property
            // must give null instead of throwing.
            SerializedConfiguration configuration = new SerializedConfiguration { Model = IndicatorModel.Mimic, Version = 2, Data = new byte[10] };
            // The test expects this data not to rebuild into a mimic object, so MimicObject must
            // also give null.
            SerializedMimicObject unknown = new SerializedMimicObject { Data = new byte[] { 0xEE, 0, 0, 0, 0 } };

            Assert.Null(configuration.Configuration);
            Assert.Null(unknown.MimicObject);
        }
    }
}

/*
 * Tests three helpers from the DalleVel library: FxAppSettings, which reads the shipped settings
 * with an OEM file laid over them; GarratroLogger, which sends lines as syslog datagrams to a UDP
 * port; and SRCopy.Populate, which copies properties from one object onto another. The class is in
 * the NLog collection, so it never runs alongside the other tests in that collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using DalleVel;
using ZalneTec.ErrorHandling;
using Xunit;

namespace Backend.Tests.Jobs
{
    // GarratroLogger owns NLog's process-wide configuration while it logs.
    [CollectionDefinition("NLog", DisableParallelization = true)]
    public class NLogCollection { }

    [Collection("NLog")]
    public class DalleVelTests
    {
        [Fact]
        public void AppSettingsReadTheShippedFileWithTheOemFileOverIt()
        {
            string folder = Path.Combine(Path.GetTempPath(), "fx-" + Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            try
            {
                // The folder holds the shipped file plus an OEM file that overrides only the
                // display name.
                File.Copy(Path.Combine(AppContext.BaseDirectory, "appSettings.json"), Path.Combine(folder, "appSettings.json"));
                File.WriteAllText(Path.Combine(folder, "appSettings.oem.json"), "{\"ProductInfo\":{\"ProductDisplayName\":\"Brand X\"}}");

                var settings = new FxAppSettings(folder);
                Assert.True(settings.IsWebDrive);
                Assert.True(settings.IsClient);
                // The %OEMPRODUCTDISPLAYNAME% token takes the OEM file's name, not the shipped
                // one.
                Assert.Equal("Brand X drive", settings.OEM_Fixup("%OEMPRODUCTDISPLAYNAME% drive"));
                Assert.EndsWith(Path.Combine("ZalneTec", "WelvoNor"), FxAppSettings.ConfigFilesLocation);
            }
            finally { Directory.Delete(folder, true); }
        }

        [Fact]
        public void LoggerSendsItsLinesToTheSyslogListener()
        {
            // Port 0 lets the system pick a free port, which is read back below. The five-second
            // timeout makes Receive throw instead of blocking when nothing arrives.
            using var listener = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            listener.Client.ReceiveTimeout = 5000;
            int port = ((IPEndPoint)listener.Client.LocalEndPoint).Port;

            var log = new GarratroLogger();
            // Sends the logger's syslog output to the listener's loopback port.
            log.Config(false, true, "127.0.0.1", (ushort)port);
            log.logLevel = GarratroLogger.LogLevel.Info;
            log.LogMsgDebug("below the level");
            log.LogMsgWarn("disk low");

            IPEndPoint from = null;
            string line = Encoding.UTF8.GetString(listener.Receive(ref from));
            // Facility user, severity warning; the debug line was held back.
            Assert.StartsWith("<12>", line);
            // The syslog line ends with a colon, a space and the rendered message.
            Assert.EndsWith(": disk low", line);
        }

        public class Tagged { public string Name { get; set; } public List<string> Tags { get; set; } }

        [Fact]
        public void PopulateKeepsATargetListTheSourceLeavesNull()
        {
            var target = new Tagged { Name = "a", Tags = new List<string> { "x", "y" } };
            // The source leaves Tags null. Populate still copies Name, and it must keep the
            // target's list.
            SRCopy.Populate(target, new Tagged { Name = "b" });
            Assert.Equal("b", target.Name);
            Assert.Equal(new[] { "x", "y" }, target.Tags);
        }
    }
}

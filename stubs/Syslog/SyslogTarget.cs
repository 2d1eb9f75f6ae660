// Stand-in for the NLog.Targets.Syslog package (not served by the registry): an NLog target that
// sends each message as an RFC 3164 syslog datagram over UDP. Only the members the program uses.
using System;
using System.Net.Sockets;
using System.Text;

namespace NLog.Targets.Syslog
{
    [Target("Syslog")]
    public class SyslogTarget : TargetWithLayout
    {
        public MessageTransmitterConfig MessageSend { get; } = new MessageTransmitterConfig();

        /// <summary>Facility user (1); severity from the NLog level.</summary>
        protected override void Write(LogEventInfo logEvent)
        {
            var udp = MessageSend.Udp;
            if (udp.Port <= 0 || string.IsNullOrEmpty(udp.Server)) return;
            int severity = logEvent.Level.Ordinal switch { 0 or 1 => 7, 2 => 6, 3 => 4, 4 => 3, _ => 2 };
            string stamp = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:MMM} {1,2} {0:HH:mm:ss}", logEvent.TimeStamp, logEvent.TimeStamp.Day);
            string text = $"<{8 + severity}>{stamp} {Environment.MachineName} {AppDomain.CurrentDomain.FriendlyName}: {RenderLogEvent(Layout, logEvent)}";
            byte[] data = Encoding.UTF8.GetBytes(text);
            using (var client = new UdpClient())
                client.Send(data, data.Length, udp.Server, udp.Port);
        }
    }

    public class MessageTransmitterConfig
    {
        public UdpConfig Udp { get; } = new UdpConfig();
    }

    public class UdpConfig
    {
        public string Server { get; set; } = "127.0.0.1";
        public int Port { get; set; } = 514;
    }
}

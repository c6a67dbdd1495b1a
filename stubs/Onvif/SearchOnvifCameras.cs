// Stand-in for the ONVIF network search of the device library ObdeNix.ALPR.Onvif. A search sends a
// WS-Discovery Probe for network video transmitters (dn:NetworkVideoTransmitter) by UDP multicast
// to 239.255.255.250:3702, out of every IPv4 interface of this machine (loopback included), and
// for three seconds reads the ProbeMatch answers sent back to it: one camera per device (its
// endpoint address), named from its onvif://www.onvif.org/name/ scope, at the host and port of
// its first XAddrs URL. See README "Stand-ins".
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using ObdeNix.ALPR.Onvif.Models;

namespace ObdeNix.ALPR.Onvif
{
    public class SearchOnvifCameras
    {
        private const int SearchMilliseconds = 3000;

        private const string NameScope = "onvif://www.onvif.org/name/";

        private static readonly IPEndPoint DiscoveryEndPoint = new IPEndPoint(IPAddress.Parse("239.255.255.250"), 3702);

        private const string ProbeMessage =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
            "<s:Envelope xmlns:s=\"http://www.w3.org/2003/05/soap-envelope\" xmlns:a=\"http://schemas.xmlsoap.org/ws/2004/08/addressing\" xmlns:d=\"http://schemas.xmlsoap.org/ws/2005/04/discovery\" xmlns:dn=\"http://www.onvif.org/ver10/network/wsdl\">" +
            "<s:Header><a:Action s:mustUnderstand=\"1\">http://schemas.xmlsoap.org/ws/2005/04/discovery/Probe</a:Action>" +
            "<a:MessageID>{0}</a:MessageID>" +
            "<a:ReplyTo><a:Address>http://schemas.xmlsoap.org/ws/2004/08/addressing/role/anonymous</a:Address></a:ReplyTo>" +
            "<a:To s:mustUnderstand=\"1\">urn:schemas-xmlsoap-org:ws:2005:04:discovery</a:To></s:Header>" +
            "<s:Body><d:Probe><d:Types>dn:NetworkVideoTransmitter</d:Types></d:Probe></s:Body></s:Envelope>";

        /// <summary>
        /// Raised once for each camera found, on the thread (synchronisation context) that
        /// started the search.
        /// </summary>
        public event EventHandler<SearchOnvifCameraInfo> FindProgressChanged;

        /// <summary>
        /// Raised when the search ends, on the thread (synchronisation context) that started it.
        /// </summary>
        public event EventHandler FindCompleted;

        public void Search()
        {
            AsyncOperation operation = AsyncOperationManager.CreateOperation(null);
            Thread thread = new Thread(() =>
            {
                try
                {
                    Probe(info => operation.Post(state => FindProgressChanged?.Invoke(this, (SearchOnvifCameraInfo)state), info));
                }
                finally
                {
                    operation.PostOperationCompleted(state => FindCompleted?.Invoke(this, EventArgs.Empty), null);
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        private static void Probe(Action<SearchOnvifCameraInfo> found)
        {
            string messageId = "urn:uuid:" + Guid.NewGuid();
            byte[] probe = Encoding.UTF8.GetBytes(string.Format(ProbeMessage, messageId));
            using (UdpClient client = new UdpClient(new IPEndPoint(IPAddress.Any, 0)))
            {
                IEnumerable<IPAddress> addresses = NetworkInterface.GetAllNetworkInterfaces()
                    .SelectMany(n => n.GetIPProperties().UnicastAddresses)
                    .Select(a => a.Address)
                    .Where(a => a.AddressFamily == AddressFamily.InterNetwork);
                foreach (IPAddress address in addresses)
                {
                    try
                    {
                        client.Client.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastInterface, address.GetAddressBytes());
                        client.Send(probe, probe.Length, DiscoveryEndPoint);
                    }
                    catch (SocketException)
                    {
                        // an interface that sends no multicast
                    }
                }

                HashSet<string> devices = new HashSet<string>();
                DateTime end = DateTime.Now.AddMilliseconds(SearchMilliseconds);
                for (TimeSpan left = end - DateTime.Now; left > TimeSpan.Zero; left = end - DateTime.Now)
                {
                    client.Client.ReceiveTimeout = Math.Max(1, (int)left.TotalMilliseconds);
                    IPEndPoint from = null;
                    byte[] answer;
                    try
                    {
                        answer = client.Receive(ref from);
                    }
                    catch (SocketException)
                    {
                        break;
                    }

                    foreach (SearchOnvifCameraInfo info in ReadProbeMatches(answer, messageId))
                    {
                        if (devices.Add(info.MAC))
                        {
                            found(info);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The devices of a ProbeMatches answer to the probe messageId (none for anything else).
        /// MAC holds the device's endpoint address, the one value that tells devices apart.
        /// </summary>
        private static List<SearchOnvifCameraInfo> ReadProbeMatches(byte[] answer, string messageId)
        {
            List<SearchOnvifCameraInfo> cameras = new List<SearchOnvifCameraInfo>();
            XDocument document;
            try
            {
                document = XDocument.Parse(Encoding.UTF8.GetString(answer));
            }
            catch (XmlException)
            {
                return cameras;
            }

            if (Value(document.Root, "RelatesTo") != messageId)
            {
                return cameras;
            }

            foreach (XElement match in document.Descendants().Where(e => e.Name.LocalName == "ProbeMatch"))
            {
                Uri xaddr = Words(Value(match, "XAddrs")).Select(x => Uri.TryCreate(x, UriKind.Absolute, out Uri uri) ? uri : null).FirstOrDefault(uri => uri != null);
                if (xaddr == null)
                {
                    continue;
                }

                string name = Words(Value(match, "Scopes")).FirstOrDefault(s => s.StartsWith(NameScope, StringComparison.OrdinalIgnoreCase));
                cameras.Add(new SearchOnvifCameraInfo
                {
                    Name = name != null ? Uri.UnescapeDataString(name.Substring(NameScope.Length)) : xaddr.Host,
                    IpAddress = xaddr.Host,
                    OnvifPort = xaddr.Port,
                    MAC = Value(match, "Address") ?? xaddr.Authority,
                });
            }

            return cameras;
        }

        private static string Value(XElement parent, string localName)
        {
            return parent.Descendants().FirstOrDefault(e => e.Name.LocalName == localName)?.Value.Trim();
        }

        private static IEnumerable<string> Words(string text)
        {
            return (text ?? string.Empty).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}

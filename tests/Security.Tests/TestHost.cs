using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace Security.Tests
{
    /// <summary>
    /// EapHost over a fresh adapter folder (SNJMSADAPTER_DIR) and a free control service port
    /// (EAP_NETTCP_PORT); its printed lines are kept in Output.
    /// </summary>
    sealed class TestHost : IDisposable
    {
        private static readonly HashSet<int> s_UsedPorts = new HashSet<int>();
        private readonly StringWriter m_Output = new StringWriter();

        public TestHost()
        {
            Dir = Path.Combine(Path.GetTempPath(), "sns-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Dir, "tokens"));
            Environment.SetEnvironmentVariable("SNJMSADAPTER_DIR", Dir);
            UseFreePort();
            Host = new EapHost.Host(m_Output);
        }

        /// <summary>
        /// Points EAP_NETTCP_PORT at a port that nothing listens on and no earlier host used (clients
        /// keep their channel to an address)
        /// </summary>
        public static void UseFreePort()
        {
            int port;
            do
            {
                var listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                port = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
            }
            while (!s_UsedPorts.Add(port));
            Environment.SetEnvironmentVariable("EAP_NETTCP_PORT", port.ToString());
        }

        public EapHost.Host Host { get; private set; }

        public string Dir { get; private set; }

        public string Output
        {
            get { return m_Output.ToString(); }
        }

        /// <summary>
        /// Plugs in a token of the given type for the adapter stand-in
        /// </summary>
        public void Plug(string serial, uint type)
        {
            File.WriteAllText(Path.Combine(Dir, "tokens", serial), type.ToString());
        }

        public string AdapterFile(params string[] path)
        {
            return Path.Combine(Dir, Path.Combine(path));
        }

        /// <summary>
        /// The embedded SNS metadata, with an SNS profile on it
        /// </summary>
        public void AddSnsProfile(string name, string values = "")
        {
            if (Host.Store.GetProfileMetadataByCode("SNS_CONNECTOR_PROFILE") == null)
                Aladdin.EMS.SnsConnector.CustomAction.InstallerCustomAction.RegisterProfileMetadata();
            Host.Execute("profile " + name + " " + values);
        }

        public void Dispose()
        {
            Host.Dispose();
            Directory.Delete(Dir, true);
        }
    }
}

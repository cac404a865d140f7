// Stand-in for the e-POP client configuration of the Quatevia e-PMSI library, which can't be had
// here: the proxy settings, kept in an XML file under ApplicationData.
using System;
using System.IO;
using System.Net;
using System.Xml.Serialization;

namespace Quatevia.ePMSI
{
    public class EPOPClientConfiguration
    {
        public bool UseProxy { get; set; }
        public string ProxyHost { get; set; }
        public int ProxyPort { get; set; }
        public bool UseProxyAutentification { get; set; }
        public string ProxyUser { get; set; }
        public string ProxyPassword { get; set; }

        public static string NomFichier
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "QUATEVIA", "ePOP", "EPOPClientConfiguration.xml"); }
        }

        /// <summary>
        /// Reads the file; the defaults (no proxy) when there is none.
        /// </summary>
        public void LoadFromFile()
        {
            if (!File.Exists(NomFichier)) return;
            EPOPClientConfiguration lu;
            using (FileStream fs = File.OpenRead(NomFichier))
            {
                lu = (EPOPClientConfiguration)new XmlSerializer(typeof(EPOPClientConfiguration)).Deserialize(fs);
            }
            UseProxy = lu.UseProxy;
            ProxyHost = lu.ProxyHost;
            ProxyPort = lu.ProxyPort;
            UseProxyAutentification = lu.UseProxyAutentification;
            ProxyUser = lu.ProxyUser;
            ProxyPassword = lu.ProxyPassword;
        }

        public void SaveToFile()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(NomFichier));
            using (FileStream fs = File.Create(NomFichier))
            {
                new XmlSerializer(typeof(EPOPClientConfiguration)).Serialize(fs, this);
            }
        }
    }
}

namespace Quatevia.ePMSI.Tools
{
    public static class Library
    {
        /// <summary>
        /// The web proxy on host and port, with the user's credentials when authentication is on.
        /// </summary>
        public static WebProxy CreateProxy(bool useProxy, string host, int port, bool useAuthentification, string user, string password)
        {
            WebProxy proxy = new WebProxy(host, port);
            if (useAuthentification) proxy.Credentials = new NetworkCredential(user, password);
            return proxy;
        }
    }
}

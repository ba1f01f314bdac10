using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace AvigilonPlugin.Licensing
{
    /// <summary>
    /// The plug-in's licence file on the service machine: the XML
    /// &lt;license&gt;&lt;allowed&gt;count&lt;/allowed&gt;&lt;trialexpiry&gt;date&lt;/trialexpiry&gt;&lt;/license&gt;,
    /// encrypted with AES under a key made from the file's password. Without licences the plug-in
    /// is in trial; a missing or unreadable file gives a trial with no days left.
    /// </summary>
    public class VideoLicenseFile : IDisposable
    {
        private static readonly byte[] Salt = Encoding.ASCII.GetBytes("VideoLicenseFile");

        public bool IsInTrialMode
        {
            get { return TotalLicenseCount == 0; }
        }

        public int TotalLicenseCount { get; private set; }

        /// <summary>
        /// Days of the trial that are left; 0 once it has expired.
        /// </summary>
        public int TrialPeriod { get; private set; }

        /// <summary>
        /// Reads the licence file kept under the password.
        /// </summary>
        public void Initialize(string path, string password)
        {
            TotalLicenseCount = 0;
            TrialPeriod = 0;
            XDocument license;
            try
            {
                using (Stream file = File.OpenRead(path))
                using (CryptoStream stream = new CryptoStream(file, CreateCipher(password).CreateDecryptor(), CryptoStreamMode.Read))
                {
                    license = XDocument.Load(stream);
                }
            }
            catch (Exception exception) when (exception is IOException || exception is CryptographicException || exception is XmlException)
            {
                Trace.TraceInformation("Avigilon: licence file not read: " + exception.Message);
                return;
            }
            TotalLicenseCount = (int?)license.Root.Element("allowed") ?? 0;
            DateTime? trialExpiry = (DateTime?)license.Root.Element("trialexpiry");
            if (trialExpiry.HasValue)
                TrialPeriod = Math.Max(0, (trialExpiry.Value.Date - DateTime.Today).Days);
        }

        internal static Aes CreateCipher(string password)
        {
            Rfc2898DeriveBytes keyBytes = new Rfc2898DeriveBytes(password, Salt, 1000);
            Aes aes = Aes.Create();
            aes.Key = keyBytes.GetBytes(32);
            aes.IV = keyBytes.GetBytes(16);
            return aes;
        }

        public void Dispose()
        {
        }
    }
}

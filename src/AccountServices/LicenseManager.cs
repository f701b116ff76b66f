/*
 * Keeps one license certificate in static fields, loaded from and saved to an XML file in the
 * local application data folder, and checks it against a signature made with a RijndaelCipher.
 * Initialize must run first, because it sets the cipher and the file path that every other method
 * uses. IsValid and GetTrialDaysLeft each reload the file into the shared cert field, which
 * replaces any unsaved change made through Certificate.
 */
using System;
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using App.Security;
using DrasaVo.BLL.Security;
using DrasaVo.Core.Exceptions;
using DrasaVo.Support;
using Text;

namespace AccountServices
{
    public static class LicenseManager
    {
        static string FilePath;

        static RijndaelCipher cipher;
        static FTCert cert;

        private static readonly string FileName = StringTable.GetString285();

        public static void Initialize()
        {
            cipher = new RijndaelCipher(true);
            FilePath = AppPaths.GetLocalAppDataPath(FileName);
        }

        public static FTCert Certificate
        {
            get { return cert; }
            set { cert = value; }
        }

        /// <summary>
        /// A missing file, an unreadable file or any other exception makes this return false rather
        /// than throw.
        /// </summary>
        public static bool IsValid()
        {
            try
            {
                if (!File.Exists(FilePath))
                {
                    return false;
                }

                LoadCertificate();

                if (!ValidSignature())
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        
        /// <summary>
        /// Any failure, including the three checks below, reaches the caller as a
        /// ClientSideException built from StringTable.GetString284, with the first exception as its
        /// inner exception.
        /// </summary>
        public static double GetTrialDaysLeft(Guid currentUser)
        {
            try
            {
                if (!File.Exists(FilePath))
                {
                    throw new ClientSideException(ClientSideTypes.CertificateError, StringTable.GetString281());
                }

                LoadCertificate();

                if (!ValidSignature())
                {
                    throw new ClientSideException(ClientSideTypes.CertificateError, StringTable.GetString282());
                }

                if (cert.UserID != currentUser)
                {
                    throw new ClientSideException(ClientSideTypes.CertificateError, StringTable.GetString283());
                }

          
            
                if (cert.IsTrial)
                {
                    // The result keeps fractions of a day: a ValidUntil 36 hours ahead gives 1.5,
                    // and a past ValidUntil gives a negative span that Math.Max turns into 0.
                    TimeSpan ts = cert.ValidUntil - DateTime.UtcNow;
                    double days = ts.TotalDays;
                
                    return Math.Max(0, days);
                }
                // -1 marks a certificate that is not a trial.
                return -1;
            }
            catch (Exception ex)
            {
                throw new ClientSideException(ClientSideTypes.CertificateError, StringTable.GetString284(), ex);
            }
        }

        private static bool ValidSignature()
        {
            return cipher.MatchesEncrypted(cert.BuildSignatureText(), cert.Signature);
        }



        /// <summary>
        /// The signature covers the text from BuildSignatureText, so call this after the last field
        /// change and before SaveCertificate; otherwise ValidSignature fails on the next reload.
        /// </summary>
        public static void Sign()
        {
            cert.Signature = cipher.EncryptString(cert.BuildSignatureText());
        }

        public static void LoadCertificate()
        {
            XmlSerializer x = new XmlSerializer(typeof(FTCert));
            using (StreamReader reader = File.OpenText(FilePath))
            {
                cert = x.Deserialize(reader) as FTCert;
            }
        }

        public static void SaveCertificate()
        {
            XmlSerializer x = new XmlSerializer(typeof(FTCert));
            using (FileStream fs = new FileStream(FilePath, FileMode.Create))
            {
                x.Serialize(fs, cert);
            }
        }

    }
}

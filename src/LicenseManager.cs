/*
 * Checks a license key and keeps the outcome on the instance. The key is a base64 string holding
 * JSON with a user, an expiry date and an RSA signature. CheckLicense decodes the key and has
 * VerifyLicenseString check the signature over the user plus the expiry date, using a public key
 * held in the code. It then rejects expired dates and compares the licensed user with the first
 * valid email address under the current Windows user's Office identity keys in the registry.
 * ShowLicenseDialog repeats the dialog until a key passes or the user closes it, then stores the
 * key and starts the add-in's setup.
 */
namespace Veldato
{
    using Microsoft.Win32;
    using System;
    using System.Net.Mail;
    using System.Security.Cryptography;
    using System.Text.Json;
    using System.Windows.Forms;

    class LicenseManager
    {
        /// <summary>
        /// The JSON payload inside the key. Its property names must match the JSON keys, since
        /// System.Text.Json matches names case-sensitively by default.
        /// </summary>
        private class LicenseObject
        {
            public string Office365User { get; set; }

            public string ExpiryDate { get; set; }

            public string Signature { get; set; }

        }

        private string office365User;
        public string Office365User
        {
            get
            {
                return office365User;
            }
            set
            {
                office365User = value;
            }
        }

        /// <summary>
        /// Kept as the raw yyyyMMdd string taken from the key.
        /// </summary>
        private string expiryDate;
        public string ExpiryDate
        {
            get
            {
                return expiryDate;
            }
            set
            {
                expiryDate = value;
            }
        }

        private bool licensed;
        /// <summary>
        /// Reset to false at the start of every CheckLicense call and set true only after all
        /// checks pass.
        /// </summary>
        public bool Licensed
        {
            get
            {
                return licensed;
            }

            set
            {
                licensed = value;
            }
        }




        /// <summary>
        /// Decodes the key on its own and checks the signature. The signed message is the ASCII
        /// bytes of the user followed directly by the expiry date, with no separator, hashed with
        /// SHA-256. Any non-ASCII character in the user becomes '?' before verification.
        /// </summary>
        private bool VerifyLicenseString(string base64Json)
        {
            LicenseObject licenseObject;
            try
            {
                licenseObject = JsonSerializer.Deserialize<LicenseObject>(System.Convert.FromBase64String(base64Json));

            }
            catch (Exception)
            {
                // not a valid license string
                return false;
            }

            RSACryptoServiceProvider RSA = new RSACryptoServiceProvider();            
            // Only the modulus and exponent are loaded, so this object can verify signatures but
            // not create them.
            RSA.FromXmlString("<RSAKeyValue><Modulus>kpmtNhETmZmnEQkYw08LixNAuTRqWGls5HrCuh6cAMqctT98ymyn8EN5DTJ7vxVhY1cluXnENPx7xvdlrN5ShVroTmOqT1PU3x6uT8TWPQwX4D2APudx5lqhRpRPeshmu5ZHSNJOcjzsuZCbQKthJMQ21t+ThAwBwAPgIBmjbJ60kd9tdrLOBkHBNJXat8L+XoTrWrcKeXzd2hCqy2CVYcaLtTbXne5axi/LVvOM0vbY/J2vJ+UsKJkZQYNHZT4Sinz6SMoo7CIRC0pR2wvunbtmbM6p4Eu2uRoztbF7BodiVvCAsazUN3+wbGYwRWUuBgM0Le5KI7XRVWPdyBKSPw==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>");
            System.Text.ASCIIEncoding text = new System.Text.ASCIIEncoding();
            byte[] message = text.GetBytes(licenseObject.Office365User + licenseObject.ExpiryDate);
            return RSA.VerifyData(message, CryptoConfig.MapNameToOID("SHA256"), Convert.FromBase64String(licenseObject.Signature));
        }
        /// <summary>
        /// The checks run in this order, and the first one that fails decides the status: a null
        /// key gives NoLicense, a key that does not decode or whose signature fails gives
        /// LicenseNotValid, an expiry earlier than today gives LicenseExpired, and a different
        /// Office identity gives LicenseNotValid. Only a full pass fills Office365User and
        /// ExpiryDate.
        /// </summary>
        public LicenseStatus CheckLicense(string licenseKey, string officeVersion)
        {
            Licensed = false;
            if ((licenseKey == null))
            {
                return LicenseStatus.NoLicense;
            }
            LicenseObject licenseObject;
            try
            {
                licenseObject = JsonSerializer.Deserialize<LicenseObject>(System.Convert.FromBase64String(licenseKey));

            }
            catch (Exception)
            {
                // not a valid license
                return LicenseStatus.LicenseNotValid;
            }

            if (!VerifyLicenseString(licenseKey))
            {
                return LicenseStatus.LicenseNotValid;
            }

            DateTime expiryDate = DateTime.ParseExact(licenseObject.ExpiryDate, "yyyyMMdd", null);            
            // The check is strictly earlier than today, so a key whose expiry date is today still
            // passes.
            if (expiryDate.CompareTo(DateTime.Today) < 0)
            {
                return LicenseStatus.LicenseExpired;
            }
            // If no identity is found, GetUserLiveId shows its message box and returns null, and
            // the comparison then fails.
            if (GetUserLiveId(officeVersion) != licenseObject.Office365User) return LicenseStatus.LicenseNotValid;
            Licensed = true;
            Office365User = licenseObject.Office365User;
            ExpiryDate = licenseObject.ExpiryDate;
            return LicenseStatus.LicenseOK;
        }
        /// <summary>
        /// Looks under the Office identity key for the given version and returns the EmailAddress
        /// value of the first subkey that holds a string that parses as a MailAddress. Subkeys that
        /// throw, lack the value or hold an invalid address are skipped. If none qualifies, it
        /// shows an error box and returns null.
        /// </summary>
        public string GetUserLiveId(string officeVersion)
        {
            string keyName = "Software\\Microsoft\\Office\\" + officeVersion + "\\Common\\Identity\\Identities";

            RegistryKey key = Registry.CurrentUser.OpenSubKey(keyName);
        
            
            if ((key != null) && (key.SubKeyCount > 0))
            {
                foreach (string subKeyName in key.GetSubKeyNames())
                {
                    RegistryKey identitiesKey = Registry.CurrentUser.OpenSubKey(keyName + "\\" + subKeyName);
                    object value;
                    try
                    {
                        value = identitiesKey.GetValue("EmailAddress");
                    }
                    catch (Exception)
                    {
                        continue;
                    };
                    if ((value == null)) continue;
                    if (!(value is string)) continue;
                    try
                    {
                        // The MailAddress is built only to check the format; the object itself is
                        // discarded.
                        MailAddress email = new MailAddress((string)value);
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                    return (string)value;
                    
                }
            }

            MessageBox.Show("No valid Live365 id found.", "Veldato License Status", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return null;

        }

        /// <summary>
        /// Repeats the license dialog while it returns OK. A key that passes is saved to the
        /// registry under "LicenseKey", and then the add-in is initialized, task panes are added
        /// for the active presentation and the ribbon is refreshed. A key that fails shows an error
        /// and reopens the dialog. Closing the dialog any other way stores nothing.
        /// </summary>
        public void ShowLicenseDialog()
        {
            var licenseDialog = new LicenseDialog();
            while (licenseDialog.ShowDialog() == DialogResult.OK)
            {
                if (this.CheckLicense(licenseDialog.LicenseString, Globals.ThisAddIn.Application.Version) == LicenseStatus.LicenseOK)
                {
                    CommonTools.StoreKeyInWindowsRegistry("LicenseKey", licenseDialog.LicenseString);
                    MessageBox.Show("License valid, thank you!", "Licensed product", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Globals.ThisAddIn.InitializeVeldato();
                    Globals.ThisAddIn.Application_AddCustomTaskPanes(Globals.ThisAddIn.Application.ActivePresentation);
                    Globals.ThisAddIn.Ribbon.RefreshLocals();
                    Globals.ThisAddIn.Ribbon.Ribbon.Invalidate();
                    return;
                }
                MessageBox.Show("License key not valid.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return;
        }

    }
}

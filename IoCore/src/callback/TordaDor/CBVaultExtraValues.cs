/*
 * Supplies the license for a CBVault component. At runtime it returns a blob built from the
 * license key saved in the context; otherwise it copies the instance's RuntimeLicense into the
 * context.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Net.Sockets;

using VaultInterop;

using callback;
using callback.TordaDor;

namespace callback.TordaDor
{
    internal class CBVaultExtraValues : LicenseProvider
    {

        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            LicenseKeyBlob license = null;
            if (context == null)
                return null;

            if (context.UsageMode == LicenseUsageMode.Runtime)
            {
                string key = null;
                // Any exception from the lookup is swallowed and treated as no saved key.
                try { key = context.GetSavedLicenseKey(type, null); }catch (Exception) { }
                if (key != null)
                {
                    // The key plus a trailing NUL is encoded with the system default encoding, and
                    // the same key is copied to the instance's RuntimeLicense.
                    license = new LicenseKeyBlob(System.Text.Encoding.Default.GetBytes(key + "\0"));
                    ((CBVault)instance).RuntimeLicense = key;
                }

                if (license != null)
                    return license;
            }

            if (license == null)
            {
                string key = null;

                        key = ((CBVault)instance).RuntimeLicense;
                if (key != null)
                {
                    context.SetSavedLicenseKey(type, key);
                }
            }

            return new LicenseKeyBlob(null);
        }

        public CBVaultExtraValues()
        {
        }
    }
}

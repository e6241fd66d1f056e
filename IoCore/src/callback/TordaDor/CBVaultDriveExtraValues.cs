/*
 * Acts as the license provider for CBVaultDrive. In design mode it loads a key saved in the
 * license context, copies that key into the instance's RuntimeLicense, and returns it as a license
 * blob. In every other case it saves the instance's RuntimeLicense into the context and returns a
 * blob built from null.
 */
using System;
using System.ComponentModel;

#region Naming namespace
namespace callback.TordaDor {
#endregion
	internal class CBVaultDriveExtraValues : LicenseProvider {

		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
			VaultInterop.LicenseKeyBlob license = null;

			if (context == null) return null;
	
			if (context.UsageMode == LicenseUsageMode.Designtime) {
				// First check current saved design key.

				string savedKey = null;
				try { 
					// A failed lookup is ignored. savedKey then stays null, and the method falls
					// through to saving the runtime key.
					savedKey = context.GetSavedLicenseKey(type, null); 
				}
				catch (Exception) {}
				

				if (savedKey != null) {
					// The key gets a terminating zero character before it is encoded with the
					// system default encoding.
					license = new VaultInterop.LicenseKeyBlob(System.Text.Encoding.Default.GetBytes(savedKey + "\0"));
		
					((CBVaultDrive)instance).RuntimeLicense = savedKey;

				}

				if (license != null) return license;
			}
				
			if (license == null) {
				string key = null;

				key = ((CBVaultDrive)instance).RuntimeLicense;
				if (key != null) {
					// Save the key for future use in design time
					context.SetSavedLicenseKey(type, key);
				}
			}
		
			// Return invalid license to signal that no valid license found so it should not be stored in resources
			return new VaultInterop.LicenseKeyBlob(null);
		}
	}
}

/*
 * Runs the license check after setting a runtime switch to whether plat equals "nugetcore". Any
 * exception from the check shows an OK/Cancel dialog with a code letter and this machine's node
 * id. Choosing OK opens a web page through the shell, with the platform, code letter, node id and
 * serial number passed as query values.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

#region Naming namespace
namespace callback.TordaDor {
#endregion
	[ ComVisible(false) ]
	[ EditorBrowsable(EditorBrowsableState.Never) ]
	[ Browsable(false) ]
	public class TordaDor {

		public static void CheckLicense(String plat) {
		    int code = 0;
		    string sno = null;

		    try {
                VaultInterop.VaultRuntime._NM = plat.Equals("nugetcore");
		        VaultInterop.VaultRuntime._Pe(0, null, ref code, ref sno, false);
		    } catch (Exception) {
                // The letter is 'A' plus the code the check left behind, so 0 gives 'A' and 2
                // gives 'C'.
                char route = (char)(65 + code);
                if ((VaultInterop.DialogAnswer)VaultInterop.VaultRuntime._RR(String.Format("A valid license must be installed before using this product. Click OK below to visit our site and obtain trial keys. [Code {0}: NodeId: {1}]", route, VaultInterop.MachineIdentity._lG()), "CBFS Vault 2024 .NET Edition", VaultInterop.DialogButtons.OKCancel) == VaultInterop.DialogAnswer.OK) {
                    string url = "http://lic.vendor.example/lic/?prod=" + VaultInterop.VaultRuntime._wh;
                    if (!String.IsNullOrEmpty(plat))
                        url += "&a=" + plat;
                    url += "&code=" + route + "&bld=9258&nodeid=" + VaultInterop.MachineIdentity._lG() + "&sno=" + sno;
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(url) { UseShellExecute = true });
                }
		    }
		}
	}
}

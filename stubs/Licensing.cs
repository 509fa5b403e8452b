// Stand-in for the outside commercial licensing component the program was built with (an RSA licence library; no
// package registry serves it). Only the members the program calls: the licence object TF (MeldaZa.2.cs, I.cs,
// newUserItem, clsAddBoxHelper, fx.cs, ZG.cs, NG.cs, vs.cs), its status QC, the request licenseRequest, the generator's
// licenseValidator with licenseMode and licenseState, and the helpers the library's internals in the tree name (AH, BH,
// XG, WG; PF and SF are in CDE.cs).
// The check stays in force: no licence code or key exists here, nothing is stored (loading finds nothing), and the
// licence service that validation asks always refuses, so nothing passes and the program exits at start.
using System;
using System.Windows.Forms;

namespace A
{
    /// <summary>Status of a licence.</summary>
    internal enum QC
    {
        /// <summary>valid</summary>
        A,
        /// <summary>not valid: nothing validated, or the licence service refused</summary>
        B,
    }

    /// <summary>The panel the licence dialog ZG opens on.</summary>
    internal enum AH
    {
        /// <summary>about</summary>
        A,
        /// <summary>code entry</summary>
        B,
    }

    /// <summary>A licence: where it is stored, its code, its state.</summary>
    internal class TF
    {
        private byte[] usageData;
        private byte[] valuesData;

        /// <summary>where the licence is stored (registry key or file)</summary>
        internal string OG { get; set; }
        /// <summary>how the licence is stored</summary>
        internal PF GG { get; set; }
        /// <summary>the key licence codes are validated with</summary>
        internal string YC { get; set; }
        // further settings the licence dialog copies to a new licence
        internal string DG { get; set; }
        internal string ZH { get; set; }
        internal string NG { get; set; }
        internal string KG { get; set; }

        /// <summary>the licence code</summary>
        internal string WC { get; set; }
        /// <summary>the licence code that validated: none ever does here</summary>
        internal string C { get; private set; }
        internal QC JC { get; private set; } = QC.B;
        /// <summary>the last error</summary>
        internal object GB { get; private set; }
        /// <summary>the user data a licence carries: none here</summary>
        internal string RE { get; private set; }

        // what a valid licence would carry (expiry, limits, usage); none here
        internal DateTime ME { get; } = DateTime.MinValue;
        internal DateTime KE { get; } = DateTime.MinValue;
        internal bool QE { get; }
        internal bool QD { get; }
        internal bool UD { get; }
        internal bool YD { get; }
        internal int ND { get; }
        internal int OD { get; }
        internal int RD { get; }
        internal int SD { get; }
        internal int VD { get; }
        internal int WD { get; }
        /// <summary>whether a design-time key is used</summary>
        internal bool VF { get; }
        /// <summary>whether the clock is checked for tampering</summary>
        internal bool DE { get; }

        /// <summary>Loads the stored licence: nothing is stored here.</summary>
        internal bool OC()
        {
            return false;
        }

        /// <summary>Stores the licence: this stand-in keeps nothing.</summary>
        internal void save()
        {
        }

        /// <summary>
        /// Asks the licence service (request.serviceUrl) to validate the code. The service is not to be had: this stand-in
        /// asks nothing on the network and its answer is always a refusal.
        /// </summary>
        internal bool validate(mainAppWindow.licenseRequest request)
        {
            JC = QC.B;
            return false;
        }

        /// <summary>Checks and sets a new licence code: the licence service refuses every code.</summary>
        internal SF bl(string code, string other)
        {
            JC = QC.B;
            return SF.B;
        }

        /// <summary>Whether the licence is an evaluation ("free") licence: there is no valid licence here.</summary>
        internal bool QG()
        {
            return false;
        }

        /// <summary>Whether the licence is out of force.</summary>
        internal bool RG()
        {
            return JC != QC.A;
        }

        /// <summary>The code the user would send to obtain a licence: none here.</summary>
        internal string XE()
        {
            return string.Empty;
        }

        /// <summary>The design-time licence key: none here.</summary>
        internal string YF()
        {
            return null;
        }

        internal Exception KF(object error)
        {
            return error as Exception;
        }

        /// <summary>Takes the data of a code whose signature verified: no signature verifies here (see XG.I).</summary>
        internal void WF(byte[] data)
        {
        }

        // the trial usage record (fx.cs TrialUsage) and the persistent values (fx.cs PersistentValues), kept in memory
        internal byte[] UC()
        {
            return usageData;
        }

        internal void VC(byte[] data)
        {
            usageData = data;
        }

        internal byte[] SC()
        {
            return valuesData;
        }

        internal void TC(byte[] data)
        {
            valuesData = data;
        }

        /// <summary>Releases the licence.</summary>
        internal void CC()
        {
            usageData = null;
            valuesData = null;
        }
    }

    /// <summary>The RSA operations the library's LicenseCrypto (NG.cs) uses.</summary>
    internal static class XG
    {
        /// <summary>
        /// Recovers the hash a signature was made over with the public key. No licence key pair exists for this stand-in:
        /// the result is empty, so no signature verifies.
        /// </summary>
        internal static byte[] I(byte[] signature, byte[] key)
        {
            return new byte[0];
        }

        /// <summary>Signs a hash with the private key: no private key exists for this stand-in.</summary>
        internal static byte[] H(byte[] hash, byte[] key)
        {
            throw new NotSupportedException("No licence signing key exists.");
        }
    }

    /// <summary>A key blob, as LicenseCrypto.ConvertKey (NG.cs) reads and returns it.</summary>
    internal class WG
    {
        private byte[] data;

        internal static WG O(byte[] data)
        {
            WG key = new WG();
            key.data = (byte[])data.Clone();
            return key;
        }

        internal byte[] Q()
        {
            return (byte[])data.Clone();
        }
    }

    /// <summary>A captioned bar the licence dialog ZG shows for each limit of a licence.</summary>
    internal class BH : Panel
    {
        internal BH(string caption, int value, int max)
        {
            ProgressBar bar = new ProgressBar();
            bar.Maximum = max;
            bar.Value = Math.Min(value, max);
            bar.Dock = DockStyle.Top;
            Label label = new Label();
            label.Text = caption;
            label.Dock = DockStyle.Top;
            Controls.Add(bar);
            Controls.Add(label);
            Height = label.Height + bar.Height;
        }
    }
}

namespace mainAppWindow
{
    /// <summary>A request to the licence service to validate a licence.</summary>
    internal class licenseRequest
    {
        internal licenseRequest(A.TF license)
        {
            this.license = license;
        }

        internal A.TF license { get; }
        internal string productId { get; set; }
        internal string serviceUrl { get; set; }
    }

    internal enum licenseMode
    {
        Standard,
    }

    internal enum licenseState
    {
        /// <summary>not validated</summary>
        None,
        /// <summary>the licence service refused</summary>
        Refused,
    }

    /// <summary>The licence check the site generator makes: it always finds no licence, so the output carries the marks.</summary>
    internal class licenseValidator
    {
        internal string productKey { get; set; }
        internal licenseMode mode { get; set; }
        internal licenseState state { get; private set; } = licenseState.None;
        /// <summary>the hash a stored licence would carry: none is stored</summary>
        internal string expectedHash { get; private set; }

        /// <summary>Asks the licence service, which refuses (see A.TF.validate).</summary>
        internal void validate()
        {
            state = licenseState.Refused;
        }

        internal bool isValid()
        {
            return false;
        }

        /// <summary>MD5 of the product key, in hex.</summary>
        internal string computeHash()
        {
            return A.LicenseUtilities.ToHexString(A.LicenseCrypto.ComputeHash(productKey, 32771u));
        }

        /// <summary>Ends the check.</summary>
        internal void close()
        {
        }
    }
}

// Stand-in for the licence server's client: no licence server can be reached from here, so it
// knows no activation and refuses every one. It makes no key and passes no check.
using Newtonsoft.Json;
using ZalneTec.LicenseManagement;

namespace WelvoNor
{
    public class LicenseManager
    {
        /// <summary>
        /// No code is ever activated here.
        /// </summary>
        public LicenseStatus GetLicenseStatus()
        {
            return new LicenseStatus();
        }

        /// <summary>
        /// Always refused: the server does not recognize the code.
        /// </summary>
        public ActivationResultCode Activate(string regCode)
        {
            return ActivationResultCode.BadActCode;
        }

        public ActivationResultCode Deactivate(string regCode)
        {
            return ActivationResultCode.NothingDone;
        }
    }

    public class LicenseStatus
    {
        /// <summary>
        /// The activated registration code; null when none is.
        /// </summary>
        public RegCodeInfo RegCodeInfo { get; set; }

        public string GetJson()
        {
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }
    }

    public class RegCodeInfo
    {
        public string RegCode { get; set; }
        public bool IsValid { get; set; }
        public bool IsActivated { get; set; }
    }
}

/*
 * Extends WDResult with optional payloads that an API call can return, such as certificate,
 * bucket, site, license, host-key and cache details, plus a mount flag. The error fields can be
 * filled from several sources before GetJson serializes the whole object as indented JSON.
 */
using Newtonsoft.Json;
using ZalneTec.ErrorHandling;
using WelvoNor.CacheSystem;
using WelvoNor.Connectors;
using static WelvoNor.Connectors.ConnectorOneDrive;

namespace WelvoNor
{
    public class WDAPIResult : WDResult
    {
        [JsonProperty]
        public CertificateInfo ServerCertificate { get; set; }

        [JsonProperty]
        public BucketListResponse BucketList { get; set; }

        [JsonProperty]
        public SiteListResponse SiteList { get; set; }

        [JsonProperty]
        public LicenseStatus LicenseStatus { get; set; }

        [JsonProperty]
        public HostKeyInfo ServerHostKeyInfo { get; set; }

        [JsonProperty]
        public CacheInfo CacheInfo { get; set; }

        [JsonProperty]
        public bool MountComplete { get; set; } = false;

        public WDAPIResult(GarratroErrorInfo errInfo)
        {
            // The source's ErrorStr fills both ErrorStr and Error.
            ErrorCode = errInfo.ErrorCode;
            ErrorStr = errInfo.ErrorStr;
            Error = errInfo.ErrorStr;
            SubErrorCode = errInfo.SubErrorCode;
            SubErrorStr = errInfo.SubErrorStr;
        }
        public WDAPIResult(WDErrorCode errorCode)
        {
            SetLastError((int)errorCode);
        }

        public WDAPIResult()
        {

        }

        public static WDAPIResult Ok()
        {
            return new WDAPIResult( WDErrorCode.Success);
        }

        /// <summary>
        /// Both SetError overloads return this, so a call can be chained or returned directly.
        /// </summary>
        public WDAPIResult SetError(WDErrorCode errorCode, string errorMessage)
        {
            ErrorCode = (int)errorCode;
            Error = errorMessage;
            return this;
        }

        /// <summary>
        /// Copies Error, both codes, Details and DebugInfo from another result; ErrorStr is left as
        /// it was.
        /// </summary>
        public WDAPIResult SetError(WDResult result)
        {
            Error = result.Error;
            ErrorCode = result.ErrorCode;
            SubErrorCode = result.SubErrorCode;
            SubErrorStr = result.SubErrorStr;
            Details = result.Details;
            DebugInfo = result.DebugInfo;
            return this;
        }

        public string GetJson()
        {
            // Uses Newtonsoft.Json with default settings, under which payload properties left
            // unset are written as null.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }
    }
}

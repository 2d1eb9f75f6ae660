using System;
using Newtonsoft.Json;

namespace ZalneTec.ErrorHandling
{
    /// <summary>
    /// Error details that results and connectors carry and that can be thrown; 0 means no error.
    /// Only the error fields go into JSON.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class GarratroErrorInfo : Exception
    {
        [JsonProperty] public int ErrorCode { get; set; }
        [JsonProperty] public string ErrorStr { get; set; }
        [JsonProperty] public uint SubErrorCode { get; set; }
        [JsonProperty] public string SubErrorStr { get; set; }

        public GarratroErrorInfo() { }

        public GarratroErrorInfo(Exception e) : base(e?.Message, e)
        {
            ErrorCode = e?.HResult ?? 0;
            ErrorStr = e?.Message;
        }

        public void SetLastError(int errorCode)
        {
            ErrorCode = errorCode;
        }
    }
}

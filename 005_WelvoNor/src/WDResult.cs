/*
 * Result object holding an integer error code plus message, details and debug text, serialized
 * with Newtonsoft.Json. Both constructors are protected, so callers build instances through Ok and
 * Fail or through subclasses. Success is judged only by ErrorCode being zero.
 */
using ZalneTec.ErrorHandling;
using Newtonsoft.Json;

namespace WelvoNor
{
    public class WDResult : GarratroErrorInfo
    {
        [JsonProperty]
        public string Error { get; set; }

        [JsonProperty]
        public string Details {get;set;}

		[JsonProperty]
		public string DebugInfo { get; set; }

		/// <summary>
		/// These derived flags are excluded from JSON because they are computed from ErrorCode.
		/// </summary>
		[JsonIgnoreAttribute] public bool Success => ErrorCode == 0;
		[JsonIgnoreAttribute] public bool Failure => !Success;
		[JsonIgnoreAttribute] public bool IsSuccess => Success;
		
		protected WDResult(WDErrorCode errorCode, string error)
        {
            ErrorCode = (int)errorCode;
            Error = error;
        }

        /// <summary>
        /// Leaves Error null while marking the result successful.
        /// </summary>
        protected WDResult()
        {
            ErrorCode = 0;
        }

        public static WDResult Ok()
        {
            return new WDResult(WDErrorCode.Success, "Success");
        }

        public static WDResult Fail(WDErrorCode errorCode, string errorMessage)
        {
            return new WDResult(errorCode, errorMessage);
        }

        public string GetResultString()
        {
            if(Success)
                return "Success";
            
            // For example, ErrorCode 5 with Error "Timeout" gives "Error Code: 5 - Timeout".
            return string.Format("Error Code: {0} - {1}", ErrorCode, Error);
        }
    }
}

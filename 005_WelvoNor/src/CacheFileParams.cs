/*
 * Holds the validation and expiry settings for one kind of cached item, saved with Json.NET. It
 * turns each stored amount-and-unit pair into seconds for callers. Computed members are marked
 * JsonIgnore, so only the raw values are written out.
 */
using Newtonsoft.Json;

namespace WelvoNor
{
    public class CacheFileParams
    {
        public bool Enable { get; set; } = true;
        public bool FlushOnConnect { get; set; }
        /// <summary>
        /// This is a public field, not a property, but Json.NET still serializes public fields by
        /// default.
        /// </summary>
        public bool EnableMaxFileCount = true;
        public int MaxFileCount { get; set; } = 4096;
        public ValidationMode ValidateMode { get; set; } = ValidationMode.Compare;
        /// <summary>
        /// True for the Expiration and Compare modes; any other ValidationMode value counts as no
        /// validation.
        /// </summary>
        [JsonIgnore]
        public bool AnyValidationEnabled { get => ValidateMode == ValidationMode.Expiration || ValidateMode == ValidationMode.Compare; }

        public int ExpireTime { get; set; } = 2;
        public ExpireTimeUnits ExpireTimeUnit { get; set; } = ExpireTimeUnits.expireMinutes;
        /// <summary>
        /// ExpireTime scaled by its unit: the defaults of 2 and expireMinutes yield 120. Any unit
        /// other than hours or minutes is taken as already in seconds.
        /// </summary>
        [JsonIgnore]
        public int ExpireTimeInSeconds { 
            get {
                if (ExpireTimeUnit == ExpireTimeUnits.expireHours)
                    return ExpireTime * 3600;
                else if (ExpireTimeUnit == ExpireTimeUnits.expireMinutes)
                    return ExpireTime * 60;
                else
                    return ExpireTime;
            } 
        }

        /// <summary>
        /// Despite its name, this is an amount in ValidateThrottleIntervalUnit, which may be
        /// minutes.
        /// </summary>
        public int ValidateThrottleIntervalSeconds { get; set; } = 15;
        public ExpireTimeUnits ValidateThrottleIntervalUnit { get; set; } = ExpireTimeUnits.expireSeconds;
        /// <summary>
        /// Only minutes are scaled: 15 with expireSeconds stays 15, and 15 with expireMinutes gives
        /// 900. An hours unit is returned unscaled.
        /// </summary>
        [JsonIgnore]
        public int ValidateIntervalInSeconds { 
            get {
                if (ValidateThrottleIntervalUnit == ExpireTimeUnits.expireMinutes)
                    return ValidateThrottleIntervalSeconds * 60;
                else
                    return ValidateThrottleIntervalSeconds;
            } 
        }
        public bool UpdateStaleFilesInBackground { get; set; } = true;

        public CacheFileParams()
        {

        }

        /// <summary>
        /// This label follows ValidateIntervalInSeconds: any unit other than minutes reads as
        /// seconds.
        /// </summary>
        public string GetValidateTimeUnit()
        {
            if (ValidateThrottleIntervalUnit == ExpireTimeUnits.expireMinutes)
                return "Minutes";
            else
                return "Seconds";
        }

        public string GetExpireTimeUnit()
        {
            if (ExpireTimeUnit == ExpireTimeUnits.expireHours)
                return "Hours";
            else if (ExpireTimeUnit == ExpireTimeUnits.expireMinutes)
                return "Minutes";
            else
                return "Seconds";
        }
    }
}

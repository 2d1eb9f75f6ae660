using System;
using System.IO;
using Newtonsoft.Json;

namespace WelvoNor
{
    public static partial class Utility
    {
        public static string GetSiteParamsFolder() { return Path.Combine(GetAppDataFolder(), Constants.SiteFolderName); }

        /// <summary>
        /// A site's profile file: Sites\&lt;siteName&gt;.json under the app-data folder.
        /// </summary>
        public static string GetSiteParamsFileSpec(string siteName) { return Path.Combine(GetSiteParamsFolder(), siteName + ".json"); }

        static JsonSerializerSettings ProfileSettings()
        {
            return new JsonSerializerSettings { ContractResolver = new EncryptedStringPropertyResolver(), Formatting = Formatting.Indented };
        }

        /// <summary>
        /// Loads a site profile and validates its settings; null when it is missing or unreadable.
        /// </summary>
        public static SiteParams LoadSiteParams(string fileSpec)
        {
            try
            {
                if (!File.Exists(fileSpec)) return null;
                var site = JsonConvert.DeserializeObject<SiteParams>(File.ReadAllText(fileSpec), ProfileSettings());
                if (site == null) return null;
                site.FileSpec = fileSpec;
                site.ValidateSettings();
                return site;
            }
            catch (Exception) { return null; }
        }

        /// <summary>
        /// Writes a site profile; [JsonEncrypt] values are written encrypted ("v1:...").
        /// </summary>
        public static bool SaveSiteParams(SiteParams site, string fileSpec)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(fileSpec));
                File.WriteAllText(fileSpec, JsonConvert.SerializeObject(site, ProfileSettings()));
                return true;
            }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// The user's settings from UserParams.json in the app-data folder, or the defaults.
        /// </summary>
        public static UserParams LoadUserParams()
        {
            try
            {
                string fileSpec = Path.Combine(GetAppDataFolder(), Constants.UserParamsFileName);
                if (File.Exists(fileSpec))
                    return JsonConvert.DeserializeObject<UserParams>(File.ReadAllText(fileSpec), ProfileSettings()) ?? new UserParams();
            }
            catch (Exception) { }
            return new UserParams();
        }
    }
}

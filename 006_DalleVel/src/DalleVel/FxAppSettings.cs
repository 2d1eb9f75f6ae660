using Microsoft.Extensions.Configuration;
using ZalneTec.ErrorHandling;
using ZalneTec.Products;
using System;
using System.IO;

namespace DalleVel
{
    /// <summary>
    /// appsettings.json configuration class for Server and Cwd applications.
    /// This class reads the appsettings.json configuration created by the product installation
    /// and (potentially) updated by the user through the product UX (options dialog).
    /// </summary>
    public class FxAppSettings : GarratroErrorHandler
    {
        /// <summary>
        /// Static, so the first instance's folder decides which files every later instance reads.
        /// </summary>
        static IConfigurationRoot iConfigRoot = null;

        /// <summary>
        /// This is the AppFolder. This routine should be passed
        /// the executing assemly directory on construction to
        /// accuratly locate the appsettings.json file.
        /// </summary>
        static string _appFolder = "";

        static public string AppFolder
        {
            get { return _appFolder; }
        }

        /// <summary>
        /// This returns the path to the user editable appSettings.oem.json file.
        /// This always returns the common folder (server folder) and not the local
        /// user folder.
        /// </summary>
        static public string ConfigFilesLocation
        {
            get
            {
                // A new instance reuses the cached static configuration, so the folder passed here
                // does not matter.
                var data = new FxAppSettings();  // don't need appFolder, since we are just calling .Config
                // The indexer returns null for a missing key, which triggers the fallback name.
                string companyName = data.Config["CompanyInfo:CompanyNameShort"] ?? "Example Software Company";
                string programName = "GarratroServer";

                if (data.IsWebDrive == true)
                {
                    programName = data.Config["ProductInfo:ProductNameShort"] ?? "WebDrive";
                }

                // Example: CommonApplicationData\<company>\GarratroServer, or the product short
                // name for WebDrive.
                return System.IO.Path.Combine(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), companyName), programName);
            }
        }

        /// <summary>
        /// Constructor - sets up the IConfigurationSection for product and version info.
        /// IConfigurationSection is a wrapper of JsonConfigurationProvider which
        /// is an IConfigurationProvider.
        /// </summary>
        /// <param name="appFolder">The is the AppFolder. This routine should be passed
        ///     the executing assemly directory on construction to
        ///     accuratly locate the appsettings.json file.</param>
        /// <see cref="ZalneTec.ErrorHandling.GarratroLogger"/>
        public FxAppSettings(string appFolder = "", GarratroLogger logger = null) : base(logger)
        {
            try 
            { 
                if (!String.IsNullOrEmpty(appFolder))
                {
                    // An empty argument keeps the folder from earlier instances rather than
                    // clearing it.
                    _appFolder = appFolder;
                }
                // Forces the files to load now, so a missing appSettings.json throws here and not
                // at first use.
                var config = Config;
            }
            catch(Exception e)
            {
                throw LogMsgTrap(e);
            }
        }

        /// <summary>
        /// This is an IConfigurationRoot instance, which is an IConfiguration instance
        /// which which is a root of the configuration hierarchy for this configuration 
        /// instance. It provides several methods to query and access the configuration
        /// sub-sections and the whole configuration overall. 
        /// 
        /// The appsetting.json configuration has 2 important sections when editing (e.g., if using
        /// a json file editor): CompanyInfo and ProductInfo sections.
        /// </summary>
        /// <see cref="IConfigurationRoot"/>
        public IConfigurationRoot Config {
            get {
                if (iConfigRoot == null)
                {
                    // With no folder given, the working directory is used, which may differ from
                    // the executable's folder.
                    if (String.IsNullOrEmpty(_appFolder))
                    {
                        _appFolder = Directory.GetCurrentDirectory();
                    }

                    // Build a config object, using JSON providers.
                    iConfigRoot = new ConfigurationBuilder()
                        .SetBasePath(_appFolder)
                        .AddJsonFile("appSettings.json", optional: false, reloadOnChange: true)
                            .AddJsonFile("appSettings.oem.json", optional: true, reloadOnChange: true)
                        .Build();
                }
                return iConfigRoot;
            }
        }

        static GarratroProductInfo _garratroProductInfo = null;
        /// <summary>
        /// This provides the ProductInfo section as a POCO.
        /// </summary>
        /// <see cref="GarratroProductInfo"/>
        public GarratroProductInfo ProductInfo
        {
            get 
            {
                // Cached statically and built only once; reloads of the JSON files do not refresh
                // it.
                if (_garratroProductInfo == null)
                {
                    _garratroProductInfo = new GarratroProductInfo();
                    var section = Config.GetSection("ProductInfo");
                    // A missing section gets the defaults.
                    if (section.Exists())
                    {
                        _garratroProductInfo.Poco = section.Get<GarratroProductInfoPoco>();
                    }
                    else
                    {
                        _garratroProductInfo.Poco.Defaults();
                    }
                }

                return _garratroProductInfo;
            }
        }
        public bool IsCornerstone
        {
            get {
                if(ProductInfo.Poco.ProductId == 2)
                {
                    return true;
                }
                return false;
            }
        }
        public Boolean IsTitan
        {
            get
            {
                if (ProductInfo.Poco.ProductId == 6)
                {
                    return true;
                }
                return false;
            }
        }
        public Boolean IsDMZEdge
        {
            get
            {
                if (ProductInfo.Poco.ProductId == 3)
                {
                    return true;
                }
                return false;
            }
        }
        public Boolean IsGroupDrive
        {
            get
            {
                if (ProductInfo.Poco.ProductId == 7)
                {
                    return true;
                }
                return false;
            }
        }

        public Boolean IsWebDrive
        {
            get
            {
                if (ProductInfo.Poco.ProductId == 5)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Every product id not listed here, including 5 and unknown ids, counts as a client.
        /// </summary>
        public Boolean IsServer
        {
            get
            {
                return IsCornerstone || IsTitan || IsGroupDrive || IsDMZEdge;
            }
        }
        public Boolean IsClient
        {
            get
            {
                return !IsServer;
            }
        }

        // String "fix-ups" - allows getOption to return what the user sees in UX corrected with the 
        //                    appropriate per-product strings for OEM/sub-brand

        /// <summary>
        /// Receives a string value, doing OEM string substitutions as needed. 
        /// Different OEMs will have different string values based on their own unique product naming.
        /// String "fix-ups" - allows getOption to return what the user sees in UX corrected with the 
        ///     appropriate per-product strings for OEM / sub-brand.
        /// </summary>
        /// <param name="str">Inbound string that may contain %OEM...% substitution parameters</param>
        /// <returns>string with substitutuions</returns>
        public string OEM_Fixup(string str)
        {
            // Only %OEMPRODUCTDISPLAYNAME% is replaced; other %OEM...% tokens pass through
            // unchanged. A null str throws.
            if (str.IndexOf("%OEM") >= 0)
            {
                str = str.Replace("%OEMPRODUCTDISPLAYNAME%", ProductInfo.Poco.ProductDisplayName);
            }
            return str;
        }
    }
}

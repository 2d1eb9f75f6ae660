using System.Collections.Generic;

namespace WelvoNor.Connectors
{
    /// <summary>
    /// The SharePoint site types of the OneDrive connector, which site profiles and API results
    /// use without the connector's library.
    /// </summary>
    public partial class ConnectorOneDrive
    {
        public class SiteListResponse
        {
            public List<SubSiteInfo> Sites { get; set; }

            public SiteListResponse()
            {
            }
        }

        public class SubSiteInfo
        {
            public string SiteName { get; set; }
            public string Id { get; set; }

            public SubSiteInfo()
            {
            }
        }
    }
}

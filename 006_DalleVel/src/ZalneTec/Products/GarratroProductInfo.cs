/*
 * Holds the product identity settings. GarratroProductInfo creates its Poco when it is
 * constructed, and Defaults resets the three fields.
 */
namespace ZalneTec.Products
{
    /// <summary>
    /// The ProductInfo section of appSettings.json.
    /// </summary>
    public class GarratroProductInfo
    {
        public GarratroProductInfoPoco Poco { get; set; } = new GarratroProductInfoPoco();
    }

    public class GarratroProductInfoPoco
    {
        public int ProductId { get; set; }
        public string ProductNameShort { get; set; }
        public string ProductDisplayName { get; set; }

        public void Defaults()
        {
            ProductId = 5;
            ProductNameShort = string.Empty;
            ProductDisplayName = string.Empty;
        }
    }
}

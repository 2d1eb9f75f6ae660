/*
 * Holds a storage bucket's name and region as plain settable properties.
 */
namespace WelvoNor.Connectors
{
    public class BucketInfo
    {
        public string Name { get; set; }
        public string Region { get; set; }
        public BucketInfo() { }
    }
}

/*
 * Plain settable container for a file URL, extra information text and an integer Expiraion.
 */
namespace WebDrive.API
{   
    public class MetaInfo
    {
        public string FileUrl { get; set; }
        public string ExtraInfo { get; set; }
        public int Expiraion { get; set; }
        public MetaInfo()
        {
        }
    }
}

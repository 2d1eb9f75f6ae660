/*
 * Holds a file's URL and MIME type as two strings, with a copy method.
 */
namespace WelvoNor
{
    public class FileMetadata
    {
        public string FileUrl { get; set; }
        public string MimeType { get; set; }

        public FileMetadata Clone()
        {
            // Shallow copy; both properties are immutable strings, so setting them on the copy
            // leaves the original unchanged.
            return (FileMetadata)MemberwiseClone();
        }
    }
}

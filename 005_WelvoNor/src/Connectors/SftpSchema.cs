/*
 * SFTP attribute bit masks from the SSH File Transfer Protocol. The first four constants mark
 * which optional fields an attribute block carries. The FLAGS_ constants are bits of the separate
 * attribute-bits field, which describes properties such as read-only or hidden.
 */
namespace WelvoNor.Connectors
{
    public static class SftpSchema
    {
        public const int    SSH_FILEXFER_ATTR_CREATETIME = 0x00000010;
        public const int    SSH_FILEXFER_ATTR_MODIFYTIME = 0x00000020;
        public const int    SSH_FILEXFER_ATTR_ACCESSTIME = 0x00000008;
        public const int    SSH_FILEXFER_ATTR_SIZE = 0x00000001;

        /// <summary>
        /// These values overlap the group above, with 0x01 meaning both SIZE and FLAGS_READONLY, so
        /// each group has to be tested against its own field.
        /// </summary>
        public const int    SSH_FILEXFER_ATTR_FLAGS_READONLY = 0x00000001;
        public const int    SSH_FILEXFER_ATTR_FLAGS_SYSTEM = 0x00000002;
        public const int    SSH_FILEXFER_ATTR_FLAGS_HIDDEN = 0x00000004;
        public const int    SSH_FILEXFER_ATTR_FLAGS_CASE_INSENSITIVE = 0x00000008;
        public const int    SSH_FILEXFER_ATTR_FLAGS_ARCHIVE = 0x00000010;
        public const int    SSH_FILEXFER_ATTR_FLAGS_ENCRYPTED = 0x00000020;
        public const int    SSH_FILEXFER_ATTR_FLAGS_COMPRESSED = 0x00000040;
        public const int    SSH_FILEXFER_ATTR_FLAGS_SPARSE = 0x00000080;
        public const int    SSH_FILEXFER_ATTR_FLAGS_APPEND_ONLY = 0x00000100;
        public const int    SSH_FILEXFER_ATTR_FLAGS_IMMUTABLE = 0x00000200;
        public const int    SSH_FILEXFER_ATTR_FLAGS_SYNC = 0x00000400;
        public const int    SSH_FILEXFER_ATTR_FLAGS_TRANSLATION_ERR = 0x00000800;
    }
}

using System;

namespace WelvoNor
{
    /// <summary>
    /// A file checked out (locked) on the server and when; kept until it is checked in.
    /// </summary>
    public class CheckInEventArgs
    {
        public string FileSpec { get; set; }
        public string ServerFileId { get; set; }
        public string LockToken { get; set; }
        public DateTime TimeOfCheckIn { get; set; }
        public int CheckInAttempts { get; set; }

        public CheckInEventArgs Clone()
        {
            return (CheckInEventArgs)MemberwiseClone();
        }
    }
}

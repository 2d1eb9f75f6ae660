namespace nsoftware.ZenleRix {
/// <summary>
///    An event fired for every resource that is returned from a resource listing command.
/// </summary>
/// <remarks>
///    These events are fired for each resource returned as a result of a listing command.
/// </remarks>
public class HadoopdfsResourceListEventArgs : System.EventArgs {
    /// <summary>
    /// Charset is set internally and is not read by any member shown in this class.
    /// </summary>
    internal string Charset;

    /// <summary>
    ///   The name of the resource returned.
    /// </summary>
    internal string _Name;
    public string Name { get { return _Name; } }

    /// <summary>
    ///   The path of the resource returned.
    /// </summary>
    internal string _Path;
    public string Path { get { return _Path; } }

    /// <summary>
    ///   The type of the resource returned.
    /// </summary>
    /// <remarks>
    ///   The possible values are as follows:
    ///   
    ///   <ul>
    ///     <li>0 (drtUnknown, default)</li>
    ///     <li>1 (drtFolder)</li>
    ///     <li>2 (drtFile)</li>
    ///   </ul>
    /// </remarks>
    internal int _ResourceType;
    /// <summary>
    /// 0 means unknown, so a handler should not assume that anything which is not a folder is a
    /// file.
    /// </summary>
    public int ResourceType { get { return _ResourceType; } }

    /// <summary>
    ///   The modified date of the resource returned.
    /// </summary>
    /// <remarks>
    ///   This is an epoch time, measured in milliseconds since midnight on January 1st, 1970.
    /// </remarks>
    internal long _ModifiedTime;
    /// <summary>
    /// Milliseconds since the Unix epoch, so a value of 86400000 means one day after midnight on
    /// January 1st, 1970.
    /// </summary>
    public long ModifiedTime { get { return _ModifiedTime; } }

    /// <summary>
    ///   The access date of the resource returned.
    /// </summary>
    /// <remarks>
    ///   This is an epoch time, measured in milliseconds since midnight on January 1st, 1970.
    /// </remarks>
    internal long _AccessTime;
    /// <summary>
    /// Same unit as ModifiedTime: milliseconds since the Unix epoch.
    /// </summary>
    public long AccessTime { get { return _AccessTime; } }

    /// <summary>
    ///   The content length of the resource returned.
    /// </summary>
    internal long _Size;
    public long Size { get { return _Size; } }

    /// <summary>
    ///   The file system permissions of the resource returned.
    /// </summary>
    /// <remarks>
    ///   The value will be a numeric string containing 3-4 numbers (for example, "777" or "1777").
    ///   
    ///   Permissions are derived from the POSIX standard permissions using octal digits.
    ///   Valid digits range from 0 (no permissions) to 7 (all permissions). The
    ///   first number sets the permissions of the file's owner, the second the
    ///   group that owns the file, and the third client programs that are neither the
    ///   owner nor the group as set by the file. The fourth, optional, digit indicates
    ///   special flags. 0 or omitted (no special permissions), 1 for "sticky" (deleted
    ///   files cannot be restored), or a combination of 2 (set group ID) and 4 (set
    ///   UID). Other implementations using this permissions value will know how to apply
    ///   the flags.
    /// </remarks>
    internal string _Permission;
    /// <summary>
    /// A string rather than a number, so a leading special-flag digit such as in "1777" is kept and
    /// octal digits are not read as decimal.
    /// </summary>
    public string Permission { get { return _Permission; } }

    /// <summary>
    ///   The owner of the resource returned.
    /// </summary>
    internal string _Owner;
    public string Owner { get { return _Owner; } }

    /// <summary>
    ///   The group owner of the resource returned.
    /// </summary>
    internal string _Group;
    public string Group { get { return _Group; } }

    /// <summary>
    ///   The block replication factor of the resource returned.
    /// </summary>
    internal int _Replication;
    /// <summary>
    /// The replication factor is reported as given by the listing and is read-only to handlers.
    /// </summary>
    public int Replication { get { return _Replication; } }

    public HadoopdfsResourceListEventArgs() {
    }
}
}

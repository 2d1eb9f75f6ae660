/*
 * Java File-style wrapper over one path. Paths longer than 247 characters use iph200e; other paths
 * use FileInfo, and each method checks longPathInfo first. If the path is empty or fails to build,
 * both infos stay null and j() throws the stored FileNotFoundException. Times pass between ticks
 * and caller values through iph200c.b and iph200c.a. Many operations report failure as false, 0 or
 * null instead of throwing.
 */
namespace nsoftware.core.j2cs {
  using System;
  using System.IO;
internal class iph200d 
{
  private FileNotFoundException notFoundError=null;
  private FileInfo fileInfo=null;
  private iph200e longPathInfo=null;
  private String path;
  /// <summary>
  /// A 247-character path still uses FileInfo, while a 248-character one uses iph200e.
  /// </summary>
  internal iph200d(String pathName) {
    this.path=pathName;
    if (pathName.Equals("")) {
      this.fileInfo=null;
      this.notFoundError=new FileNotFoundException("File path is empty.");
      return;
    }
    try {
      if (pathName.Length > 247) {
        this.longPathInfo=new iph200e(pathName);
      }
      else {
        this.fileInfo=new FileInfo(pathName);
      }
    }
    catch (Exception se) {
      this.fileInfo=null;
      this.notFoundError=new FileNotFoundException("File " + pathName + " not found. Error: " + se.Message);
    }
  }
  internal iph200d(String parent,String child) : this(iph200d.CombinePath(parent,child)) {
  }
  /// <summary>
  /// Two empty parts give "", which sends the constructor down its empty-path branch.
  /// </summary>
  private static String CombinePath(String parent,String child) {
    if (parent.Equals("") && child.Equals("")) {
      return "";
    }
    return Path.Combine(parent,child);
  }
  internal String c() {
    if (this.fileInfo!=null) return this.fileInfo.Name;
    if (this.longPathInfo!=null) return this.longPathInfo.Name;
    return "";
  }
  /// <summary>
  /// FileInfo.Exists is false for directories, so m() is also checked.
  /// </summary>
  internal bool d() {
    if (this.fileInfo!=null) return (this.fileInfo.Exists || this.m());
    return (this.longPathInfo!=null && this.longPathInfo.Exists);
  }
  internal bool e() {
    try {
      if (this.longPathInfo!=null) {
        this.longPathInfo.Delete();
        return true;
      }
      if (this.m()) {
        Directory.Delete(this.fileInfo.FullName);
      }
      else {
        this.fileInfo.Delete();
      }
      return true;
    }
    catch (Exception) {
      return false;
    }
  }
  /// <summary>
  /// A missing file or any other error yields 0 rather than an exception.
  /// </summary>
  internal long f() {
    try {
      if (this.longPathInfo!=null) return this.longPathInfo.a();
      return this.fileInfo.Length;
    }
    catch (Exception) {
      return 0;
    }
  }
  /// <summary>
  /// These getters catch nothing, unlike the setters below.
  /// </summary>
  internal long g() {
    if (this.longPathInfo!=null) return iph200c.b(this.longPathInfo.c().Ticks);
    return iph200c.b(this.fileInfo.LastWriteTime.Ticks);
  }
  internal long h() {
    if (this.longPathInfo!=null) return iph200c.b(this.longPathInfo.d().Ticks);
    return iph200c.b(this.fileInfo.LastAccessTime.Ticks);
  }
  internal long i() {
    if (this.longPathInfo!=null) return iph200c.b(this.longPathInfo.e().Ticks);
    return iph200c.b(this.fileInfo.CreationTime.Ticks);
  }
  /// <summary>
  /// Directories are set through a DirectoryInfo on the same full path; only IOException becomes
  /// false, and other errors propagate.
  /// </summary>
  internal bool a(long l) {
    try {
      if (this.longPathInfo!=null) {
        this.longPathInfo.a(new DateTime(iph200c.a(l)));
        return true;
      }
      if (this.m()) {
        new DirectoryInfo(this.fileInfo.FullName).LastWriteTime=new DateTime(iph200c.a(l));
      }
      else {
        this.fileInfo.LastWriteTime=new DateTime(iph200c.a(l));
      }
      return true;
    }
    catch (IOException) {
      return false;
    }
  }
  internal bool b(long l) {
    try {
      if (this.longPathInfo!=null) {
        this.longPathInfo.b(new DateTime(iph200c.a(l)));
        return true;
      }
      if (this.m()) {
        new DirectoryInfo(this.fileInfo.FullName).LastAccessTime=new DateTime(iph200c.a(l));
      }
      else {
        this.fileInfo.LastAccessTime=new DateTime(iph200c.a(l));
      }
      return true;
    }
    catch (IOException) {
      return false;
    }
  }
  internal bool c(long l) {
    try {
      if (this.longPathInfo!=null) {
        this.longPathInfo.c(new DateTime(iph200c.a(l)));
        return true;
      }
      if (this.m()) {
        new DirectoryInfo(this.fileInfo.FullName).CreationTime=new DateTime(iph200c.a(l));
      }
      else {
        this.fileInfo.CreationTime=new DateTime(iph200c.a(l));
      }
      return true;
    }
    catch (IOException) {
      return false;
    }
  }
  public static String b() {
    return Path.DirectorySeparatorChar.ToString();
  }
  internal bool a(iph200d dest) {
    try {
      if (this.longPathInfo!=null) return this.longPathInfo.b(dest.j());
      if (this.m()) {
        new DirectoryInfo(this.fileInfo.FullName).MoveTo(dest.j());
      }
      else {
        this.fileInfo.MoveTo(dest.j());
      }
    }
    catch (Exception) {
      return false;
    }
    return true;
  }
  /// <summary>
  /// Throws the error stored by the constructor when neither info was built.
  /// </summary>
  internal String j() {
    if (this.longPathInfo!=null) return this.longPathInfo.FullName;
    else if (this.fileInfo!=null) return this.fileInfo.FullName;
    else throw this.notFoundError;
  }
  internal iph200d k() {
    return new iph200d(j());
  }
  /// <summary>
  /// Long paths and failed paths return the raw string given to the constructor.
  /// </summary>
  internal String l() {
    if (this.fileInfo!=null) return this.fileInfo.FullName;
    return this.path;
  }
  internal bool m() {
    if (this.longPathInfo!=null) return this.longPathInfo.f();
    return (this.fileInfo!=null) && Directory.Exists(this.fileInfo.FullName);
  }
  internal bool n() {
    if (this.longPathInfo!=null) return this.longPathInfo.g();
    return this.fileInfo!=null && (
        this.fileInfo.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden;
  }
  /// <summary>
  /// Returns true (writable) when no FileInfo exists.
  /// </summary>
  internal bool o() {
    if (this.longPathInfo!=null) return !this.longPathInfo.h();
    return (this.fileInfo==null) || (
        this.fileInfo.Attributes & FileAttributes.ReadOnly) == 0;
  }
  internal bool p() {
    return this.a(false);
  }
  /// <summary>
  /// With makeDir false and an extension, only the parent is created: "C:\x\a.txt" creates "C:\x",
  /// while "C:\x\data" creates "C:\x\data".
  /// </summary>
  internal bool a(bool makeDir) {
    try {
      if (this.longPathInfo!=null) {
        this.longPathInfo.i();
        return true;
      }
      String dirName=this.fileInfo.FullName;
      if (makeDir==false && Path.HasExtension(this.fileInfo.FullName)) {
        Directory.CreateDirectory(Path.GetDirectoryName(this.fileInfo.FullName));
      }
      else {
        Directory.CreateDirectory(Path.GetFullPath(this.fileInfo.FullName));
      }
    }
    catch (Exception) {
      return false;
    }
    return true;
  }
  /// <summary>
  /// Each entry goes through iph200ko.m, then is cut after its last '/' and last '\', so
  /// "d/s\f.txt" becomes "f.txt"; any error returns null.
  /// </summary>
  internal String[] q() {
    try {
      String[] children=((this.longPathInfo!=null)?this.longPathInfo.j():Directory.GetFileSystemEntries(
          this.fileInfo.FullName));
      String[] children1=new String[children.Length];
      for (int i=0;i<children1.Length;i++) {
        children1[i]=iph200ko.m(children[i]);
        int index=children1[i].LastIndexOf('/');
        children1[i]=children1[i].Substring(index + 1);
        int index1=children1[i].LastIndexOf('\\');
        children1[i]=children1[i].Substring(index1 + 1);
      }
      return children1;
    }
    catch (Exception) {
      return null;
    }
  }
  /// <summary>
  /// Only long paths can open a stream here; other paths return null.
  /// </summary>
  internal FileStream a(String str) {
    if (this.longPathInfo!=null) return this.longPathInfo.c(str);
    return null;
  }
  internal static char a() {
    return Path.DirectorySeparatorChar;
  }
  internal static Stream a(String path,FileMode mode,FileAccess access,FileShare share) {
    return new FileStream(path,mode,access,share);
  }
}
}

/*
 * Wraps a Stream behind Java RandomAccessFile-style calls: mode strings on open, -1 at end of
 * stream, and absolute seeks.
 */
namespace nsoftware.core.j2cs {
  using System;
  using System.IO;
internal class iph200a 
{
  private Stream stream;
  /// <summary>
  /// "r" opens an existing file for reading while others may read or write; "w" uses OpenWrite;
  /// "rw" creates the file if missing. Any other mode throws, and access errors become IOException.
  /// </summary>
  private void Open(String s,String s1) {
    try {
      if (((s1.Equals("r")))) {
        this.stream=File.Open(s, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
      }
      else if ((((s1.Equals("w"))))) {
        this.stream=File.OpenWrite(s);
      }
      else if ((((s1.Equals("rw"))))) {
        this.stream=File.Open(s, FileMode.OpenOrCreate, FileAccess.ReadWrite);
      }
      else throw new IOException("Invalid argument to RandomAccessFile constructor.");
    }
    catch (UnauthorizedAccessException e) {
      throw new IOException(e.Message);
    }
  }
  internal iph200a(iph200d file,String s) {
    this.Open(file.j(),s);
  }
  internal iph200a(FileStream fileStream) {
    this.stream=fileStream;
  }
  public virtual void a() {
    this.stream.Close();
  }
  internal virtual long b() {
    return this.stream.Length;
  }
  public virtual int a(byte[] buffer) {
    return this.a(buffer,0,buffer.Length);
  }
  /// <summary>
  /// A zero count returns 0 without reading, so -1 always means end of stream.
  /// </summary>
  public virtual int a(byte[] buffer,int i,int j) {
    if (j==0) return 0;
    int k=this.stream.Read(buffer,i,j);
    if (k!=0) return k;
    else return -1;
  }
  public virtual void a(long l) {
    this.stream.Seek(l,SeekOrigin.Begin);
  }
  /// <summary>
  /// A SetLength failure is ignored when the length already equals l.
  /// </summary>
  public virtual void b(long l) {
    try {
      this.stream.SetLength(l);
    }
    catch (Exception error) {
      if (this.stream.Length==l) return;
      throw error;
    }
  }
  public virtual void b(byte[] buffer) {
    this.b(buffer,0,buffer.Length);
  }
  public void b(byte[] buffer,int i,int j) {
    this.stream.Write(buffer,i,j);
  }
}
}

/*
 * Maps remote paths onto bucket and object calls of the ics200on base. Each public method passes
 * remotePath to ics200lt.a and reads the two holders back as a bucket part and an object part.
 * SetBucket requires the bucket part everywhere except in a(remotePath, recursive), which calls bn
 * when it is empty. Whether the object part is empty decides between a bucket-level and an
 * object-level base call. The loops in a and e set base state and clear it again in finally
 * blocks.
 */
using nsoftware.core.j2cs;
namespace nsoftware.core
{
  internal class ics200nu : ics200on
  {
    private ics200nw mContext;

    public ics200nu(object ctrl, object owner, ics200nw context)
      : base(ctrl, owner)
    {
      mContext = context;
    }

    private bool ObjectExists(string objectName)
    {
      // Any ics200ee thrown by ae counts as absence; other exception types still propagate to the
      // caller.
      try
      {
        ae(objectName);
        return true;
      }
      catch (ics200ee)
      {
      }
      return false;
    }

    private void SetBucket(ics200d0 bucketName)
    {
      // Error 604 stops the caller before any base call when remotePath yields no bucket part.
      if (0 == bucketName.d())
      {
        throw new ics200ee(604, "RemotePath must be specified.");
      }
      i(bucketName.a());
    }

    public void b(string remotePath)
    {
      ics200d0 bucketName = new ics200d0();
      ics200d0 objectPath = new ics200d0();
      ics200lt.a(remotePath, bucketName, objectPath, true);
      SetBucket(bucketName);
      ac(objectPath.a());
    }

    public void c(string remotePath)
    {
      ics200d0 bucketName = new ics200d0();
      ics200d0 objectPath = new ics200d0();
      ics200lt.a(remotePath, bucketName, objectPath, true);
      SetBucket(bucketName);
      ad(objectPath.a());
    }

    public void a(string remotePath, bool recursive)
    {
      ics200d0 bucketName = new ics200d0();
      ics200d0 objectPath = new ics200d0();
      ics200lt.a(remotePath, bucketName, objectPath, true);
      if (bucketName.d() == 0)
      {
        bn();
        return;
      }
      i(bucketName.a());
      if (!recursive)
      {
        m("/");
      }
      if (objectPath.d() > 0)
      {
        if (!objectPath.h("/"))
        {
          objectPath.d("/");
        }
        o(objectPath.a());
        c(true);
      }
      try
      {
        // bp always runs once, then repeats for as long as b1(ax()) is positive.
        do
        {
          bp();
        } while (b1(ax()) > 0);
      }
      finally
      {
        // This runs even when bp throws. It returns m, o, n and c to empty or false, so later
        // calls on this instance don't start from the values set above.
        m("");
        o("");
        n("");
        c(false);
      }
    }

    public void d(string remotePath)
    {
      ics200d0 bucketName = new ics200d0();
      ics200d0 objectPath = new ics200d0();
      ics200lt.a(remotePath, bucketName, objectPath, true);
      SetBucket(bucketName);
      if (objectPath.d() == 0)
      {
        bk();
        return;
      }
      if (!objectPath.h("/"))
      {
        objectPath.d("/");
      }
      ab(objectPath.a());
    }

    public void e(string remotePath)
    {
      ics200d0 bucketName = new ics200d0();
      ics200d0 objectPath = new ics200d0();
      ics200lt.a(remotePath, bucketName, objectPath, true);
      SetBucket(bucketName);
      if (objectPath.d() == 0)
      {
        // With no object part, every entry hm() holds after each bp pass is passed to ac by its
        // f() value. bl runs only if the loop ends without an exception.
        try
        {
          do
          {
            bp();
            for (int index = 0; index < hm().a(); index++)
            {
              ac(((ics200ou)hm().c(index)).f());
            }
          } while (b1(ax()) > 0);
        }
        finally
        {
          n("");
        }
        bl();
        return;
      }
      if (!objectPath.h("/"))
      {
        objectPath.d("/");
      }
      ac(objectPath.a());
    }

    public void a(string oldName, string newName)
    {
      throw new ics200ee(601, "RenameFile is not supported for Linode.");
    }

    public void b(string remotePath, bool overwrite)
    {
      ics200d0 bucketName = new ics200d0();
      ics200d0 objectPath = new ics200d0();
      ics200lt.a(remotePath, bucketName, objectPath, true);
      SetBucket(bucketName);
      // The condition reads as !overwrite && ObjectExists(...). With overwrite true, the existence
      // check is skipped; with overwrite false and the object found, error 608 is thrown.
      if (!(overwrite || !ObjectExists(objectPath.a())))
      {
        throw new ics200ee(608, "Item with the same name already exists.");
      }
      ab(objectPath.a());
    }
  }
}

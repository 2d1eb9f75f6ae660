/*
 * Exception type for cloud storage failures, with the usual message and inner-exception
 * constructors layered on ZenleRixException.
 */
namespace nsoftware.ZenleRix {
   using System;

   public class ZenleRixCloudstorageException : ZenleRixException {
      public ZenleRixCloudstorageException() {}
      public ZenleRixCloudstorageException(String msg) : base(msg) {}
      public ZenleRixCloudstorageException(String msg, Exception e) : base(msg, e) {}
      /// <summary>
      /// Internal-only constructor that builds this exception from a CoreException by handing it to
      /// the base class.
      /// </summary>
      internal ZenleRixCloudstorageException(CoreException e) : base(e) {}
    }

 }

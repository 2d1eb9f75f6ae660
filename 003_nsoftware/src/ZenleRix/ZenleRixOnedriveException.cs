/*
 * Defines the exception type for this component. It has the usual parameterless, message and
 * inner-exception constructors, plus an internal one that wraps a CoreException from the core
 * library.
 */
using System;
using nsoftware.core;

namespace nsoftware.ZenleRix
{
  public class ZenleRixOnedriveException : ZenleRixException
	{
    public ZenleRixOnedriveException() : base()
	  {
	  }

    public ZenleRixOnedriveException(string msg) : base(msg)
    {
    }

    public ZenleRixOnedriveException(string msg, Exception e) : base(msg, e)
    {
    }

    internal ZenleRixOnedriveException(CoreException e) : base(e)
    {
    }
  }
}

/*
 * Directory filter that accepts only file names ending in ".queued", ignoring the directory
 * argument.
 */
using System;

using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ipw200kc : ipw200d
	{
		#region Public members

		public bool g0(ipw200e directory, String fileName)
		#region function body
		{
		return fileName.EndsWith(".queued");
		}
		#endregion function body


		#endregion
	}
}

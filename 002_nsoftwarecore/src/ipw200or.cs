/*
 * Holds one traceroute hop result: responding address, resolved host name, time, and error code
 * and description.
 */
using System;

namespace nsoftware.core
{
	internal class ipw200or : ICloneable
	{
		private string address;

		private string hostName;

		private int time;

		/// <summary>
		/// Tick count taken when this hop's probe was sent; the hop timeout and round-trip time are
		/// measured from it.
		/// </summary>
		internal long ebm;

		private int errorCode;

		private string errorDescription;

		public ipw200or()
		{
			address = "";
			hostName = "";
			time = 0;
			errorCode = 0;
			errorDescription = "";
		}

		public string a()
		{
			return address;
		}

		public string b()
		{
			return hostName;
		}

		public int c()
		{
			return time;
		}

		public int d()
		{
			return errorCode;
		}

		public string e()
		{
			return errorDescription;
		}

		public void a(string A_0)
		{
			address = A_0;
		}

		public void b(string A_0)
		{
			hostName = A_0;
		}

		public void a(int A_0)
		{
			time = A_0;
		}

		public void b(int A_0)
		{
			errorCode = A_0;
		}

		public void c(string A_0)
		{
			errorDescription = A_0;
		}

		/// <summary>
		/// Shallow copy; every field is a string or a number.
		/// </summary>
		public object Clone()
		{
			return MemberwiseClone();
		}
	}
}

/*
 * Maps three setting names in ho and forwards inherited notifications to an IUdpportEvents handler
 * when one was given. UseConnection and AcceptData can be read and written, DataToSend can only be
 * written, and every other name passes to the base.
 */
using System;

using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ics200lc : ics200ld
	{
		internal ics200lc(System.Object A_0, System.Object A_1):base(A_1)
		{
			if(A_0 is IUdpportEvents)
				events = (IUdpportEvents) A_0;
		}
		protected internal override System.String ho(ics200ea A_0)
		{
			if(A_0.a("UseConnection"))
			{
				if(!A_0.c())
				{
					f((System.Boolean) A_0.g());
					return "";
				}
				return a0().ToString();
			}
			if(A_0.a("AcceptData"))
			{
				if(!A_0.c())
				{
					h((System.Boolean) A_0.g());
					return "";
				}
				return a9().ToString();
			}
			// DataToSend has no read form, so a read falls through to base.ho.
			if(A_0.a("DataToSend"))
				if(!A_0.c())
				{
					byte[] data = ics200ec.i((System.String) A_0.e());
					b(data);
					return "";
				}
			return base.ho(A_0);
		}
		protected override System.String gv()
		{
			return "";
		}
		protected override void  gw()
		{
			base.gw();
		}
		protected override void  gx()
		{
			base.gx();
		}
		public override void  gu(byte[] A_0, System.String A_1, int A_2)
		{
			// Data and ready-to-send events are raised only while the inherited n is null.
			if(events != null && ((ics200d9) this).n == null)
				events.FireDataIn(A_0, A_1, A_2);
		}
		public override void  FireError(int code, System.String description)
		{
			if(events != null)
				events.FireError(code, description);
		}
		public override void  gy()
		{
			if(events != null && ((ics200d9) this).n == null)
				events.FireReadyToSend();
		}
		private IUdpportEvents events;
	}
}

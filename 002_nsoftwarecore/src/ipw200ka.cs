/*
 * Holds a mutable text and number pair, defaulting to the empty string and 0, that can be copied
 * through Clone.
 */
using System;

namespace nsoftware.core
{
	internal class ipw200ka : ipw200pq
	{
		#region Public members

		public ipw200ka()
			#region function body
			: this("", 0)
		{
		}
		#endregion function body


		public ipw200ka(String initialText)
			#region function body
			: this(initialText, 0)
		{
		}
		#endregion function body


		public ipw200ka(String initialText, int initialNumber)
			#region function body
		{
			text = initialText;
			number = initialNumber;
		}
		#endregion function body


		public String a()
			#region function body
		{
			return text;
		}
		#endregion function body


		public int b()
			#region function body
		{
			return number;
		}
		#endregion function body


		public void a(String newText)
			#region function body
		{
			text = newText;
		}
		#endregion function body


		public void a(int newNumber)
			#region function body
		{
			number = newNumber;
		}
		#endregion function body


		public override Object Clone()
			#region function body
		{
			// MemberwiseClone copies both fields; the string is immutable and the int a value, so
			// changing the clone never affects the original.
			return this.MemberwiseClone();
		}
		#endregion function body


		#endregion

		#region Private members

		private String text;
		private int number;

		#endregion
	}
}

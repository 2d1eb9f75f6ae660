namespace nsoftware.core.j2cs {
	using System.Text;
	/// <summary>String builder: a(value) appends and returns itself, c() gives the text.</summary>
	internal class iph200o {
		private StringBuilder text = new StringBuilder();
		public iph200o a(object value) {
			text.Append(value);
			return this;
		}
		public int a() {
			return text.Length;
		}
		public string c() {
			return text.ToString();
		}
		public override string ToString() {
			return text.ToString();
		}
	}
}

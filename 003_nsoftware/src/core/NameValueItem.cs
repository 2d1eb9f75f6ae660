/*
 * Holds a name, a value and an enabled flag. The a, b and c accessors return the same fields as
 * GetName, GetValue and IsEnabled, and b(string) sets the value just as SetValue does.
 */
namespace nsoftware.core {
	internal class NameValueItem : ics200dz {
		private string name;
		private string value;
		private bool enabled;
		public NameValueItem() : this("", "", true) {}
		public NameValueItem(string name, string value) : this(name, value, true) {}
		public NameValueItem(string name, string value, bool enabled) {
			this.name = name;
			this.value = value;
			this.enabled = enabled;
		}
		public string a() { return name; }
		public string b() { return value; }
		public void b(string value) { this.value = value; }
		public bool c() { return enabled; }
		public string GetName() {
			return name;
		}
		public string GetValue() {
			return value;
		}
		public bool IsEnabled() {
			return enabled;
		}
		public void SetName(string name) {
			this.name = name;
		}
		public void SetValue(string value)
		{
			this.value = value;
		}

		/// <summary>
		/// A member-wise copy is independent of the original here because every field is a string
		/// or a bool.
		/// </summary>
		public override object Clone()
		{
			return MemberwiseClone();
		}
	}
}

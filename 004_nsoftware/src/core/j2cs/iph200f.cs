namespace nsoftware.core.j2cs {
	using System;
	using System.Collections;
	/// <summary>Growable list (Java Vector shape): a() count, a(i)/b(i) item, b() last, c(i) remove.</summary>
	internal class iph200f : ArrayList {
		public int a() {
			return Count;
		}
		public object a(int index) {
			return this[index];
		}
		public void a(object item) {
			Add(item);
		}
		public void a(object item, int index) {
			Insert(index, item);
		}
		public object b(int index) {
			return this[index];
		}
		public object b() {
			return this[Count - 1];
		}
		public void c(int index) {
			RemoveAt(index);
		}
	}
}

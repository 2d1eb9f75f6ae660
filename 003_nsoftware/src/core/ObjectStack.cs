/*
 * Last-in, first-out stack kept in an ics200c list whose last entry is the top.
 */
using nsoftware.core.j2cs;
namespace nsoftware.core {
	internal class ObjectStack {
		public void Push(object item) {
			items.Add(item);
		}
		public object Pop() {
			if (IsEmpty()) {
				throw new ics200ee(3501, "Stack is empty.");
			}
			object top = items.c(Count() - 1);
			items.d(Count() - 1);
			return top;
		}
		public object Peek() {
			if (IsEmpty()) {
				throw new ics200ee(3501, "Stack is empty.");
			}
			return items.c(Count() - 1);
		}
		public int Count() {
			return items.a();
		}
		public bool IsEmpty() {
			return Count() == 0;
		}
		public void Clear() {
			items.Clear();
		}
		/// <summary>
		/// Depth 0 is the top item; with three items, depth 1 reads index 1.
		/// </summary>
		public object PeekAt(int depth) {
			return items.c(Count() - depth - 1);
		}
		private ics200c items = new ics200c();
	}
}

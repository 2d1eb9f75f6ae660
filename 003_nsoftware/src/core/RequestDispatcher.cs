/*
 * Queues pairs of connection id and request path, then delivers them in order to owner.e while
 * holding the shared lock.
 */
using nsoftware.core.j2cs;
namespace nsoftware.core {
	internal class RequestDispatcher {
		private ics200l6 owner;
		private object syncRoot;
		private int state;
		/// <summary>
		/// connectionIds and requestPaths are parallel lists, so entries at the same index belong
		/// together.
		/// </summary>
		private ics200c connectionIds = new ics200c();
		private ics200c requestPaths = new ics200c();
		internal RequestDispatcher(ics200l6 owner, object syncRoot) {
			this.owner = owner;
			this.syncRoot = syncRoot;
		}
		internal void Dispatch()
		{
			lock (syncRoot) {
				// The state is read and reset to 0 before delivery, and ics200ef.a(syncRoot) runs
				// on every call, even when nothing was queued.
				int pending = state;
				state = 0;
				if (pending == 1) {
					for (int index = 0; index < requestPaths.a(); index++) {
						owner.e(connectionIds.c(index).ToString(), requestPaths.c(index).ToString());
					}
					requestPaths.Clear();
					connectionIds.Clear();
				}
				ics200ef.a(syncRoot);
			}
		}
		internal bool IsIdle() {
			return state == 0;
		}
		internal void Enqueue(string connectionId, string requestPath) {
			state = 1;
			connectionIds.Add(connectionId);
			requestPaths.Add(requestPath);
		}
	}
}

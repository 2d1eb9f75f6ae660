/*
 * Accumulates data that hd receives while listening. When hd is called with A_2 true, a buffered
 * request starting with "GET " is handed to owner.e with the connection id, the same call
 * RequestDispatcher.Dispatch makes with a connection id and request path.
 */
namespace nsoftware.core {
	internal class CallbackListener : ics200lz {
		private ics200l6 owner;
		private bool listening;
		private ics200d0 requestBuffer = new ics200d0();
		public CallbackListener(ics200l6 owner, object syncRoot) : base(owner, syncRoot) {
			this.owner = owner;
			ad(true);
			y(65536);
		}
		public void SetListening(bool value) {
			listening = value;
		}
		public bool IsListening() {
			return listening;
		}
		public void Start(string host, int port) {
			this.Stop();
			gg();
			if (!ics200ec.b(host)) {
				g6(host);
			}
			b(true);
			g3(true);
			ap(true);
		}
		public void Stop() {
			listening = false;
			ap(false);
			b(false, false);
			// Stop blocks the caller, calling owner.gb() and ci(20) on each pass, until fg()
			// returns true.
			while (!fg()) {
				owner.gb();
				ci(20);
			}
			g3(false);
		}
		protected internal override void hd(string A_0, byte[] A_1, bool A_2) {
			if (listening && A_1.Length != 0) {
				requestBuffer.b(A_1);
				if (!A_2) {
					return;
				}
				if (requestBuffer.i("GET ")) {
					requestBuffer.a(4, requestBuffer.k(" "));
					owner.e(A_0, requestBuffer.a());
				}
				requestBuffer.c();
			}
		}
		protected internal override bool g2() {
			return true;
		}
		protected internal override void he(string A_0, int A_1, bool[] A_2) {
			A_2[0] = true;
		}
	}
}

/*
 * Maps path-based file operations onto an Azure File client base. Each public method fills a share
 * and a name from the path with ics200lt.a, selects the share and calls the matching base
 * operation. suppressResourceList is shared with AzureFileEventRelay and is set only while Exists
 * probes a name, so the probe's listings never reach the owner.
 */
namespace nsoftware.core
{
	internal class AzureFileStorage : ics200mn
	{
		// This is a temporary boolean to disable the normal FireResourceList behavior, so we can
		// use function calls to check if a resource exists.
		public bool suppressResourceList;

		public AzureFileStorage(object first, object second)
			: base(first, second)
		{
			suppressResourceList = false;
		}

		/// <summary>
		/// Probes with t(name). A normal return means the name exists, and an ics200ee means it
		/// does not.
		/// </summary>
		private bool Exists(string name)
		{
			bool found = false;
			suppressResourceList = true;

			try
			{
				t(name);

				found = true;
			}
			catch (ics200ee)
			{
			}

			suppressResourceList = false;

			return found;
		}

		private void SelectShare(ics200d0 share)
		{
			if (share.d() == 0)
			{
				throw new ics200ee(604, "RemotePath must be specified.");
			}

			n(share.a());
		}

		public void DeleteFile(string path)
		{
			ics200d0 share = new ics200d0();
			ics200d0 name = new ics200d0();

			ics200lt.a(path, share, name, true);

			SelectShare(share);

			// A share-only path fails with 604 after the share was already selected.
			if (name.d() == 0)
			{
				throw new ics200ee(604, "Invalid file name.");
			}

			q(name.a());
		}

		public void DownloadFile(string path)
		{
			ics200d0 share = new ics200d0();
			ics200d0 name = new ics200d0();

			ics200lt.a(path, share, name, true);

			SelectShare(share);

			if (name.d() == 0)
			{
				throw new ics200ee(604, "Invalid file name.");
			}

			s(name.a());
		}

		public void ListDirectory(string path)
		{
			ics200d0 share = new ics200d0();
			ics200d0 name = new ics200d0();

			ics200lt.a(path, share, name, true);

			// Without a share, aq() repeats while b1(ak()) is positive. With one, w(name.a())
			// repeats while b1(ag()) is positive, and name is passed even when its d() is 0.
			if (share.d() == 0)
			{
				do
				{
					aq();
				}
				while (b1(ak()) > 0);

				return;
			}

			n(share.a());

			do
			{
				w(name.a());
			}
			while (b1(ag()) > 0);
		}

		public void CreateDirectory(string path)
		{
			ics200d0 share = new ics200d0();
			ics200d0 name = new ics200d0();

			ics200lt.a(path, share, name, true);

			SelectShare(share);

			if (name.d() == 0)
			{
				an();
				return;
			}

			p(name.a());
		}

		public void DeleteDirectory(string path)
		{
			ics200d0 share = new ics200d0();
			ics200d0 name = new ics200d0();

			ics200lt.a(path, share, name, true);

			SelectShare(share);

			if (name.d() == 0)
			{
				ao();
				return;
			}

			r(name.a());
		}

		public void UploadFile(string path)
		{
			ics200d0 share = new ics200d0();
			ics200d0 name = new ics200d0();

			ics200lt.a(path, share, name, true);

			SelectShare(share);

			if (name.d() == 0)
			{
				throw new ics200ee(604, "Cannot upload files to the root of an AzureFile account.");
			}

			// Unlike the blob version, existence is checked even when cul is true. An existing
			// name then goes to q, the call DeleteFile uses, before x runs. Otherwise it is
			// refused with 608.
			if (Exists(name.a()))
			{
				if (cul)
				{
					q(name.a());
				}
				else
				{
					throw new ics200ee(608, "Item with the same name already exists.");
				}
			}

			x(name.a());
		}
	}
}

/*
 * Maps path-based file operations onto an Azure Blob client base. Each public method fills a
 * container and a name from the path with ics200lt.a, selects the container and calls the matching
 * base operation. suppressBlobList is the state shared with AzureBlobEventRelay. It is held true
 * while Exists probes a name and while DeleteDirectory gathers blobs, so those listings are not
 * passed to the relay's owner.
 */
namespace nsoftware.core
{
	internal class AzureBlobStorage : ics200mj
	{
		// This is a temporary boolean to disable the normal FireBlobList behavior, so we can
		// use AzureBlob.BlobList() to check if a namespace exists as a blob for DeleteDir and such.
		public bool suppressBlobList;

		public AzureBlobStorage(object first, object second)
			: base(first, second)
		{
			suppressBlobList = false;
		}

		/// <summary>
		/// Returns true when w(name) completes and false when it throws ics200ee. The flag is set
		/// around the call so the relay drops any blob callbacks the probe raises.
		/// </summary>
		private bool Exists(string name)
		{
			bool found = false;
			suppressBlobList = true;

			try
			{
				w(name);

				found = true;
			}
			catch (ics200ee)
			{
			}

			suppressBlobList = false;

			return found;
		}

		/// <summary>
		/// Stops with error 604 before l() when container.d() is 0, so no operation runs against an
		/// unselected container.
		/// </summary>
		private void SelectContainer(ics200d0 container)
		{
			if (container.d() == 0)
			{
				throw new ics200ee(604, "RemotePath must be specified.");
			}

			l(container.a());
		}

		public void DeleteFile(string path)
		{
			ics200d0 container = new ics200d0();
			ics200d0 name = new ics200d0();

			// Every public method starts with this call, always with true as the last argument, to
			// fill container and name from path.
			ics200lt.a(path, container, name, true);

			SelectContainer(container);

			// A path naming only a container fails here with 604, after the container has already
			// been selected.
			if (name.d() == 0)
			{
				throw new ics200ee(604, "Invalid file name.");
			}

			c(name.a(), 0);
		}

		public void DownloadFile(string path)
		{
			ics200d0 container = new ics200d0();
			ics200d0 name = new ics200d0();

			ics200lt.a(path, container, name, true);

			SelectContainer(container);

			if (name.d() == 0)
			{
				throw new ics200ee(604, "Invalid file name.");
			}

			v(name.a());
		}

		public void ListDirectory(string path, bool recursive)
		{
			ics200d0 container = new ics200d0();
			ics200d0 name = new ics200d0();

			ics200lt.a(path, container, name, true);

			// With no container in the path, a3() repeats while b1(ak()) is positive, and
			// recursive has no effect on this branch.
			if (container.d() == 0)
			{
				do
				{
					a3();
				}
				while (b1(ak()) > 0);

				return;
			}

			l(container.a());

			// Non-recursive listings pass "/" to j. The finally block passes "" back, so later
			// calls on this client do not inherit it.
			if (!recursive)
			{
				j("/");
			}

			if (name.d() > 0)
			{
				if (!name.h("/"))
				{
					name.d("/");
				}

				q(name.a());

				b(true);
			}

			// The try/finally returns j, q and b to "", "" and false even when a2() throws partway
			// through the loop.
			try
			{
				do
				{
					a2();
				}
				while (b1(ag()) > 0);
			}
			finally
			{
				j("");
				q("");

				b(false);
			}
		}

		public void CreateDirectory(string path)
		{
			ics200d0 container = new ics200d0();
			ics200d0 name = new ics200d0();

			ics200lt.a(path, container, name, true);

			SelectContainer(container);

			if (name.d() == 0)
			{
				ay();
				return;
			}

			if (!name.h("/"))
			{
				name.d("/");
			}

			// Creates the directory through the same a(name, 0, -1) call UploadFile uses. Only the
			// "/" handling above differs.
			a(name.a(), 0, -1);
		}

		public void DeleteDirectory(string path)
		{
			ics200d0 container = new ics200d0();
			ics200d0 name = new ics200d0();

			ics200lt.a(path, container, name, true);

			SelectContainer(container);

			// With only a container in the path, az() is called and no blobs are listed.
			if (name.d() == 0)
			{
				az();
				return;
			}

			if (!name.h("/"))
			{
				name.d("/");
			}

			// Listing runs with suppressBlobList set so the collected entries are not reported to
			// the owner. The finally block resets it and clears q even if a2() throws.
			suppressBlobList = true;

			try
			{
				q(name.a());

				do
				{
					a2();
				}
				while (b1(ag()) > 0);
			}
			finally
			{
				suppressBlobList = false;
				q("");
			}

			string blobName = null;

			// Each ad() entry is read as an ics200mk, and its u() value is passed to c(..., 0)
			// unless name.f accepts it.
			for (int i = 0; i < ad().a(); i++)
			{
				blobName = ((ics200mk)ad().c(i)).u();

				// Delete all objects in this namespace.
				if (!name.f(blobName))
				{
					c(blobName, 0);
				}
			}

			// Delete placeholder for namespace itself, if present.
			c(name.a(), 0);
		}

		public void UploadFile(string path)
		{
			ics200d0 container = new ics200d0();
			ics200d0 name = new ics200d0();

			ics200lt.a(path, container, name, true);

			SelectContainer(container);

			if (name.d() == 0)
			{
				throw new ics200ee(604, "Cannot upload files to the root of an AzureBlob account.");
			}

			// With cul true, Exists is skipped and a() runs without a probe. With cul false, an
			// existing name is refused with 608.
			if (!cul && Exists(name.a()))
			{
				throw new ics200ee(608, "Item with the same name already exists.");
			}

			a(name.a(), 0, -1);
		}
	}
}

// Descriptive names the JSON-service wrappers use for engine types.
global using DropboxSharedLinkCore = nsoftware.core.ics200n4;
global using WrapEnumerator = nsoftware.core.WrappingEnumerator;
global using GDriveAccountCore = nsoftware.core.ics200n5;
global using GDriveChangeCore = nsoftware.core.ics200n6;
global using ics200n9 = nsoftware.core.GDriveSharedDriveCore;
global using TextEncoding = nsoftware.core.j2cs.ics200k;
global using CoreList = nsoftware.core.j2cs.ics200c;

namespace nsoftware.core
{
	/// <summary>Text buffer edits the JSON-service cores make beyond ics200d0's own.</summary>
	internal static class TextBufferEdits
	{
		/// <summary>Sets the text from UTF-8 bytes.</summary>
		public static void c(this ics200d0 text, byte[] data) { text.b(data); }
	}
}

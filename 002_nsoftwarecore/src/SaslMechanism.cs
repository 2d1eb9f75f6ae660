/*
 * Base for the response mechanisms; encoding stays -1, meaning no encoding step, until SetEncoding
 * sets a format.
 */
namespace nsoftware.core {
internal abstract class SaslMechanism {

	protected internal int encoding = -1;

	protected SaslMechanism() 	{
	}

	public void SetEncoding(int format) 	{
		this.encoding = format;
	}

	public abstract string GetResponse(string user, string password, string authorizationId);
}
}

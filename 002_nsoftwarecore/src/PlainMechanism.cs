/*
 * Joins the authorization id, user and password with NUL characters, then applies any set
 * encoding; format 1 output also loses CR and LF.
 */
namespace nsoftware.core {
internal class PlainMechanism : SaslMechanism {

	public override string GetResponse(string user, string password, string authorizationId) 	{
		string text = authorizationId + "\0" + user + "\0" + password;
		if (this.encoding != -1)
		{
			text = ipw200pz.c(this.encoding, text);
			if (this.encoding == 1)
			{
				text = text.Replace("\r", "").Replace("\n", "");
			}
		}
		return text;
	}
}
}

namespace nsoftware.core {
internal class XOAuth2Mechanism : SaslMechanism {

	public override string GetResponse(string user, string password, string authorizationId) 	{
		// The token gets a "Bearer " prefix unless it already has one, which avoids doubling it.
		if (!authorizationId.StartsWith("Bearer "))
		{
			authorizationId = "Bearer " + authorizationId;
		}
		// Fields are separated by 0x01 and the message ends with two of them.
		string text = "user=" + user + "\u0001auth=" + authorizationId + "\u0001\u0001";
		if (this.encoding != -1)
		{
			// This branch runs for any encoding other than -1, but it calls its own helpers rather
			// than using the encoding value.
			text = ipw200pz.f(ipw200pz.a(ipw200pz.g(text), false));
		}
		return text;
	}
}
}

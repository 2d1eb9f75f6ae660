/// <summary>
/// Hashes a string's characters with 32-bit FNV-1a; null input returns 0.
/// </summary>
internal sealed class Fnv1aHash
{
	internal static uint Compute(string str)
	{
		uint hash = 0;
		if (str != null)
		{
			hash = 2166136261;
			for (int i = 0; i < str.Length; i++)
			{
				hash = (str[i] ^ hash) * 16777619;
			}
		}
		return hash;
	}
}

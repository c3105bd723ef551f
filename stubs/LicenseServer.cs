// Stand-in for the licence server, which can't be reached from here: it refuses every key, so no
// copy is ever registered through it.

/// <summary>The licence server's stand-in.</summary>
internal static class LicenseServer
{
	/// <summary>Sends the key to be registered; the stand-in always refuses it.</summary>
	public static bool Register(string key) => false;
}

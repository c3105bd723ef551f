using System;
using System.IO;

namespace Codec
{
	/// <summary>Path and link text helpers.</summary>
	internal sealed class ValueCodec
	{
		/// <summary>The folder part of a path; empty for an empty path or a bare file name.</summary>
		public static string LongPath(string path) => string.IsNullOrEmpty(path) ? string.Empty : Path.GetDirectoryName(path) ?? string.Empty;

		/// <summary>
		/// A link: the link prefix, then the text percent-encoded ('~' too), so that a link holds
		/// no list separator.
		/// </summary>
		public static string Encode(string text) => StringResources.GetString(1760110760) + Uri.EscapeDataString(text).Replace("~", "%7E");

		public static string Decode(string link)
		{
			string prefix = StringResources.GetString(1760110760);
			return Uri.UnescapeDataString(link.StartsWith(prefix) ? link.Substring(prefix.Length) : link);
		}
	}
}

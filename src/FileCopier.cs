using System;
using System.Globalization;
using System.IO;

/// <summary>Writes a value's text, in the invariant culture, to a file.</summary>
internal sealed class FileCopier
{
	/// <summary>False, with the exception's message in error, when the file can't be written.</summary>
	public static bool Write(object value, string fileName, out string error)
	{
		bool result = false;
		error = string.Empty;
		try
		{
			File.WriteAllText(fileName, Convert.ToString(value, CultureInfo.InvariantCulture));
			result = true;
		}
		catch (Exception ex)
		{
			error = ex.Message;
		}
		return result;
	}
}

using System.Resources;

/// <summary>
/// The names of the program's plain-text resources in Strings.resx.
/// </summary>
internal enum Str_Resources
{
	REP_Text_SetupApp,
	REP_ERROR_CANT_CREATE_PROJECT_DIR,
	REP_NoCompany_label,
	OFD_Title,
	OFD_Filter,
	OFD_DefaultExt,
	DLG_Warning_NO_COMPANY_1,
	DLG_Warning_NO_FILENAME_1,
	DLG_Warning_SAVESETUPERROR_1,
	DLG_Question_FILE_OVERWRITE_1,
	DLG_Warning_Title_1,
	DLG_WARN_CREATE_CONFIG_FILE_1,
	DLG_Error_Title_1,
	REP_LicensePrefix,
	REP_ERROR_LICENSE_EXPIRED,
	REP_PostingPreparation,
	REP_WARN_POSTING_INCOMPLETE_1,
	DLG_HELP_NAVIGATOR_1,
	REP_ExpiryDate_1,
	REP_Status_LicenseKey_1,
	REP_Status_Company_1,
	REP_LicenseExpired,
	REP_LicenseExpiring,
	REP_ERROR_EXPIRY_DATE_1,
	REP_ERROR_NO_DATA_FILE_1,
	REP_REGISTRATION_REFUSED
}

/// <summary>
/// The program's string resources. GetString is a stand-in: the program's own string table is
/// hidden from a reader and is not decoded here, so each id answers a stable token of its own that
/// keeps one format slot, and names built with string.Format(GetString(n), index) still differ per
/// index. Item reads the plain texts of Strings.resx.
/// </summary>
internal sealed class StringResources
{
	private static readonly ResourceManager resources = new ResourceManager("Strings", typeof(StringResources).Assembly);

	public static string GetString(int id) => "s" + id + "{0}";

	public static string Item(Str_Resources key) => resources.GetString(key.ToString());
}

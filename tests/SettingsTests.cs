using System;
using System.Globalization;
using System.IO;
using Xunit;

public class SettingsTests
{
	[Fact]
	public void IniFile_ReadsDefaultsForMissingOrUnreadableKeys_AndRoundTripsEachOverload()
	{
		string path = Path.Combine(Ui.Project("a.ini", "; comment=1\n[S]\nText= spaced \nNumber=x\nFlag=maybe\n"), "a.ini");
		IniFile file = new IniFile(path, true);
		Assert.Equal(" spaced ", file.Read("S", "Text", "d"));
		Assert.Equal("d", file.Read("S", "Missing", "d"));
		Assert.Equal("d", file.Read("Other", "Text", "d"));
		Assert.Equal(7, file.Read("S", "Number", 7));
		Assert.True(file.Read("S", "Flag", true));
		Assert.Equal("d", file.Read("", "; comment", "d"));
		file.Write("S", "Number", 42, false);
		file.Write("S", "Flag", false, false);
		file.Write("T", "Text", "b=c", true);
		file = new IniFile(path, true);
		Assert.Equal(42, file.Read("S", "Number", 0));
		Assert.False(file.Read("S", "Flag", true));
		Assert.Equal("b=c", file.Read("T", "Text", ""));
		Assert.Equal(" spaced ", file.Read("S", "Text", ""));
		Assert.Equal("", new IniFile(path, false).Read("S", "Text", ""));
	}

	[Fact]
	public void ValueCodec_RoundTripsLinksWithoutListSeparator_AndLongPathAnswersFolders()
	{
		string link = Codec.ValueCodec.Encode("a~b c%{0}" + StringResources.GetString(1760105155));
		Assert.StartsWith(StringResources.GetString(1760110760), link);
		Assert.DoesNotContain("~", link);
		Assert.DoesNotContain(StringResources.GetString(1760105155), link);
		Assert.Equal("a~b c%{0}" + StringResources.GetString(1760105155), Codec.ValueCodec.Decode(link));
		Assert.Equal(ColumnKind.Link, ColumnSettings.ParseColumnKind(link));
		Assert.Equal(ColumnKind.Column, ColumnSettings.ParseColumnKind("Code:2"));
		Assert.Equal("", Codec.ValueCodec.LongPath(""));
		Assert.Equal("", Codec.ValueCodec.LongPath("file.txt"));
		Assert.Equal("/a/b", Codec.ValueCodec.LongPath("/a/b/file.txt"));
	}

	[Fact]
	public void BaseHelper_TrialExpiredAndUnreadableExpiryFile()
	{
		AppHost host = Ui.Host(Ui.Project());
		Assert.True(host.BaseHelper(true, false));
		Assert.Equal(DateTime.Today.AddDays(30), host.ExpiryDate);
		Assert.Equal(2, host.LicenseMode);
		Assert.Equal("", host.LicenseKey);
		File.WriteAllText(host.ExpiryFile, DateTime.Today.AddDays(-1).ToString(CultureInfo.InvariantCulture));
		File.WriteAllText(host.FileNameHndlr.LicenseFile(), StringResources.Item(Str_Resources.REP_LicensePrefix) + "K-1");
		Assert.True(host.BaseHelper(true, false));
		Assert.Equal(1, host.LicenseMode);
		Assert.Equal("K-1", host.LicenseKey);
		Assert.False(host.IsRegistered);
		File.WriteAllText(host.ExpiryFile, "");
		Assert.False(host.BaseHelper(true, false));
		Assert.True(host.BaseHelper(true, true));
		Assert.Equal(1, host.LicenseMode);
		Assert.Empty(Ui.Messages);
	}
}

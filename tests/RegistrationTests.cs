using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

public class RegistrationTests
{
	[Fact]
	public void PostNow_SendsTypedKeyWhichIsRefused_KeyIsKeptUnregistered_CancelChangesNothing()
	{
		string dir = Ui.Project();
		RecordEditor company = Templates.Save(new AppHost(new[] { dir }), "Acme", "Code");
		File.WriteAllText(Path.Combine(dir, "Settings.ini"), Templates.Settings(company.Id, Path.Combine(dir, "post.txt")));
		MainForm form = Ui.Start(dir);
		AppHost host = form.GetContext();
		foreach (string typed in new[] { "KEY-1", null })
		{
			Ui.When<RegistrationForm>(dialog =>
			{
				Assert.Equal(typed == null ? "KEY-1" : "", Ui.Get<TextBox>(dialog, "keyTextBox").Text);
				Ui.Get<TextBox>(dialog, "keyTextBox").Text = "other";
				if (typed != null)
				{
					Ui.Get<TextBox>(dialog, "keyTextBox").Text = typed;
				}
				Ui.Click(dialog, typed == null ? "cancelButton" : "okButton");
			});
			Ui.Click(form, "tsRegister");
			Assert.Equal(new[] { StringResources.Item(Str_Resources.REP_REGISTRATION_REFUSED) }, Ui.Messages);
			Assert.Equal(string.Format(StringResources.Item(Str_Resources.REP_Status_LicenseKey_1), "KEY-1"), Ui.Get<ToolStripStatusLabel>(form, "tsLicenseKey").Text);
			Assert.False(host.IsRegistered);
			Assert.True(Ui.Get<LinkLabel>(form, "lk_YearPrompt").Visible);
		}
		Ui.Click(form, "tsSave");
		Assert.Equal(StringResources.Item(Str_Resources.REP_LicensePrefix) + "KEY-1", File.ReadAllText(host.FileNameHndlr.LicenseFile()));
		form.Close();
	}
}

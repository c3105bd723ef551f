using System;
using System.Windows.Forms;

/// <summary>starts the program on the project folder named by the first argument.</summary>
internal static class Program {
    [STAThread]
    private static void Main(string[] args) {
        AppHost host = new AppHost(args);
        MainForm form = new MainForm();
        form.SetContext(host);
        host.MainForm = form;
        Application.Run(host);
    }
}

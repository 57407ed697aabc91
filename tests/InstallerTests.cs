using System.IO;
using System.Windows.Forms;
using klikerinstaller.My;
using Xunit;

public class InstallerTests
{
    private static string NewFolder()
    {
        var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(folder);
        Directory.SetCurrentDirectory(folder);
        return folder;
    }

    [Fact]
    public void StartWithNothingInstalledOpensTheInstaller()
    {
        NewFolder();
        var form = MyProject.Forms.Form1;
        form.Show();
        Application.DoEvents();
        Assert.False(form.IsDisposed);
        Assert.True(form.Visible);
        Assert.Equal("Zainstaluj", form.Button1.Text);
        form.Close();
    }
}

using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using klikerinstaller.My;
using Xunit;

public class InstallerTests
{
    // A fresh working folder with stubs/drive-c.sh run in it, so that C:\kliker is there.
    private static string NewFolder()
    {
        var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(folder);
        // Climbs four levels from the test output folder to reach the repository's stubs folder.
        var driveC = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/drive-c.sh");
        var start = new ProcessStartInfo("bash", $"\"{driveC}\"") { WorkingDirectory = folder, UseShellExecute = false };
        // Waiting for the script makes sure its setup exists before the form runs.
        using (var process = Process.Start(start))
            process.WaitForExit();
        Directory.SetCurrentDirectory(folder);
        return folder;
    }

    private static bool KlikerStarted(string folder, int times)
    {
        var log = Path.Combine(folder, "kliker.log");
        // Polls up to 50 times, 100 ms apart, for about five seconds; the count must match
        // exactly, so a third start fails a check for 2.
        for (var tries = 0; tries < 50; tries++)
        {
            if (File.Exists(log) && File.ReadAllLines(log).Count(line => line == "kliker started") == times)
                return true;
            Thread.Sleep(100);
        }
        return false;
    }

    // Clicks "Zainstaluj"; a timer closes the message box titled kliker, and tells whether it came.
    private static bool ClickShowsTheMessage(klikerinstaller.Form1 form)
    {
        var seen = false;
        // This timer ticks on the UI thread, and the modal message box pumps messages while
        // PerformClick is blocked, so the tick can find and close it.
        var timer = new System.Windows.Forms.Timer { Interval = 500 };
        timer.Tick += (sender, e) =>
        {
            var box = Application.OpenForms.Cast<Form>().FirstOrDefault(open => open.Text == "kliker");
            seen |= box != null;
            box?.Close();
        };
        timer.Start();
        form.Button1.PerformClick();
        timer.Stop();
        return seen;
    }

    private static string Install()
    {
        var folder = NewFolder();
        var form = MyProject.Forms.Form1;
        form.Show();
        Assert.False(ClickShowsTheMessage(form));
        Assert.True(KlikerStarted(folder, 1));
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

    [Fact]
    public void InstallDownloadsExtractsAndStartsKliker()
    {
        var folder = Install();
        Assert.True(File.Exists("/kliker/kliker.zip"));
        Assert.True(File.Exists(Path.Combine(folder, @"C:\kliker", "kliker nowa era 2", "kliker.exe")));
        MyProject.Forms.Form1.Close();
    }

    [Fact]
    public void InstallAgainStartsTheInstalledKliker()
    {
        var folder = Install();
        Assert.False(ClickShowsTheMessage(MyProject.Forms.Form1));
        Assert.True(KlikerStarted(folder, 2));
        MyProject.Forms.Form1.Close();
    }

    [Fact]
    public void StartWhenInstalledStartsKlikerAndCloses()
    {
        var folder = Install();
        // The form closed here is disposed, so the next access returns a new Form1 that finds
        // kliker installed, starts it a second time and closes itself.
        MyProject.Forms.Form1.Close();
        var form = MyProject.Forms.Form1;
        form.Show();
        Application.DoEvents();
        Assert.True(form.IsDisposed);
        Assert.True(KlikerStarted(folder, 2));
    }

    [Fact]
    public void InstallWithNoDownloadAndNothingInstalledShowsTheMessage()
    {
        NewFolder();
        // C: is not linked here, so the download cannot land and /kliker holds nothing.
        Directory.SetCurrentDirectory(Directory.CreateDirectory("elsewhere").FullName);
        var form = MyProject.Forms.Form1;
        form.Show();
        Assert.True(ClickShowsTheMessage(form));
        form.Close();
    }
}

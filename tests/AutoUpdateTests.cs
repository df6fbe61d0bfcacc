/*
 * Tests the update check, version comparison and folder copy against real files in the program
 * folder. They write update/version.txt, read Log.txt for expected error entries and build scratch
 * copy folders.
 */
using System.IO;
using System.Windows.Forms;
using AutoUpdate;
using AutoUpdateInterface;
using Xunit;

// Every test here reads or writes the log and the update folder, so they stay in one class and run in turn.
public class AutoUpdateTests
{
    static readonly string UpdateDir = Path.Combine(Application.StartupPath, "update");
    static readonly string VersionFile = Path.Combine(UpdateDir, "version.txt");
    static readonly string Log = Path.Combine(Application.StartupPath, "Log.txt");

    [Fact]
    public void NewerOfferedVersionIsAnUpdateAndTheFormIsCreatedOnce()
    {
        Directory.CreateDirectory(UpdateDir);
        // The CRLF ending checks that the offered version is trimmed before it is compared.
        File.WriteAllText(VersionFile, "99.0.0\r\n");
        InterfaceAutoUpdateMng mng = new AUpdateMng();
        Assert.True(mng.IsUpdate());
        File.Delete(VersionFile);
        // This stays true after the file is gone, so the answer is fixed when the manager is made
        // and is not read again on each call.
        Assert.True(mng.IsUpdate());
    }

    [Fact]
    public void SameVersionIsNoUpdateAndAMissingFileIsLogged()
    {
        Directory.CreateDirectory(UpdateDir);
        File.WriteAllText(VersionFile, Application.ProductVersion);
        Assert.False(new AUpdateMng().IsUpdate());
        File.Delete(VersionFile);
        // Deleting the log first makes the Contains check below see only the entry from this
        // missing-file failure.
        File.Delete(Log);
        Assert.False(new AUpdateMng().IsUpdate());
        Assert.Contains("AutoUpdate.FrmUpdate..ctor: ", File.ReadAllText(Log));
    }

    [Fact]
    public void CompareVersionOrdersVersionsAndLogsABadOne()
    {
        // Parts compare as numbers, so 10 beats 9 here, where text order would rank "1.2.10" below
        // "1.2.9".
        Assert.Equal(1, Common.CompareVersion("1.2.10", "1.2.9"));
        Assert.Equal(-1, Common.CompareVersion("1.0", "1.0.1"));
        Assert.Equal(0, Common.CompareVersion("2.0.0", "2.0.0"));
        File.Delete(Log);
        // A part that is not a number is expected to give 0 and a log entry, not an exception.
        Assert.Equal(0, Common.CompareVersion("2.x", "1.0"));
        Assert.Contains("AutoUpdate.Common.CompareVersion: ", File.ReadAllText(Log));
    }

    [Fact]
    public void CopyFileCopiesSubfoldersOverwritesAndReportsAFailedFile()
    {
        string source = Path.Combine(Application.StartupPath, "copy-source");
        string target = Path.Combine(Application.StartupPath, "copy-target");
        Directory.CreateDirectory(Path.Combine(source, "sub"));
        Directory.CreateDirectory(target);
        File.WriteAllText(Path.Combine(source, "a.txt"), "new");
        File.WriteAllText(Path.Combine(source, "sub", "b.txt"), "b");
        File.WriteAllText(Path.Combine(target, "a.txt"), "old");
        Assert.True(Common.CopyFile(source, target));
        Assert.Equal("new", File.ReadAllText(Path.Combine(target, "a.txt")));
        Assert.Equal("b", File.ReadAllText(Path.Combine(target, "sub", "b.txt")));
        // A locked file in a subfolder fails the whole copy.
        using (new FileStream(Path.Combine(target, "sub", "b.txt"), FileMode.Open, FileAccess.Read, FileShare.None))
        {
            // FileShare.None makes every other open of b.txt fail until the using block ends, so
            // CopyFile is expected to return false rather than throw.
            Assert.False(Common.CopyFile(source, target));
        }
    }
}

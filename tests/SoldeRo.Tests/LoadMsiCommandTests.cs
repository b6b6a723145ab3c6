/*
 * Builds real MSI packages with msibuild and checks that LoadMsiCommand yields one list per usage
 * in tab order, and null for a file that is no package.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using SoldeRo;
using Xunit;

public class LoadMsiCommandTests
{
    // Builds a package with msitools' msibuild from a Property table; each row is "name<TAB>value".
    internal static string MakePackage(params string[] Rows)
    {
        // A fresh random folder per call keeps the packages of separate calls apart.
        string Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(Folder);
        // Before the rows come the three IDT header lines: column names, column types, and the
        // table name with its key column, each line ended by CRLF.
        File.WriteAllText(Path.Combine(Folder, "Property.idt"), "Property\tValue\r\ns72\tl0\r\nProperty\tProperty\r\n" + string.Join("", Rows.Select(Row => Row + "\r\n")));
        Process Build = Process.Start(new ProcessStartInfo("msibuild", "package.msi -i Property.idt") { WorkingDirectory = Folder, UseShellExecute = false });
        Build.WaitForExit();
        // A nonzero exit fails the test here rather than later at load.
        Assert.Equal(0, Build.ExitCode);
        return (Path.Combine(Folder, "package.msi"));
    }

    [Fact]
    public void LoadsTheCommandsOfEachUsageInTabOrder()
    {
        string Package = MakePackage("Install\tlic.exe /action:GETLICENSE;lic.exe /action:SETFILISMODE", "Maintenance\tlic.exe /action:REFRESHLICENSES");

        List<List<CommandData>> Lists = new LoadMsiCommand(new ZendadorMsiPackage(Package)).LoadMsi();

        // Three lists even though the package has no Uninstall property; the third is empty.
        Assert.Equal(3, Lists.Count);
        Assert.Equal(new[] { "lic.exe /action:GETLICENSE", "lic.exe /action:SETFILISMODE" }, Lists[0].Select(Data => Data.CommandString));
        // Order counts from 1 in string order.
        Assert.Equal(new[] { 1, 2 }, Lists[0].Select(Data => Data.Order));
        Assert.Equal(new[] { "Lizenz abholen", "Firmen-Lizenzserver verwenden" }, Lists[0].Select(Data => Data.Lizenzaktion));
        Assert.All(Lists[0], Data => Assert.Equal(CommandData.MSIUsage.Install, Data.Usage));
        CommandData Maintenance = Assert.Single(Lists[1]);
        Assert.Equal(CommandData.MSIUsage.Maintenance, Maintenance.Usage);
        Assert.Equal("Lizenzen aktulisieren", Maintenance.Lizenzaktion);
        Assert.Empty(Lists[2]);
    }

    [Fact]
    public void AFileThatIsNoPackageGivesNull()
    {
        string File = Path.GetTempFileName();
        // File here names the local variable, so the class needs its full name.
        System.IO.File.WriteAllText(File, "kein MSI-Paket");

        Assert.Null(new LoadMsiCommand(new ZendadorMsiPackage(File)).LoadMsi());
    }
}

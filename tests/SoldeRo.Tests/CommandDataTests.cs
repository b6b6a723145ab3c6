/*
 * Checks how CommandData names license actions from its command string and converts usages to and
 * from their names.
 */
using SoldeRo;
using Xunit;

public class CommandDataTests
{
    [Fact]
    public void LizenzaktionFollowsTheFirstMatchingActionInCodeOrder()
    {
        // GETLICENSE wins although SETFILISMODE comes first in the string, and the lowercase
        // action below matches nothing, so matching is case-sensitive.
        Assert.Equal("Lizenz abholen", new CommandData { CommandString = "lic.exe /action:SETFILISMODE /action:GETLICENSE" }.Lizenzaktion);
        Assert.Equal("keine gültige Lizenzaktion", new CommandData { CommandString = "lic.exe /action:getlicense" }.Lizenzaktion);
        // Null is stored as an empty string, which names no action.
        CommandData Empty = new CommandData { CommandString = null };
        Assert.Equal("", Empty.CommandString);
        Assert.Equal("keine gültige Lizenzaktion", Empty.Lizenzaktion);
    }

    [Fact]
    public void UsageNamesConvertBothWaysAndOnlyExactly()
    {
        foreach (string Name in new[] { "Install", "Maintenance", "Uninstall" })
            Assert.Equal(Name, CommandData.GetStringFromMSIUsage(CommandData.GetUsageFromString(Name)));
        Assert.Throws<CommandData.InvalidMsiUsageException>(() => CommandData.GetUsageFromString("install"));
        Assert.Throws<CommandData.InvalidMsiUsageException>(() => CommandData.GetUsageFromString(null));
    }
}

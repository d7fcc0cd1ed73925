/*
 * Checks the protocol scripts against the simulated device, for the three script ids. It checks
 * that each script uses the fade-time bank and that an unknown id gives no script. A write must
 * store the value big-endian at the parameter offset and leave the bank locked. A value above the
 * maximum must give one error and no bytes. A read must fill TempModel while Model is left alone.
 */
using CommLayer;
using FeatureGenerics;
using System;
using Utility;
using Utility.AST;
using Utility.Types;
using Xunit;
using Plugin = FeatureStartFadeUpTime.FeatureStartFadeUpTime;

public class DeviceTests
{
    private const UInt16 FadeTimeBank = 0xB001;
    /// <summary>
    /// Cast to int so it can index the simulator's byte array directly.
    /// </summary>
    private const int FadeTimeOffset = (int)MemBankType.Startfadeuptime_PARAM_OFFSET;

    /// <summary>
    /// Each theory below runs once for every protocol version.
    /// </summary>
    public static readonly TheoryData<string> ScriptIds = new TheoryData<string>
    {
        ScriptType.ASTScriptName_8v1,
        ScriptType.ASTScriptName_8v2,
        ScriptType.ASTScriptName_10v1,
    };

    [Theory]
    [MemberData(nameof(ScriptIds))]
    public void GetScriptGivesAScriptOnTheFadeTimeBank(string scriptId)
    {
        Assert.Contains(FadeTimeBank, new Plugin().GetScript(scriptId, new DeviceSimulator()).UsedMemoryBanks());
    }

    [Fact]
    public void GetScriptGivesNullForAnUnknownId()
    {
        Assert.Null(new Plugin().GetScript("unknown", new DeviceSimulator()));
    }

    [Theory]
    [MemberData(nameof(ScriptIds))]
    public void WriteConfigurationPutsTheValueMostSignificantByteFirstAndLocksTheBank(string scriptId)
    {
        Host host = new Host(scriptId);
        // 300 is 0x012C, so the expected bytes are 0x01 then 0x2C.
        Host.FadeTime(host.Model).Value = 300;

        host.Handler.WriteConfiguration();

        byte[] expected = new byte[DeviceSimulator.BankSize];
        expected[FadeTimeOffset] = 0x01;
        expected[FadeTimeOffset + 1] = 0x2C;
        Assert.Empty(host.Errors);
        Assert.Equal(expected, host.Device.Bank(host.Node, FadeTimeBank));
        // The simulator starts every bank locked and refuses writes to locked banks, so a stored
        // value plus a locked bank means the script unlocked, wrote and locked again.
        Assert.True(host.Device.IsLocked(host.Node, FadeTimeBank));
    }

    [Fact]
    public void WriteConfigurationRefusesAValueAboveTheMaximum()
    {
        Host host = new Host(ScriptType.ASTScriptName_8v2);
        // 60001, one past the fixed maximum.
        Host.FadeTime(host.Model).Value = ASTFadeTime.Max + 1;

        host.Handler.WriteConfiguration();

        string expected = string.Format(FeatureGenericStrings.Script_FeatureValueNotWithinRange, FeatureSet.StartUpFadeTime.ShortName, FeatureGenericStrings.ViewModel_MilliSeconds);
        Assert.Equal(expected, Assert.Single(host.Errors));
        // The bank stays all zeros: the refused value never reaches the device.
        Assert.Equal(new byte[DeviceSimulator.BankSize], host.Device.Bank(host.Node, FadeTimeBank));
    }

    [Theory]
    [MemberData(nameof(ScriptIds))]
    public void ReadConfigurationPutsTheDeviceValueIntoTheTempModel(string scriptId)
    {
        Host host = new Host(scriptId);
        host.Device.Bank(host.Node, FadeTimeBank)[FadeTimeOffset] = 0x01;
        // Sets the bytes directly in the simulator's bank, giving 0x012C, which is 300.
        host.Device.Bank(host.Node, FadeTimeBank)[FadeTimeOffset + 1] = 0x2C;

        host.Handler.ReadConfiguration();

        Assert.Empty(host.Errors);
        Assert.Equal(300, Host.FadeTime(host.Handler.TempModel).Value);
        // Model still holds its initial value, the fixed minimum of 100, so the read went only to
        // TempModel.
        Assert.Equal(ASTFadeTime.Min, Host.FadeTime(host.Model).Value);
    }
}

// Open, detect, identity, power state, online channels and licence through the driver stand-in
public class InterfaceTests
{
    [Fact]
    public void OpensEveryLocalInterfaceAndReportsWhatItUsed()
    {
        // This test builds its own instance so it can drive OpenInterface with each interface
        // type.
        var vo = new DrameVo();
        // Port 0 and baud rate 0 leave the choice to the interface, and the properties report what
        // it used: port 3 at 115200.
        Assert.Equal(2, vo.OpenInterface((short)DrameVo.HTCL_TYP_INTERFACE.RS232, 0, 0));
        Assert.Equal(3, vo.Port);
        Assert.Equal(115200, vo.Baudrate);
        Assert.Equal(0, vo.CloseInterface());
        // With an explicit port 2 and 9600 baud, the properties report exactly those.
        Assert.Equal(2, vo.OpenInterface((short)DrameVo.HTCL_TYP_INTERFACE.RS232, 2, 9600, 1));
        Assert.Equal(2, vo.Port);
        Assert.Equal(9600, vo.Baudrate);
        // The RS485 open comes straight after the RS232 one without a close in between, and it
        // still returns 2.
        Assert.Equal(2, vo.OpenInterface((short)DrameVo.HTCL_TYP_INTERFACE.RS485, 0, 0));
        Assert.Equal(4, vo.Port);
        Assert.Equal(2, vo.OpenInterface((short)DrameVo.HTCL_TYP_INTERFACE.USB, 0, 0, 0));
        // Setting debug mask 0x0C leaves no error behind.
        Assert.Equal(0, vo.SetDebugMask(0x0C));
        Assert.Equal(0, vo.GetLastError());
        Assert.Equal(0, vo.CloseInterface());
    }

    [Fact]
    public void DetectsBothInstrumentsWithTheirIdentity()
    {
        var vo = Bus.Open();
        Assert.Equal(0x5060, vo.GetDeviceType(0));
        Assert.Equal("SIM Logger A", vo.GetDeviceName(0));
        Assert.Equal("2.3b", vo.GetDeviceVersion(0));
        Assert.Equal(1, vo.GetDeviceSubType(0));
        Assert.Equal(3, vo.GetDeviceHardwareVersion(0));
        Assert.Equal(500000, vo.GetDeviceMaxMemory(0));
        // The counts match the channel layout. Instrument 0 has 8+2+4+2+0 measurement channels
        // plus four CAN channels, 20 in all (0–19). Instrument 1 has 4+1+2+0+1, 8 in all (0–7).
        Assert.Equal(new[] { 8, 2, 4, 2, 0 }, new[] { vo.GetDeviceAD(0), vo.GetDeviceFRQ(0), vo.GetDeviceDIO(0), vo.GetDeviceAA(0), vo.GetDeviceSPEC(0) });
        Assert.Equal(new[] { 4096, 1024, 1, 10 }, new[] { vo.GetDeviceRBufSize(0), vo.GetDeviceSBufSize(0), vo.GetDeviceMinUSB(0), vo.GetDeviceMinRS(0) });
        Assert.Equal(10001u, vo.GetDeviceSerialNumber(0));
        Assert.Equal(1, vo.IfDeviceSupportJSONCommands(0));

        Assert.Equal(0x2025, vo.GetDeviceType(1));
        Assert.Equal("SIM Handheld B", vo.GetDeviceName(1));
        Assert.Equal("1.5", vo.GetDeviceVersion(1));
        Assert.Equal(new[] { 4, 1, 2, 0, 1 }, new[] { vo.GetDeviceAD(1), vo.GetDeviceFRQ(1), vo.GetDeviceDIO(1), vo.GetDeviceAA(1), vo.GetDeviceSPEC(1) });
        Assert.Equal(20002u, vo.GetDeviceSerialNumber(1));
        Assert.Equal(0, vo.IfDeviceSupportJSONCommands(1));

        // the light detection reads no firmware version
        Assert.Equal(0, vo.DetectInstrumentLight(0));
        // After the light detection the name is kept but the version reads "0.0".
        Assert.Equal("SIM Logger A", vo.GetDeviceName(0));
        Assert.Equal("0.0", vo.GetDeviceVersion(0));
    }

    [Fact]
    public void ChangeDeviceOrderSwapsTheInstruments()
    {
        var vo = Bus.Open();
        short[] order = { 1, 0 };
        // After the order is changed, instrument 0 must be detected again before its slot reports
        // instrument 1's serial 20002. The return value of that detect is not checked.
        Assert.Equal(0, vo.ChangeDeviceOrder(ref order));
        vo.DetectInstrument(0);
        Assert.Equal(20002u, vo.GetDeviceSerialNumber(0));
        order = new short[] { 0, 0 };
        // An order that names instrument 0 twice is refused with 0xE0000008.
        Assert.Equal(Bus.Code(0xE0000008), vo.ChangeDeviceOrder(ref order));
    }

    [Fact]
    public void ConvertsAFloatToHalfPrecision()
    {
        var vo = new DrameVo();
        // In IEEE half precision, 1.0 has biased exponent 15 (0b01111) and no mantissa, which
        // gives 0x3C00. The conversion works without any open interface.
        Assert.Equal(0x3C00u, vo.ConvertMultiChannelValue(1.0f));
        // The value −2.5 is −1.25·2¹: sign 1, exponent 16 (0b10000) and mantissa 0b0100000000.
        // Together these give 0xC100.
        Assert.Equal(0xC100u, vo.ConvertMultiChannelValue(-2.5f));
    }

    [Fact]
    public void PowerStateOnlyWhereTheInstrumentSendsIt()
    {
        var vo = Bus.Open();
        short battery = 0, ext = 0;
        Assert.Equal(1, vo.IfDeviceSupportSendPowerState(0));
        Assert.Equal(0, vo.GetDevicePowerState(0, ref battery, ref ext));
        // Instrument 0 reports battery 87 and external supply 1 through the ref arguments.
        Assert.Equal((87, 1), (battery, ext));
        Assert.Equal(0, vo.IfDeviceSupportSendPowerState(1));
        // Instrument 1 does not send its power state, and the call returns 0xE0000043.
        Assert.Equal(Bus.Code(0xE0000043), vo.GetDevicePowerState(1, ref battery, ref ext));
    }

    [Fact]
    public void OnlineChannelsOfEachInstrument()
    {
        var vo = Bus.Open();
        Assert.Equal(10, vo.GetNumberOnlineChannel(0));
        Assert.Equal(5, vo.GetNumberOnlineChannel(1));
        // The mask for channel 9 is bit 9 alone, 0x200.
        Assert.Equal(1UL << 9, vo.GetOnlineChannelMask(0, 9));
        Assert.Equal(0UL, vo.GetOnlineChannelMask(1, 5));
        Assert.Equal(Bus.Code(0xE0000008), vo.GetLastError());
    }

    [Fact]
    public void LicenceIsRefusedAndTheLicensedJobStaysClosed()
    {
        var vo = Bus.Open();
        Assert.Equal(Bus.Code(0xE0000302), vo.ActivateLicense("ANY-KEY-1234"));
        // The licensed device read fails with 0xE0000303 once activation has been refused.
        Assert.Equal(Bus.Code(0xE0000303), vo.ReadDeviceParameter(0));
    }

    [Fact]
    public void RefusesWhatTheInterfaceDoesNotHold()
    {
        var vo = new DrameVo();
        // Detecting before any interface is open fails with 0xE0000003.
        Assert.Equal(Bus.Code(0xE0000003), vo.DetectInstrument(0));
        vo.OpenInterface((short)DrameVo.HTCL_TYP_INTERFACE.USB, 0, 0);
        // Once USB is open, index 2 is out of range and returns 0xE0000002.
        Assert.Equal(Bus.Code(0xE0000002), vo.DetectInstrument(2));
        Assert.Equal(0, vo.GetDeviceType(0));
        Assert.Equal(Bus.Code(0xE0000017), vo.GetDeviceAD(0));
        Assert.Equal(0, vo.CloseInterface());
        // After the close, instrument 0 is out of range again.
        Assert.Equal(Bus.Code(0xE0000002), vo.GetNumberOnlineChannel(0));
    }
}

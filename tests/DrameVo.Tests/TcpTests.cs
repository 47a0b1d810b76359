using System;
using System.Threading;

// DrameVo over TCP against the TCP instrument stand-in on 127.0.0.1
[Collection("Tcp")]
public class TcpTests
{
    [Fact]
    public void ConnectsAlsoByThePaddedAddressAndCloses()
    {
        // Opened without detection; once closed, detection is refused, and a zero-padded address
        // opens the same instrument again.
        using var tcp = new Tcp(detect: false);
        Assert.Equal(0, tcp.Vo.CloseInterface());
        Assert.Equal(Bus.Code(0xE0000003), tcp.Vo.DetectInstrument(0));
        Assert.Equal(1, tcp.Vo.OpenInterface("127.000.000.001", tcp.Device.TcpPassword));
    }

    [Fact]
    public void DetectsTheTcpInstrumentsIdentity()
    {
        using var tcp = new Tcp();
        var vo = tcp.Vo;
        Assert.Equal(0x7040, vo.GetDeviceType(0));
        Assert.Equal("SIM Net Logger C", vo.GetDeviceName(0));
        Assert.Equal("3.1c", vo.GetDeviceVersion(0));
        Assert.Equal(3149909u, vo.GetDeviceSerialNumber(0));
        Assert.Equal("Sample Networks GmbH", vo.GetDeviceCompanyName(0));
        Assert.Equal(new[] { 6, 2, 2, 1, 1 }, new[] { vo.GetDeviceAD(0), vo.GetDeviceFRQ(0), vo.GetDeviceDIO(0), vo.GetDeviceAA(0), vo.GetDeviceSPEC(0) });
        Assert.Equal(1, vo.IfDeviceSupportSendPowerState(0));
        // over TCP the light detection is the full one
        Assert.Equal(0, vo.DetectInstrumentLight(0));
        Assert.Equal(("SIM Net Logger C", "3.1c", 3149909u), (vo.GetDeviceName(0), vo.GetDeviceVersion(0), vo.GetDeviceSerialNumber(0)));
    }

    [Fact]
    public void OnlineChannelsAreTheInstrumentsOnlineChannels()
    {
        using var tcp = new Tcp();
        Assert.Equal(6, tcp.Vo.GetNumberOnlineChannel(0));
        // Online index 4 maps to channel bit 6; index 6 is past the six online channels, so the
        // mask is 0 and the code is left for GetLastError.
        Assert.Equal(1UL << 6, tcp.Vo.GetOnlineChannelMask(0, 4));
        Assert.Equal(0UL, tcp.Vo.GetOnlineChannelMask(0, 6));
        Assert.Equal(Bus.Code(0xE0000008), tcp.Vo.GetLastError());
    }

    [Fact]
    public void PowerStateIsTheInstruments()
    {
        using var tcp = new Tcp();
        short battery = 0, ext = 0;
        Assert.Equal(0, tcp.Vo.GetDevicePowerState(0, ref battery, ref ext));
        Assert.Equal((64, 0), (battery, ext));
        tcp.Device.Battery = 30;
        tcp.Device.ExtPower = true;
        Assert.Equal(0, tcp.Vo.GetDevicePowerState(0, ref battery, ref ext));
        Assert.Equal((30, 1), (battery, ext));
    }

    [Fact]
    public void WritingDateAndTimeSetsTheInstrumentsClock()
    {
        using var tcp = new Tcp();
        Assert.Equal(0, tcp.Vo.WriteDeviceDateAndTime(0));
        // The clock is polled for up to 2 s until it is within 2 s of the PC's.
        Assert.True(SpinWait.SpinUntil(() => Math.Abs((tcp.Device.Clock - DateTime.Now).TotalSeconds) < 2, 2000));
    }

    [Fact]
    public void IsdsRefreshAndCounterResetOrRefusal()
    {
        ulong mask = 0;
        using (var tcp = new Tcp())
        {
            Assert.Equal(0, tcp.Vo.ISDSRefresh(0, ref mask));
            // 0x0105 has bits 0, 2 and 8 set, while the one-byte answer of the 0x3061 type below
            // holds only bits 0 and 2.
            Assert.Equal(0x0105UL, mask);
            Assert.Equal(0, tcp.Vo.ResetCounter(0, 6));
            Assert.Equal(0u, tcp.Device.Channels[6].Count);
            // channel 0 has no counter: the instrument refuses
            Assert.Equal(Bus.Code(0xE0000041), tcp.Vo.ResetCounter(0, 0));
        }
        // these types report the sensors by "PI?", one byte
        using (var tcp = new Tcp(setup: d => d.Type = 0x3061))
        {
            Assert.Equal(0, tcp.Vo.ISDSRefresh(0, ref mask));
            Assert.Equal(0x05UL, mask);
        }
    }

    [Fact]
    public void RefusesAnAddressThatDoesNotParseOrWhereNoInstrumentListensOrAWrongPassword()
    {
        var vo = new DrameVo();
        // 999 is not a valid octet, so the address is refused with its own code.
        Assert.Equal(Bus.Code(0xE0000009), vo.OpenInterface("999.0.0.1", "pw"));
        // No instrument is listening yet, which gives a different code.
        Assert.Equal(Bus.Code(0xE0000011), vo.OpenInterface("127.0.0.1", "pw"));
        // the instrument answers "?,63" and ends the session: no answer to the first command
        var device = new TcpInstrument();
        device.Start();
        try { Assert.Equal(Bus.Code(0xE0000046), vo.OpenInterface("127.0.0.1", "pw")); }
        finally { device.Stop(); }
    }
}

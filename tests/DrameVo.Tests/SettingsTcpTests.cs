using System.Text;
using System.Threading;

// A caller's CHTTcpLib against the TCP instrument stand-in: device parameters, mode, CANopen,
// licence code, function blocking and projects
[Collection("Tcp")]
public class SettingsTcpTests
{
    /// <summary>
    /// Fixed-size byte buffers are decoded as Latin-1 and cut at the first NUL, so the padding
    /// after the text is dropped.
    /// </summary>
    static string Text(byte[] b) => Encoding.Latin1.GetString(b).Split('\0')[0];

    [Fact]
    public void DeviceParametersAreReadIntoTheDriverAndWrittenBack()
    {
        using var link = new TcpLink(d => d.Mode = 1);
        // A new DrameVo, not tied to link, still sees what link.Lib reads into the driver.
        var vo = new DrameVo();
        Assert.Equal(0, link.Lib.ReadDeviceParameter(0));
        Assert.Equal((2, 0, 7, 1002, 4), (vo.GetDeviceLanguage(0), vo.GetDeviceISDSFlag(0), vo.GetDeviceRS232Baudrate(0),
                                          vo.GetDeviceAD_SW_Filter(0, 5), vo.GetDeviceFRQ_GateTime(0, 7)));
        Assert.Equal((9, 0x4D00A8C0, "NET-LOGGER", 1), (vo.GetDeviceCanBaudrateEx(0, 0), vo.GetDeviceTcpAddress(0),
                                                         vo.GetDeviceTcpStationName(0), vo.GetDeviceLoggerMode(0)));
        // two settings changed in the driver reach the instrument; the others stay
        Assert.Equal(0, vo.SetDeviceLanguage(0, 3));
        Assert.Equal(0, vo.SetDeviceISDSFlag(0, 1));
        Assert.Equal(0, link.Lib.WriteDeviceParameter(0));
        Assert.Equal(new[] { 3, 1, 7, 1002, 4 }, new int[] { link.Device.Language, link.Device.IsdsFlag, link.Device.Rs232Baud,
                                                        link.Device.AdSwFilter[5], link.Device.FrqGate[1] });
        // a write that cannot be sent fails
        link.Lib.Disconnect();
        // After Disconnect the write cannot be sent, so it returns this code instead of 0.
        Assert.Equal(0xE0000046L, link.Lib.WriteDeviceParameter(0));
    }

    [Fact]
    public void ModeBlackboxAndCanOpen()
    {
        using var link = new TcpLink();
        var lib = link.Lib;
        Assert.Equal(0, lib.GetDeviceMode(0));
        Assert.Equal(0, lib.SetDeviceBlackboxMode(0, 1));
        Assert.Equal(1, lib.GetDeviceMode(0));
        // back to the logger mode with the keyboard blocked
        Assert.Equal(0, lib.SetDeviceBlackboxMode(0, 0, 1));
        // The third argument blocks the keyboard while switching back to mode 0.
        Assert.Equal((0L, true), (lib.GetDeviceMode(0), link.Device.KeyboardBlocked));
        Assert.Equal(0, lib.DeviceStartCanOpen(0, 0));
        Assert.True(link.Device.CanBuses[0].CanOpen);
    }

    [Fact]
    public void RefusesAModeAndABusItLacks()
    {
        using var link = new TcpLink();
        Assert.Equal(0xE000004CL, link.Lib.SetDeviceBlackboxMode(0, 2));
        Assert.Equal(0xE0000171L, link.Lib.DeviceStartCanOpen(0, 1));
        Assert.Equal(0, link.Device.Mode);
    }

    [Fact]
    public void LicenceCodeAndFunctionBlocking()
    {
        using var link = new TcpLink();
        var lib = link.Lib;
        byte[] code = new byte[32], password = new byte[16];
        uint blockable = 0, blocked = 0;
        Assert.Equal(0, lib.GetDeviceLicenseCode(0, 2, ref code));
        Assert.Equal(0, lib.GetDeviceSupportedBlockFunctions(0, ref blockable));
        Assert.Equal(0, lib.GetDeviceBlockedFunctions(0, ref blocked));
        Assert.Equal(0, lib.GetDeviceBlockedFunctionPassword(0, ref password));
        Assert.Equal(("CAN licence", 0x1Fu, 0x05u, "lock42"), (Text(code), blockable, blocked, Text(password)));
    }

    [Fact]
    public unsafe void ProjectsAreReadDeletedAndWritten()
    {
        using var link = new TcpLink();
        var lib = link.Lib;
        string Name(short prj)
        {
            // The name buffer is 21 bytes; Text stops at the first NUL.
            byte[] name = new byte[21];
            fixed (byte* p = name) Assert.Equal(0, DrameVo.HT_DeviceLib_GetProjectName(0, prj, p));
            return Text(name);
        }
        Assert.Equal(0, lib.ReadProjectParameter(0, 1, 12));
        Assert.Equal(0, lib.ReadProjectParameter(0, 2, 12));
        Assert.Equal(("Pressure run", "Flow test"), (Name(1), Name(2)));
        // The project is kept before the delete so the rewritten one can be compared with it.
        var flow = link.Device.Projects[2];
        Assert.Equal(0, lib.DeleteProject(0, 2));
        Assert.False(link.Device.Projects.ContainsKey(2));
        // the project the driver read goes back to the instrument
        Assert.Equal(0, lib.WriteProjectParameter(0, 2, 12));
        // The write sends the copy the driver read before the delete, and the test polls for up to
        // a second for it to reappear with channels instead of checking once.
        Assert.True(SpinWait.SpinUntil(() => link.Device.Projects.TryGetValue(2, out var p) && p.Channels.Count > 0, 1000));
        Assert.Equal(flow.Name, link.Device.Projects[2].Name);
        Assert.Equal(flow.Channels, link.Device.Projects[2].Channels);
    }
}

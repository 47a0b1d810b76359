// The stand-in instrument's device parameters, mode, CANopen start, licence codes, function
// blocking and projects (not a real instrument).
// Payloads (as in TcpInstrument.Device.cs: integers little-endian, text 8-bit NUL-padded; status 0
// = done). The driver stand-in parses them the same way (stubs/native/tcp_settings.c).
//   "Z"                 -> status[1] keyboard blocked[1] blackbox address[1] mode[1] (0 logger,
//                          1 blackbox; CHTTcpLib reads it from answer byte 4 itself)
//   "PGR"               -> the device parameters: language[1] ISDS flag[1] ISDS unit[1]
//                          AD hardware filter mode[1] RS232 baud rate[1] paper format[1] printer
//                          control[1] printer type[1] n[1] then per AD channel hardware filter[1]
//                          software filter[2], m[1] then per FRQ channel minimum filter[1] gate
//                          time factor[1] (n, m: the AD and FRQ channel counts)
//   "PGW" + the PGR payload -> status[1]  (the instrument takes it; 1: its channel counts differ)
//   "PGER"              -> CAN power[1] n[1] then per bus on[1] termination[1] baud rate code[1]
//   "PGXR"              -> address[4] gateway[4] subnet mask[4] (first address byte first)
//                          password[16] station name[16]
//   "PGM" mode          -> status[2]  (mode 0 logger or 1 blackbox, else refused: 1 1)
//   "W" mode x          -> status[2]  (mode 1: blackbox, x its address; mode 0: logger mode, x = 1
//                          blocks the keyboard; any other mode is refused: 1 1)
//   "PGHS" bus          -> status[2]  (starts CANopen; refused, 1 1, on a bus it lacks)
//   "LR" type           -> the licence code of that type (NUL-terminated, at most 20; empty if none)
//   "PGP?"              -> status[1] mask of the functions that can be blocked[1]
//   "PGPR"              -> mask of the blocked functions[4] password[16]  (bit 0 channel,
//                          1 display, 2 memory, 3 device, 4 project)
//   "PPR" p "H"         -> status[1] (1: no project p) name[20]
//   "PPR" p "K" b       -> status[1] (1: no project p) variables[4] of channels 12b..12b+11
//                          (empty: the channel is not in the project)
//   "PPW" p "H" name[20], "PPW" p "K" b variables[4 x 12] -> no answer (project p is written:
//                          the header starts it afresh, each block sets its 12 channels)
//   "PPD" p             -> status[1] (1: there was no project p); the project is gone
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

public partial class TcpInstrument
{
    public sealed class CanBus
    {
        public bool On, Termination, CanOpen;
        public byte Baud;
    }

    public sealed class Project
    {
        public string Name;
        public List<string> Channels;
        public Project(string name, params string[] channels) => (Name, Channels) = (name, channels.ToList());
    }

    public byte Language = 2, IsdsFlag, IsdsUnit = 1, HwFilterMode = 3, Rs232Baud = 7, PaperFormat, PrinterControl, PrinterType;
    // per channel of the kind (index among the AD or FRQ channels)
    public readonly byte[] AdHwFilter = Repeat<byte>(3), FrqMinFilter = Repeat<byte>(3), FrqGate = Repeat<byte>(4);
    public readonly ushort[] AdSwFilter = Repeat<ushort>(1002);
    public byte Mode, BlackboxAddress;
    public bool KeyboardBlocked, CanPower;
    public readonly List<CanBus> CanBuses = new() { new() { On = true, Termination = true, Baud = 9 } };
    public IPAddress Address = IPAddress.Parse("192.168.0.77"), Gateway = IPAddress.Parse("192.168.0.1"),
                     Subnet = IPAddress.Parse("255.255.255.0");
    public string TcpPassword = "netpw", Station = "NET-LOGGER";
    public readonly Dictionary<byte, string> LicenseCodes = new() { [1] = "MWF licence", [2] = "CAN licence" };
    public byte BlockableFunctions = 0x1F;
    public uint BlockedFunctions = 0x05;
    public string BlockPassword = "lock42";
    public readonly Dictionary<int, Project> Projects = new()
    {
        [1] = new("Pressure run", "U1", "U2", "", "", "", "", "N1"),
        [2] = new("Flow test", "", "", "U3", "", "", "", "N1", "N2", "D1"),
    };

    partial void AddSettingsCommands()
    {
        On("Z", _ => new byte[] { 0, (byte)(KeyboardBlocked ? 1 : 0), BlackboxAddress, Mode });
        On("PGR", _ => DeviceParameters());
        On("PGW", c => SetDeviceParameters(c[3..]));
        On("PGER", _ => CanBuses.SelectMany(b => new byte[] { (byte)(b.On ? 1 : 0), (byte)(b.Termination ? 1 : 0), b.Baud })
                                .Prepend((byte)CanBuses.Count).Prepend((byte)(CanPower ? 1 : 0)).ToArray());
        On("PGXR", _ => Concat(Address.GetAddressBytes(), Gateway.GetAddressBytes(), Subnet.GetAddressBytes(),
                               Pad(TcpPassword, 16), Pad(Station, 16)));
        On("PGM", c => SetMode(c[3], () => { }));
        On("W", c => SetMode(c[1], () => { if (c[1] == 1) BlackboxAddress = c[2]; else KeyboardBlocked = c[2] != 0; }));
        On("PGHS", c =>
        {
            if (c[4] >= CanBuses.Count) return Status2(false);
            CanBuses[c[4]].CanOpen = true;
            return Status2(true);
        });
        On("LR", c => Text(LicenseCodes.GetValueOrDefault(c[2], ""), 20));
        On("PGP?", _ => new byte[] { 0, BlockableFunctions });
        On("PGPR", _ => Concat(U32(BlockedFunctions), Pad(BlockPassword, 16)));
        On("PPR", c => Projects.TryGetValue(c[3], out var p) ? ProjectBlock(p, c) : Refused);
        On("PPW", c => { WriteProject(c); return null; });
        On("PPD", c => Projects.Remove(c[3]) ? Done : Refused);
    }

    static T[] Repeat<T>(T v) => Enumerable.Repeat(v, 64).ToArray();
    static byte[] Status2(bool done) => done ? new byte[2] : new byte[] { 1, 1 };

    byte[] SetMode(byte mode, Action effect)
    {
        if (mode > 1) return Status2(false);
        Mode = mode;
        effect();
        return Status2(true);
    }

    byte[] DeviceParameters()
    {
        var p = new List<byte> { Language, IsdsFlag, IsdsUnit, HwFilterMode, Rs232Baud, PaperFormat, PrinterControl, PrinterType };
        p.Add(ChannelCounts[0]);
        for (int i = 0; i < ChannelCounts[0]; i++) p.AddRange(U16(AdSwFilter[i]).Prepend(AdHwFilter[i]));
        p.Add(ChannelCounts[1]);
        for (int i = 0; i < ChannelCounts[1]; i++) p.AddRange(new[] { FrqMinFilter[i], FrqGate[i] });
        return p.ToArray();
    }

    byte[] SetDeviceParameters(byte[] p)
    {
        int n = p[8], m = p[9 + 3 * n];
        if (n != ChannelCounts[0] || m != ChannelCounts[1] || p.Length != 10 + 3 * n + 2 * m) return Refused;
        (Language, IsdsFlag, IsdsUnit, HwFilterMode, Rs232Baud, PaperFormat, PrinterControl, PrinterType) =
            (p[0], p[1], p[2], p[3], p[4], p[5], p[6], p[7]);
        for (int i = 0; i < n; i++) (AdHwFilter[i], AdSwFilter[i]) = (p[9 + 3 * i], BitConverter.ToUInt16(p, 10 + 3 * i));
        for (int i = 0; i < m; i++) (FrqMinFilter[i], FrqGate[i]) = (p[10 + 3 * n + 2 * i], p[11 + 3 * n + 2 * i]);
        return Done;
    }

    // "PPR" p "H" or "PPR" p "K" b
    static byte[] ProjectBlock(Project p, byte[] c) => c[4] == 'H'
        ? Concat(Done, Pad(p.Name, 20))
        : Concat(Done, Concat(Enumerable.Range(12 * c[5], 12).Select(i => Pad(i < p.Channels.Count ? p.Channels[i] : "", 4)).ToArray()));

    void WriteProject(byte[] c)
    {
        if (c[4] == 'H')
        {
            Projects[c[3]] = new Project(Latin1(c[5..25]));
            return;
        }
        if (!Projects.TryGetValue(c[3], out var p)) return;
        for (int i = 0; i < 12; i++)
        {
            int k = 12 * c[5] + i;
            while (p.Channels.Count <= k) p.Channels.Add("");
            p.Channels[k] = Latin1(c[(6 + 4 * i)..(10 + 4 * i)]);
        }
        while (p.Channels.Count > 0 && p.Channels[^1] == "") p.Channels.RemoveAt(p.Channels.Count - 1);
    }

    static string Latin1(byte[] b) => System.Text.Encoding.Latin1.GetString(b).TrimEnd('\0');
}

// The stand-in instrument's identity, channels, power, clock, ISDS sensors and counters.
// Payloads it answers (integers little-endian, text 8-bit; [n] = n bytes; status 0 = done). The
// driver stand-in parses them the same way (stubs/native/tcp.c) where DrameVo does not itself.
//   "B" (clear buffer)  -> status[1]
//   "V"                 -> type[2] subtype[2] hwversion[2] version[1] (major << 4 | minor)
//                          letter[1] maxmem[4] channels ad frq dio aa can spec [1 each] rbuf[2]
//                          sbuf[2] usbmin[1] rsmin[1] special[4] support[1] (bit 0 AKA, 1 AKV,
//                          2 PKR, 3 MI, 4 AP) name (NUL-terminated, at most 30)
//   "PGSR"              -> serial number[4]  (DrameVo reads it from answer bytes 1..4 itself)
//   "PCR"               -> company (NUL-terminated, at most 51)
//   "AKA"               -> channels ad frq dio aa can [1 each]
//   "AKV"               -> channels spec[1]
//   "PKR" c             -> channel record: c[1] variable[4] unit[10] (NUL-padded)
//   "MI" 0 [0] "K" c    -> the same channel record (the second 0 for types 0x5070, 0x4070)
//   "K"                 -> n[1], then the indices of the n channels measured online [1 each]
//   "AP"                -> status[1] battery percent[1] external power (0/1)[1]
//   "PD" d m yH yL      -> status[2]  (types 0x5060, 0x2025: date only)
//   "PT" h m s          -> status[2]  (type 0x5060)
//   "PD" d m yH yL "T" h m s -> no answer  (other types)
//   "PIA"               -> status[1] ISDS sensor mask[2] (most significant byte first) 0[1]
//   "PI?"               -> ISDS sensor mask, low byte[1]  (types 0x3060, 0x3061, 0x3065)
//   "PKZ" c             -> status[1]: 1 when c is no counter (FRQ) channel
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

public partial class TcpInstrument
{
    public const byte AKA = 1, AKV = 2, PKR = 4, MI = 8, AP = 16;

    public sealed class Channel
    {
        public string Variable, Unit;
        public bool Online;
        public uint Count;      // counter value of a FRQ channel
    }

    public ushort Type = 0x7040, SubType = 2, HwVersion = 4, RBuf = 8192, SBuf = 2048;
    public string Name = "SIM Net Logger C", Company = "Sample Networks GmbH";
    public byte VersionNo = 0x31, VersionLetter = (byte)'c', UsbMin = 2, RsMin = 50;
    public byte Support = AKA | AKV | PKR | MI | AP;
    public int MaxMem = 250000;
    public uint Serial = 3149909, Special = 0x01;
    public byte Battery = 64;
    public bool ExtPower;
    public ushort IsdsMask = 0x0105;
    public DateTime Clock => DateTime.Now + clockOffset;
    TimeSpan clockOffset = TimeSpan.FromDays(-400);

    // Channel counts ad, frq, dio, aa, can, spec; the channels run in that order
    public readonly byte[] ChannelCounts = { 6, 2, 2, 1, 0, 1 };
    public readonly List<Channel> Channels = new()
    {
        new() { Variable = "U1", Unit = "mV", Online = true }, new() { Variable = "U2", Unit = "mV", Online = true },
        new() { Variable = "U3", Unit = "mV", Online = true }, new() { Variable = "U4", Unit = "mV", Online = true },
        new() { Variable = "U5", Unit = "mV" }, new() { Variable = "U6", Unit = "mV" },
        new() { Variable = "N1", Unit = "1/min", Online = true, Count = 1500 },
        new() { Variable = "N2", Unit = "1/min", Online = true, Count = 250 },
        new() { Variable = "D1" }, new() { Variable = "D2" }, new() { Variable = "A1", Unit = "mA" }, new() { Variable = "S1" },
    };

    static readonly byte[] Done = { 0 }, Refused = { 1 };

    void AddDeviceCommands()
    {
        On("B", _ => Done);
        On("V", _ => Concat(U16(Type), U16(SubType), U16(HwVersion), new[] { VersionNo, VersionLetter }, U32((uint)MaxMem),
            ChannelCounts, U16(RBuf), U16(SBuf), new[] { UsbMin, RsMin }, U32(Special), new[] { Support }, Text(Name, 30)));
        On("PGSR", _ => U32(Serial));
        On("PCR", _ => Text(Company, 51));
        On("AKA", _ => ChannelCounts[..5]);
        On("AKV", _ => ChannelCounts[5..]);
        On("PKR", c => Record(c[3]));
        On("MI\0", c => Record(c[^1]));
        On("K", _ => Channels.Select((ch, i) => (ch, i)).Where(x => x.ch.Online).Select(x => (byte)x.i)
                             .Prepend((byte)Channels.Count(ch => ch.Online)).ToArray());
        On("AP", _ => new byte[] { 0, Battery, (byte)(ExtPower ? 1 : 0) });
        On("PD", c => c.Length == 10 ? SetClock(c[2], c[3], c[4] << 8 | c[5], c[7], c[8], c[9], null)
                                      : SetClock(c[2], c[3], c[4] << 8 | c[5], Clock.Hour, Clock.Minute, Clock.Second, new byte[2]));
        On("PT", c => SetClock(Clock.Day, Clock.Month, Clock.Year, c[2], c[3], c[4], new byte[2]));
        On("PIA", _ => new byte[] { 0, (byte)(IsdsMask >> 8), (byte)IsdsMask, 0 });
        On("PI?", _ => new[] { (byte)IsdsMask });
        On("PKZ", c => ResetCounter(c[3]));
    }

    byte[] Record(int c) => c < Channels.Count ? Concat(new[] { (byte)c }, Pad(Channels[c].Variable, 4), Pad(Channels[c].Unit, 10)) : Unknown;

    byte[] SetClock(int day, int month, int year, int hour, int minute, int second, byte[] answer)
    {
        try { clockOffset = new DateTime(year, month, day, hour, minute, second) - DateTime.Now; }
        catch (ArgumentOutOfRangeException) { return answer == null ? null : new byte[] { 1, 1 }; }
        return answer;
    }

    byte[] ResetCounter(int c)
    {
        if (c < ChannelCounts[0] || c >= ChannelCounts[0] + ChannelCounts[1]) return Refused;
        Channels[c].Count = 0;
        return Done;
    }

    static byte[] U16(ushort v) => BitConverter.GetBytes(v);
    static byte[] U32(uint v) => BitConverter.GetBytes(v);
    static byte[] Pad(string s, int n) => Encoding.Latin1.GetBytes((s ?? "").PadRight(n, '\0')[..n]);
    static byte[] Text(string s, int max) => Encoding.Latin1.GetBytes(s.Length > max ? s[..max] : s).Append((byte)0).ToArray();
    static byte[] Concat(params byte[][] parts) => parts.SelectMany(p => p).ToArray();
}

// The stand-in instrument's recording memory: its settings, recording, stored series and their
// transfer (record by record, or as a file with types 0x5070 and 0x4070). Payloads it answers
// (integers little-endian, [n] = n bytes, text 8-bit NUL-padded; status 0 = done); the driver
// stand-in parses and builds them the same way (stubs/native/tcp_memory.c). n is a series number
// (1-based), [2] with types 0x5070/0x4070, else [1]; on "MI" n "S" those types send 0 as its high byte.
//   "PSR"                -> settings
//   "PSW" settings       -> status[1]  (1: channels past the instrument's, no time or rate, or recording)
//      settings = channels[8] channels at rate 2[8] rate factor of each channel bit[64 x 4] time s[4]
//                 scan rate 100 us[4] rate-2 factor[4] pretrigger %[4] trigger link[4] mode[4]
//                 cycle delay[4], 6 triggers of mode[4] condition[4] channel[4] value (float)[4]
//                 day month year hour minute [2 each], note[288] file name[52]: 796 bytes
//   "PSS" project[1]     -> started[2]: 1, or 0 when refused (not idle, or no channel to record)
//   "PSB"                -> no answer: triggers a recording that waits for its trigger, else stops
//                           the recording and stores its series
//   "PSZ"                -> state[1] (0 idle, 1 recording or waiting) progress % of the time[1]
//                           waiting for the trigger[1] copying to the card[1] (never) copy progress[1]
//   "M?" n               -> status[1] (1: no such series) records[4] channels[1] scan rate[4] start[4]
//                           (start: seconds since 01.01.2000)
//   "MU" n               -> unit[10] of each recorded channel, ascending
//   "MI" n "S"           -> recorded channels[8]
//   "MI" n "K" c         -> the channel record of recorded channel c (as "PKR")
//   "MR" n[2] first[4] count[2] -> count records from first (1-based); a record is the time since the
//                           start in ms[4], then a value (float)[4] of each recorded channel, ascending
//   "MD" mode[1] n[2]    -> status[2]: mode 0 deletes series n, mode 1 all series; 1 0: no such series
//   "PGHCF"              -> status[2]: formats the card, which holds the series; 1 0 while recording
// Types 0x5070/0x4070 only; i = the series' 0-based index; its file is its records one after the other:
//   "FMS" i[2]           -> status[2] (1 0: no such series) file size[4]
//   "FMT" i[2] offset[4] size[2] -> the file's bytes
//   "FMC"                -> status[1]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Text;

public partial class TcpInstrument
{
    public enum Recorder { Idle, Waiting, Recording }

    public sealed class Trigger
    {
        public int Mode, Condition, Channel;
        public float Value;
        public ushort Day = 1, Month = 1, Year = 2024, Hour, Minute;
    }

    public sealed class MemorySettings
    {
        public ulong Channels = 0x43, ChannelsRate2;
        public readonly int[] Factors = Enumerable.Repeat(1, 64).ToArray();
        public int Time = 3600, ScanRate = 1000, Rate2Factor = 10, Pretrigger, Link, Mode, CycleDelay;
        public readonly Trigger[] Triggers = Enumerable.Range(0, 6).Select(_ => new Trigger()).ToArray();
        public string Note = "Pump test, net logger", FileName = "NETLOG.MWF";
    }

    public sealed class Series
    {
        public ulong Channels;
        public int ScanRate, Records;
        public uint Start;
        public IEnumerable<int> Recorded => Enumerable.Range(0, 64).Where(c => (Channels >> c & 1) != 0);
        public byte[] Record(int i) => Concat(Recorded.Select(c => BitConverter.GetBytes(c * 100 + i * 0.5f))
                                             .Prepend(U32((uint)((long)i * ScanRate / 10))).ToArray());
        public byte[] Data => Concat(Enumerable.Range(0, Records).Select(Record).ToArray());
    }

    public MemorySettings Memory = new();
    public Recorder State;
    public readonly SortedDictionary<int, Series> Stored = new()
    {
        [1] = new() { Channels = 0x07, ScanRate = 100, Records = 100, Start = 790_000_000 },
        [2] = new() { Channels = 0x43, ScanRate = 1000, Records = 150, Start = 790_086_400 },
        [3] = new() { Channels = 0x0F, ScanRate = 10, Records = 700, Start = 790_172_800 },
    };
    Series recording;
    DateTime since;

    const int SettingsSize = 796;
    bool FilePath => Type is 0x5070 or 0x4070;
    Series Held(int n) => Stored.GetValueOrDefault(n);
    Series Numbered(byte[] c) => Held(FilePath ? c[2] | c[3] << 8 : c[2]);

    partial void AddMemoryCommands()
    {
        On("PSR", _ => Encode(Memory));
        On("PSW", c => Decode(c[3..]) is { } m && State == Recorder.Idle && m.Time > 0 && m.ScanRate > 0
                       && (m.Channels | m.ChannelsRate2) >> Channels.Count == 0 ? Keep(m) : Refused);
        On("PSS", _ => StartRecording());
        On("PSB", _ => { TriggerOrStop(); return null; });
        On("PSZ", _ => new byte[] { (byte)(State == Recorder.Idle ? 0 : 1),
            (byte)(State == Recorder.Recording ? Math.Min(100, (DateTime.Now - since).TotalSeconds * 100 / Memory.Time) : 0),
            (byte)(State == Recorder.Waiting ? 1 : 0), 0, 0 });
        On("M?", c => Numbered(c) is { } s ? Concat(Done, U32((uint)s.Records), new[] { (byte)BitOperations.PopCount(s.Channels) },
                                                    U32((uint)s.ScanRate), U32(s.Start)) : Refused);
        On("MU", c => Numbered(c) is { } s ? Concat(s.Recorded.Select(i => Pad(Channels[i].Unit, 10)).ToArray()) : Unknown);
        On("MI", SeriesChannels);
        On("MR", c => Records(Held(c[2] | c[3] << 8), BitConverter.ToInt32(c, 4), BitConverter.ToUInt16(c, 8)));
        On("MD", c => c[2] == 1 ? Erase() : c[2] == 0 && Stored.Remove(c[3] | c[4] << 8) ? new byte[2] : new byte[] { 1, 0 });
        On("PGHCF", _ => State == Recorder.Idle ? Erase() : new byte[] { 1, 0 });
        On("FMS", c => !FilePath ? Unknown : Held((c[3] | c[4] << 8) + 1) is { } s ? Concat(new byte[2], U32((uint)s.Data.Length))
                                                                                  : new byte[] { 1, 0, 0, 0, 0, 0 });
        On("FMT", c => FilePath ? Block(Held((c[3] | c[4] << 8) + 1), BitConverter.ToInt32(c, 5), BitConverter.ToUInt16(c, 9)) : Unknown);
        On("FMC", _ => FilePath ? Done : Unknown);
    }

    byte[] Keep(MemorySettings m)
    {
        Memory = m;
        return Done;
    }

    byte[] StartRecording()
    {
        if (State != Recorder.Idle || Memory.Channels == 0) return new byte[2];
        State = Memory.Triggers.Any(t => t.Mode != 0) ? Recorder.Waiting : Recorder.Recording;
        since = DateTime.Now;
        recording = new() { Channels = Memory.Channels, ScanRate = Memory.ScanRate, Start = (uint)(Clock - new DateTime(2000, 1, 1)).TotalSeconds };
        return U16(1);
    }

    // A record every scan interval since the start (or the trigger), at least one
    void TriggerOrStop()
    {
        if (State == Recorder.Waiting) (State, since) = (Recorder.Recording, DateTime.Now);
        else if (State == Recorder.Recording)
        {
            recording.Records = Math.Max(1, (int)Math.Min(100000, (DateTime.Now - since).TotalMilliseconds * 10 / recording.ScanRate));
            Stored[Stored.Count == 0 ? 1 : Stored.Keys.Max() + 1] = recording;
            State = Recorder.Idle;
        }
    }

    byte[] SeriesChannels(byte[] c)
    {
        int at = FilePath ? 4 : 3;
        if (Numbered(c) is not { } s) return Unknown;
        if (c[at] == 'S') return BitConverter.GetBytes(s.Channels);
        return c[at] == 'K' && (s.Channels >> c[at + 1] & 1) != 0 ? Record(c[at + 1]) : Unknown;
    }

    static byte[] Records(Series s, int first, int count) =>
        s != null && first >= 1 && count > 0 && first - 1 + count <= s.Records
            ? Concat(Enumerable.Range(first - 1, count).Select(s.Record).ToArray()) : Unknown;

    static byte[] Block(Series s, int offset, int size) =>
        s?.Data is { } d && offset >= 0 && size > 0 && offset + size <= d.Length ? d[offset..(offset + size)] : Unknown;

    byte[] Erase()
    {
        Stored.Clear();
        return new byte[2];
    }

    static byte[] Encode(MemorySettings m)
    {
        var o = new MemoryStream();
        var w = new BinaryWriter(o);
        w.Write(m.Channels);
        w.Write(m.ChannelsRate2);
        foreach (int v in m.Factors.Concat(new[] { m.Time, m.ScanRate, m.Rate2Factor, m.Pretrigger, m.Link, m.Mode, m.CycleDelay })) w.Write(v);
        foreach (var t in m.Triggers)
        {
            foreach (int v in new[] { t.Mode, t.Condition, t.Channel }) w.Write(v);
            w.Write(t.Value);
            foreach (ushort v in new[] { t.Day, t.Month, t.Year, t.Hour, t.Minute }) w.Write(v);
        }
        w.Write(Pad(m.Note, 288));
        w.Write(Pad(m.FileName, 52));
        return o.ToArray();
    }

    static MemorySettings Decode(byte[] p)
    {
        if (p.Length != SettingsSize) return null;
        var r = new BinaryReader(new MemoryStream(p));
        var m = new MemorySettings { Channels = r.ReadUInt64(), ChannelsRate2 = r.ReadUInt64() };
        for (int i = 0; i < m.Factors.Length; i++) m.Factors[i] = r.ReadInt32();
        (m.Time, m.ScanRate, m.Rate2Factor, m.Pretrigger, m.Link, m.Mode, m.CycleDelay)
            = (r.ReadInt32(), r.ReadInt32(), r.ReadInt32(), r.ReadInt32(), r.ReadInt32(), r.ReadInt32(), r.ReadInt32());
        foreach (var t in m.Triggers)
            (t.Mode, t.Condition, t.Channel, t.Value, t.Day, t.Month, t.Year, t.Hour, t.Minute)
                = (r.ReadInt32(), r.ReadInt32(), r.ReadInt32(), r.ReadSingle(),
                   r.ReadUInt16(), r.ReadUInt16(), r.ReadUInt16(), r.ReadUInt16(), r.ReadUInt16());
        m.Note = Encoding.Latin1.GetString(r.ReadBytes(288)).Split('\0')[0];
        m.FileName = Encoding.Latin1.GetString(r.ReadBytes(52)).Split('\0')[0];
        return m;
    }
}

using System;
using System.IO;
using System.Linq;
using System.Threading;

// A caller's own CHTTcpLib running the recording memory of the TCP instrument stand-in and moving
// its stored series into files on the PC
[Collection("Tcp")]
public class MemoryTcpTests
{
    static (int, int) Status(CHTTcpLib lib)
    {
        short state = 0, progress = 0;
        Assert.Equal(0, lib.GetMemoryStatus(0, ref state, ref progress));
        return (state, progress);
    }

    // Waits until no series of the transfer is still SERIES_IS_SELECTED; each series' result
    static unsafe int[] Results()
    {
        var list = new int[201];
        int n = 0;
        Assert.True(SpinWait.SpinUntil(() =>
        {
            fixed (int* p = list) n = DrameVo.HT_DeviceLib_GetTransferErrorList(p);
            return list[..n].All(e => e != 1);
        }, 10000));
        return list[..n];
    }

    // A new transfer, once the last one's thread has ended (ERR_THREAD_ACTIVE until then)
    static long Begin(Func<long> start)
    {
        long ret = 0;
        Assert.True(SpinWait.SpinUntil(() => (ret = start()) != 0xE0000201, 2000));
        return ret;
    }

    [Fact]
    public void RecordingMemoryRunsOnTheInstrument()
    {
        using var link = new TcpLink();
        var (lib, dev) = (link.Lib, link.Device);
        Assert.Equal(0, lib.ReadMemoryParameter(0));
        Assert.Equal(Bus.Code(0xE0000002), lib.ReadMemoryParameter(5));
        Assert.Equal(3600, DrameVo.HT_DeviceLib_GetMemoryTime(0));
        Assert.Equal(0, DrameVo.HT_DeviceLib_SetMemoryTime(0, 60));
        Assert.Equal(0, DrameVo.HT_DeviceLib_SetMemoryTriggerMode(0, 0, 3));
        Assert.Equal(0, lib.WriteMemoryParameter(0));
        Assert.Equal((60, 3), (dev.Memory.Time, dev.Memory.Triggers[0].Mode));
        // started it waits for its trigger; stopped it stores series 4
        Assert.Equal(0, lib.StartMemory(0));
        Assert.Equal((1, 0), Status(lib));
        Assert.Equal(TcpInstrument.Recorder.Waiting, dev.State);
        Assert.Equal(0, lib.TriggerMemory(0));
        Assert.Equal((1, 0), Status(lib));
        Assert.Equal(TcpInstrument.Recorder.Recording, dev.State);
        Assert.Equal(0, lib.StopMemory(0));
        Assert.Equal((3, 0), Status(lib));
        Assert.Equal(0x43UL, dev.Stored[4].Channels);
        Assert.Equal(0, lib.DeleteMemory(0, 0, 0));
        Assert.Equal(new[] { 2, 3, 4 }, dev.Stored.Keys);
        Assert.Equal(0, lib.DeleteMemoryAllDevices());
        Assert.Empty(dev.Stored);
        // the all-devices forms, then formatting the card
        Assert.Equal(0, lib.StartMemory());
        Assert.Equal(0, lib.TriggerMemoryAllDevices());
        Assert.Equal(0, lib.StopMemoryAllDevices());
        Assert.Equal((3, 0), Status(lib));
        Assert.Single(dev.Stored);
        Assert.Equal(0, lib.FormatDeviceMemoryCard(0));
        Assert.Empty(dev.Stored);
        // the instrument gone: neither its silence nor a failed send is taken for an answer
        dev.Stop();
        Assert.Equal(Bus.Code(0xE0000041), lib.ReadMemoryParameter(0));
        short state = 0, progress = 0;
        Assert.Equal(Bus.Code(0xE0000041), lib.GetMemoryStatus(0, ref state, ref progress));
    }

    [Theory]
    [InlineData(0x7040)]    // record by record
    [InlineData(0x5070)]    // as the instrument's files
    public void SeriesGoIntoFiles(int type)
    {
        using var link = new TcpLink(d => d.Type = (ushort)type);
        var (lib, dev) = (link.Lib, link.Device);
        string dir = Directory.CreateTempSubdirectory().FullName;
        string one = Path.Combine(dir, "one.mwf"), two = Path.Combine(dir, "two.mwf"), part = Path.Combine(dir, "part.mwf");
        // a refused detection leaves the series detected before it
        Assert.Equal(0, lib.DetectSeriesParameter(0, 1));
        Assert.Equal(Bus.Code(0xE0000031), lib.DetectSeriesParameter(0, 7));
        Assert.Equal(0, lib.SeriesToMwf(0, 1, one));
        Assert.True(SpinWait.SpinUntil(() => Status(lib).Item1 == 4, 5000));
        Assert.Equal(new[] { 0 }, Results());
        Assert.Equal((5, 100), Status(lib));
        Assert.Equal(dev.Stored[2].Data, File.ReadAllBytes(one));
        short[] both = { 0, 1, 0 };
        Assert.Equal(0, Begin(() => lib.MultiSeriesToMwf(0, ref both, two)));
        Assert.Equal(new[] { 0, 0 }, Results());
        Assert.Equal(dev.Stored[1].Data.Concat(dev.Stored[2].Data), File.ReadAllBytes(two));
        // cancelled while it comes in: TRANSFER_SERIES_IS_CANCELED, the file holds the series' start
        Assert.Equal(0, Begin(() => lib.SeriesToMwf(0, 2, part)));
        Assert.True(SpinWait.SpinUntil(() => Status(lib) is (4, > 0), 5000));
        Assert.Equal(0, lib.CancelSeriesToMwf(1));
        Assert.Equal(new[] { 2 }, Results());
        Assert.Equal(7, Status(lib).Item1);
        byte[] got = File.ReadAllBytes(part);
        Assert.InRange(got.Length, 1, dev.Stored[3].Data.Length - 1);
        Assert.Equal(dev.Stored[3].Data[..got.Length], got);
        // a series deleted since it was detected is asked for again, and not found
        Assert.Equal(0, lib.DeleteMemory(0, 0, 2));
        Assert.Equal(Bus.Code(0xE0000031), Begin(() => lib.SeriesToMwf(0, 2, part)));
        Directory.Delete(dir, true);
    }

    // 0x5060 first copies a series from its card; a copy that never reports its end can be cancelled
    [Fact]
    public void AWaitForTheCardCanBeCancelled()
    {
        using var link = new TcpLink(d => d.Type = 0x5060);
        Assert.Equal(0, link.Lib.SeriesToMwf(0, 1, Path.Combine(Path.GetTempPath(), "card.mwf")));
        Assert.Equal(0, link.Lib.CancelSeriesToMwf(0));
        Assert.Equal(new[] { 2 }, Results());
    }

    [Fact]
    public void RefusesWithoutTypeASeriesNotHeldAndASecondStart()
    {
        Assert.Equal(0xE0000017, new CHTTcpLib().SeriesToMwf(0, 0, "none.mwf"));
        using var link = new TcpLink();
        Assert.Equal(Bus.Code(0xE0000031), link.Lib.DetectSeriesParameter(0, 8));
        Assert.Equal(Bus.Code(0xE0000031), link.Lib.SeriesToMwf(0, 8, "none.mwf"));
        Assert.Equal(0, link.Lib.StartMemory(0));
        Assert.Equal(Bus.Code(0xE0000110), link.Lib.StartMemory(0));
    }
}

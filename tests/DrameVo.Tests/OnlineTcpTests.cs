using System.Collections.Generic;
using System.Linq;
using System.Threading;

// Online mode and measuring: a caller's CHTTcpLib against the TCP instrument stand-in, the results
// read back through the driver
[Collection("Tcp")]
public unsafe class OnlineTcpTests
{
    static long Code(CHTTcpLib.HTCLCodes code) => (long)code;

    static int Record(float[] r)
    {
        fixed (float* p = r) return DrameVo.HT_DeviceLib_GetOnlineRecord(0, p);
    }

    // The values of a measurement that comes within timeout ms, with their status OK
    static float[] Measurement(ushort timeout, int expected = 2)
    {
        var v = new float[2];
        var s = new short[] { -1, -1 };
        fixed (float* p = v) fixed (short* ps = s)
            Assert.Equal(expected, DrameVo.HT_DeviceLib_GetMeasurements(p, ps, timeout));
        Assert.Equal(expected == 2 ? 0 : -1, s.Max());
        return v;
    }

    // Minimum and maximum once the next poll has brought them
    static (float[] min, float[] max) MinMax()
    {
        var min = new float[2];
        var max = new float[2];
        var s = new short[4];
        int n = 0;
        fixed (float* pmin = min, pmax = max) fixed (short* ps = s)
            for (int i = 0; i < 200 && (n = DrameVo.HT_DeviceLib_GetMinMaxOfMeasurements(pmin, ps, pmax, ps + 2)) == 0; i++)
                Thread.Sleep(10);
        Assert.Equal(2, n);
        return (min, max);
    }

    // The 0x3060 types get the stream with a DLE in front of each chunk and its last byte cut; the
    // 0x5070 types have "YO" answered before the records
    [Theory, InlineData(0x7040), InlineData(0x3060), InlineData(0x5070)]
    public void OnlineModeDeliversTheRequestedRecordsOfTheMaskedChannels(int type)
    {
        using var link = new TcpLink(d => d.Type = (ushort)type);
        Assert.Equal(0, link.Lib.StartOnlineMode(0, 1UL << 1 | 1UL << 6, 10, 5));    // U2 and N1
        // the records as they come, until online mode is over
        var records = new List<float[]>();
        var r = new float[2];
        for (int n, i = 0; (n = Record(r)) != Bus.Code(0xE0000028) && i < 300; i++)
            if (n == 2) records.Add(r.ToArray());
            else Thread.Sleep(10);
        Assert.Equal(Enumerable.Range(0, 5).Select(k => new[] { TcpInstrument.Signal(1, k * 10), TcpInstrument.Signal(6, k * 10) }), records);
        Assert.Equal(0, link.Lib.StopOnlineMode(0));
        // at a slow rate too, stopping ends the stream at once, not at the next record
        Assert.Equal(0, link.Lib.StartOnlineMode(0, 1UL << 1, 2500, 5));
        Assert.True(SpinWait.SpinUntil(() => Record(r) == 1, 1000));
        Assert.Equal(0, link.Lib.StopOnlineMode(0));
        // without the 0x5070's answer to "YO" online mode does not start
        if (type != 0x5070) return;
        link.Device.Stop();
        Assert.Equal(Code(CHTTcpLib.HTCLCodes.ERR_COMMUNICATION_TCP), link.Lib.StartOnlineMode(0, 1UL << 1, 10, 5));
    }

    [Fact]
    public void MeasuringPollsValuesAndMinMaxUntilStopped()
    {
        using var link = new TcpLink();
        var lib = link.Lib;
        Assert.Equal(0, lib.StartMeasuring(1UL << 0 | 1UL << 6));    // U1 and N1
        var first = Measurement(1000);
        Assert.InRange(first[0], 100, 110);
        Assert.InRange(first[1], 700, 710);
        // suspended, nothing new comes; resumed, newer values
        Assert.Equal(0, lib.SuspendMeasuring());
        fixed (float* p = new float[2]) fixed (short* ps = new short[2])
            DrameVo.HT_DeviceLib_GetMeasurements(p, ps, 0);
        Measurement(250, 0);
        Assert.Equal(0, lib.ResumeMeasuring(true));
        var act = Measurement(1000);
        Assert.True(act[0] > first[0] && act[1] > first[1]);
        // minimum and maximum since the instrument started, then since the reset
        Assert.Equal(0, lib.GetMinMaxOfMeasurement());
        var (min, max) = MinMax();
        Assert.Equal(new[] { 100f, 700f }, min);
        Assert.True(max[0] >= act[0] && max[1] >= act[1]);
        Assert.Equal(0, lib.ResetMinMaxOfMeasurement());
        Measurement(1000);
        Measurement(1000);
        Assert.Equal(0, lib.GetMinMaxOfMeasurement());
        (min, max) = MinMax();
        Assert.True(min[0] > act[0] && min[1] > act[1] && max[0] >= min[0]);
        Assert.Equal(0, lib.CheckLostConnection());
        Assert.Equal(0, lib.StopMeasuring());
        Measurement(0, Bus.Code(0xE00000F4));
    }

    [Fact]
    public void RefusesARateUnder10msOrTheWrongMeasuringStateAndDisconnectStopsMeasuring()
    {
        using var link = new TcpLink();
        var lib = link.Lib;
        Assert.Equal(Code(CHTTcpLib.HTCLCodes.ERR_ONLINE_RATE), lib.StartOnlineMode(0, 1UL << 1 | 1UL << 6, 9, 5));
        Assert.Equal(Code(CHTTcpLib.HTCLCodes.ERR_MEASURING_NOT_ACTIVE), lib.SuspendMeasuring());
        Assert.Equal(0, lib.StartMeasuring(1UL << 0 | 1UL << 6));
        Measurement(1000);
        Assert.Equal(Code(CHTTcpLib.HTCLCodes.ERR_MEASURING_ALREADY_ACTIVE), lib.StartMeasuring(1UL << 0 | 1UL << 6));
        // Disconnect ends measuring too
        Assert.Equal(0, lib.Disconnect());
        Assert.Equal(Code(CHTTcpLib.HTCLCodes.ERR_MEASURING_NOT_ACTIVE), lib.SuspendMeasuring());
    }
}

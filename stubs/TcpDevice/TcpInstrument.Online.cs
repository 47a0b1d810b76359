// The stand-in instrument's online mode (it streams records) and measuring (it is polled).
// Payloads (integers and floats little-endian; [n] = n bytes). The driver stand-in parses them the
// same way (stubs/native/tcp_online.c) and builds the "YO" command.
//   "YO" mask[8] rate[4] -> no answer; then a record every rate ms until "B", its own frame each:
//                           "R", then per channel in mask (channel order) the value's float bits as
//                           8 hex digits (upper case). Text: no 0x10 in a record, so the driver can
//                           find whole records in chunks that are cut anywhere.
//   "B"                  -> ends the stream, then status[1] (0)
//   "YRA" / "YRL" / "YRH" -> status[1] (0) n[1], then the actual / minimum / maximum value of each
//                           of the n channels, float[4] each
//   "YDA"                -> no answer; minimum and maximum start again from the actual values
// Channel c reads Signal(c, t) at t ms: in a stream t counts from its start (record k at k * rate),
// for "YR." from the instrument's start. The signal rises, so the minimum since the last "YDA" is
// its value then and the maximum its value now.
using System;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;

public partial class TcpInstrument
{
    public static float Signal(int c, double ms) => (c + 1) * 100 + (float)(ms / 1000);

    readonly Stopwatch clock = Stopwatch.StartNew();
    double minMaxFrom;          // ms of the last "YDA"
    Thread stream;
    volatile bool streaming;

    partial void AddOnlineCommands()
    {
        On("YO", c => StartStream(BitConverter.ToUInt64(c, 2), BitConverter.ToUInt32(c, 10)));
        On("B", _ => { StopStream(); return Done; });
        On("YRA", _ => Values(clock.Elapsed.TotalMilliseconds));
        On("YRL", _ => Values(minMaxFrom));
        On("YRH", _ => Values(clock.Elapsed.TotalMilliseconds));
        On("YDA", _ => { minMaxFrom = clock.Elapsed.TotalMilliseconds; return null; });
    }

    byte[] Values(double ms) => Concat(new byte[] { 0, (byte)Channels.Count },
                                       Concat(Enumerable.Range(0, Channels.Count).Select(c => BitConverter.GetBytes(Signal(c, ms))).ToArray()));

    byte[] StartStream(ulong mask, uint rate)
    {
        StopStream();
        var channels = Enumerable.Range(0, Channels.Count).Where(c => (mask >> c & 1) != 0).ToArray();
        var to = client;
        streaming = true;
        stream = new Thread(() =>
        {
            var start = Stopwatch.StartNew();
            for (long k = 0; streaming && to.Connected; k++)
            {
                int wait = (int)(k * rate - start.ElapsedMilliseconds);
                if (wait > 0) Thread.Sleep(wait);
                if (streaming) Push(Encoding.ASCII.GetBytes("R" + string.Concat(channels.Select(c =>
                    BitConverter.SingleToUInt32Bits(Signal(c, k * rate)).ToString("X8")))));
            }
        }) { IsBackground = true };
        stream.Start();
        return null;
    }

    void StopStream()
    {
        streaming = false;
        stream?.Join();
    }
}

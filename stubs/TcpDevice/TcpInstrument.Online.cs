// The stand-in instrument's online mode (it streams records) and measuring (it is polled).
// Payloads (integers and floats little-endian; [n] = n bytes). The driver stand-in parses them the
// same way (stubs/native/tcp_online.c) and builds the "YO" command.
//   "YO" mask[8] rate[4] -> no answer (types 0x5070, 0x4070: status[1] (0), and the records start
//                           200 ms after it, so that CHTTcpLib reads that answer on its own);
//                           then a record every rate ms until "B", its own frame each:
//                           "R", then per channel in mask (channel order) the value's float bits as
//                           8 hex digits (upper case). Text: no 0x10 in a record, so the driver can
//                           find whole records in chunks that are cut anywhere.
//   "B"                  -> ends the stream at once, then status[1] (0)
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
    readonly ManualResetEventSlim stopped = new();     // set by "B": the stream ends without waiting for its next record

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
        int first = FilePath ? 200 : 0;
        stopped.Reset();
        stream = new Thread(() =>
        {
            var start = Stopwatch.StartNew();
            for (long k = 0; to.Connected; k++)
            {
                int wait = (int)(first + k * rate - start.ElapsedMilliseconds);
                if (stopped.Wait(Math.Max(wait, 0))) break;
                Push(Encoding.ASCII.GetBytes("R" + string.Concat(channels.Select(c =>
                    BitConverter.SingleToUInt32Bits(Signal(c, k * rate)).ToString("X8")))));
            }
        }) { IsBackground = true };
        stream.Start();
        return FilePath ? Done : null;
    }

    void StopStream()
    {
        stopped.Set();
        stream?.Join();
    }
}

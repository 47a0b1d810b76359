using System;

// TCP tests share port 4000: they join [Collection("Tcp")] and never overlap
[CollectionDefinition("Tcp")]
public class TcpCollection { }

// A fresh TCP instrument stand-in listening on 127.0.0.1 (set up by the caller before it starts)
// and a DrameVo connected to it, detected unless asked not to; Dispose closes both.
sealed class Tcp : IDisposable
{
    public readonly TcpInstrument Device = new();
    public readonly DrameVo Vo = new();

    public Tcp(bool detect = true, Action<TcpInstrument> setup = null)
    {
        setup?.Invoke(Device);
        Device.Start();
        try
        {
            Assert.Equal(1, Vo.OpenInterface("127.0.0.1", Device.TcpPassword));
            if (detect) Assert.Equal(0, Vo.DetectInstrument(0));
        }
        catch
        {
            Device.Stop();
            throw;
        }
    }

    public void Dispose()
    {
        Vo.CloseInterface();
        Device.Stop();
    }
}

// A caller's own CHTTcpLib connected to a fresh TCP instrument stand-in on 127.0.0.1, the driver
// told to work over TCP (as DrameVo.OpenInterface tells it) and the instrument detected through the
// driver, as DrameVo.DetectInstrument does it; Dispose disconnects, releases the driver and stops the stand-in.
sealed class TcpLink : IDisposable
{
    public readonly TcpInstrument Device = new();
    public readonly CHTTcpLib Lib = new();

    public TcpLink(Action<TcpInstrument> setup = null)
    {
        setup?.Invoke(Device);
        Device.Start();
        Assert.Equal(0, DrameVo.HT_DeviceLib_SetInterface(3));
        Assert.Equal(1, Lib.Connect("127.0.0.1", Device.TcpPassword));
        byte[] v = { (byte)'V' };
        long n = Lib.SendAndWaitOnAnswer(ref v, 1, 5000);
        byte[] answer = new byte[4000];
        Lib.GetReceiveBuffer(ref answer, (short)n);
        var dev = new DrameVo.DEVICE();
        unsafe
        {
            fixed (byte* p = answer)
                Assert.Equal(0, DrameVo.HT_DeviceLib_DetectInstrument(0, ref dev, p, (short)n));
        }
        Lib.SetDeviceType(dev.Type);
        Lib.DetectAllChannels(0);
    }

    public void Dispose()
    {
        Lib.Disconnect();
        DrameVo.HT_DeviceLib_Release();
        Device.Stop();
    }
}

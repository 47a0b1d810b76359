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
            Assert.Equal(1, Vo.OpenInterface("127.0.0.1", "pw"));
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

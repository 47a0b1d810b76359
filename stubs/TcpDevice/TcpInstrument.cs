// Stand-in for ONE measuring instrument on the network (not a real instrument): it listens on
// port 4000 and speaks the protocol CHTTcpLib expects, answering from its own state.
//
// Wire: first the raw line "PASSWORD <pw>" ending in NUL, answered at once with the raw bytes "OK"
// for its own password (TcpPassword); any other gets "?,63" and the session ends.
// Then frames both ways: 0x10, payload (each 0x10 doubled), BCC, 0x10 0x03; BCC = XOR of the
// payload bytes other than 0x10, sent twice when it is 0x10. Every command gets exactly one framed
// answer in one write, at once, except the ones the client sends without waiting (its handler
// returns null). An unknown command gets the payload "?".
//
// Commands are registered per area: On(prefix, handler), the longest matching prefix wins; a
// later registration of the same prefix replaces the earlier one. Each area lives in its own file
// (partial class), which defines at its top the payloads its commands answer:
//   TcpInstrument.Device.cs    identity, channels, power, date and time, ISDS, counters (here)
//   AddOnlineCommands()        online mode and measuring
//   AddMemoryCommands()        recording memory and series transfer
//   AddSettingsCommands()      device parameters, state, blocking, projects
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public partial class TcpInstrument
{
    public const int Port = 4000;
    public static readonly byte[] Unknown = { (byte)'?' };

    readonly IPAddress address;
    readonly Dictionary<string, Func<byte[], byte[]>> commands = new();
    readonly object writeLock = new();
    TcpListener listener;
    Thread acceptThread;
    TcpClient client;

    public TcpInstrument(string address = "127.0.0.1")
    {
        this.address = IPAddress.Parse(address);
        AddDeviceCommands();
        // sent without waiting: never answered, even before an area gives them their effect
        foreach (string c in new[] { "YDA", "PSB", "PPW" }) On(c, _ => null);
        AddOnlineCommands();
        AddMemoryCommands();
        AddSettingsCommands();
    }

    partial void AddOnlineCommands();
    partial void AddMemoryCommands();
    partial void AddSettingsCommands();

    // Registers the handler of the commands that start with prefix (bytes 0..255 as chars). It gets
    // the whole command payload and returns the answer payload, or null for no answer.
    protected void On(string prefix, Func<byte[], byte[]> handler) => commands[prefix] = handler;

    public void Start()
    {
        listener = new TcpListener(address, Port);
        listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
        listener.Start();
        acceptThread = new Thread(Accept) { IsBackground = true };
        acceptThread.Start();
    }

    public void Stop()
    {
        listener.Stop();
        client?.Close();
        acceptThread.Join();
    }

    // One client at a time, as an instrument has it
    void Accept()
    {
        try
        {
            while (true)
            {
                using (client = listener.AcceptTcpClient())
                {
                    client.NoDelay = true;
                    try { Serve(client.GetStream()); }
                    catch (IOException) { }
                    catch (ObjectDisposedException) { }
                }
            }
        }
        catch (SocketException) { }     // Stop
        catch (ObjectDisposedException) { }
        catch (InvalidOperationException) { }   // Stop while a client was connected
    }

    void Serve(NetworkStream s)
    {
        int b;
        var line = new List<byte>();
        while ((b = s.ReadByte()) > 0) line.Add((byte)b);  // the password line
        if (b < 0) return;
        if (Encoding.Latin1.GetString(line.ToArray()) != "PASSWORD " + TcpPassword)
        {
            s.Write("?,63"u8);
            return;
        }
        s.Write("OK"u8);
        byte[] cmd;
        while ((cmd = ReadFrame(s)) != null)
        {
            byte[] answer = Answer(cmd);
            if (answer != null) Push(answer);
        }
    }

    byte[] Answer(byte[] cmd)
    {
        string text = Encoding.Latin1.GetString(cmd);
        var match = commands.Where(c => text.StartsWith(c.Key, StringComparison.Ordinal))
                            .OrderByDescending(c => c.Key.Length).FirstOrDefault();
        if (match.Value == null) return Unknown;
        try { return match.Value(cmd); }
        catch (Exception e) when (e is IndexOutOfRangeException or ArgumentException) { return Unknown; }  // too short
    }

    // The next frame's payload (frames with a wrong BCC are dropped), or null at the end
    static byte[] ReadFrame(NetworkStream s)
    {
        while (true)
        {
            int b;
            while ((b = s.ReadByte()) != 0x10)
                if (b < 0) return null;
            var data = new List<byte>();
            while (true)
            {
                if ((b = s.ReadByte()) == 0x10 && (b = s.ReadByte()) == 0x03) break;  // else 0x10 0x10 is one 0x10
                if (b < 0) return null;
                data.Add((byte)b);
            }
            if (data.Count == 0) continue;
            byte[] payload = data.Take(data.Count - 1).ToArray();
            if (Bcc(payload) == data[^1]) return payload;
        }
    }

    static byte Bcc(byte[] payload) => payload.Where(b => b != 0x10).Aggregate((byte)0, (x, b) => (byte)(x ^ b));

    public static byte[] Frame(byte[] payload)
    {
        var f = new List<byte> { 0x10 };
        foreach (byte b in payload.Append(Bcc(payload)))
        {
            f.Add(b);
            if (b == 0x10) f.Add(b);
        }
        f.Add(0x10);
        f.Add(0x03);
        return f.ToArray();
    }

    // Writes one framed payload to the connected client in one write (answers, and data the
    // instrument sends on its own such as an online stream)
    public void Push(byte[] payload)
    {
        byte[] frame = Frame(payload);
        lock (writeLock)
            try { client?.GetStream().Write(frame); }
            catch (Exception e) when (e is IOException or ObjectDisposedException or InvalidOperationException) { }   // no client
    }
}

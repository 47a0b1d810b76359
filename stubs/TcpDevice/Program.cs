// The TCP instrument stand-in as a program: dotnet run --project stubs/TcpDevice -- [address] [type]
// listens on address:4000 (default 127.0.0.1) until Ctrl+C, as an instrument of the given type (hex,
// e.g. 0x5070: series go over as files). Not a real instrument.
using System;
using System.Threading;

var device = new TcpInstrument(args.Length > 0 ? args[0] : "127.0.0.1");
if (args.Length > 1) device.Type = Convert.ToUInt16(args[1], 16);
device.Start();
Console.WriteLine($"TCP instrument stand-in \"{device.Name}\" (type 0x{device.Type:X4}, serial {device.Serial})"
    + $" listening on {(args.Length > 0 ? args[0] : "127.0.0.1")}:{TcpInstrument.Port}; Ctrl+C ends it");
var end = new ManualResetEventSlim();
Console.CancelKeyPress += (_, e) => { e.Cancel = true; end.Set(); };
end.Wait();
device.Stop();

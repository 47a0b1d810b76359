using System;

// The README's example: open USB, detect every instrument, print its identity, close.
// With an address and password (dotnet run --project example -- 127.0.0.1 <password>) it connects
// to the instrument there instead, e.g. the TCP stand-in (dotnet run --project stubs/TcpDevice).
var vo = new DrameVo();
int count = args.Length > 0 ? vo.OpenInterface(args[0], args.Length > 1 ? args[1] : "")
                            : vo.OpenInterface((short)DrameVo.HTCL_TYP_INTERFACE.USB, 0, 0);
if (count <= 0)
{
    Console.WriteLine("OpenInterface: " + DrameVo.ErrorCodeToString(count));
    return 1;
}
for (short i = 0; i < count; i++)
{
    int err = vo.DetectInstrument(i);
    if (err != 0)
    {
        Console.WriteLine($"DetectInstrument({i}): " + DrameVo.ErrorCodeToString(err));
        continue;
    }
    Console.WriteLine($"{i}: type 0x{vo.GetDeviceType(i):X4} \"{vo.GetDeviceName(i)}\" version {vo.GetDeviceVersion(i)}"
        + $" serial {vo.GetDeviceSerialNumber(i)}"
        + $" channels AD {vo.GetDeviceAD(i)} FRQ {vo.GetDeviceFRQ(i)} DIO {vo.GetDeviceDIO(i)} AA {vo.GetDeviceAA(i)} SPEC {vo.GetDeviceSPEC(i)}");
}
vo.CloseInterface();
return 0;

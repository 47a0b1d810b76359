// Device (instrument-wide) settings through the driver stand-in: what each instrument supports,
// language and ISDS, date and time, the device structure and the licensed device block
public class DeviceSettingsTests
{
    [Fact]
    public void EachInstrumentListsWhatItSupports()
    {
        var vo = Bus.Open();
        Assert.Equal(new short[] { 1, 2, 3, 4, 5, 6 }, vo.GetDeviceSupportedLanguages(0));
        Assert.Equal(new short[] { 1, 2 }, vo.GetDeviceSupportedLanguages(1));
        Assert.Equal(new short[] { 0, 1, 2, 3 }, vo.GetDeviceSupportedAD_HW_Filter(0));
        // Hardware AD filters are also listed per channel: channel 3 of instrument 1 offers only 2
        // and 3.
        Assert.Equal(new short[] { 2, 3 }, vo.GetDeviceChannelSupportedAD_HW_Filter(1, 3));
        Assert.Equal(new short[] { 0, 1000, 1001, 1002 }, vo.GetDeviceSupportedAD_SW_Filter(0, 7));
        Assert.Equal(0.0002f, vo.GetChannelAD_SW_FilterConstant(0, 7));
        // Instrument 1 has no software AD filter. The empty array carries no reason, so the code
        // is read from GetLastError.
        Assert.Empty(vo.GetDeviceSupportedAD_SW_Filter(1));
        Assert.Equal(Bus.Code(0xE0000043), vo.GetLastError());
        Assert.Equal(new short[] { 0, 1, 2, 3, 4 }, vo.GetDeviceSupportedFRQ_Min_Filter(0));
        // The expected tuple is a float and an int: a minimum gate time of 0.1 and a maximum
        // factor of 10 for instrument 1.
        Assert.Equal((0.1f, 10), (vo.GetDeviceFRQ_MinGateTime(1), vo.GetDeviceFRQ_MaxGateTimeFactor(1)));
        Assert.Equal(new short[] { 7, 9, 10 }, vo.GetDeviceSupportedCanBaudrates(1));
        Assert.Equal(new short[] { 3, 4, 5, 6, 7 }, vo.GetDeviceSupportedRS232Baudrates(0));
        Assert.Equal(new short[] { 1, 3, 7 }, vo.GetDeviceSupportedPrinterTypes(0));
        Assert.Empty(vo.GetDeviceSupportedPrinterControl(1));
        // Instrument 0 has two CAN buses and instrument 1 has one.
        Assert.Equal(new[] { 2, 1 }, new[] { vo.GetDeviceSupportedCanBusNumber(0), vo.GetDeviceSupportedCanBusNumber(1) });
        // The lambda gathers fifteen capability flags in a fixed order, so each instrument's whole
        // profile is compared in one assertion.
        System.Func<short, int[]> flags = d => new[] {
            vo.IfDeviceSupportAD_HW_Filter(d), vo.IfFilterSettingsViaDeviceParameter(d), vo.IfDeviceSupport_SW_Filter(d),
            vo.IfDeviceSupportLan(d), vo.IfDeviceSupportsDHCP(d), vo.IfDeviceSupportCan(d), vo.IfDeviceSupportCanPower(d),
            vo.IfDeviceSupportStartCanOpen(d), vo.IfDeviceSupportsCanBusTermination(d), vo.IfDeviceSupportLogger(d),
            vo.IfDeviceSupportBlackboxMode(d), vo.IfDeviceSupportHydrorunAuto(d), vo.IfDeviceSupportPrinterSetting(d),
            vo.IfDeviceSupportManualLinearisation(d), vo.IfDeviceSupportDxDtParameter(d) };
        // Instrument 0 reports every capability except the twelfth, HydrorunAuto.
        Assert.Equal(new[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 0, 1, 1, 1 }, flags(0));
        // Instrument 1 reports only hardware AD filter, CAN, logger, HydrorunAuto and manual
        // linearisation.
        Assert.Equal(new[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 1, 0, 1, 0, 1, 0 }, flags(1));
    }

    [Fact]
    public void LanguageAndIsdsFlagAreStored()
    {
        var vo = Bus.Open();
        Assert.Equal(0, vo.SetDeviceLanguage(1, 2));
        Assert.Equal(0, vo.SetDeviceISDSFlag(0, 0));
        Assert.Equal(0, vo.SetDeviceISDSFlag(1, 1));
        // Instrument 0's language was not set here and reads 1. The ISDS flags come back as
        // written, 0 and 1.
        Assert.Equal(new[] { 1, 2, 0, 1 }, new[] { vo.GetDeviceLanguage(0), vo.GetDeviceLanguage(1), vo.GetDeviceISDSFlag(0), vo.GetDeviceISDSFlag(1) });
    }

    [Fact]
    public void DateAndTimeGoToTheInstruments()
    {
        var vo = Bus.Open();
        // The overload without an index and the one naming instrument 1 both return 0.
        Assert.Equal(0, vo.WriteDeviceDateAndTime());
        Assert.Equal(0, vo.WriteDeviceDateAndTime(1));
    }

    [Fact]
    public void DeviceStructTakesDefaultsThenWhatEachInstrumentHolds()
    {
        var vo = Bus.Open();
        var dev = new DrameVo.DEVICE_PAR();
        // Resetting fills only instrument 1's slots of the per-instrument arrays with defaults.
        Assert.Equal(0, vo.ResetDeviceStruct(1, ref dev));
        Assert.Equal((1, 5, 2, 7), (dev.Language[1], dev.RS232BaudRate[1], dev.AD_HW_Filter[1, 3], dev.PrinterType[1]));
        Assert.StartsWith("Sample Metering Ltd 12345", dev.Company[1]);

        vo.SetDeviceLanguage(0, 3);
        Assert.Equal(0, vo.FillDeviceStructWithParameter(0, ref dev));
        Assert.Equal((3, true, 7, 1001, 2), (dev.Language[0], dev.CanActivFlag[0, 0], dev.CanBaudRate[0, 1], dev.AD_SW_Filter[0, 7], dev.FRQ_MinFilter[0, 1]));
        Assert.Equal(("Sample Metering Ltd", 0x3200A8C0u, "SIM-A", ""), (dev.Company[0], dev.TcpAddress[0], dev.TcpStationName[0], dev.TcpPassword[0]));
        Assert.Equal(0, vo.FillDeviceStructWithParameter(1, ref dev));
        Assert.Equal((true, false, 0u, "Sample Metering Ltd"), (dev.HYDROrunFlag[1], dev.IsdsFlag[1], dev.TcpAddress[1], dev.Company[1]));
    }

    [Fact]
    public void DeviceBlockStopsAtTheRefusedLicence()
    {
        var vo = Bus.Open();
        var dev = new DrameVo.DEVICE_PAR();
        Assert.Equal(Bus.Code(0xE0000302), vo.ActivateLicense("ANY-KEY-1234"));
        Assert.Equal(Bus.Code(0xE0000303), vo.ReadDeviceParameter(0, ref dev));
        Assert.Null(dev.Company[0]);
        Assert.Equal(Bus.Code(0xE0000303), vo.WriteDeviceParameter(1));
    }

    [Fact]
    public void DeviceIndexPastTheCountIsRefused()
    {
        var vo = Bus.Open();
        var dev = new DrameVo.DEVICE_PAR();
        Assert.Empty(vo.GetDeviceSupportedLanguages(2));
        Assert.Equal(Bus.Code(0xE0000002), vo.GetLastError());
        Assert.Equal(Bus.Code(0xE0000002), vo.IfDeviceSupportLan(2));
        Assert.Equal(Bus.Code(0xE0000002), vo.SetDeviceISDSFlag(2, 1));
        Assert.Equal(Bus.Code(0xE0000002), vo.WriteDeviceDateAndTime(2));
        Assert.Equal(Bus.Code(0xE0000002), vo.FillDeviceStructWithParameter(2, ref dev));
        // ResetDeviceStruct also checks the index, so 6 is refused like 2.
        Assert.Equal(Bus.Code(0xE0000002), vo.ResetDeviceStruct(6, ref dev));
    }

    [Fact]
    public void LanguageTheInstrumentDoesNotListIsRefused()
    {
        var vo = Bus.Open();
        Assert.Equal(Bus.Code(0xE00000C0), vo.SetDeviceLanguage(1, 3));
        Assert.Equal(1, vo.GetDeviceLanguage(1));
    }
}

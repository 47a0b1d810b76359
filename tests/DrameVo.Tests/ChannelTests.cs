// Channel settings through the driver stand-in. Instrument 0: AD 0-7, FRQ 8-9, DIO 10-13, AA 14-15,
// CAN 16-19; instrument 1: AD 0-3, FRQ 4, DIO 5-6, SPEC 7.
public class ChannelTests
{
    [Fact]
    public void NamingComesBackPerChannel()
    {
        // Each test gets its instance from Bus.Open, so interface USB is open and instruments 0
        // and 1 are detected before any channel call.
        var vo = Bus.Open();
        // A value tuple compares element by element, so one assertion checks all three getters.
        // The defaults on AD channel 0 of instrument 0 are variable "U", unit "V" and name "AD1".
        Assert.Equal(("U", "V", "AD1"), (vo.GetChannelVariable(0, 0), vo.GetChannelUnit(0, 0), vo.GetChannelName(0, 0)));
        Assert.Equal(0, vo.SetChannelVariable(0, 3, "T", "°C"));
        Assert.Equal(0, vo.SetChannelUnit(1, 4, "rpm"));
        Assert.Equal(0, vo.SetChannelName(1, 4, "Drehzahl Öl  "));
        Assert.Equal(("T", "°C", "T"), (vo.GetChannelVariable(0, 3), vo.GetChannelUnit(0, 3), vo.GetChannelNetworkVariable(0, 3)));
        Assert.Equal(("f", "rpm", "Drehzahl Öl"), (vo.GetChannelVariable(1, 4), vo.GetChannelUnit(1, 4), vo.GetChannelName(1, 4)));
        // a variable that does not fit: neither text is taken
        Assert.Equal(Bus.Code(0xE0000051), vo.SetChannelVariable(0, 3, "Speed", "m"));
        Assert.Equal(("T", "°C"), (vo.GetChannelVariable(0, 3), vo.GetChannelUnit(0, 3)));
    }

    [Fact]
    public void SignalAndCalibrationComeBack()
    {
        var vo = Bus.Open();
        float[] cal = { 0.5f, 2f };
        // new int[3] is three zeros, so all three setters must return 0. The array initializer
        // runs them left to right, and the getters on the following lines see all three writes.
        Assert.Equal(new int[3], new[] { vo.SetChannelSignal(0, 1, 6), vo.SetChannelCalvalues(1, 4, ref cal), vo.SetChannelZeroPoint(1, 4, -1.25f) });
        // The signal 6 written to channel 1 of instrument 0 does not show on channel 1 of
        // instrument 1, which reads 0. Settings are kept per instrument.
        Assert.Equal((6, 0), (vo.GetChannelSignal(0, 1), vo.GetChannelSignal(1, 1)));
        Assert.Equal(cal, vo.GetChannelCalvalues(1, 4));
        Assert.Equal(-1.25f, vo.GetChannelZeroPoint(1, 4));
        // After the valid 6 is accepted, a signal of 300 on the same channel is refused with its
        // own code.
        Assert.Equal(Bus.Code(0xE0000054), vo.SetChannelSignal(0, 1, 300));
    }

    [Fact]
    public void LinearisationTablesComeBackByIndexAndAsTheSelectedOne()
    {
        var vo = Bus.Open();
        // a is r doubled, point by point. rr and aa are eight-element buffers that the by-ref
        // getters fill.
        float[] r = { 0, 1, 2, 3, 4, 5, 6, 7 }, a = { 0, 2, 4, 6, 8, 10, 12, 14 }, rr = new float[8], aa = new float[8];
        // Instrument 0 has five table slots (indices 0 to 4) and instrument 1 has two (0 and 1).
        // This decides which indices below are accepted.
        Assert.Equal((5, 2), (vo.GetChannelSupportedNumberOfLinTable(0), vo.GetChannelSupportedNumberOfLinTable(1)));
        // The setter name SetChanneLintabName is used as the API spells it. Name and values go
        // into table 3, and only then is table 3 selected.
        Assert.Equal(new int[3], new[] { vo.SetChanneLintabName(0, 2, 3, "PT100"), vo.SetChannelLintabValues(0, 2, 3, ref r, ref a), vo.SetChannelSelectedLintab(0, 2, 3) });
        Assert.Equal((3, "PT100"), (vo.GetChannelSelectedLintab(0, 2), vo.GetChannelLintabName(0, 2)));
        // The index-less values getter fills rr and aa from the selected table through the ref
        // arguments and returns 0 as status.
        Assert.Equal(0, vo.GetChannelLintabValues(0, 2, ref rr, ref aa));
        Assert.Equal(r, rr);
        Assert.Equal(a, aa);
        // the selected-table forms on the other instrument, read back by index
        Assert.Equal(new int[2], new[] { vo.SetChanneLintabName(1, 4, "NTC"), vo.SetChannelLintabValues(1, 4, ref a, ref r) });
        // The index-less writes on instrument 1 read back at index 0, so 0 is the table selected
        // there.
        Assert.Equal("NTC", vo.GetChannelLintabName(1, 4, 0));
        Assert.Equal(0, vo.GetChannelLintabValues(1, 4, 0, ref rr, ref aa));
        Assert.Equal(a, rr);
        Assert.Equal(r, aa);
        // Index 2 is past instrument 1's two slots (0 and 1), so selecting it is refused with
        // 0xE0000008.
        Assert.Equal(Bus.Code(0xE0000008), vo.SetChannelSelectedLintab(1, 4, 2));
    }

    [Fact]
    public void CalculationComesBack()
    {
        var vo = Bus.Open();
        float level = 0;
        short timeout = 0;
        Assert.Equal(new int[5], new[] { vo.SetChannelCalculation(0, 0, 10), vo.SetChannelCalcFormula(0, 0, "K1*2+K2 "),
            vo.SetChannelCalcRefChannel(0, 0, 1, 8), vo.SetChannelCalcLevel(1, 2, 3.5f), vo.SetChannelCalcTimeOut(1, 2, 250) });
        Assert.Equal((10, "K1*2+K2", 8), (vo.GetChannelCalculation(0, 0), vo.GetChannelCalcFormula(0, 0), vo.GetChannelCalcRefChannel(0, 0, 1)));
        Assert.Equal((0, 0), (vo.GetChannelCalcLevel(1, 2, ref level), vo.GetChannelCalcTimeOut(1, 2, ref timeout)));
        // The cast to short makes the tuple's element types match timeout's type, so the tuple
        // equality compares like with like.
        Assert.Equal((3.5f, (short)250), (level, timeout));
        // a digital channel cannot be a reference
        Assert.Equal(Bus.Code(0xE0000103), vo.SetChannelCalcRefChannel(0, 0, 0, 10));
    }

    [Fact]
    public void CanSettingsComeBack()
    {
        var vo = Bus.Open();
        int[] can = { 0, 1000 };
        float[] meas = { -5f, 45f };
        byte cmd = 0;
        ushort index = 0;
        int ofs = 0;
        float factor = 0;
        Assert.Equal(new short[] { 1, 2, 3, 4, 5, 7 }, vo.GetCanSupportedFormat(0, 16));
        Assert.Equal(new short[] { 0, 1 }, vo.GetCanSupportedCalculation(0, 16));
        // Instrument 0 answers 2 for identifier don't-care and 1 for CANopen. Instrument 1 answers
        // -1 to both, and the channel layout gives it no CAN channels.
        Assert.Equal((2, 1, -1, -1), (vo.IsSupportSetChannelIdDontCare(0), vo.IsSupportSetChannelCanOpen(0), vo.IsSupportSetChannelIdDontCare(1), vo.IsSupportSetChannelCanOpen(1)));
        // All nineteen setters target CAN channel 17 of instrument 0, and each must return 0. The
        // identifier 0x18FF0001 is written after format 4 has been set.
        Assert.Equal(new int[19], new[] {
            vo.SetChannelCanBusNumber(0, 17, 1), vo.SetChannelCanSpec(0, 17, 1), vo.SetChannelCanTimeout(0, 17, 500),
            vo.SetChannelCanIdentifier(0, 17, 0x18FF0001), vo.SetChannelCanFormat(0, 17, 4), vo.SetChannelCanDataOffset(0, 17, 16),
            vo.SetChannelCanDataSize(0, 17, 16), vo.SetChannelCanDataOrder(0, 17, 1), vo.SetChannelCanFilter(0, 17, 3),
            vo.SetChannelCanCommandByte(0, 17, 0x2B), vo.SetChannelCanIndexWord(0, 17, 0x6000), vo.SetChannelCanCalculation(0, 17, 1),
            vo.SetChannelCanCanvalues(0, 17, ref can), vo.SetChannelCanMeasvalues(0, 17, ref meas), vo.SetChannelCanCalcOffset(0, 17, -40),
            vo.SetChannelCanCalcFactor(0, 17, 0.5f), vo.SetChannelCanValueType(0, 17, 2), vo.SetChannelCanPDODecimal(0, 17, 1),
            vo.SetChannelCanIdDontCare(0, 17, 1) });
        // SetChannelCanOpen is asserted on its own, after the nineteen other writes have been
        // accepted.
        Assert.Equal(0, vo.SetChannelCanOpen(0, 17, 1));
        // Read-back follows the same order as the writes. Command byte, index word, calculation
        // offset and factor are left out here because their getters return a status and hand the
        // value back by ref.
        Assert.Equal(new[] { 1, 1, 500, 0x18FF0001, 4, 16, 16, 1, 3, 1, 2, 1, 1, 1 }, new[] {
            vo.GetChannelCanBusNumber(0, 17), vo.GetChannelCanSpec(0, 17), vo.GetChannelCanTimeout(0, 17), vo.GetChannelCanIdentifier(0, 17),
            vo.GetChannelCanFormat(0, 17), vo.GetChannelCanDataOffset(0, 17), vo.GetChannelCanDataSize(0, 17), vo.GetChannelCanDataOrder(0, 17),
            vo.GetChannelCanFilter(0, 17), vo.GetChannelCanCalculation(0, 17), vo.GetChannelCanValueType(0, 17), vo.GetChannelCanPDODecimal(0, 17),
            vo.IsChannelCanIdDontCare(0, 17), vo.IsChannelCanOpen(0, 17) });
        Assert.Equal(new int[4], new[] { vo.GetChannelCanCommandByte(0, 17, ref cmd), vo.GetChannelCanIndexWord(0, 17, ref index),
            vo.GetChannelCanCalcOffset(0, 17, ref ofs), vo.GetChannelCanCalcFactor(0, 17, ref factor) });
        // The byte and ushort casts make the expected tuple's types match cmd and index, so the
        // comparison is element by element.
        Assert.Equal(((byte)0x2B, (ushort)0x6000, -40, 0.5f), (cmd, index, ofs, factor));
        // The array form of the getter returns the two raw CAN values, compared element by element
        // with what was set.
        Assert.Equal(can, vo.GetChannelCanCanvalues(0, 17));
        Assert.Equal(meas, vo.GetChannelCanMeasvalues(0, 17));
        // the other CAN channel keeps its defaults; an 11-bit channel takes no 29-bit identifier
        Assert.Equal((1, 8, 0), (vo.GetChannelCanFormat(0, 16), vo.GetChannelCanDataSize(0, 16), vo.GetChannelCanIdentifier(0, 16)));
        Assert.Equal(Bus.Code(0xE0000060), vo.SetChannelCanIdentifier(0, 16, 0x18FF0001));
    }

    [Fact]
    public void DigitalOutputsComeBack()
    {
        var vo = Bus.Open();
        float value = 0;
        Assert.Equal(new short[] { 0, 1, 2, 3, 4 }, vo.GetChannelSupportedDioOutMode(0, 10));
        Assert.Equal(new short[] { 0, 1, 4 }, vo.GetChannelSupportedDioOutMode(1, 5));
        // Output 11 is set to mode 2, source channel 8, condition 3 and value 12.5. Instrument 1's
        // output 6 takes mode 4, which is in its list.
        Assert.Equal(new int[5], new[] { vo.SetChannelDioOutMode(0, 11, 2), vo.SetChannelDioOutChannel(0, 11, 8),
            vo.SetChannelDioOutCondition(0, 11, 3), vo.SetChannelDioOutCondValue(0, 11, 12.5f), vo.SetChannelDioOutMode(1, 6, 4) });
        Assert.Equal(new[] { 2, 8, 3, 4 }, new[] { vo.GetChannelDioOutMode(0, 11), vo.GetChannelDioOutChannel(0, 11),
            vo.GetChannelDioOutCondition(0, 11), vo.GetChannelDioOutMode(1, 6) });
        // The condition value is the only one here read by ref, and the call itself returns status
        // 0.
        Assert.Equal(0, vo.GetChannelDioOutCondValue(0, 11, ref value));
        Assert.Equal(12.5f, value);
        // instrument 1 has no memory-trigger mode
        Assert.Equal(Bus.Code(0xE00000A0), vo.SetChannelDioOutMode(1, 6, 2));
    }

    [Fact]
    public void AnalogOutputsComeBack()
    {
        var vo = Bus.Open();
        float[] refv = { 0, 10 }, startStop = { 1, 9 };
        int[] times = { 100, 200, 300, 400 };
        // Analog output channel 14 of instrument 0 supports modes 0 and 1.
        Assert.Equal(new short[] { 0, 1 }, vo.GetChannelSupportedAnaOutMode(0, 14));
        // All eight setters go to analog channel 15 and must each return 0.
        Assert.Equal(new int[8], new[] { vo.SetChannelAnaOutState(0, 15, 1), vo.SetChannelAnaOutSignalSource(0, 15, 1),
            vo.SetChannelAnaOutRefChannel(0, 15, 3), vo.SetChannelAnaOutRefValues(0, 15, ref refv), vo.SetChannelAnaOutStartStopValues(0, 15, ref startStop),
            vo.SetChannelAnaOutTimeValues(0, 15, ref times), vo.SetChannelAnaOutNumberCycles(0, 15, 5), vo.SetChannelAnaOutFlags(0, 15, 3) });
        // The last element reads channel 14, which was never written and still has state 0. The
        // writes stayed on channel 15.
        Assert.Equal(new[] { 1, 1, 3, 5, 3, 0 }, new[] { vo.GetChannelAnaOutState(0, 15), vo.GetChannelAnaOutSignalSource(0, 15),
            vo.GetChannelAnaOutRefChannel(0, 15), vo.GetChannelAnaOutNumberCycles(0, 15), vo.GetChannelAnaOutFlags(0, 15), vo.GetChannelAnaOutState(0, 14) });
        // The array getters return the two reference values, the two start/stop values and the
        // four time values in the order they were set.
        Assert.Equal(refv, vo.GetChannelAnaOutRefValues(0, 15));
        Assert.Equal(startStop, vo.GetChannelAnaOutStartStopValues(0, 15));
        Assert.Equal(times, vo.GetChannelAnaOutTimeValues(0, 15));
    }

    [Fact]
    public void ChannelTypesAndCapabilitiesPerInstrument()
    {
        var vo = Bus.Open();
        // Channel 20 is past instrument 0's last channel (19) and yields -1 instead of an error
        // code. The same kind of channel reports a different type per instrument: AD gives 2 on
        // instrument 0 and 11 on instrument 1.
        Assert.Equal(new[] { 2, 5, 22, 21, 9, -1, 11, 23, 20 }, new[] { vo.GetChannelType(0, 0), vo.GetChannelType(0, 8), vo.GetChannelType(0, 10),
            vo.GetChannelType(0, 14), vo.GetChannelType(0, 16), vo.GetChannelType(0, 20), vo.GetChannelType(1, 0), vo.GetChannelType(1, 4), vo.GetChannelType(1, 7) });
        // On instrument 0, channel 3 is ISDS and channel 4 is not. Only instrument 1 can switch an
        // AD channel to FRQ.
        Assert.Equal((1, 0, 0, 1), (vo.IsChannelISDS(0, 3), vo.IsChannelISDS(0, 4), vo.IfChannelSwitchableBetweenADandFRQ(0, 0), vo.IfChannelSwitchableBetweenADandFRQ(1, 0)));
        Assert.Equal((1, 0), (vo.IfFilterSettingsViaChannelParameter(0), vo.IfFilterSettingsViaChannelParameter(1)));
        Assert.Equal((1, 0), (vo.IfChannelSupportPWMFilter(0, 9), vo.IfChannelSupportPWMFilter(1, 4)));
        Assert.Equal(0, vo.SetChannelPWMFilter(0, 9, 1));
        // Setting channel 9 leaves FRQ channel 8 unfiltered, so the flag is per channel.
        Assert.Equal((1, 0), (vo.IsChannelPWMFilter(0, 9), vo.IsChannelPWMFilter(0, 8)));
        Assert.Equal(Bus.Code(0xE0000102), vo.SetChannelPWMFilter(1, 4, 1));
        // with the test switched off a setter writes what the test refuses
        Assert.Equal(0, vo.TestParameterAfterEverySetParameter(0, true));
        Assert.Equal(0, vo.SetChannelCalcTimeOut(0, 0, 5000));
        // Passing false turns the test back on, and the same 5000 is then refused. Reordering
        // these three calls would change which call fails.
        Assert.Equal(0, vo.TestParameterAfterEverySetParameter(0, false));
        Assert.Equal(Bus.Code(0xE000005D), vo.SetChannelCalcTimeOut(0, 0, 5000));
    }

    [Fact]
    public void CountersResetAndIsdsSensorsReportOnALocalInterface()
    {
        var vo = Bus.Open();
        ulong mask = 99;
        // Counter resets are made on the FRQ channels: 9 on instrument 0 and 4 on instrument 1.
        Assert.Equal((0, 0), (vo.ResetCounter(0, 9), vo.ResetCounter(1, 4)));
        Assert.Equal(0, vo.ISDSRefresh(0, ref mask));
        // 0x5 has bits 0 and 2 set, so the refresh reports channels 0 and 2 of instrument 0.
        Assert.Equal(0x5UL, mask);
        Assert.Equal(Bus.Code(0xE0000043), vo.ISDSRefresh(1, ref mask));
        Assert.Equal(0UL, mask);
    }

    [Fact]
    public void ChannelParameterBlockStaysBehindTheLicence()
    {
        var vo = Bus.Open();
        Assert.Equal(Bus.Code(0xE0000302), vo.ActivateLicense("ANY-KEY-1234"));
        // Channel 19 is instrument 0's last CAN channel and valid, so this code comes from the
        // licence check, not from the channel.
        Assert.Equal(Bus.Code(0xE0000303), vo.ReadChannelParameter(0, 19));
        // a channel past the last one is refused before the licence is asked
        Assert.Equal(Bus.Code(0xE0000042), vo.ReadChannelParameter(1, 8));
        // Writing is blocked by the licence the same way reading is, on a valid channel 0.
        Assert.Equal(Bus.Code(0xE0000303), vo.WriteChannelParameter(1, 0));
    }

    [Fact]
    public void DeviceIndexPastTheCountIsNotInitialized()
    {
        var vo = Bus.Open();
        short timeout = 0;
        // Device index 2 is past the two detected instruments (0 and 1). Channel calls report this
        // as 0xE0000003, while the device and display calls in the other files report 0xE0000002.
        Assert.Equal(Bus.Code(0xE0000003), vo.SetChannelSignal(2, 0, 1));
        Assert.Equal("", vo.GetChannelName(2, 0));
        Assert.Equal(Bus.Code(0xE0000003), vo.GetLastError());
        // A getter with a ref output returns the code directly.
        Assert.Equal(Bus.Code(0xE0000003), vo.GetChannelCalcTimeOut(2, 0, ref timeout));
        Assert.Equal((Bus.Code(0xE0000003), Bus.Code(0xE0000003)), (vo.ResetCounter(2, 0), vo.IsSupportSetChannelCanOpen(2)));
    }

    [Fact]
    public void ChannelNameMissingOrTooLongIsRefused()
    {
        var vo = Bus.Open();
        // A null name fails with the same code as a name that is too long.
        Assert.Equal(Bus.Code(0xE0000101), vo.SetChannelName(0, 0, null));
        Assert.Equal(Bus.Code(0xE0000101), vo.GetLastError());
        Assert.Equal(Bus.Code(0xE0000101), vo.SetChannelName(0, 0, "A name of twenty-four ch"));
        // After both refusals the default "AD1" is still in place.
        Assert.Equal("AD1", vo.GetChannelName(0, 0));
    }

    [Fact]
    public void SettingsOnAChannelOfTheWrongKindAreRefusedByTheDriver()
    {
        var vo = Bus.Open();
        // A DIO mode on AD channel 0 is refused with 0xE0000205, the same code the analog-output
        // and counter calls below give on the wrong kind of channel.
        Assert.Equal(Bus.Code(0xE0000205), vo.SetChannelDioOutMode(0, 0, 1));
        // A CAN setting on instrument 1's FRQ channel 4 gets a different code (0xE000005A), not
        // 0xE0000205.
        Assert.Equal(Bus.Code(0xE000005A), vo.SetChannelCanSpec(1, 4, 1));
        Assert.Equal(Bus.Code(0xE0000205), vo.SetChannelAnaOutState(0, 16, 1));
        Assert.Equal(Bus.Code(0xE0000205), vo.ResetCounter(0, 0));
        // The supported-mode list comes back empty on CAN channel 16, and the reason is left for
        // GetLastError.
        Assert.Empty(vo.GetChannelSupportedDioOutMode(0, 16));
        Assert.Equal(Bus.Code(0xE0000205), vo.GetLastError());
        // and a channel past the instrument's last one
        Assert.Equal(Bus.Code(0xE0000100), vo.SetChannelName(1, 8, "X"));
    }
}

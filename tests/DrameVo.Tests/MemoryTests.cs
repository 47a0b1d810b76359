using System;

// Recording memory settings, what the memory supports and the memory structure through the driver stand-in
public class MemoryTests
{
    // The instruments' seconds counter: seconds since 01.01.2000 00:00, to the minute
    static uint Counter(DateTime t) => (uint)(new DateTime(t.Year, t.Month, t.Day, t.Hour, t.Minute, 0) - new DateTime(2000, 1, 1)).TotalSeconds;

    [Fact]
    public void EachRecordingSettingIsStoredAndReadBack()
    {
        var vo = Bus.Open();
        ulong mask = 0, mask2 = 0;
        // The whole array of setter results is built before Assert.All runs, so every setter is
        // called before any result is checked, and each must return 0.
        Assert.All(new[] { vo.SetMemoryChannels(0, 0x305), vo.SetMemoryChannelsRate2(0, 0x300), vo.SetMemoryChannelIndRateFactor(0, 9, 5),
            vo.SetMemoryTime(0, 3600), vo.SetMemoryScanRate(0, 1000), vo.SetMemoryScanRate2Factor(0, 20), vo.SetMemoryTriggerLink(0, 1),
            vo.SetMemoryPretrigger(0, 25), vo.SetMemoryMode(0, 1), vo.SetMemoryMode(1, 2), vo.SetMemoryCycleDelay(1, 30) }, e => Assert.Equal(0, e));
        // The two return codes are ORed, which gives 0 only when both calls return 0.
        Assert.Equal(0, vo.GetMemoryChannels(0, ref mask) | vo.GetMemoryChannelsRate2(0, ref mask2));
        Assert.Equal((0x305UL, 0x300UL), (mask, mask2));
        // Channel 8 was never given a factor and reads 1, while channel 9 reads the 5 set above.
        // The mode and cycle delay of device 1 are kept apart from device 0's.
        Assert.Equal(new[] { 5, 1, 3600, 1000, 20, 1, 25, 1, 2, 30 }, new[] { vo.GetMemoryChannelIndRateFactor(0, 9), vo.GetMemoryChannelIndRateFactor(0, 8),
            vo.GetMemoryTime(0), vo.GetMemoryScanRate(0), vo.GetMemoryScanRate2Factor(0), vo.GetMemoryTriggerLink(0), vo.GetMemoryPretrigger(0),
            vo.GetMemoryMode(0), vo.GetMemoryMode(1), vo.GetMemoryCycleDelay(1) });

        Assert.All(new[] { vo.SetMemoryTriggerMode(0, 0, 1), vo.SetMemoryTriggerCondition(0, 0, 1), vo.SetMemoryTriggerChannel(0, 0, 9),
            vo.SetMemoryTriggerValue(0, 0, 2.5f), vo.SetMemoryTriggerMode(0, 1, 2), vo.SetMemoryTriggerTime(0, 1, 5, 3, 2024, 9, 7) }, e => Assert.Equal(0, e));
        // Trigger 1 only had its mode set, so its condition 0 and channel 1 are what it holds when
        // nothing was set.
        Assert.Equal(new[] { 1, 1, 9, 2, 0, 1 }, new[] { vo.GetMemoryTriggerMode(0, 0), vo.GetMemoryTriggerCondition(0, 0), vo.GetMemoryTriggerChannel(0, 0),
            vo.GetMemoryTriggerMode(0, 1), vo.GetMemoryTriggerCondition(0, 1), vo.GetMemoryTriggerChannel(0, 1) });
        // Trigger 1's value of 200 was never set in this test either.
        Assert.Equal((2.5f, 200f), (vo.GetMemoryTriggerValue(0, 0), vo.GetMemoryTriggerValue(0, 1)));
        ushort d = 0, mo = 0, y = 0, h = 0, mi = 0;
        // The time comes back in the order it was set: day 5, month 3, year 2024, hour 9, minute
        // 7.
        Assert.Equal(0, vo.GetMemoryTriggerTime(0, 1, ref d, ref mo, ref y, ref h, ref mi));
        Assert.Equal(new ushort[] { 5, 3, 2024, 9, 7 }, new[] { d, mo, y, h, mi });

        Assert.Equal(("Test bench run, logger A", "LOGGER_A.MWF"), (vo.GetMemoryNote(0), vo.GetMemoryFilename(0)));
        Assert.Equal(("Field check, handheld B", "HANDHELD.MWF"), (vo.GetMemoryNote(1), vo.GetMemoryFilename(1)));
    }

    [Fact]
    public void EachInstrumentTellsWhatItsMemorySupports()
    {
        var vo = Bus.Open();
        // Device 0 supports 3 individual rates, 6 triggers, a minimum scan rate of 1000 and all
        // three lists, but no cycle delay.
        Assert.Equal(new[] { 1, 3, 6, 1000, 0, 1, 1, 1 }, new[] { vo.IfMemorySupportIndRaten(0), vo.GetMemorySupportedNumberIndRaten(0),
            vo.GetMemorySupportedNumberTrigger(0), vo.GetMemoryScanrateMinimum(0), vo.IfMemorySupportCycleDelay(0),
            vo.IfMemorySupportScanRateList(0), vo.IfMemorySupportTimeList(0), vo.IfMemorySupportIndRateFactorList(0) });
        // The setters are checked against these lists: a pretrigger of 10 and a scan rate of 30
        // are judged by them further down.
        Assert.Equal(new short[] { 0, 10, 25, 50, 75 }, vo.GetMemorySupportedPretrigger(0));
        Assert.Equal(new short[] { 0, 1, 2, 3 }, vo.GetMemorySupportedTriggerMode(0));
        Assert.Equal(new short[] { 0, 1, 2, 3 }, vo.GetMemorySupportedTriggerCondition(0));
        Assert.Equal(new short[] { 0, 1 }, vo.GetMemorySupportedTriggerLink(0));
        Assert.Equal(new short[] { 0, 1 }, vo.GetMemorySupportedMode(0));
        Assert.Equal(new uint[] { 10, 20, 50, 100, 200, 500, 1000, 10000, 36000 }, vo.GetMemorySupportedScanRates(0));
        Assert.Equal(new uint[] { 10, 60, 600, 3600, 86400 }, vo.GetMemorySupportedTimes(0));
        Assert.Equal(new uint[] { 1, 2, 5, 10, 20, 50, 100 }, vo.GetMemorySupportedIndRateFactors(0));

        // Device 1 is mostly the reverse: no individual rates, 4 triggers, a minimum of 5000,
        // cycle delay supported, and no lists.
        Assert.Equal(new[] { 0, 0, 4, 5000, 1, 0, 0, 0 }, new[] { vo.IfMemorySupportIndRaten(1), vo.GetMemorySupportedNumberIndRaten(1),
            vo.GetMemorySupportedNumberTrigger(1), vo.GetMemoryScanrateMinimum(1), vo.IfMemorySupportCycleDelay(1),
            vo.IfMemorySupportScanRateList(1), vo.IfMemorySupportTimeList(1), vo.IfMemorySupportIndRateFactorList(1) });
        Assert.Equal(new short[] { 0, 25, 50 }, vo.GetMemorySupportedPretrigger(1));
        Assert.Equal(new short[] { 0 }, vo.GetMemorySupportedTriggerLink(1));
        Assert.Equal(new short[] { 0, 1, 2 }, vo.GetMemorySupportedMode(1));
        // Without a scan rate list the reader returns an empty array, and the reason is left for
        // GetLastError.
        Assert.Empty(vo.GetMemorySupportedScanRates(1));
        Assert.Equal(Bus.Code(0xE0000043), vo.GetLastError());
    }

    [Fact]
    public void ResetAndFillTheMemoryStructure()
    {
        var vo = Bus.Open();
        var mem = new DrameVo.MEMORY_PAR();
        // Counter drops the seconds, so taking it before and after the reset brackets the trigger
        // time even if a minute turns over in between.
        uint before = Counter(DateTime.Now);
        Assert.Equal(0, vo.ResetMemoryStruct(1, ref mem));
        Assert.InRange(mem.TriggerTime[5], before, Counter(DateTime.Now));
        // Reset for device 1 writes these starting values into the structure.
        Assert.Equal((3UL, 100u, 600f), (mem.ChannelBits[1], mem.ScanRate100µs, mem.TriggerValue[5]));

        // These setter results are not checked here; the fill below shows that they took effect.
        vo.SetMemoryChannels(0, 0x305);
        vo.SetMemoryChannelIndRateFactor(0, 9, 20);
        vo.SetMemoryPretrigger(0, 25);
        vo.SetMemoryTriggerTime(0, 1, 5, 3, 2024, 9, 7);
        Assert.Equal(0, vo.FillMemoryStructWithParameter(0, ref mem));
        // The fill copies device 0's settings: the mask, channel 9's factor of 20 and the
        // pretrigger of 25 as set here, plus a memory time of 600 that this test did not set.
        Assert.Equal((0x305UL, (ushort)20, (ushort)25, 600u), (mem.ChannelBits[0], mem.ChannelFactorRate2[0, 9], mem.Pretrigger, mem.MemoryTimeSec));
        // Trigger 1's day, month, year, hour and minute become seconds since 2000 the same way
        // Counter counts them.
        Assert.Equal(Counter(new DateTime(2024, 3, 5, 9, 7, 0)), mem.TriggerTime[1]);
        // Trigger 0's time was not set here and holds the start of 2024.
        Assert.Equal(Counter(new DateTime(2024, 1, 1)), mem.TriggerTime[0]);
        // The same structure is filled again for device 1 without a reset: scan rate and time
        // change to device 1's, while ChannelBits[0] still reads the 0x305 left by device 0's
        // fill.
        Assert.Equal(0, vo.FillMemoryStructWithParameter(1, ref mem));
        Assert.Equal((10000u, 3600u, 0x305UL), (mem.ScanRate100µs, mem.MemoryTimeSec, mem.ChannelBits[0]));
    }

    [Fact]
    public void MemoryBlockStopsAtTheLicence()
    {
        var vo = Bus.Open();
        var mem = new DrameVo.MEMORY_PAR();
        // Any key is refused, and without the licence the memory block reads and writes get a
        // second code.
        Assert.Equal(Bus.Code(0xE0000302), vo.ActivateLicense("ANY-KEY-1234"));
        Assert.Equal(Bus.Code(0xE0000303), vo.ReadMemoryParameter(0));
        Assert.Equal(Bus.Code(0xE0000303), vo.ReadMemoryParameter(1, ref mem));
        // The refused read leaves the caller's structure as it was.
        Assert.Equal(0UL, mem.ChannelBits[1]);
        Assert.Equal(Bus.Code(0xE0000303), vo.WriteMemoryParameter(0));
    }

    [Fact]
    public void RefusesADeviceIndexPastTheCount()
    {
        var vo = Bus.Open();
        var mem = new DrameVo.MEMORY_PAR();
        // Index 2 is past the two devices; ResetMemoryStruct is refused at 6 as well.
        Assert.All(new[] { vo.GetMemoryTime(2), vo.SetMemoryTriggerMode(2, 0, 1), vo.IfMemorySupportCycleDelay(2),
            vo.ReadMemoryParameter(2), vo.ResetMemoryStruct(6, ref mem) }, e => Assert.Equal(Bus.Code(0xE0000002), e));
        // The note reader has no code to return and gives an empty string instead.
        Assert.Equal("", vo.GetMemoryNote(2));
        // the list readers leave the index to the driver
        Assert.Empty(vo.GetMemorySupportedPretrigger(2));
        Assert.Equal(Bus.Code(0xE0000002), vo.GetLastError());
    }

    [Fact]
    public void RefusesWhatTheInstrumentDoesNotSupport()
    {
        var vo = Bus.Open();
        // 10 is in device 0's pretrigger list but not in device 1's, so only device 0 accepts it
        // and device 1 keeps 0.
        Assert.Equal(0, vo.SetMemoryPretrigger(0, 10));
        Assert.Equal(Bus.Code(0xE0000075), vo.SetMemoryPretrigger(1, 10));
        Assert.Equal(0, vo.GetMemoryPretrigger(1));
        // Channel bit 8 is outside device 1's channels, and each kind of unsupported value below
        // gets its own code.
        Assert.Equal(Bus.Code(0xE0000071), vo.SetMemoryChannels(1, 1UL << 8));
        // 30 is not in device 0's scan rate list, which jumps from 20 to 50.
        Assert.Equal(Bus.Code(0xE0000072), vo.SetMemoryScanRate(0, 30));
        Assert.Equal(Bus.Code(0xE0000073), vo.SetMemoryTime(1, 0));
        // Device 1's trigger link list holds only 0.
        Assert.Equal(Bus.Code(0xE0000076), vo.SetMemoryTriggerLink(1, 1));
        Assert.Equal(Bus.Code(0xE0000077), vo.SetMemoryTriggerChannel(1, 0, 8));
        Assert.Equal(Bus.Code(0xE0000078), vo.SetMemoryTriggerCondition(1, 0, 2));
        // 30 February 2024 does not exist, so the date is refused.
        Assert.Equal(Bus.Code(0xE000007B), vo.SetMemoryTriggerTime(0, 0, 30, 2, 2024, 0, 0));
        // Device 1 reports 4 triggers, numbered 0 to 3, so trigger index 4 is out of range.
        Assert.Equal(Bus.Code(0xE0000008), vo.SetMemoryTriggerMode(1, 4, 1));
        // Device 0 reports no cycle delay and device 1 no individual rates, and both get the same
        // code GetLastError held after device 1's missing scan rate list.
        Assert.Equal(Bus.Code(0xE0000043), vo.SetMemoryCycleDelay(0, 5));
        Assert.Equal(Bus.Code(0xE0000043), vo.SetMemoryChannelIndRateFactor(1, 0, 2));
    }
}

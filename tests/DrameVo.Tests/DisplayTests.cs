// Display settings, what the display supports, the display structure and the licensed display block,
// through the driver stand-in
public class DisplayTests
{
    [Fact]
    public void EachSettingIsStoredAndReadBack()
    {
        var vo = Bus.Open();
        ulong mask = 0;
        float[] scal = { -5, 5 };
        // C# evaluates tuple elements left to right, so the set runs first, then the get fills
        // mask, and only then is mask read. 0b101 selects channels 0 and 2.
        Assert.Equal((0, 0, 0b101UL), (vo.SetDisplayChannels(0, 0b101), vo.GetDisplayChannels(0, ref mask), mask));
        Assert.Equal((0, 3), (vo.SetDisplayXChannel(1, 3), vo.GetDisplayXChannel(1)));
        Assert.Equal((0, 6), (vo.SetDisplayPanelsPerPage(0, 6), vo.GetDisplayPanelsPerPage(0)));
        Assert.Equal((0, 8), (vo.SetDisplayListElementsPerPage(0, 8), vo.GetDisplayListElementsPerPage(0)));
        Assert.Equal((0, 2000), (vo.SetDisplayRate(1, 2000), vo.GetDisplayRate(1)));
        Assert.Equal((0, 70), (vo.SetDisplayContrast(0, 70), vo.GetDisplayContrast(0)));
        Assert.Equal((0, 4), (vo.SetDisplayPresentation(1, 4), vo.GetDisplayPresentation(1)));
        Assert.Equal(0, vo.SetDisplayScaling(0, 2, ref scal));
        Assert.Equal(new float[] { -5, 5 }, vo.GetDisplayScaling(0, 2));
        Assert.Equal(new float[] { 0, 100 }, vo.GetDisplayScaling(0, 3));
        Assert.Equal((0, 1), (vo.SetDisplayUseSymbols(0, 1), vo.IfDisplayUsesSymbols(0)));
        Assert.Equal((0, 0), (vo.SetDisplayUseColors(0, 0), vo.IfDisplayUsesColors(0)));
        Assert.Equal((0, 7, 2), (vo.SetDisplayChannelSymbol(0, 1, 7), vo.GetDisplayChannelSymbol(0, 1), vo.GetDisplayChannelSymbol(0, 2)));
        Assert.Equal((0, 8, 3), (vo.SetDisplayChannelColor(0, 4, 8), vo.GetDisplayChannelColor(0, 4), vo.GetDisplayChannelColor(0, 3)));
        Assert.Equal((0, 1), (vo.SetDisplayPositionMode(0, 1), vo.GetDisplayPositionMode(0)));
        // Position 0x21 goes to channel 5. Channel 6 still reads 7.
        Assert.Equal((0, 0x21, 7), (vo.SetDisplayChannelPosition(0, 5, 0x21), vo.GetDisplayChannelPosition(0, 5), vo.GetDisplayChannelPosition(0, 6)));
        Assert.Equal((0, 1), (vo.SetDisplayRotation(1, 1), vo.GetDisplayRotation(1)));
        Assert.Equal(0, vo.RefreshDisplay(1));
    }

    [Fact]
    public void EachInstrumentTellsWhatItsDisplaySupports()
    {
        var vo = Bus.Open();
        Assert.Equal(new short[] { 100, 200, 500, 1000, 2000, 5000, 10000 }, vo.GetDisplaySupportedRaten(0));
        Assert.Equal(new short[] { 0, 1, 2, 3, 4 }, vo.GetDisplaySupportedPresentations(0));
        // For contrasts on instrument 0 only the count (10) is checked, not the values.
        Assert.Equal(10, vo.GetDisplaySupportedContrasts(0).Length);
        Assert.Equal(new short[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 }, vo.GetDisplaySupportedSymbols(0));
        Assert.Equal(new short[] { 2, 4, 6, 8, 10 }, vo.GetDisplaySupportedMaxListElementsPerPage(0));
        Assert.Equal(9, vo.GetDisplaySupportedColors(0).Length);
        Assert.Equal(new short[] { 1, 2, 4, 6, 9, 12 }, vo.GetDisplaySupportedPanels(0));
        Assert.Equal(new[] { 1, 1, 1, 0 }, new[] { vo.IfDisplaySupportPanels(0), vo.IfDisplaySupportMaxListElementsPerPage(0), vo.IfDisplaySupportSetPosition(0), vo.IfDisplaySupportRotation(0) });

        Assert.Equal(new short[] { 500, 1000, 2000, 5000 }, vo.GetDisplaySupportedRaten(1));
        Assert.Equal(new short[] { 0, 1, 4 }, vo.GetDisplaySupportedPresentations(1));
        Assert.Equal(new short[] { 25, 50, 75, 100 }, vo.GetDisplaySupportedContrasts(1));
        Assert.Equal(new short[] { 0 }, vo.GetDisplaySupportedColors(1));
        Assert.Equal(new short[] { 4 }, vo.GetDisplaySupportedMaxListElementsPerPage(1));
        Assert.Equal(new short[] { 1 }, vo.GetDisplaySupportedPanels(1));
        Assert.Equal(7, vo.GetDisplaySupportedSymbols(1).Length);
        Assert.Equal(new[] { 0, 0, 0, 1 }, new[] { vo.IfDisplaySupportPanels(1), vo.IfDisplaySupportMaxListElementsPerPage(1), vo.IfDisplaySupportSetPosition(1), vo.IfDisplaySupportRotation(1) });
    }

    [Fact]
    public void StructIsResetAndFilledFromTheInstrument()
    {
        var vo = Bus.Open();
        var d = new DrameVo.DISPLAY_PAR();
        // Reset fills instrument 1's slots. ChannelBitsDev of 3 selects channels 0 and 1.
        Assert.Equal(0, vo.ResetDisplayStruct(1, ref d));
        Assert.Equal((3UL, (byte)1, (byte)0, (byte)2, 100f, (byte)1), (d.ChannelBitsDev[1], d.ChannelPosition[1, 30], d.Color[1, 7], d.Symbols[1, 12], d.ScalingMaxDev[1, 5], d.xChannel[1]));

        float[] scal = { -1, 1 };
        vo.SetDisplayRate(0, 5000);
        vo.SetDisplayChannelColor(0, 3, 8);
        vo.SetDisplayScaling(0, 1, ref scal);
        vo.SetDisplayListElementsPerPage(0, 10);
        Assert.Equal(0, vo.FillDisplayStructWithParameter(0, ref d));
        Assert.Equal(((short)5000, (byte)8, -1f, (byte)10, 3UL, true, false), (d.Rate, d.Color[0, 3], d.ScalingMinDev[0, 1], d.NumberListElements, d.ChannelBitsDev[0], d.kzUseColors, d.kzUseSymbols));
        // ChannelPosition is read at index 63, so the per-channel array reaches that index.
        Assert.Equal(((byte)64, (byte)1, (byte)50, 1), (d.ChannelPosition[0, 63], d.NumberDisplays, d.Contrast, d.Mode));
        Assert.Equal(3UL, d.ChannelBitsDev[1]);
    }

    [Fact]
    public void DisplayBlockStopsAtTheLicence()
    {
        var vo = Bus.Open();
        var d = new DrameVo.DISPLAY_PAR();
        Assert.Equal(Bus.Code(0xE0000302), vo.ActivateLicense("ANY-KEY-1234"));
        Assert.Equal(Bus.Code(0xE0000303), vo.ReadDisplayParameter(0));
        Assert.Equal(Bus.Code(0xE0000303), vo.ReadDisplayParameter(0, ref d));
        Assert.Equal(Bus.Code(0xE0000303), vo.WriteDisplayParameter(1));
        Assert.Equal(0UL, d.ChannelBitsDev[0]);
    }

    [Fact]
    public void ScalingWithMinEqualToMaxIsRefused()
    {
        var vo = Bus.Open();
        float[] scal = { 2, 2 };
        Assert.Equal(Bus.Code(0xE00000B1), vo.SetDisplayScaling(0, 0, ref scal));
        Assert.Equal(new float[] { 0, 100 }, vo.GetDisplayScaling(0, 0));
    }

    [Fact]
    public void DeviceIndexPastTheCountIsRefused()
    {
        var vo = Bus.Open();
        Assert.Equal(Bus.Code(0xE0000002), vo.SetDisplayRate(2, 1000));
        // The empty list gives no reason, so the out-of-range code 0xE0000002 is read from
        // GetLastError.
        Assert.Empty(vo.GetDisplaySupportedRaten(2));
        Assert.Equal(Bus.Code(0xE0000002), vo.GetLastError());
        Assert.Equal(Bus.Code(0xE0000002), vo.IfDisplaySupportRotation(2));
    }

    [Fact]
    public void ValueTheInstrumentDoesNotSupportIsRefused()
    {
        var vo = Bus.Open();
        // The refused set runs first. The rate then still reads 1000, instrument 1's default.
        Assert.Equal((Bus.Code(0xE00000B0), 1000), (vo.SetDisplayRate(1, 100), vo.GetDisplayRate(1)));
        // Instrument 1 refuses an unlisted color with the general code 0xE0000008, not with a
        // display-specific one like the rate's 0xE00000B0.
        Assert.Equal((Bus.Code(0xE0000008), 0), (vo.SetDisplayChannelColor(1, 0, 4), vo.GetDisplayChannelColor(1, 0)));
        // A mask of 0 selects no channel and is refused.
        Assert.Equal(Bus.Code(0xE00000B2), vo.SetDisplayChannels(0, 0));
        // Channel 8 is past instrument 1's channels 0 to 7. This gives the same 0xE0000100 as
        // SetChannelName on that channel.
        Assert.Equal(Bus.Code(0xE0000100), vo.SetDisplayXChannel(1, 8));
        Assert.Equal(Bus.Code(0xE0000043), vo.SetDisplayChannelPosition(1, 0, 5));
        Assert.Equal(Bus.Code(0xE0000008), vo.SetDisplayRotation(0, 1));
    }
}

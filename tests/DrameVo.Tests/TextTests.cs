/*
 * Tests that DrameVo's code-to-text methods answer in the UI culture, give empty text for unknown
 * codes and print scan rates in the largest whole unit. In sets the culture for one call only.
 */
using System;
using System.Globalization;

// Code-to-text job: DrameVo's public text methods speak German or English after the caller's UI culture
public class TextTests
{
    static T In<T>(string culture, Func<T> text)
    {
        // The culture is restored in finally, so a failing call cannot leave later tests in the
        // wrong language.
        CultureInfo saved = CultureInfo.CurrentUICulture;
        CultureInfo.CurrentUICulture = new CultureInfo(culture);
        try { return text(); }
        finally { CultureInfo.CurrentUICulture = saved; }
    }

    [Fact]
    public void CodeIsTextInTheCallersLanguage()
    {
        Assert.Equal("Ungültiger Kanalindex", In("de-DE", () => DrameVo.ErrorCodeToString(unchecked((int)0xE0000100))));
        Assert.Equal("Invalid channel index", In("en-US", () => DrameVo.ErrorCodeToString(unchecked((int)0xE0000100))));
        Assert.Equal("BINÄR (BYTE)", In("de-AT", () => DrameVo.CanFormatToString(2)));
        Assert.Equal("MANUELL", In("de-DE", () => DrameVo.DioOutModeToString(4)));
        Assert.Equal("No external power supply is connected", In("en-GB", () => DrameVo.ExternalPowerStateToString(0)));
        // A culture other than German or English only has to yield some text, not a set wording.
        Assert.NotEqual("", In("fr-FR", () => DrameVo.CalcMethodToString(1) + DrameVo.CanFilterToString(1) + DrameVo.CanCalculationToString(1)));
    }

    [Fact]
    public void UnknownCodeGivesEmptyText()
    {
        Assert.Equal("", In("en-US", () => DrameVo.ErrorCodeToString(unchecked((int)0xE0000007))));
        Assert.Equal("", In("de-DE", () => DrameVo.ColorToString(99)));
    }

    [Fact]
    public void ScanRateListChoosesTheLargestExactUnit()
    {
        // 1500 ms is no whole number of seconds and stays in ms, while 7200000 ms divides into 2
        // h.
        Assert.Equal(new[] { "1500 ms", "30 sec", "2 min", "2 h" },
                     DrameVo.ScanRateListToString(new uint[] { 1500, 30000, 120000, 7200000 }));
    }
}

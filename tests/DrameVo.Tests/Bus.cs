// A DrameVo as a caller has it after opening USB on the driver stand-in and detecting both instruments
static class Bus
{
    public static DrameVo Open()
    {
        var vo = new DrameVo();
        Assert.Equal(2, vo.OpenInterface((short)DrameVo.HTCL_TYP_INTERFACE.USB, 0, 0));
        Assert.Equal(0, vo.DetectInstrument(0));
        Assert.Equal(0, vo.DetectInstrument(1));
        return vo;
    }

    public static int Code(uint code) => unchecked((int)code);
}

/*
 * Stand-in for the instrument driver (see stub.h): the simulated bus, interfaces, instrument
 * identity, licence, power state and online channel information. Not the vendor's driver.
 */
#include "stub.h"
#include <math.h>

instrument_t g_inst[MODELS];
int      g_iface = -1;
int      g_count = 0;
unsigned g_gen   = 0;

static short g_order[MAX_SLOTS];   /* slot -> model */
static short g_port, g_port485;
static int   g_baud;

/* The two instruments on the simulated bus */
static const instrument_t bus[2] = {
    { .type = 0x5060, .subtype = 1, .hwversion = 3, .name = "SIM Logger A",
      .version_no = 0x23, .version_letter = 'b', .maxmem = 500000,
      .ad = 8, .frq = 2, .dio = 4, .aa = 2, .can = 4, .spec = 0,
      .rbuf = 4096, .sbuf = 1024, .usbmin = 1, .rsmin = 10, .serial = 10001, .special = 0x80,
      .power_state_supported = 1, .battery = 87, .ext_power = 1 },
    { .type = 0x2025, .subtype = 0, .hwversion = 1, .name = "SIM Handheld B",
      .version_no = 0x15, .version_letter = 0, .maxmem = 100000,
      .ad = 4, .frq = 1, .dio = 2, .aa = 0, .can = 0, .spec = 1,
      .rbuf = 2048, .sbuf = 512, .usbmin = 5, .rsmin = 20, .serial = 20002, .special = 0,
      .power_state_supported = 0 },
};

/* C# DrameVo.DEVICE, field by field */
typedef struct {
    int32_t  IndicRate, Captured, Memo, Managed, NumberTriggers, NumberChannels, SamplInterval, StrLen;
    int32_t  kzValid, DeviceIndex;
    uint16_t Type, SubType, HWVersion;
    uint8_t  Name[31];
    uint8_t  VersionsNo, VersionsLetter;
    int32_t  MaxMem, ADchannels, FRQchannels, DIOchannels, AAchannels, SPECchannels;
    int32_t  SizeReceiveBuf, SizeSendBuf, USBMin, RS232Min;
    uint32_t SerialNo, SpecialFunctionMask;
} DEVICE;
_Static_assert(sizeof(DEVICE) == 128, "DEVICE must match the C# struct");

/* C# DrameVo.ONLINE_CHN */
typedef struct {
    uint64_t ChannelMask, RealChannelMask;
    uint8_t  Variable[5], Unit[11];
} ONLINE_CHN;

instrument_t *stub_dev(short DevIdx)
{
    int m = stub_model(DevIdx);
    return m < 0 ? NULL : &g_inst[m];
}

int stub_model(short DevIdx)
{
    if (DevIdx < 0 || DevIdx >= g_count) return -1;
    return g_order[DevIdx];
}

int stub_channels(const instrument_t *d)
{
    return d->ad + d->frq + d->dio + d->aa + d->can + d->spec;
}

int stub_chn_kind(const instrument_t *d, short ChnIdx)
{
    int n[] = { d->ad, d->frq, d->dio, d->aa, d->can, d->spec }, k, c = ChnIdx;
    if (c < 0) return -1;
    for (k = 0; k <= CHN_SPEC; c -= n[k++])
        if (c < n[k]) return k;
    return -1;
}

int stub_kind_index(const instrument_t *d, short ChnIdx)
{
    int n[] = { d->ad, d->frq, d->dio, d->aa, d->can, d->spec }, k, c = ChnIdx;
    for (k = 0; k < stub_chn_kind(d, ChnIdx); k++) c -= n[k];
    return c;
}

void *stub_state(short DevIdx, void *base, int size, unsigned *gens, void (*reset)(int model, void *state))
{
    int m = stub_model(DevIdx);
    void *s;
    if (m < 0) return NULL;
    s = (char *)base + m * size;
    if (gens[m] != g_gen) {
        memset(s, 0, size);
        reset(m, s);
        gens[m] = g_gen;
    }
    return s;
}

void stub_from_utf16(char *dst, int size, const uint16_t *src)
{
    int i = 0;
    while (src && src[i] && i < size - 1) { dst[i] = src[i] > 0xFF ? '?' : (char)src[i]; i++; }
    dst[i] = 0;
}

void stub_copy(uint8_t *dst, int size, const char *src)
{
    strncpy((char *)dst, src, size - 1);
    dst[size - 1] = 0;
}

uint32_t stub_le(const uint8_t *p, int n)
{
    uint32_t v = 0;
    while (n--) v = v << 8 | p[n];
    return v;
}

/* Every AD and FRQ channel is measured online: "U" in V and "f" in Hz */
static void default_online(instrument_t *d)
{
    int i;
    d->n_online = d->ad + d->frq;
    for (i = 0; i < d->n_online; i++) {
        d->online[i].mask = 1ULL << i;
        strcpy(d->online[i].var, i < d->ad ? "U" : "f");
        strcpy(d->online[i].unit, i < d->ad ? "V" : "Hz");
    }
}

/* A new open: the bus (or the TCP slot) starts from its defaults */
static int open_bus(int iface)
{
    int i;
    g_iface = iface;
    g_gen++;
    memset(g_inst, 0, sizeof g_inst);
    for (i = 0; i < 2; i++) {
        g_inst[i] = bus[i];
        g_inst[i].valid = 1;
        default_online(&g_inst[i]);
    }
    for (i = 0; i < MAX_SLOTS; i++) g_order[i] = i < 2 ? i : -1;
    g_count = iface == IF_TCP ? 1 : 2;
    if (iface == IF_TCP) g_order[0] = MODEL_TCP;
    return g_count;
}

/* ---- interfaces ---- */

API int HT_RS232Lib_OpenInterface(short PortNr, int BaudRate)
{
    g_port = PortNr ? PortNr : 3;           /* port 0: the first port an instrument answers on */
    g_baud = BaudRate ? BaudRate : 115200;  /* baud 0: the fastest rate the instruments take */
    return open_bus(IF_RS232);
}
API int HT_RS232Lib_OpenInterfaceExt(short PortNr, int BaudRate, short kz) { (void)kz; return HT_RS232Lib_OpenInterface(PortNr, BaudRate); }
API int HT_RS232Lib_CloseInterface(void) { return 0; }
API short HT_RS232Lib_GetPortNr(void) { return g_port; }
API int HT_RS232Lib_GetBaudRate(void) { return g_baud; }

API int HT_RS485Lib_OpenInterface(short PortNr, int BaudRate)
{
    (void)BaudRate;
    g_port485 = PortNr ? PortNr : 4;
    return open_bus(IF_RS485);
}
API int HT_RS485Lib_CloseInterface(void) { return 0; }
API short HT_RS485Lib_GetPortNr(void) { return g_port485; }

API int HT_USBLib_OpenInterface(void) { return open_bus(IF_USB); }
API int HT_USBLib_CloseInterface(void) { return 0; }

API int HT_DeviceLib_SetWireless(short kz) { (void)kz; return 0; }
API int HT_DeviceLib_SetLastAdrRS485(int Adr) { (void)Adr; return 0; }
API int HT_DeviceLib_SetDebugMask(int Mask) { (void)Mask; return 0; }

API int HT_DeviceLib_SetInterface(short Interface)
{
    if (Interface < IF_RS232 || Interface > IF_TCP) return ERR_INVALID_PARAMETER;
    /* TCP has no open call of its own here: choosing it (anew or after a release) starts the TCP slot afresh */
    if (Interface == IF_TCP && (g_iface != IF_TCP || g_count == 0)) open_bus(IF_TCP);
    g_iface = Interface;
    return 0;
}

/* Only as many instruments as the interface holds */
API int HT_DeviceLib_SetNumberInstruments(uint16_t Number)
{
    int avail = g_iface == IF_TCP ? 1 : 2;
    g_count = Number < avail ? Number : avail;
    return 0;
}

API int HT_DeviceLib_Release(void)
{
    g_count = 0;
    return 0;
}

API int HT_DeviceLib_ChangeDeviceOrder(short *pList)
{
    short order[MAX_SLOTS];
    int i, j;
    for (i = 0; i < g_count; i++) {
        if (pList[i] < 0 || pList[i] >= g_count) return ERR_INVALID_PARAMETER;
        for (j = 0; j < i; j++)
            if (pList[j] == pList[i]) return ERR_INVALID_PARAMETER;
        order[i] = g_order[pList[i]];
    }
    memcpy(g_order, order, sizeof(short) * g_count);
    return 0;
}

/* IEEE 754 half precision of a float, rounded to nearest */
API uint32_t HT_DeviceLib_ConvertMultiChannelValue(float value)
{
    uint32_t f, sign, mant;
    int exp;
    memcpy(&f, &value, 4);
    sign = (f >> 16) & 0x8000;
    exp  = (int)((f >> 23) & 0xFF) - 127 + 15;
    mant = f & 0x7FFFFF;
    if (((f >> 23) & 0xFF) == 0xFF) return sign | 0x7C00 | (mant ? 0x200 : 0);
    if (exp >= 31) return sign | 0x7C00;
    if (exp <= 0) {
        if (exp < -10) return sign;
        mant |= 0x800000;
        return sign | ((mant >> (14 - exp)) + ((mant >> (13 - exp)) & 1));
    }
    return (sign | (exp << 10) | (mant >> 13)) + ((mant >> 12) & 1);
}

/* ---- detection and identity ---- */

static int detect(short DevIdx, DEVICE *p, int light)
{
    instrument_t *d = stub_dev(DevIdx);
    if (!d) return ERR_INVALID_DEVINDEX;
    if (!d->valid) return ERR_DEVICE_PARA_UNKNOWN;
    p->kzValid = 1;
    p->DeviceIndex = DevIdx;
    p->Type = d->type;
    p->SubType = d->subtype;
    p->HWVersion = d->hwversion;
    memcpy(p->Name, d->name, sizeof p->Name);
    p->VersionsNo = light ? 0 : d->version_no;         /* the light detection reads no firmware version */
    p->VersionsLetter = light ? 0 : d->version_letter;
    p->MaxMem = d->maxmem;
    p->ADchannels = d->ad;
    p->FRQchannels = d->frq;
    p->DIOchannels = d->dio;
    p->AAchannels = d->aa;
    p->SPECchannels = d->spec;
    p->SizeReceiveBuf = d->rbuf;
    p->SizeSendBuf = d->sbuf;
    p->USBMin = d->usbmin;
    p->RS232Min = d->rsmin;
    p->SerialNo = d->serial;
    p->SpecialFunctionMask = d->special;
    p->NumberChannels = stub_channels(d);
    return 0;
}

API int HT_DeviceLib_DetectInstrument(short DevIdx, DEVICE *p, uint8_t *pBuf, short len)
{
    int err = len > 0 ? stub_tcp_identity(DevIdx, pBuf, len) : 0;   /* over TCP: the "V" answer */
    return err ? err : detect(DevIdx, p, 0);
}

API int HT_DeviceLib_DetectInstrumentLight(short DevIdx, DEVICE *p, uint8_t *pBuf, short len)
{
    (void)pBuf; (void)len;
    return detect(DevIdx, p, 1);
}

/* The licence authority's stand-in: no key is valid */
API int HT_DeviceLib_ActivateLicense(uint16_t *License)
{
    (void)License;
    return ERR_INVALID_LICENSE_CODE;
}

/* ---- power state ---- */

API int HT_DeviceLib_If_Support_Command_AP(short DevIdx)
{
    instrument_t *d = stub_dev(DevIdx);
    if (!d) return ERR_INVALID_DEVINDEX;
    return d->power_state_supported;
}

API int HT_DeviceLib_GetPowerState(short DevIdx, int16_t *pBattery, int16_t *pExtPower)
{
    instrument_t *d = stub_dev(DevIdx);
    if (!d) return ERR_INVALID_DEVINDEX;
    if (!d->power_state_supported) return ERR_FUNCTION_INVALID;
    *pBattery = (int16_t)d->battery;
    *pExtPower = (int16_t)d->ext_power;
    return 0;
}

/* ---- online channels ---- */

API int HT_DeviceLib_GetNumberOnlineChannel(short DevIdx)
{
    instrument_t *d = stub_dev(DevIdx);
    if (!d) return ERR_INVALID_DEVINDEX;
    return d->n_online;
}

API int HT_DeviceLib_GetOnlineChannel(short DevIdx, short OnlChnIdx, ONLINE_CHN *p)
{
    instrument_t *d = stub_dev(DevIdx);
    if (!d) return ERR_INVALID_DEVINDEX;
    if (OnlChnIdx < 0 || OnlChnIdx >= d->n_online) return ERR_INVALID_PARAMETER;
    memset(p, 0, sizeof *p);
    p->ChannelMask = p->RealChannelMask = d->online[OnlChnIdx].mask;
    memcpy(p->Variable, d->online[OnlChnIdx].var, sizeof p->Variable);
    memcpy(p->Unit, d->online[OnlChnIdx].unit, sizeof p->Unit);
    return 0;
}

/*
 * Stand-in for the instrument driver (see stub.h), TCP area: parses the answers of the TCP
 * instrument stand-in that CHTTcpLib and DrameVo hand over. The payloads are defined at the top
 * of stubs/TcpDevice/TcpInstrument.Device.cs. Not the vendor's driver.
 */
#include "stub.h"
#include "devicepar.h"

#define ERR_FUNCTION_REJECTED   ((int32_t)0xE0000044)
#define ERR_DATA_FORMAT_ANSWER  ((int32_t)0xE000004E)

/* Command support bits in the "V" answer */
enum { SUP_AKA = 1, SUP_AKV = 2, SUP_PKR = 4, SUP_MI = 8, SUP_AP = 16 };

/* What the answers told of an instrument: its command support and its channels */
typedef struct {
    int support;
    struct { char var[5], unit[11]; } chn[MAX_CHN];
} tcp_t;

static tcp_t    g_tcp[MODELS];
static unsigned g_tcp_gen[MODELS];

static void tcp_reset(int model, void *s) { (void)model; (void)s; }

static tcp_t *tcp(short DevIdx)
{
    return stub_state(DevIdx, g_tcp, sizeof(tcp_t), g_tcp_gen, tcp_reset);
}

/* An answer as the callers hand it over: buf[0] = 0x10, the payload from buf[1], len = payload + 2.
   The payload of DevIdx's answer if it holds at least n bytes, else NULL and *err says why. */
static const uint8_t *payload(short DevIdx, const uint8_t *buf, short len, int n, int *err)
{
    *err = stub_dev(DevIdx) ? (len - 2 < n ? ERR_DATA_FORMAT_ANSWER : 0) : ERR_INVALID_DEVINDEX;
    return *err ? NULL : buf + 1;
}

/* ---- identity ("V", "PGSR", "PCR") ---- */

int stub_tcp_identity(short DevIdx, const uint8_t *buf, short len)
{
    instrument_t *d = stub_dev(DevIdx);
    int err;
    const uint8_t *p = payload(DevIdx, buf, len, 30, &err);
    if (!p) return err;
    d->type = stub_le(p, 2);
    d->subtype = stub_le(p + 2, 2);
    d->hwversion = stub_le(p + 4, 2);
    d->version_no = p[6];
    d->version_letter = p[7];
    d->maxmem = stub_le(p + 8, 4);
    d->ad = p[12]; d->frq = p[13]; d->dio = p[14]; d->aa = p[15]; d->can = p[16]; d->spec = p[17];
    d->rbuf = stub_le(p + 18, 2);
    d->sbuf = stub_le(p + 20, 2);
    d->usbmin = p[22];
    d->rsmin = p[23];
    d->special = stub_le(p + 24, 4);
    tcp(DevIdx)->support = p[28];
    d->power_state_supported = (p[28] & SUP_AP) != 0;
    stub_copy((uint8_t *)d->name, sizeof d->name, (const char *)p + 29);
    d->valid = 1;
    return 0;
}

API int HT_DeviceLib_SetInstrumentType(short DevIdx, uint16_t Type)
{
    instrument_t *d = stub_dev(DevIdx);
    if (!d) return ERR_INVALID_DEVINDEX;
    d->type = Type;
    return 0;
}

API int HT_DeviceLib_SetDevSerialNumber(short DevIdx, int32_t SerialNumber)
{
    instrument_t *d = stub_dev(DevIdx);
    if (!d) return ERR_INVALID_DEVINDEX;
    d->serial = (uint32_t)SerialNumber;
    return 0;
}

/* The whole "PCR" answer, without its length: the company that GetDeviceCompanyName reads */
API int HT_DeviceLib_SetDevCompany(short DevIdx, uint8_t *pBuf)
{
    devpar_t *s = devpar_state(DevIdx);
    if (!s) return ERR_INVALID_DEVINDEX;
    stub_copy((uint8_t *)s->company, sizeof s->company, (const char *)pBuf + 1);
    return 0;
}

/* ---- command support ---- */

static int supports(short DevIdx, int bit)
{
    tcp_t *t = tcp(DevIdx);
    return t ? (t->support & bit) != 0 : ERR_INVALID_DEVINDEX;
}

API int HT_DeviceLib_If_Support_Command_AKA(short DevIdx) { return supports(DevIdx, SUP_AKA); }
API int HT_DeviceLib_If_Support_Command_AKV(short DevIdx) { return supports(DevIdx, SUP_AKV); }
API int HT_DeviceLib_If_Support_Command_PKR(short DevIdx) { return supports(DevIdx, SUP_PKR); }
API int HT_DeviceLib_If_Support_Command_MI(short DevIdx) { return supports(DevIdx, SUP_MI); }

/* ---- channels ("AKA", "AKV", "PKR", "MI..K", "K") ---- */

API int HT_DeviceLib_Analyze_Command_AKA(short DevIdx, uint8_t *pBuf, short len)
{
    instrument_t *d = stub_dev(DevIdx);
    int err;
    const uint8_t *p = payload(DevIdx, pBuf, len, 5, &err);
    if (!p) return err;
    d->ad = p[0]; d->frq = p[1]; d->dio = p[2]; d->aa = p[3]; d->can = p[4];
    return 0;
}

API int HT_DeviceLib_Analyze_Command_AKV(short DevIdx, uint8_t *pBuf, short len)
{
    int err;
    const uint8_t *p = payload(DevIdx, pBuf, len, 1, &err);
    if (!p) return err;
    stub_dev(DevIdx)->spec = p[0];
    return 0;
}

API int HT_DeviceLib_GetMaxChannels(short DevIdx)
{
    instrument_t *d = stub_dev(DevIdx);
    return d ? stub_channels(d) : ERR_INVALID_DEVINDEX;
}

/* A channel record (c, variable[4], unit[10]) into the channel list; its channel index or an error */
static int record(short DevIdx, const uint8_t *buf, short len)
{
    int err, c;
    const uint8_t *p = payload(DevIdx, buf, len, 15, &err);
    tcp_t *t = tcp(DevIdx);
    if (!p) return err;
    c = p[0];
    if (c >= stub_channels(stub_dev(DevIdx))) return ERR_INVALID_CHANNEL_INDEX;
    memcpy(t->chn[c].var, p + 1, 4);
    memcpy(t->chn[c].unit, p + 5, 10);
    return c;
}

API int HT_DeviceLib_AnalyzeCommand_PKR(short DevIdx, short OnlIdx, short ChnIdx, uint8_t *pBuf, short len)
{
    int c = record(DevIdx, pBuf, len);
    (void)OnlIdx;
    if (c < 0) return c;
    return c == ChnIdx ? 0 : ERR_DATA_FORMAT_ANSWER;
}

/* The record of the channel that online channel OnlIdx measures */
API int HT_DeviceLib_AnalyzeCommand_MI0K(short DevIdx, short OnlIdx, uint8_t *pBuf, short len)
{
    instrument_t *d = stub_dev(DevIdx);
    int c = record(DevIdx, pBuf, len);
    if (c < 0) return c;
    if (OnlIdx < 0 || OnlIdx >= d->n_online || d->online[OnlIdx].mask != 1ULL << c) return ERR_DATA_FORMAT_ANSWER;
    memcpy(d->online[OnlIdx].var, tcp(DevIdx)->chn[c].var, 5);
    memcpy(d->online[OnlIdx].unit, tcp(DevIdx)->chn[c].unit, 11);
    return 0;
}

/* The channels measured online, with what the channel records told of them */
API int HT_DeviceLib_AnalyzeCommand_K(short DevIdx, uint8_t *pBuf, short len)
{
    instrument_t *d = stub_dev(DevIdx);
    int err, i, n;
    const uint8_t *p = payload(DevIdx, pBuf, len, 1, &err);
    if (!p) return err;
    n = p[0];
    if (n > MAX_CHN || len - 3 < n) return ERR_DATA_FORMAT_ANSWER;
    for (i = 0; i < n; i++)
        if (p[1 + i] >= stub_channels(d)) return ERR_INVALID_CHANNEL_INDEX;
    d->n_online = n;
    for (i = 0; i < n; i++) {
        d->online[i].mask = 1ULL << p[1 + i];
        memcpy(d->online[i].var, tcp(DevIdx)->chn[p[1 + i]].var, 5);
        memcpy(d->online[i].unit, tcp(DevIdx)->chn[p[1 + i]].unit, 11);
    }
    return 0;
}

/* The channel index of online channel OnlIdx of the TCP instrument (the call has no DevIdx) */
API int HT_DeviceLib_OnlIdx2ChnIdx(short OnlIdx)
{
    instrument_t *d = &g_inst[MODEL_TCP];
    if (OnlIdx < 0 || OnlIdx >= d->n_online) return ERR_INVALID_PARAMETER;
    return __builtin_ctzll(d->online[OnlIdx].mask);
}

/* ---- power state ("AP") ---- */

API int HT_DeviceLib_AnalyzeAnswerOnCommand_AP(short DevIdx, uint8_t *pBuf, short len, int16_t *BatteryState, int16_t *ExtPowerState)
{
    instrument_t *d = stub_dev(DevIdx);
    int err;
    const uint8_t *p = payload(DevIdx, pBuf, len, 3, &err);
    if (!p) return err;
    if (p[0]) return ERR_FUNCTION_REJECTED;
    *BatteryState = (int16_t)(d->battery = p[1]);
    *ExtPowerState = (int16_t)(d->ext_power = p[2]);
    return 0;
}

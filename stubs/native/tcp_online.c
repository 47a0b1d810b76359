/*
 * Stand-in for the instrument driver (see stub.h), TCP area: online mode and measuring over the TCP
 * link. It builds the online start command, takes the stream and the polled answers that CHTTcpLib
 * hands over, and gives them back to the caller. The payloads are defined at the top of
 * stubs/TcpDevice/TcpInstrument.Online.cs. Not the vendor's driver.
 */
#include "stub.h"
#include <pthread.h>
#include <unistd.h>

#define ERR_ONLINE_RATE              ((int32_t)0xE0000021)
#define ERR_ONLINE_CHN               ((int32_t)0xE0000022)
#define ERR_ONLINE_NO_VALUE          ((int32_t)0xE0000023)
#define ERR_ONLINE_STOPPED           ((int32_t)0xE0000028)
#define ERR_FUNCTION_REJECTED        ((int32_t)0xE0000044)
#define ERR_DATA_FORMAT_ANSWER       ((int32_t)0xE000004E)
#define ERR_MEASURING_NOT_ACTIVE     ((int32_t)0xE00000F4)

#define RING 1024       /* online records kept for the caller; the oldest go when it is full */

/* CHTTcpLib's threads hand data over while the caller reads it back: one lock for both areas */
static pthread_mutex_t g_lock = PTHREAD_MUTEX_INITIALIZER;

static int bits(uint64_t mask) { return __builtin_popcountll(mask); }

/* ---- online mode ---- */

static struct {
    int      running, done;     /* started and not stopped; the requested records have arrived */
    uint64_t mask;
    uint32_t rate, records, count;
    char     part[1 + 8 * MAX_CHN];     /* a record not complete yet */
    int      npart;
    float    ring[RING][MAX_CHN];
    uint32_t head, tail;        /* records taken, records read */
} g_onl;

/* Online mode of the channels in ChannelMask (all measured online), Records records (0: until
   stopped) every ScanRateMS ms */
API int HT_DeviceLib_StartOnlineMode(short DevIdx, uint64_t ChannelMask, uint32_t ScanRateMS, uint32_t Records)
{
    instrument_t *d = stub_dev(DevIdx);
    uint64_t online = 0;
    int i;
    if (!d) return ERR_INVALID_DEVINDEX;
    if (ScanRateMS < 10) return ERR_ONLINE_RATE;
    for (i = 0; i < d->n_online; i++) online |= d->online[i].mask;
    if (!ChannelMask || (ChannelMask & ~online)) return ERR_ONLINE_CHN;
    pthread_mutex_lock(&g_lock);
    memset(&g_onl, 0, sizeof g_onl);
    g_onl.running = 1;
    g_onl.mask = ChannelMask;
    g_onl.rate = ScanRateMS;
    g_onl.records = Records;
    pthread_mutex_unlock(&g_lock);
    return 0;
}

API int HT_DeviceLib_StopOnlineMode(short DevIdx)
{
    if (!stub_dev(DevIdx)) return ERR_INVALID_DEVINDEX;
    g_onl.running = 0;
    return 0;
}

/* The online start command into pBuf (50 bytes): "YO" mask[8] rate[4]; its length, 0 when online
   mode is not started */
API int HT_DeviceLib_GetCommandToSend(uint8_t *pBuf)
{
    if (!g_onl.running) return 0;
    memcpy(pBuf, "YO", 2);
    memcpy(pBuf + 2, &g_onl.mask, 8);
    memcpy(pBuf + 10, &g_onl.rate, 4);
    return 14;
}

static int hex(char c) { return c >= '0' && c <= '9' ? c - '0' : c >= 'A' && c <= 'F' ? c - 'A' + 10 : -1; }

static void take_record(void)
{
    float *r = g_onl.ring[g_onl.head % RING];
    int i, k;
    for (i = 0; i < bits(g_onl.mask); i++) {
        uint32_t v = 0;
        for (k = 0; k < 8; k++) v = v << 4 | hex(g_onl.part[1 + 8 * i + k]);
        memcpy(&r[i], &v, 4);
    }
    if (++g_onl.head - g_onl.tail > RING) g_onl.tail++;
    g_onl.count++;
}

/* A chunk of the stream as CHTTcpLib's online thread de-frames it: chunks are cut anywhere, and
   between the records' payloads stay framing bytes (DLE, ETX, BCC; for the 0x3060 types a DLE in
   front and the chunk's last byte lost). A record is "R" and 8 hex digits per channel, none of which
   framing can bring, so a record is taken only when it arrived whole. 1 when the requested records
   have arrived (or online mode is stopped), which ends the thread, else 0. */
API int HT_DeviceLib_ThrowOnlineBuffer(uint8_t *pBuf, short len)
{
    int i, size = 1 + 8 * bits(g_onl.mask), end;
    pthread_mutex_lock(&g_lock);
    for (i = 0; i < len && g_onl.running && !g_onl.done; i++) {
        char c = (char)pBuf[i];
        if (g_onl.npart && hex(c) < 0) g_onl.npart = 0;     /* broken off: a lost record */
        if (c == 'R' || g_onl.npart) g_onl.part[g_onl.npart++] = c;
        if (g_onl.npart == size) {
            take_record();
            g_onl.npart = 0;
            g_onl.done = g_onl.records && g_onl.count >= g_onl.records;
        }
    }
    end = !g_onl.running || g_onl.done;
    pthread_mutex_unlock(&g_lock);
    return end;
}

/* The oldest record not read yet into p (one float per channel of the mask, in channel order); the
   number of values, ERR_ONLINE_NO_VALUE while online mode waits for one, ERR_ONLINE_STOPPED when it
   is over and all are read */
API int HT_DeviceLib_GetOnlineRecord(short DevIdx, float *p)
{
    int n = bits(g_onl.mask);
    if (!stub_dev(DevIdx)) return ERR_INVALID_DEVINDEX;
    pthread_mutex_lock(&g_lock);
    if (g_onl.tail == g_onl.head)
        n = g_onl.running && !g_onl.done ? ERR_ONLINE_NO_VALUE : ERR_ONLINE_STOPPED;
    else
        memcpy(p, g_onl.ring[g_onl.tail++ % RING], sizeof(float) * n);
    pthread_mutex_unlock(&g_lock);
    return n;
}

/* ---- measuring (the instrument in slot 0, polled by CHTTcpLib) ---- */

static struct {
    int      active, n;
    uint64_t mask;
    float    act[MAX_CHN], min[MAX_CHN], max[MAX_CHN];
    unsigned seq, read;         /* measurements taken, the last one read */
    unsigned minmax_new;        /* minimum and maximum came and are not read yet */
} g_meas;

/* Mask1 holds the channels of the instrument in slot 0; there is no other slot over TCP */
API int HT_DeviceLib_StartMeasuring(uint64_t Mask1, uint64_t Mask2, uint64_t Mask3, uint64_t Mask4, uint64_t Mask5, uint64_t Mask6)
{
    instrument_t *d = stub_dev(0);
    if (!d) return ERR_INVALID_DEVINDEX;
    if (!Mask1 || (stub_channels(d) < 64 && Mask1 >> stub_channels(d)) || Mask2 || Mask3 || Mask4 || Mask5 || Mask6) return ERR_INVALID_PARAMETER;
    pthread_mutex_lock(&g_lock);
    memset(&g_meas, 0, sizeof g_meas);
    g_meas.active = 1;
    g_meas.mask = Mask1;
    g_meas.n = bits(Mask1);
    pthread_mutex_unlock(&g_lock);
    return 0;
}

/* The measuring thread starts: nothing measured yet */
API int HT_DeviceLib_ResetPointerMeasuring(void)
{
    pthread_mutex_lock(&g_lock);
    g_meas.seq = g_meas.read = 0;
    g_meas.minmax_new = 0;
    pthread_mutex_unlock(&g_lock);
    return 0;
}

/* kz: drop what was measured before the suspension, so the next read waits for a new measurement */
API int HT_DeviceLib_ResumeMeasuring(int32_t kz)
{
    if (!g_meas.active) return ERR_MEASURING_NOT_ACTIVE;
    if (kz) g_meas.read = g_meas.seq;
    return 0;
}

API int HT_DeviceLib_StopMeasuring(void)
{
    if (!g_meas.active) return ERR_MEASURING_NOT_ACTIVE;
    g_meas.active = 0;
    return 0;
}

/* A "YRA"/"YRL"/"YRH" answer (pBuf[0] = 0x10, payload status[1] n[1] float[4] x n, len = payload
   + 2) into dst, the values of the measured channels */
static int take_values(const uint8_t *pBuf, short len, float *dst)
{
    const uint8_t *p = pBuf + 1;
    int c, k = 0;
    if (len - 2 < 2 || len - 2 < 2 + 4 * p[1]) return ERR_DATA_FORMAT_ANSWER;
    if (p[0]) return ERR_FUNCTION_REJECTED;
    if (!g_meas.active) return ERR_MEASURING_NOT_ACTIVE;
    for (c = 0; c < 64; c++)
        if (g_meas.mask >> c & 1) {
            if (c >= p[1]) return ERR_DATA_FORMAT_ANSWER;
            memcpy(&dst[k++], p + 2 + 4 * c, 4);
        }
    return 0;
}

/* ... and counts it in *count unless NULL */
static int throw_values(const uint8_t *pBuf, short len, float *dst, unsigned *count)
{
    int err;
    pthread_mutex_lock(&g_lock);
    err = take_values(pBuf, len, dst);
    if (!err && count) ++*count;
    pthread_mutex_unlock(&g_lock);
    return err;
}

/* ErrorCounter (failed polls before this answer) does not change the values */
API int HT_DeviceLib_ThrowMeasuringActBuffer(uint8_t *pBuf, short len, short ErrorCounter) { (void)ErrorCounter; return throw_values(pBuf, len, g_meas.act, &g_meas.seq); }
API int HT_DeviceLib_ThrowMeasuringMinBuffer(uint8_t *pBuf, short len, short ErrorCounter) { (void)ErrorCounter; return throw_values(pBuf, len, g_meas.min, NULL); }
API int HT_DeviceLib_ThrowMeasuringMaxBuffer(uint8_t *pBuf, short len, short ErrorCounter) { (void)ErrorCounter; return throw_values(pBuf, len, g_meas.max, &g_meas.minmax_new); }

/* The newest measurement not read yet, waiting up to TimeOut ms for one: a value and its status (0,
   measured) per channel of the mask, in channel order; the number of values, 0 when none came */
API int HT_DeviceLib_GetMeasurements(float *Buffer, int16_t *Status, uint16_t TimeOut)
{
    int waited = 0, n = 0, i;
    for (;;) {
        pthread_mutex_lock(&g_lock);
        if (!g_meas.active) n = ERR_MEASURING_NOT_ACTIVE;
        else if (g_meas.seq != g_meas.read) {
            n = g_meas.n;
            memcpy(Buffer, g_meas.act, sizeof(float) * n);
            for (i = 0; i < n; i++) Status[i] = 0;
            g_meas.read = g_meas.seq;
        }
        pthread_mutex_unlock(&g_lock);
        if (n || waited++ >= TimeOut) return n;
        usleep(1000);
    }
}

/* The minimum and maximum the instrument last reported (after CHTTcpLib.GetMinMaxOfMeasurement), as
   GetMeasurements gives values; the number of values, 0 while no new report has come */
API int HT_DeviceLib_GetMinMaxOfMeasurements(float *MinBuffer, int16_t *MinStatus, float *MaxBuffer, int16_t *MaxStatus)
{
    int n = 0, i;
    pthread_mutex_lock(&g_lock);
    if (!g_meas.active) n = ERR_MEASURING_NOT_ACTIVE;
    else if (g_meas.minmax_new) {
        n = g_meas.n;
        memcpy(MinBuffer, g_meas.min, sizeof(float) * n);
        memcpy(MaxBuffer, g_meas.max, sizeof(float) * n);
        for (i = 0; i < n; i++) MinStatus[i] = MaxStatus[i] = 0;
        g_meas.minmax_new = 0;
    }
    pthread_mutex_unlock(&g_lock);
    return n;
}

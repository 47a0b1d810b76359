/*
 * Stand-in for the instrument driver (see stub.h), TCP area: the recording memory and the transfer of
 * stored series into a file, with the MWF file library's part (HTMWF_*). The payloads are defined at
 * the top of stubs/TcpDevice/TcpInstrument.Memory.cs. Not the vendor's driver.
 */
#include "memory.h"
#include <stdio.h>

#define SERIES_IS_SELECTED          1           /* a series' entry before its transfer ends */
#define ERR_SERIE_SELECT            ((int32_t)0xE0000031)
#define ERR_DATA_FORMAT_ANSWER      ((int32_t)0xE000004E)
#define ERR_MWF_CREATE              ((int32_t)0xE1000009)
#define ERR_MWF_NOT_OPEN            ((int32_t)0xE100000B)
#define ERR_MWF_OPEN_WRITE          ((int32_t)0xE100001B)

#define MAX_TRANSFER 200    /* series in one transfer: CHTTcpLib's list holds 201 with its 0 */
#define PACKAGE      512    /* bytes of records asked for at once */

/* ---- recording settings ("PSR", "PSW"), the same state the GetMemory* functions read ---- */

/* One field of n bytes between the wire and *v (the wire is little-endian, as the hosts are) */
static uint8_t *field(uint8_t *p, void *v, int n, int build)
{
    memcpy(build ? (void *)p : v, build ? v : (void *)p, n);
    return p + n;
}

/* Parses (build 0) or builds the settings block at p; its length or an error */
static int settings(short DevIdx, uint8_t *p, int build)
{
    mem_state_t *s = stub_memory(DevIdx);
    uint8_t *q = p;
    int i, j;
    if (!s) return ERR_INVALID_DEVINDEX;
    q = field(q, &s->channels, 8, build);
    q = field(q, &s->channels_rate2, 8, build);
    q = field(q, s->factor, sizeof s->factor, build);
    int32_t *num[] = { &s->time, &s->scanrate, &s->rate2_factor, &s->pretrigger, &s->link, &s->mode, &s->cycle_delay };
    for (i = 0; i < 7; i++) q = field(q, num[i], 4, build);
    for (i = 0; i < MEM_TRIGGERS; i++) {
        mem_trigger_t *t = &s->trigger[i];
        void *v[] = { &t->mode, &t->condition, &t->channel, &t->value, &t->day, &t->month, &t->year, &t->hour, &t->minute };
        for (j = 0; j < 9; j++) q = field(q, v[j], j < 4 ? 4 : 2, build);
    }
    q = field(q, s->note, sizeof s->note, build);
    q = field(q, s->filename, sizeof s->filename, build);
    s->note[sizeof s->note - 1] = s->filename[sizeof s->filename - 1] = 0;
    return (int)(q - p);
}

/* The "PSR" answer (no length given: the block's own) */
API int HT_DeviceLib_AnalyzeAnswerOnCommand_PSR(short DevIdx, uint8_t *pBuf)
{
    int n = settings(DevIdx, pBuf + 1, 0);
    return n < 0 ? n : 0;
}

/* The "PSW" payload after the command (the caller's room: 997 bytes); its length */
API int HT_DeviceLib_BuildMemoryStructForInstrument(short DevIdx, uint8_t *p)
{
    return settings(DevIdx, p, 1);
}

/* ---- memory state, as CHTTcpLib reports it ---- */

typedef struct { int16_t state, progress; } mstate_t;

static mstate_t g_mstate[MODELS];
static unsigned g_mstate_gen[MODELS];

static void mstate_reset(int model, void *s) { (void)model; (void)s; }     /* 0: inactive */

/* State as HTCL_MEMORY_STATE counts, progress in per cent; Flag marks a series' last state */
API int HT_DeviceLib_SetMemoryStatus(short DevIdx, short State, short Progress, int Flag)
{
    mstate_t *s = stub_state(DevIdx, g_mstate, sizeof(mstate_t), g_mstate_gen, mstate_reset);
    (void)Flag;
    if (!s) return ERR_INVALID_DEVINDEX;
    if (State < 0 || Progress < 0 || Progress > 100) return ERR_INVALID_PARAMETER;
    s->state = State;
    s->progress = Progress;
    return 0;
}

API int HT_DeviceLib_GetMemoryStatus(short DevIdx, int16_t *Mode, int16_t *Status)
{
    mstate_t *s = stub_state(DevIdx, g_mstate, sizeof(mstate_t), g_mstate_gen, mstate_reset);
    if (!s) return ERR_INVALID_DEVINDEX;
    *Mode = s->state;
    *Status = s->progress;
    return 0;
}

/* Mode 0: series MemIdx (0-based), mode 1: every series; the "MD" command into the caller's 10 bytes */
API int HT_DeviceLib_BuildCommandDeleteMemory(short DevIdx, uint8_t *p, short Mode, uint16_t MemIdx)
{
    uint16_t n = Mode ? 0 : MemIdx + 1;
    if (!stub_dev(DevIdx)) return ERR_INVALID_DEVINDEX;
    if (Mode != 0 && Mode != 1) return ERR_INVALID_PARAMETER;
    p[0] = 'M'; p[1] = 'D'; p[2] = (uint8_t)Mode; p[3] = (uint8_t)n; p[4] = n >> 8;
    return 5;
}

/* ---- the selected series ("M?", "MU", "MI..K"); the calls without DevIdx mean the TCP instrument ---- */

static struct {
    int      mem, channels;     /* 0-based index (-1: none), recorded channels */
    uint32_t records, start;
    int32_t  scanrate;
    struct { char var[5], unit[11]; } chn[MAX_CHN];
} g_series = { .mem = -1 };

/* The payload of an answer (buf[0] = 0x10, payload from buf[1], len = payload + 2) of at least n bytes */
static const uint8_t *answer(const uint8_t *buf, short len, int n, int *err)
{
    *err = len - 2 < n ? ERR_DATA_FORMAT_ANSWER : 0;
    return *err ? NULL : buf + 1;
}

API int HT_DeviceLib_AnalyzeCommand_MQnr(short DevIdx, short MemIdx, uint8_t *pBuf, short len)
{
    int err;
    const uint8_t *p = answer(pBuf, len, 1, &err);
    if (!stub_dev(DevIdx)) return ERR_INVALID_DEVINDEX;
    if (!p) return err;     /* a refused answer keeps the series held until then */
    if (p[0]) return ERR_SERIE_SELECT;
    if (!(p = answer(pBuf, len, 14, &err))) return err;
    if (p[5] > MAX_CHN) return ERR_DATA_FORMAT_ANSWER;
    memcpy(&g_series.records, p + 1, 4);
    g_series.channels = p[5];
    memcpy(&g_series.scanrate, p + 6, 4);
    memcpy(&g_series.start, p + 10, 4);
    memset(g_series.chn, 0, sizeof g_series.chn);
    g_series.mem = MemIdx;
    return 0;
}

API int HT_DeviceLib_Command_MU_Required(short DevIdx) { return stub_dev(DevIdx) ? 1 : ERR_INVALID_DEVINDEX; }
API int HT_DeviceLib_Command_MI_Required(short DevIdx) { return stub_dev(DevIdx) ? 1 : ERR_INVALID_DEVINDEX; }

/* The units of the selected series' channels */
API int HT_DeviceLib_Analyze_Command_MU(uint8_t *pBuf, short len)
{
    int err, k;
    const uint8_t *p = answer(pBuf, len, 10 * g_series.channels, &err);
    if (g_series.mem < 0) return ERR_SERIE_SELECT;
    if (!p) return err;
    for (k = 0; k < g_series.channels; k++) memcpy(g_series.chn[k].unit, p + 10 * k, 10);
    return 0;
}

/* The channel record (c, variable[4], unit[10]) of the selected series' MemChnIdx-th channel */
API int HT_DeviceLib_Analyze_Command_MIKk(short DevIdx, short MemIdx, short MemChnIdx, uint8_t *pBuf, short len)
{
    int err;
    const uint8_t *p = answer(pBuf, len, 15, &err);
    if (!stub_dev(DevIdx)) return ERR_INVALID_DEVINDEX;
    if (MemIdx != g_series.mem) return ERR_SERIE_SELECT;
    if (MemChnIdx < 0 || MemChnIdx >= g_series.channels) return ERR_INVALID_CHANNEL_INDEX;
    if (!p) return err;
    memcpy(g_series.chn[MemChnIdx].var, p + 1, 4);
    memcpy(g_series.chn[MemChnIdx].unit, p + 5, 10);
    return 0;
}

/* A record: time since the start in ms[4], then a float[4] per recorded channel */
API int HT_DeviceLib_GetMessungSollRecSize(void) { return g_series.mem < 0 ? ERR_SERIE_SELECT : 4 + 4 * g_series.channels; }
API int HT_DeviceLib_GetMessungSollRecords(void) { return g_series.mem < 0 ? ERR_SERIE_SELECT : (int32_t)g_series.records; }

API int HT_DeviceLib_GetAnzahlSaetzeProTransfer(void)
{
    int size = HT_DeviceLib_GetMessungSollRecSize();
    return size < 0 ? size : PACKAGE / size ? PACKAGE / size : 1;
}

/* "MR" n[2] first[4] count[2] into the caller's 10 bytes */
API int HT_DeviceLib_CreateTransferCommand(uint8_t *pBuf, short MemIdx, uint32_t Record, short number)
{
    uint16_t n = MemIdx + 1;
    if (MemIdx < 0 || Record < 1 || number < 1) return ERR_INVALID_PARAMETER;
    pBuf[0] = 'M'; pBuf[1] = 'R';
    memcpy(pBuf + 2, &n, 2);
    memcpy(pBuf + 4, &Record, 4);
    memcpy(pBuf + 8, &number, 2);
    return 10;
}

/* ---- the transfer's file and its error list ----
 * One file per transfer: its first series starts it afresh, each further series is appended. The
 * record path writes a series as its records one after the other, just as they came; the file path
 * writes the bytes of the instrument's file at the offsets given. */

static struct {
    int      n, opened;             /* series in the transfer, and those whose file part was opened */
    int32_t  errors[MAX_TRANSFER];
    FILE    *f;
    long     base;                  /* where the current series starts in the file */
} g_xfer;

API int HT_DeviceLib_ClearTransferErrorList(void)
{
    int i;
    for (i = 0; i < g_xfer.n; i++) g_xfer.errors[i] = SERIES_IS_SELECTED;
    return 0;
}

/* A transfer of anz series begins */
API int HT_DeviceLib_SetAnzTransferMWF(short anz)
{
    if (anz < 1 || anz > MAX_TRANSFER) return ERR_INVALID_PARAMETER;
    g_xfer.n = anz;
    g_xfer.opened = 0;
    return HT_DeviceLib_ClearTransferErrorList();
}

/* MemIdx: the series' place in the transfer */
API int HT_DeviceLib_SetTransferErrorListMember(short MemIdx, int32_t ErrorCode)
{
    if (MemIdx < 0 || MemIdx >= g_xfer.n) return ERR_INVALID_PARAMETER;
    g_xfer.errors[MemIdx] = ErrorCode;
    return 0;
}

/* The result of each series of the last transfer (SERIES_IS_SELECTED while it runs); their number */
API int HT_DeviceLib_GetTransferErrorList(int32_t *p)
{
    memcpy(p, g_xfer.errors, g_xfer.n * sizeof *p);
    return g_xfer.n;
}

static int close_file(void)
{
    int err;
    if (!g_xfer.f) return ERR_MWF_NOT_OPEN;
    err = fclose(g_xfer.f) ? ERR_MWF_CREATE : 0;
    g_xfer.f = NULL;
    return err;
}

/* FileName: UTF-16, NUL-terminated */
API int HT_DeviceLib_OpenMwfForFileTransfer(short MemIdx, uint16_t *FileName)
{
    char name[1024];
    if (g_xfer.f) close_file();
    if (MemIdx != g_series.mem) return ERR_SERIE_SELECT;
    stub_from_utf16(name, sizeof name, FileName);
    g_xfer.f = g_xfer.opened ? fopen(name, "r+b") : NULL;
    if (!g_xfer.f) g_xfer.f = fopen(name, "w+b");
    if (!g_xfer.f) return ERR_MWF_OPEN_WRITE;
    fseek(g_xfer.f, 0, SEEK_END);
    g_xfer.base = ftell(g_xfer.f);
    g_xfer.opened++;
    return 0;
}

/* len records of the selected series, from pBuf[1] on */
API int HT_DeviceLib_ThrowTransferBuffer(uint8_t *pBuf, short len)
{
    int size = HT_DeviceLib_GetMessungSollRecSize();
    size_t n = (size_t)len * size;
    if (size < 0) return size;
    if (!g_xfer.f) return ERR_MWF_NOT_OPEN;
    return fwrite(pBuf + 1, 1, n, g_xfer.f) == n && !fflush(g_xfer.f) ? 0 : ERR_MWF_CREATE;
}

API int HT_DeviceLib_CloseMwfForFileTransfer(void) { return close_file(); }

API int HT_DeviceLib_InformFileTransferState(short Idx, int32_t Offset, int32_t FileSize)
{
    return Idx < 0 || Idx > g_xfer.n || Offset < 0 || Offset > FileSize ? ERR_INVALID_PARAMETER : 0;
}

/* HTMWFLibrary.dll: Bytes of the instrument's file at Offset into the open file */
API int HTMWF_WriteDataBlock(uint8_t *rBuf, uint32_t Offset, uint16_t Bytes)
{
    if (!g_xfer.f) return ERR_MWF_NOT_OPEN;
    if (fseek(g_xfer.f, g_xfer.base + Offset, SEEK_SET)) return ERR_MWF_CREATE;
    return fwrite(rBuf, 1, Bytes, g_xfer.f) == Bytes && !fflush(g_xfer.f) ? 0 : ERR_MWF_CREATE;
}

API int HTMWF_CloseCreateSimple(void) { return close_file(); }

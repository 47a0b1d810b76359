/*
 * Stand-in for the instrument driver (see stub.h), TCP area: device parameters and projects of the
 * instrument behind CHTTcpLib. The payloads are defined at the top of
 * stubs/TcpDevice/TcpInstrument.Settings.cs. Not the vendor's driver.
 */
#include "devicepar.h"

#define ERR_PROJECTINDEX            ((int32_t)0xE0000131)
#define ERR_PROJECT_NOT_AVAILABLE   ((int32_t)0xE0000133)
#define ERR_DATA_FORMAT_ANSWER      ((int32_t)0xE000004E)

#define PRJ_MAX     16      /* projects the driver holds per instrument */
#define PRJ_NAME    20      /* name characters; GetProjectName's buffer takes 21 bytes */
#define PRJ_BLOCK   12      /* channels per "K" block */

/* What the instrument supports (devicepar.c) */
int HT_DeviceLib_IfDeviceSupportCan(short DevIdx);
int HT_DeviceLib_IfDeviceSupportLan(short DevIdx);
int HT_DeviceLib_IfDeviceSupportLogger(short DevIdx);

/* ---- command support: Z and PGW always, the others by what the instrument has ---- */

static int has(short DevIdx, int v) { return stub_dev(DevIdx) && v > 0; }

API int HT_DeviceLib_IfSupportCommand_Z(short DevIdx) { return has(DevIdx, 1); }
API int HT_DeviceLib_IfSupportCommand_PGW(short DevIdx) { return has(DevIdx, 1); }
API int HT_DeviceLib_IfSupportCommand_PGE(short DevIdx) { return has(DevIdx, HT_DeviceLib_IfDeviceSupportCan(DevIdx)); }
API int HT_DeviceLib_IfSupportCommand_PGX(short DevIdx) { return has(DevIdx, HT_DeviceLib_IfDeviceSupportLan(DevIdx)); }
API int HT_DeviceLib_IfSupportCommand_PGM(short DevIdx) { return has(DevIdx, HT_DeviceLib_IfDeviceSupportLogger(DevIdx)); }

/* ---- device parameters (answers: buf[0] = 0x10, the payload from buf[1]) ---- */

/* "Z": the mode is the logger mode */
API int HT_DeviceLib_AnalyzeAnswerOnCommand_Z(short DevIdx, uint8_t *rBuf)
{
    devpar_t *s = devpar_state(DevIdx);
    if (!s) return ERR_INVALID_DEVINDEX;
    s->logger_mode = rBuf[4];
    return 0;
}

API int HT_DeviceLib_AnalyzeAnswerOnCommand_PGR(short DevIdx, uint8_t *rBuf)
{
    devpar_t *s = devpar_state(DevIdx);
    instrument_t *d = stub_dev(DevIdx);
    const uint8_t *p = rBuf + 1, *f;
    int i, n, m;
    if (!s) return ERR_INVALID_DEVINDEX;
    n = p[8];
    m = p[9 + 3 * n];
    if (n != d->ad || m != d->frq) return ERR_DATA_FORMAT_ANSWER;
    s->language = p[0]; s->isds_flag = p[1]; s->isds_unit = p[2]; s->hw_filter_mode = p[3];
    s->rs232_baud = p[4]; s->paper_format = p[5]; s->printer_control = p[6]; s->printer_type = p[7];
    for (i = 0, f = p + 9; i < n; i++, f += 3) {
        s->ad_hw[i] = f[0];
        s->ad_sw[i] = stub_le(f + 1, 2);
    }
    for (i = 0, f++; i < m; i++, f += 2) {
        s->frq_min[i] = f[0];
        s->frq_gate[i] = f[1];
    }
    return 0;
}

/* The PGW payload: the PGR layout from the settings the driver holds */
API int HT_DeviceLib_BuildDeviceStructForInstrument(short DevIdx, uint8_t *rBuf)
{
    devpar_t *s = devpar_state(DevIdx);
    instrument_t *d = stub_dev(DevIdx);
    uint8_t *p = rBuf;
    int i;
    if (!s) return ERR_INVALID_DEVINDEX;
    *p++ = s->language; *p++ = s->isds_flag; *p++ = s->isds_unit; *p++ = s->hw_filter_mode;
    *p++ = s->rs232_baud; *p++ = s->paper_format; *p++ = s->printer_control; *p++ = s->printer_type;
    *p++ = d->ad;
    for (i = 0; i < d->ad; i++) {
        *p++ = s->ad_hw[i];
        *p++ = s->ad_sw[i] & 0xFF;
        *p++ = s->ad_sw[i] >> 8;
    }
    *p++ = d->frq;
    for (i = 0; i < d->frq; i++) {
        *p++ = s->frq_min[i];
        *p++ = s->frq_gate[i];
    }
    return p - rBuf;
}

API int HT_DeviceLib_AnalyzeAnswerOnCommand_PGER(short DevIdx, uint8_t *rBuf)
{
    devpar_t *s = devpar_state(DevIdx);
    const uint8_t *p = rBuf + 1;
    int i;
    if (!s) return ERR_INVALID_DEVINDEX;
    if (p[1] > DEVPAR_BUSES) return ERR_DATA_FORMAT_ANSWER;
    s->can_power = p[0];
    for (i = 0; i < p[1]; i++) {
        s->can_flag[i] = p[2 + 3 * i];
        s->can_term[i] = p[3 + 3 * i];
        s->can_baud[i] = p[4 + 3 * i];
    }
    return 0;
}

API int HT_DeviceLib_AnalyzeAnswerOnCommand_PGXR(short DevIdx, uint8_t *rBuf)
{
    devpar_t *s = devpar_state(DevIdx);
    const uint8_t *p = rBuf + 1;
    if (!s) return ERR_INVALID_DEVINDEX;
    s->tcp_addr = stub_le(p, 4);
    s->gateway = stub_le(p + 4, 4);
    s->subnet = stub_le(p + 8, 4);
    memcpy(s->password, p + 12, 16);
    s->password[15] = 0;
    memcpy(s->station, p + 28, 16);
    s->station[15] = 0;
    return 0;
}

/* ---- projects ---- */

typedef struct {
    int  valid;                         /* read completely (SetProjectState) */
    char name[PRJ_NAME + 1];
    char var[MAX_CHN][5];
} project_t;

typedef struct { project_t prj[PRJ_MAX]; } projects_t;

static projects_t g_prj[MODELS];
static unsigned   g_prj_gen[MODELS];

static void prj_reset(int model, void *s) { (void)model; (void)s; }

/* Project PrjIdx of DevIdx's instrument, or NULL and *err says why */
static project_t *project(short DevIdx, short PrjIdx, int *err)
{
    projects_t *s = stub_state(DevIdx, g_prj, sizeof *g_prj, g_prj_gen, prj_reset);
    *err = !s ? ERR_INVALID_DEVINDEX : PrjIdx < 0 || PrjIdx >= PRJ_MAX ? ERR_PROJECTINDEX : 0;
    return *err ? NULL : &s->prj[PrjIdx];
}

/* A "PPR" answer: the header ('H') starts the project afresh, block Offset ('K') sets its channels */
API int HT_DeviceLib_AnalyzeAnswerOnCommand_PPR(short DevIdx, short PrjIdx, uint8_t *rBuf, uint8_t Type, short Offset)
{
    int err, i;
    project_t *j = project(DevIdx, PrjIdx, &err);
    const uint8_t *p = rBuf + 1;
    if (!j) return err;
    if (p[0]) {
        memset(j, 0, sizeof *j);
        return ERR_PROJECT_NOT_AVAILABLE;
    }
    if (Type == 'H') {
        memset(j, 0, sizeof *j);
        memcpy(j->name, p + 1, PRJ_NAME);
        return 0;
    }
    if (Type != 'K' || Offset < 0 || Offset * PRJ_BLOCK >= MAX_CHN) return ERR_INVALID_PARAMETER;
    for (i = 0; i < PRJ_BLOCK && Offset * PRJ_BLOCK + i < MAX_CHN; i++)
        memcpy(j->var[Offset * PRJ_BLOCK + i], p + 1 + 4 * i, 4);
    return 0;
}

API int HT_DeviceLib_SetProjectState(short DevIdx, short PrjIdx)
{
    int err;
    project_t *j = project(DevIdx, PrjIdx, &err);
    if (!j) return err;
    j->valid = 1;
    return 0;
}

/* The "PPW" payload of the header ('H') or of block Offset ('K'); its length */
API int HT_DeviceLib_BuildProjectStructureForInstrument(short DevIdx, short PrjIdx, uint8_t *rBuf, uint8_t Type, uint16_t Offset)
{
    int err, i;
    project_t *j = project(DevIdx, PrjIdx, &err);
    if (!j) return err;
    if (!j->valid) return ERR_PROJECT_NOT_AVAILABLE;
    if (Type == 'H') {
        memcpy(rBuf, j->name, PRJ_NAME);
        return PRJ_NAME;
    }
    if (Type != 'K' || Offset * PRJ_BLOCK >= MAX_CHN) return ERR_INVALID_PARAMETER;
    memset(rBuf, 0, 4 * PRJ_BLOCK);
    for (i = 0; i < PRJ_BLOCK && Offset * PRJ_BLOCK + i < MAX_CHN; i++)
        memcpy(rBuf + 4 * i, j->var[Offset * PRJ_BLOCK + i], 4);
    return 4 * PRJ_BLOCK;
}

/* The name of a project read from the instrument into Name (21 bytes) */
API int HT_DeviceLib_GetProjectName(short DevIdx, short PrjIdx, uint8_t *Name)
{
    int err;
    project_t *j = project(DevIdx, PrjIdx, &err);
    if (!j) return err;
    if (!j->valid) return ERR_PROJECT_NOT_AVAILABLE;
    stub_copy(Name, PRJ_NAME + 1, j->name);
    return 0;
}

/*
 * Stand-in for the instrument driver (see stub.h): the display settings each simulated instrument
 * holds, and what its display supports. Not the vendor's driver.
 */
#include "stub.h"
#include <stddef.h>

#define ERR_DISPLAYPAR_RATE     ((int32_t)0xE00000B0)
#define ERR_DISPLAYPAR_CHANNEL  ((int32_t)0xE00000B2)

#define DISP_CHN 64             /* channel entries the driver keeps per instrument (MAX_CHN_PER_DEV) */

/* What a display supports. Lists are zero-terminated and read from index 1 on, so the first entry
   may be 0 (TEXT, BLACK, no symbol); each array is as long as the caller's buffer. */
typedef struct {
    int16_t rates[10], presentations[8], contrasts[20], symbols[20], list[20], colors[20], panels[20];
    int32_t if_panels, if_list, if_setpos, if_rotation;
} caps_t;

static const caps_t caps[2] = {
    /* A: colour display with panels, free positions, no rotation */
    { .rates = { 100, 200, 500, 1000, 2000, 5000, 10000 }, .presentations = { 0, 1, 2, 3, 4 },
      .contrasts = { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 }, .symbols = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 },
      .list = { 2, 4, 6, 8, 10 }, .colors = { 0, 1, 2, 3, 4, 5, 6, 7, 8 }, .panels = { 1, 2, 4, 6, 9, 12 },
      .if_panels = 1, .if_list = 1, .if_setpos = 1, .if_rotation = 0 },
    /* B: small monochrome display, one panel, fixed list and positions, rotates its pages */
    { .rates = { 500, 1000, 2000, 5000 }, .presentations = { 0, 1, 4 }, .contrasts = { 25, 50, 75, 100 },
      .symbols = { 0, 1, 2, 3, 4, 5, 6 }, .list = { 4 }, .colors = { 0 }, .panels = { 1 },
      .if_panels = 0, .if_list = 0, .if_setpos = 0, .if_rotation = 1 },
};

/* One instrument's display settings */
typedef struct {
    const caps_t *cap;
    uint64_t mask;
    int32_t  xchn, panels, list, rate, contrast, presentation, use_symbols, use_colors, pos_mode, rotation;
    float    scal[DISP_CHN][2];
    int16_t  symbol[DISP_CHN], color[DISP_CHN], position[DISP_CHN];
} display_t;

static display_t g_disp[MODELS];
static unsigned  g_disp_gen[MODELS];

static int list_len(const int16_t *l)
{
    int n = 1;
    while (l[n]) n++;
    return n;
}

static int in_list(const int16_t *l, int v)
{
    int i, n = list_len(l);
    for (i = 0; i < n; i++)
        if (l[i] == v) return 1;
    return 0;
}

/* Defaults at open; the TCP instrument has A's display */
static void reset(int model, void *state)
{
    display_t *s = state;
    const caps_t *c = &caps[model == MODEL_BUS_B];
    int i, nsym = list_len(c->symbols), ncol = list_len(c->colors);
    s->cap = c;
    s->mask = 3;
    s->panels = c->panels[0];
    s->list = 4;
    s->rate = 1000;
    s->contrast = 50;
    s->presentation = 1;
    s->use_symbols = model == MODEL_BUS_B;
    s->use_colors = model != MODEL_BUS_B;
    for (i = 0; i < DISP_CHN; i++) {
        s->scal[i][1] = 100;
        s->symbol[i] = c->symbols[i % nsym];
        s->color[i] = c->colors[i % ncol];
        s->position[i] = i + 1;
    }
}

static display_t *disp(short DevIdx)
{
    return stub_state(DevIdx, g_disp, sizeof(display_t), g_disp_gen, reset);
}

/* A channel the instrument has (for a Set), or one of the driver's entries (for a Get) */
static int chn_ok(short DevIdx, short ChnIdx, int set)
{
    return ChnIdx >= 0 && ChnIdx < (set ? stub_channels(stub_dev(DevIdx)) : DISP_CHN);
}

static int copy_list(short DevIdx, int16_t *dst, size_t offset)
{
    display_t *s = disp(DevIdx);
    const int16_t *l;
    if (!s) return ERR_INVALID_DEVINDEX;
    l = (const int16_t *)((const char *)s->cap + offset);
    memcpy(dst, l, (list_len(l) + 1) * sizeof *l);
    return 0;
}

#define GET(name, field) \
    API int HT_DeviceLib_##name(short DevIdx) { display_t *s = disp(DevIdx); return s ? s->field : ERR_INVALID_DEVINDEX; }

/* A value from the instrument's list, refused with err otherwise */
#define SET_LISTED(name, field, list, err) \
    API int HT_DeviceLib_##name(short DevIdx, short v) \
    { \
        display_t *s = disp(DevIdx); \
        if (!s) return ERR_INVALID_DEVINDEX; \
        if (!in_list(s->cap->list, v)) return err; \
        s->field = v; \
        return 0; \
    }

/* A flag from 0 up to max */
#define SET_FLAG(name, field, max) \
    API int HT_DeviceLib_##name(short DevIdx, short v) \
    { \
        display_t *s = disp(DevIdx); \
        if (!s) return ERR_INVALID_DEVINDEX; \
        if (v < 0 || v > (max)) return ERR_INVALID_PARAMETER; \
        s->field = v; \
        return 0; \
    }

#define SUPPORTED(name, list) \
    API int HT_DeviceLib_GetDisplaySupported##name(short DevIdx, int16_t *pListe) \
    { return copy_list(DevIdx, pListe, offsetof(caps_t, list)); }

#define IF_SUPPORT(name, field) \
    API int HT_DeviceLib_IfDisplaySupport##name(short DevIdx) { display_t *s = disp(DevIdx); return s ? s->cap->field : ERR_INVALID_DEVINDEX; }

/* ---- what the display supports ---- */

SUPPORTED(Raten, rates)
SUPPORTED(Presentations, presentations)
SUPPORTED(Contrasts, contrasts)
SUPPORTED(Symbols, symbols)
SUPPORTED(MaxListElementsPerPage, list)
SUPPORTED(Colors, colors)
SUPPORTED(Panels, panels)
IF_SUPPORT(Panels, if_panels)
IF_SUPPORT(MaxListElementsPerPage, if_list)
IF_SUPPORT(SetPosition, if_setpos)
IF_SUPPORT(Rotation, if_rotation)

/* ---- settings of the whole display ---- */

GET(GetDisplayXChannel, xchn)
GET(GetDisplayPanelsPerPage, panels)
GET(GetDisplayListElementsPerPage, list)
GET(GetDisplayRate, rate)
GET(GetDisplayContrast, contrast)
GET(GetDisplayPresentation, presentation)
GET(IfDisplayUsesSymbols, use_symbols)
GET(IfDisplayUsesColors, use_colors)
GET(GetDisplayPositionMode, pos_mode)
GET(GetDisplayRotation, rotation)

SET_LISTED(SetDisplayPanelsPerPage, panels, panels, ERR_INVALID_PARAMETER)
SET_LISTED(SetDisplayListElementsPerPage, list, list, ERR_INVALID_PARAMETER)
SET_LISTED(SetDisplayRate, rate, rates, ERR_DISPLAYPAR_RATE)
SET_LISTED(SetDisplayContrast, contrast, contrasts, ERR_INVALID_PARAMETER)
SET_LISTED(SetDisplayPresentation, presentation, presentations, ERR_INVALID_PARAMETER)
SET_FLAG(SetDisplayUseSymbols, use_symbols, 1)
SET_FLAG(SetDisplayUseColors, use_colors, 1)
SET_FLAG(SetDisplayPositionMode, pos_mode, s->cap->if_setpos)   /* MANUAL only with free positions */
SET_FLAG(SetDisplayRotation, rotation, s->cap->if_rotation)

API int HT_DeviceLib_GetDisplayChannels(short DevIdx, uint64_t *Maske)
{
    display_t *s = disp(DevIdx);
    if (!s) return ERR_INVALID_DEVINDEX;
    *Maske = s->mask;
    return 0;
}

/* At least one channel, and only channels the instrument has */
API int HT_DeviceLib_SetDisplayChannels(short DevIdx, uint64_t Maske)
{
    display_t *s = disp(DevIdx);
    int n;
    if (!s) return ERR_INVALID_DEVINDEX;
    n = stub_channels(stub_dev(DevIdx));
    if (!Maske) return ERR_DISPLAYPAR_CHANNEL;
    if (n < 64 && Maske >> n) return ERR_INVALID_PARAMETER;
    s->mask = Maske;
    return 0;
}

API int HT_DeviceLib_SetDisplayXChannel(short DevIdx, short ChnIdx)
{
    display_t *s = disp(DevIdx);
    if (!s) return ERR_INVALID_DEVINDEX;
    if (!chn_ok(DevIdx, ChnIdx, 1)) return ERR_INVALID_CHANNEL_INDEX;
    s->xchn = ChnIdx;
    return 0;
}

API int HT_DeviceLib_RefreshDisplay(short DevIdx)
{
    return disp(DevIdx) ? 0 : ERR_INVALID_DEVINDEX;
}

/* ---- settings per channel ---- */

API int HT_DeviceLib_GetDisplayScaling(short DevIdx, short ChnIdx, float *pScal)
{
    display_t *s = disp(DevIdx);
    if (!s) return ERR_INVALID_DEVINDEX;
    if (!chn_ok(DevIdx, ChnIdx, 0)) return ERR_INVALID_CHANNEL_INDEX;
    memcpy(pScal, s->scal[ChnIdx], sizeof s->scal[0]);
    return 0;
}

API int HT_DeviceLib_SetDisplayScaling(short DevIdx, short ChnIdx, float *pScal)
{
    display_t *s = disp(DevIdx);
    if (!s) return ERR_INVALID_DEVINDEX;
    if (!chn_ok(DevIdx, ChnIdx, 1)) return ERR_INVALID_CHANNEL_INDEX;
    memcpy(s->scal[ChnIdx], pScal, sizeof s->scal[0]);
    return 0;
}

#define GET_CHN(name, field) \
    API int HT_DeviceLib_##name(short DevIdx, short ChnIdx) \
    { \
        display_t *s = disp(DevIdx); \
        if (!s) return ERR_INVALID_DEVINDEX; \
        if (!chn_ok(DevIdx, ChnIdx, 0)) return ERR_INVALID_CHANNEL_INDEX; \
        return s->field[ChnIdx]; \
    }

/* The value must be in the instrument's list (ok is the test on v) */
#define SET_CHN(name, field, ok) \
    API int HT_DeviceLib_##name(short DevIdx, short ChnIdx, short v) \
    { \
        display_t *s = disp(DevIdx); \
        if (!s) return ERR_INVALID_DEVINDEX; \
        if (!chn_ok(DevIdx, ChnIdx, 1)) return ERR_INVALID_CHANNEL_INDEX; \
        if (!(ok)) return ERR_INVALID_PARAMETER; \
        s->field[ChnIdx] = v; \
        return 0; \
    }

GET_CHN(GetDisplayChannelSymbol, symbol)
GET_CHN(GetDisplayChannelColor, color)
GET_CHN(GetDisplayChannelPosition, position)
SET_CHN(SetDisplayChannelSymbol, symbol, in_list(s->cap->symbols, v))
SET_CHN(SetDisplayChannelColor, color, in_list(s->cap->colors, v))

/* A position byte, only where the instrument lets positions be set */
API int HT_DeviceLib_SetDisplayChannelPosition(short DevIdx, short ChnIdx, short Position)
{
    display_t *s = disp(DevIdx);
    if (!s) return ERR_INVALID_DEVINDEX;
    if (!s->cap->if_setpos) return ERR_FUNCTION_INVALID;
    if (!chn_ok(DevIdx, ChnIdx, 1)) return ERR_INVALID_CHANNEL_INDEX;
    if (Position < 0 || Position > 0xFF) return ERR_INVALID_PARAMETER;
    s->position[ChnIdx] = Position;
    return 0;
}

/*
 * Stand-in for the instrument driver (see stub.h): the recording memory (logger) settings of each
 * simulated instrument and what its memory supports. Not the vendor's driver.
 */
#include "memory.h"
#include <stdio.h>
#include <stddef.h>

/* ERR_MEMPAR_* as the project's tables name them */
#define ERR_MEMPAR_CHNMASK    ((int32_t)0xE0000071)
#define ERR_MEMPAR_SCANRATE   ((int32_t)0xE0000072)
#define ERR_MEMPAR_TIME       ((int32_t)0xE0000073)
#define ERR_MEMPAR_PRETRIGGER ((int32_t)0xE0000075)
#define ERR_MEMPAR_TRIGLINK   ((int32_t)0xE0000076)
#define ERR_MEMPAR_TRIGCHN    ((int32_t)0xE0000077)
#define ERR_MEMPAR_TRIGCOND   ((int32_t)0xE0000078)
#define ERR_MEMPAR_TRIGTIME   ((int32_t)0xE000007B)

#define MAX_LIST 12     /* shorter than the callers' buffers (20 shorts, 30 uints) */

/* The supported lists. A list's first entry counts even when it is 0 (the caller scans from index 1),
   then up to a 0. Where an instrument has a range (range[..][1] != 0) it has no such list. */
enum { L_PRETRIGGER, L_TRIG_MODE, L_TRIG_COND, L_TRIG_LINK, L_MODE, L_SCANRATE, L_TIME, L_FACTOR, LISTS };

/* What an instrument's memory supports */
typedef struct {
    int      ind_raten, n_ind_raten, n_trigger, scanrate_min_us, cycle_delay;
    int32_t  list[LISTS][MAX_LIST];     /* scan rates in 100 us units, times in s */
    int32_t  range[LISTS][2];
    int32_t  time, scanrate;            /* defaults */
    const char *note, *filename;
} mem_props_t;

/* Trigger modes 0 off, 1 channel, 2 time, 3 key; conditions 0 above, 1 below, 2 inside, 3 outside;
   links 0 OR, 1 AND; memory modes 0 stop when full, 1 ring, 2 cyclic with delay */
static const mem_props_t props[2] = {
    { .ind_raten = 1, .n_ind_raten = 3, .n_trigger = 6, .scanrate_min_us = 1000,
      .list = { [L_PRETRIGGER] = { 0, 10, 25, 50, 75 }, [L_TRIG_MODE] = { 0, 1, 2, 3 },
                [L_TRIG_COND] = { 0, 1, 2, 3 }, [L_TRIG_LINK] = { 0, 1 }, [L_MODE] = { 0, 1 },
                [L_SCANRATE] = { 10, 20, 50, 100, 200, 500, 1000, 10000, 36000 },
                [L_TIME] = { 10, 60, 600, 3600, 86400 }, [L_FACTOR] = { 1, 2, 5, 10, 20, 50, 100 } },
      .time = 600, .scanrate = 100, .note = "Test bench run, logger A", .filename = "LOGGER_A.MWF" },
    { .cycle_delay = 1, .n_trigger = 4, .scanrate_min_us = 5000,
      .list = { [L_PRETRIGGER] = { 0, 25, 50 }, [L_TRIG_MODE] = { 0, 1, 2 },
                [L_TRIG_COND] = { 0, 1 }, [L_TRIG_LINK] = { 0 }, [L_MODE] = { 0, 1, 2 } },
      .range = { [L_SCANRATE] = { 50, INT32_MAX }, [L_TIME] = { 1, 604800 }, [L_FACTOR] = { 1, 100 } },
      .time = 3600, .scanrate = 10000, .note = "Field check, handheld B", .filename = "HANDHELD.MWF" },
};

static mem_state_t g_mem[MODELS];
static unsigned    g_mem_gen[MODELS];

/* The TCP instrument's memory is like the first bus instrument's */
static const mem_props_t *mem_props(int model) { return &props[model == MODEL_BUS_B]; }

static void reset(int model, void *state)
{
    const mem_props_t *p = mem_props(model);
    mem_state_t *s = state;
    int i;
    s->channels = 3;
    for (i = 0; i < MAX_CHN; i++) s->factor[i] = 1;
    s->time = p->time;
    s->scanrate = p->scanrate;
    s->rate2_factor = 10;
    for (i = 0; i < MEM_TRIGGERS; i++) {
        s->trigger[i].channel = i;
        s->trigger[i].value = 100.0f * (i + 1);
        s->trigger[i].day = s->trigger[i].month = 1;
        s->trigger[i].year = 2024;
    }
    strcpy(s->note, p->note);
    strcpy(s->filename, p->filename);
}

mem_state_t *stub_memory(short DevIdx)
{
    return stub_state(DevIdx, g_mem, sizeof(mem_state_t), g_mem_gen, reset);
}

/* The slot's settings and its memory's properties */
static int look(short DevIdx, mem_state_t **s, const mem_props_t **p)
{
    *s = stub_memory(DevIdx);
    if (!*s) return ERR_INVALID_DEVINDEX;
    *p = mem_props(stub_model(DevIdx));
    return 0;
}

/* The slot's settings, or its trigger TrigIdx (within the instrument's number of triggers) */
static int where(short DevIdx, int trigger, short TrigIdx, char **base, const mem_props_t **p)
{
    mem_state_t *s;
    int err = look(DevIdx, &s, p);
    if (err) return err;
    if (trigger && (TrigIdx < 0 || TrigIdx >= (*p)->n_trigger)) return ERR_INVALID_PARAMETER;
    *base = trigger ? (char *)&s->trigger[TrigIdx] : (char *)s;
    return 0;
}

static int trig(short DevIdx, short TrigIdx, mem_trigger_t **t)
{
    char *base = NULL;
    const mem_props_t *p;
    int err = where(DevIdx, 1, TrigIdx, &base, &p);
    *t = (mem_trigger_t *)base;
    return err;
}

static int list_len(const int32_t *l)
{
    int n = 1;
    while (n < MAX_LIST && l[n]) n++;
    return n;
}

/* v is one the instrument takes for list `which` */
static int fits(const mem_props_t *p, int which, int64_t v)
{
    int i;
    if (p->range[which][1]) return v >= p->range[which][0] && v <= p->range[which][1];
    for (i = 0; i < list_len(p->list[which]); i++)
        if (p->list[which][i] == v) return 1;
    return 0;
}

/* No bit past the instrument's channels */
static int mask_fits(short DevIdx, uint64_t mask)
{
    int n = stub_channels(stub_dev(DevIdx));
    return n >= 64 || (mask >> n) == 0;
}

/* ---- what the memory supports ---- */

enum { P_IND_RATEN, P_N_IND_RATEN, P_N_TRIGGER, P_SCANRATE_MIN, P_CYCLE_DELAY, P_HAS_LIST };

/* A property; P_HAS_LIST + L_*: whether the instrument has that list */
static int prop(short DevIdx, int what)
{
    mem_state_t *s;
    const mem_props_t *p;
    int err = look(DevIdx, &s, &p);
    if (err) return err;
    switch (what) {
    case P_IND_RATEN:    return p->ind_raten;
    case P_N_IND_RATEN:  return p->n_ind_raten;
    case P_N_TRIGGER:    return p->n_trigger;
    case P_SCANRATE_MIN: return p->scanrate_min_us;
    case P_CYCLE_DELAY:  return p->cycle_delay;
    default:             return !p->range[what - P_HAS_LIST][1];
    }
}

API int HT_DeviceLib_IfMemorySupportIndRaten(short DevIdx) { return prop(DevIdx, P_IND_RATEN); }
API int HT_DeviceLib_GetMemorySupportedNumberIndRaten(short DevIdx) { return prop(DevIdx, P_N_IND_RATEN); }
API int HT_DeviceLib_GetMemorySupportedNumberTrigger(short DevIdx) { return prop(DevIdx, P_N_TRIGGER); }
API int HT_DeviceLib_GetMemoryScanrateMinimum(short DevIdx) { return prop(DevIdx, P_SCANRATE_MIN); }   /* in us */
API int HT_DeviceLib_IfMemorySupportCycleDelay(short DevIdx) { return prop(DevIdx, P_CYCLE_DELAY); }
API int HT_DeviceLib_IfMemorySupportScanRateList(short DevIdx) { return prop(DevIdx, P_HAS_LIST + L_SCANRATE); }
API int HT_DeviceLib_IfMemorySupportTimeList(short DevIdx) { return prop(DevIdx, P_HAS_LIST + L_TIME); }
API int HT_DeviceLib_IfMemorySupportIndRateFactorList(short DevIdx) { return prop(DevIdx, P_HAS_LIST + L_FACTOR); }

/* A list into the caller's buffer (20 shorts or 30 uints), 0-terminated; returns its length */
static int copy_list(short DevIdx, int which, int16_t *s16, uint32_t *u32)
{
    mem_state_t *s;
    const mem_props_t *p;
    int i, n, err = look(DevIdx, &s, &p);
    if (err) return err;
    if (p->range[which][1]) return ERR_FUNCTION_INVALID;
    n = list_len(p->list[which]);
    for (i = 0; i <= n; i++) {
        int32_t v = i < n ? p->list[which][i] : 0;
        if (s16) s16[i] = (int16_t)v;
        else u32[i] = (uint32_t)v;
    }
    return n;
}

API int HT_DeviceLib_GetMemorySupportedPretrigger(short DevIdx, int16_t *pListe) { return copy_list(DevIdx, L_PRETRIGGER, pListe, NULL); }
API int HT_DeviceLib_GetMemorySupportedTriggerMode(short DevIdx, int16_t *pListe) { return copy_list(DevIdx, L_TRIG_MODE, pListe, NULL); }
API int HT_DeviceLib_GetMemorySupportedTriggerCondition(short DevIdx, int16_t *pListe) { return copy_list(DevIdx, L_TRIG_COND, pListe, NULL); }
API int HT_DeviceLib_GetMemorySupportedTriggerLink(short DevIdx, int16_t *pListe) { return copy_list(DevIdx, L_TRIG_LINK, pListe, NULL); }
API int HT_DeviceLib_GetMemorySupportedMode(short DevIdx, int16_t *pListe) { return copy_list(DevIdx, L_MODE, pListe, NULL); }
API int HT_DeviceLib_GetMemorySupportedScanRates(short DevIdx, uint32_t *pListe) { return copy_list(DevIdx, L_SCANRATE, NULL, pListe); }
API int HT_DeviceLib_GetMemorySupportedTimes(short DevIdx, uint32_t *pListe) { return copy_list(DevIdx, L_TIME, NULL, pListe); }
API int HT_DeviceLib_GetMemorySupportedIndRateFactors(short DevIdx, uint32_t *pListe) { return copy_list(DevIdx, L_FACTOR, NULL, pListe); }

/* ---- the settings kept as one number, each checked against its list ---- */

enum { N_TIME, N_SCANRATE, N_RATE2_FACTOR, N_PRETRIGGER, N_LINK, N_MODE, N_TRIG_MODE, N_TRIG_COND };

/* Where a number lives (in the settings or in a trigger), its list and the code that refuses it */
static const struct { size_t off; int trigger, list; int32_t refusal; } number[] = {
    [N_TIME]         = { offsetof(mem_state_t, time), 0, L_TIME, ERR_MEMPAR_TIME },
    [N_SCANRATE]     = { offsetof(mem_state_t, scanrate), 0, L_SCANRATE, ERR_MEMPAR_SCANRATE },
    [N_RATE2_FACTOR] = { offsetof(mem_state_t, rate2_factor), 0, L_FACTOR, ERR_MEMPAR_SCANRATE },
    [N_PRETRIGGER]   = { offsetof(mem_state_t, pretrigger), 0, L_PRETRIGGER, ERR_MEMPAR_PRETRIGGER },
    [N_LINK]         = { offsetof(mem_state_t, link), 0, L_TRIG_LINK, ERR_MEMPAR_TRIGLINK },
    [N_MODE]         = { offsetof(mem_state_t, mode), 0, L_MODE, ERR_INVALID_PARAMETER },
    [N_TRIG_MODE]    = { offsetof(mem_trigger_t, mode), 1, L_TRIG_MODE, ERR_INVALID_PARAMETER },
    [N_TRIG_COND]    = { offsetof(mem_trigger_t, condition), 1, L_TRIG_COND, ERR_MEMPAR_TRIGCOND },
};

static int get_number(short DevIdx, short TrigIdx, int what)
{
    char *base;
    const mem_props_t *p;
    int err = where(DevIdx, number[what].trigger, TrigIdx, &base, &p);
    return err ? err : *(int32_t *)(base + number[what].off);
}

static int set_number(short DevIdx, short TrigIdx, int what, int64_t v)
{
    char *base;
    const mem_props_t *p;
    int err = where(DevIdx, number[what].trigger, TrigIdx, &base, &p);
    if (!err && !fits(p, number[what].list, v)) err = number[what].refusal;
    if (!err) *(int32_t *)(base + number[what].off) = (int32_t)v;
    return err;
}

API int HT_DeviceLib_GetMemoryTime(short DevIdx) { return get_number(DevIdx, 0, N_TIME); }
API int HT_DeviceLib_SetMemoryTime(short DevIdx, int32_t Time) { return set_number(DevIdx, 0, N_TIME, Time); }
API int HT_DeviceLib_GetMemoryScanRate(short DevIdx) { return get_number(DevIdx, 0, N_SCANRATE); }
API int HT_DeviceLib_SetMemoryScanRate(short DevIdx, int32_t Rate) { return set_number(DevIdx, 0, N_SCANRATE, Rate); }
API int HT_DeviceLib_GetMemoryScanRate2Factor(short DevIdx) { return get_number(DevIdx, 0, N_RATE2_FACTOR); }
API int HT_DeviceLib_SetMemoryScanRate2Factor(short DevIdx, uint16_t Factor) { return set_number(DevIdx, 0, N_RATE2_FACTOR, Factor); }
API int HT_DeviceLib_GetMemoryPretrigger(short DevIdx) { return get_number(DevIdx, 0, N_PRETRIGGER); }
API int HT_DeviceLib_SetMemoryPretrigger(short DevIdx, int16_t Pretrigger) { return set_number(DevIdx, 0, N_PRETRIGGER, Pretrigger); }
API int HT_DeviceLib_GetMemoryTriggerLink(short DevIdx) { return get_number(DevIdx, 0, N_LINK); }
API int HT_DeviceLib_SetMemoryTriggerLink(short DevIdx, int16_t Link) { return set_number(DevIdx, 0, N_LINK, Link); }
API int HT_DeviceLib_GetMemoryMode(short DevIdx) { return get_number(DevIdx, 0, N_MODE); }
API int HT_DeviceLib_SetMemoryMode(short DevIdx, uint16_t Mode) { return set_number(DevIdx, 0, N_MODE, Mode); }
API int HT_DeviceLib_GetMemoryTriggerMode(short DevIdx, short TrigIdx) { return get_number(DevIdx, TrigIdx, N_TRIG_MODE); }
API int HT_DeviceLib_SetMemoryTriggerMode(short DevIdx, short TrigIdx, int16_t Mode) { return set_number(DevIdx, TrigIdx, N_TRIG_MODE, Mode); }
API int HT_DeviceLib_GetMemoryTriggerCondition(short DevIdx, short TrigIdx) { return get_number(DevIdx, TrigIdx, N_TRIG_COND); }
API int HT_DeviceLib_SetMemoryTriggerCondition(short DevIdx, short TrigIdx, int16_t Condition) { return set_number(DevIdx, TrigIdx, N_TRIG_COND, Condition); }

/* ---- channels, their rates, the cycle delay ---- */

/* The recorded channels, or (rate2) those recorded at the second rate */
static int get_mask(short DevIdx, int rate2, uint64_t *Maske)
{
    mem_state_t *s = stub_memory(DevIdx);
    if (!s) return ERR_INVALID_DEVINDEX;
    *Maske = rate2 ? s->channels_rate2 : s->channels;
    return 0;
}

static int set_mask(short DevIdx, int rate2, uint64_t Maske)
{
    mem_state_t *s = stub_memory(DevIdx);
    if (!s) return ERR_INVALID_DEVINDEX;
    if (!mask_fits(DevIdx, Maske)) return ERR_MEMPAR_CHNMASK;
    *(rate2 ? &s->channels_rate2 : &s->channels) = Maske;
    return 0;
}

API int HT_DeviceLib_GetMemoryChannels(short DevIdx, uint64_t *Maske) { return get_mask(DevIdx, 0, Maske); }
API int HT_DeviceLib_SetMemoryChannels(short DevIdx, uint64_t Maske) { return set_mask(DevIdx, 0, Maske); }
API int HT_DeviceLib_GetMemoryChannelsRate2(short DevIdx, uint64_t *Maske) { return get_mask(DevIdx, 1, Maske); }
API int HT_DeviceLib_SetMemoryChannelsRate2(short DevIdx, uint64_t Maske) { return set_mask(DevIdx, 1, Maske); }

/* The memory block holds a factor for each of the 64 channel bits; an instrument without
   individual rates records every channel at factor 1 */
API int HT_DeviceLib_GetMemoryChannelIndRateFactor(short DevIdx, short ChnIdx)
{
    mem_state_t *s = stub_memory(DevIdx);
    if (!s) return ERR_INVALID_DEVINDEX;
    if (ChnIdx < 0 || ChnIdx >= MAX_CHN) return ERR_INVALID_CHANNEL_INDEX;
    return s->factor[ChnIdx];
}

API int HT_DeviceLib_SetMemoryChannelIndRateFactor(short DevIdx, short ChnIdx, int32_t Factor)
{
    mem_state_t *s;
    const mem_props_t *p;
    int err = look(DevIdx, &s, &p);
    if (err) return err;
    if (!p->ind_raten) return ERR_FUNCTION_INVALID;
    if (ChnIdx < 0 || ChnIdx >= MAX_CHN) return ERR_INVALID_CHANNEL_INDEX;
    if (stub_chn_kind(stub_dev(DevIdx), ChnIdx) < 0) return ERR_MEMPAR_CHNMASK;
    if (!fits(p, L_FACTOR, Factor)) return ERR_MEMPAR_SCANRATE;
    s->factor[ChnIdx] = Factor;
    return 0;
}

API int HT_DeviceLib_GetMemoryCycleDelay(short DevIdx)
{
    mem_state_t *s;
    const mem_props_t *p;
    int err = look(DevIdx, &s, &p);
    if (err) return err;
    return p->cycle_delay ? s->cycle_delay : ERR_FUNCTION_INVALID;
}

API int HT_DeviceLib_SetMemoryCycleDelay(short DevIdx, uint16_t Delay)
{
    mem_state_t *s;
    const mem_props_t *p;
    int err = look(DevIdx, &s, &p);
    if (err) return err;
    if (!p->cycle_delay) return ERR_FUNCTION_INVALID;
    s->cycle_delay = Delay;
    return 0;
}

/* ---- trigger channel and value ---- */

API int HT_DeviceLib_GetMemoryTriggerChannel(short DevIdx, short TrigIdx)
{
    mem_trigger_t *t;
    int err = trig(DevIdx, TrigIdx, &t);
    return err ? err : t->channel;
}

API int HT_DeviceLib_SetMemoryTriggerChannel(short DevIdx, short TrigIdx, int16_t ChannelIndex)
{
    mem_trigger_t *t;
    int err = trig(DevIdx, TrigIdx, &t);
    if (err) return err;
    if (stub_chn_kind(stub_dev(DevIdx), ChannelIndex) < 0) return ERR_MEMPAR_TRIGCHN;
    t->channel = ChannelIndex;
    return 0;
}

API int HT_DeviceLib_GetMemoryTriggerValue(short DevIdx, short TrigIdx, float *pVal)
{
    mem_trigger_t *t;
    int err = trig(DevIdx, TrigIdx, &t);
    if (err) return err;
    *pVal = t->value;
    return 0;
}

API int HT_DeviceLib_SetMemoryTriggerValue(short DevIdx, short TrigIdx, float Value)
{
    mem_trigger_t *t;
    int err = trig(DevIdx, TrigIdx, &t);
    if (err) return err;
    t->value = Value;
    return 0;
}

/* ---- trigger times and the instrument's seconds counter ---- */

static int leap(int y) { return (y % 4 == 0 && y % 100 != 0) || y % 400 == 0; }

static int month_days(int m, int y)
{
    static const int d[12] = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
    return d[m - 1] + (m == 2 && leap(y));
}

/* A time the seconds counter can hold: 01.01.2000 00:00 up to the end of 2135 */
static int valid_time(int d, int m, int y, int h, int mi)
{
    return y >= 2000 && y <= 2135 && m >= 1 && m <= 12 && d >= 1 && d <= month_days(m, y)
        && h >= 0 && h < 24 && mi >= 0 && mi < 60;
}

/* The instrument's seconds counter: seconds since 01.01.2000 00:00 (the instrument's local time) */
static uint32_t sec_counter(int d, int m, int y, int h, int mi)
{
    uint32_t days = d - 1;
    int i;
    for (i = 2000; i < y; i++) days += leap(i) ? 366 : 365;
    for (i = 1; i < m; i++) days += month_days(i, y);
    return days * 86400u + h * 3600u + mi * 60u;
}

API int HT_DeviceLib_GetMemoryTriggerTime(short DevIdx, short TrigIdx, uint16_t *Day, uint16_t *Month,
                                          uint16_t *Year, uint16_t *Hour, uint16_t *Minute)
{
    mem_trigger_t *t;
    int err = trig(DevIdx, TrigIdx, &t);
    if (err) return err;
    *Day = t->day;
    *Month = t->month;
    *Year = t->year;
    *Hour = t->hour;
    *Minute = t->minute;
    return 0;
}

API int HT_DeviceLib_SetMemoryTriggerTime(short DevIdx, short TrigIdx, uint16_t Day, uint16_t Month,
                                          uint16_t Year, uint16_t Hour, uint16_t Minute)
{
    mem_trigger_t *t;
    int err = trig(DevIdx, TrigIdx, &t);
    if (err) return err;
    if (!valid_time(Day, Month, Year, Hour, Minute)) return ERR_MEMPAR_TRIGTIME;
    t->day = Day;
    t->month = Month;
    t->year = Year;
    t->hour = Hour;
    t->minute = Minute;
    return 0;
}

/* "dd.MM.yyyy HH:mm" (UTF-16) into the seconds counter; 0 for a text that is no such time */
API uint32_t HT_DeviceLib_TimeToSecCounter(uint16_t *Time)
{
    char text[40];
    int d, m, y, h, mi;
    stub_from_utf16(text, sizeof text, Time);
    if (sscanf(text, "%d.%d.%d %d:%d", &d, &m, &y, &h, &mi) != 5 || !valid_time(d, m, y, h, mi)) return 0;
    return sec_counter(d, m, y, h, mi);
}

/* ---- note and file name of the recording ---- */

API int HT_DeviceLib_GetMemoryNote(short DevIdx, uint8_t *pNote)
{
    mem_state_t *s = stub_memory(DevIdx);
    if (!s) return ERR_INVALID_DEVINDEX;
    stub_copy(pNote, sizeof s->note, s->note);     /* the caller's buffer: 288 bytes */
    return 0;
}

API int HT_DeviceLib_GetMemoryFilename(short DevIdx, uint8_t *Filename)
{
    mem_state_t *s = stub_memory(DevIdx);
    if (!s) return ERR_INVALID_DEVINDEX;
    stub_copy(Filename, sizeof s->filename, s->filename);   /* the caller's buffer: 52 bytes */
    return 0;
}

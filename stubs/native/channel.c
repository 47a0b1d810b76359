/*
 * Stand-in for the instrument driver (see stub.h): the channel settings of the simulated
 * instruments (naming, calibration, linearisation, calculation, CAN, digital and analog outputs).
 * Not the vendor's driver.
 */
#include "stub.h"
#include <stdio.h>

/* Error codes of the project's tables used here besides those in stub.h */
#define ERR_CHNPAR_VARIABLE         ((int32_t)0xE0000051)
#define ERR_CHNPAR_UNIT             ((int32_t)0xE0000052)
#define ERR_CHNPAR_SIGNALTYPE       ((int32_t)0xE0000054)
#define ERR_CHNPAR_MEASMETHOD       ((int32_t)0xE0000055)
#define ERR_CHN_CANPAR_INVALID      ((int32_t)0xE000005A)
#define ERR_CHN_LINTAB              ((int32_t)0xE000005B)
#define ERR_CHNPAR_CALC_TIMEOUT     ((int32_t)0xE000005D)
#define ERR_CHNPAR_CALC_FORMULA     ((int32_t)0xE000005E)
#define ERR_CANPAR_ID               ((int32_t)0xE0000060)
#define ERR_CANPAR_CALC             ((int32_t)0xE0000061)
#define ERR_CANPAR_SPEC             ((int32_t)0xE0000062)
#define ERR_CANPAR_DATATYPE         ((int32_t)0xE0000063)
#define ERR_CANPAR_DATASIZE         ((int32_t)0xE0000064)
#define ERR_CANPAR_DATAOFS          ((int32_t)0xE0000065)
#define ERR_CANPAR_DATAORDER        ((int32_t)0xE0000066)
#define ERR_DIOPAR_MODE             ((int32_t)0xE00000A0)
#define ERR_DIOPAR_CHANNEL          ((int32_t)0xE00000A1)
#define ERR_DIOPAR_CONDITION        ((int32_t)0xE00000A2)
#define ERR_CHNPAR_NAME             ((int32_t)0xE0000101)
#define ERR_CHNPAR_FILTER           ((int32_t)0xE0000102)
#define ERR_CHNPAR_CALC_REFCHANNEL  ((int32_t)0xE0000103)

/* Channel kinds as masks; measuring inputs are the AD and FRQ channels */
#define K(kind)  (1 << (kind))
#define K_IN     (K(CHN_AD) | K(CHN_FRQ))
#define K_ANY    0x3F

#define LINTABS   5     /* most linearisation tables a channel holds */
#define LINPTS    8     /* points of a table */
#define CALC_REFS 4     /* reference channels of a calculation */

typedef struct {
    char     var[5], unit[11], name[24], formula[50];  /* sizes of the C# callers' buffers */
    char     lintab_name[LINTABS][16];
    float    lin_ref[LINTABS][LINPTS], lin_act[LINTABS][LINPTS];
    int16_t  signal, lintab, calc, calc_timeout, calc_ref[CALC_REFS], pwm;
    float    cal[2], zero, calc_level;
    /* CAN */
    int16_t  can_bus, can_spec, can_timeout, can_format, can_ofs, can_size, can_order, can_filter;
    int16_t  can_calc, can_type, can_decimal, can_dontcare, can_open;
    uint8_t  can_cmd;
    uint16_t can_index;
    uint32_t can_id;
    int32_t  can_val[2], can_calc_ofs;
    float    can_meas[2], can_factor;
    /* digital and analog outputs */
    int16_t  dio_mode, dio_chn, dio_cond, aa_state, aa_source, aa_cycles, aa_flags;
    uint16_t aa_ref;
    float    dio_value, aa_refval[2], aa_startstop[2];
    int32_t  aa_time[4];
} chn_t;

typedef struct {
    chn_t chn[MAX_CHN];
    int   untested;     /* TestParameterAfterEverySetParameter(TRUE): values are written untested */
} chn_state_t;

/* What each simulated instrument offers; lists are zero-terminated and scanned from entry 1 */
typedef struct {
    int16_t  types[6];                  /* GetChannelType per kind AD, FRQ, DIO, AA, CAN, SPEC */
    int16_t  lintabs;
    int16_t  dio_modes[8], ana_modes[8], can_formats[8], can_calcs[8];
    int      can_buses, id_dontcare, can_open, filter_via_chn;
    uint64_t isds, isds_online, switchable, pwm;   /* channel masks */
} props_t;

static const props_t props[2] = {
    { .types = { 2, 5, 22, 21, 9, 20 }, .lintabs = 5,
      .dio_modes = { 0, 1, 2, 3, 4 }, .ana_modes = { 0, 1 }, .can_formats = { 1, 2, 3, 4, 5, 7 },
      .can_calcs = { 0, 1 }, .can_buses = 2, .id_dontcare = 2, .can_open = 1, .filter_via_chn = 1,
      .isds = 0x0F, .isds_online = 0x05, .switchable = 0, .pwm = 0x300 },
    { .types = { 11, 23, 22, 21, 9, 20 }, .lintabs = 2,
      .dio_modes = { 0, 1, 4 }, .id_dontcare = -1, .can_open = -1,
      .switchable = 0x0F },
};

static chn_state_t g_chn[MODELS];
static unsigned    g_chn_gen[MODELS];

/* The TCP instrument offers what instrument A does */
static const props_t *P(short DevIdx)
{
    return &props[stub_model(DevIdx) == MODEL_BUS_B];
}

/* Defaults at open: variable, unit and name after the channel's kind */
static void reset(int model, void *state)
{
    static const char *var[] = { "U", "f", "D", "U", "C", "S" }, *unit[] = { "V", "Hz", "", "V", "", "" };
    static const char *kind[] = { "AD", "FRQ", "DIO", "AA", "CAN", "SPEC" };
    chn_state_t *s = state;
    const instrument_t *d = &g_inst[model];
    int i, k;
    for (i = 0; i < stub_channels(d) && i < MAX_CHN; i++) {
        chn_t *c = &s->chn[i];
        k = stub_chn_kind(d, i);
        strcpy(c->var, var[k]);
        strcpy(c->unit, unit[k]);
        snprintf(c->name, sizeof c->name, "%s%d", kind[k], stub_kind_index(d, i) + 1);
        c->can_format = props[model == MODEL_BUS_B].can_formats[0];
        c->can_size = 8;
        c->can_factor = 1;
    }
}

static chn_state_t *state(short DevIdx)
{
    return stub_state(DevIdx, g_chn, sizeof *g_chn, g_chn_gen, reset);
}

/* Values are tested unless TestParameterAfterEverySetParameter switched it off */
static int tested(short DevIdx)
{
    chn_state_t *s = state(DevIdx);
    return s && !s->untested;
}

static int is_kind(short DevIdx, int ChnIdx, int kinds)
{
    int k = stub_chn_kind(stub_dev(DevIdx), (short)ChnIdx);
    return k >= 0 && (kinds >> k & 1);
}

/* Channel ChnIdx of the instrument in slot DevIdx if it is of one of the kinds, else NULL with the
   driver's error in *err */
static chn_t *chn(short DevIdx, short ChnIdx, int kinds, int *err)
{
    chn_state_t *s = state(DevIdx);
    *err = 0;
    if (!s) *err = ERR_INVALID_DEVINDEX;
    else if (stub_chn_kind(stub_dev(DevIdx), ChnIdx) < 0) *err = ERR_INVALID_CHANNEL_INDEX;
    else if (!is_kind(DevIdx, ChnIdx, kinds))
        *err = kinds == K(CHN_CAN) ? ERR_CHN_CANPAR_INVALID : ERR_INVALID_FOR_CHANNELTYPE;
    return *err ? NULL : &s->chn[ChnIdx];
}

static int in_list(const int16_t *list, int v)
{
    int i;
    if (v == list[0]) return 1;
    for (i = 1; i < 8 && list[i]; i++)
        if (v == list[i]) return 1;
    return 0;
}

/* UTF-16 text from C# into dst of size bytes; refused with err when it does not fit */
static int set_text(char *dst, int size, const uint16_t *src, int err)
{
    int n = 0;
    while (src && src[n]) n++;
    if (n >= size) return err;
    stub_from_utf16(dst, size, src);
    return 0;
}

/* ---- the generic settings: a getter and a setter per field ---- */

/* Setter by value, refusing with code what the test bad finds (it sees v and c) */
#define SETTER(set, kinds, type, field, bad, code) \
    API int set(short DevIdx, short ChnIdx, type v) \
    { \
        int err; \
        chn_t *c = chn(DevIdx, ChnIdx, kinds, &err); \
        if (c && tested(DevIdx) && (bad)) return code; \
        if (c) c->field = v; \
        return err; \
    }
/* Getter returning the value */
#define GETTER(get, kinds, field) \
    API int get(short DevIdx, short ChnIdx) \
    { \
        int err; \
        chn_t *c = chn(DevIdx, ChnIdx, kinds, &err); \
        return c ? (int)c->field : err; \
    }
/* Getter handing the channel's setting to the caller's p with action */
#define GETTER_TO(get, kinds, type, action) \
    API int get(short DevIdx, short ChnIdx, type *p) \
    { \
        int err; \
        chn_t *c = chn(DevIdx, ChnIdx, kinds, &err); \
        if (c) action; \
        return err; \
    }
#define GETTER_PTR(get, kinds, type, field) GETTER_TO(get, kinds, type, *p = c->field)
/* Getter and setter of a fixed-size array */
#define ARRAY(get, set, kinds, type, field) \
    GETTER_TO(get, kinds, type, memcpy(p, c->field, sizeof c->field)) \
    API int set(short DevIdx, short ChnIdx, const type *p) \
    { \
        int err; \
        chn_t *c = chn(DevIdx, ChnIdx, kinds, &err); \
        if (c && !p) return ERR_INVALID_PARAMETER; \
        if (c) memcpy(c->field, p, sizeof c->field); \
        return err; \
    }
/* Getter and setter of a text */
#define TEXT_GETTER(get, kinds, field) GETTER_TO(get, kinds, uint8_t, stub_copy(p, sizeof c->field, c->field))
#define TEXT(get, set, kinds, field, code) \
    TEXT_GETTER(get, kinds, field) \
    API int set(short DevIdx, short ChnIdx, const uint16_t *p) \
    { \
        int err; \
        chn_t *c = chn(DevIdx, ChnIdx, kinds, &err); \
        return c ? set_text(c->field, sizeof c->field, p, code) : err; \
    }
/* A list of what the instrument offers, for channels of the kinds */
#define LIST(get, kinds, list) GETTER_TO(get, kinds, int16_t, memcpy(p, P(DevIdx)->list, sizeof P(DevIdx)->list))
/* Both, the value as the getter's return */
#define SHORT(get, set, kinds, field, bad, code) \
    GETTER(get, kinds, field) SETTER(set, kinds, int16_t, field, bad, code)

/* ---- naming ---- */

TEXT(HT_DeviceLib_GetChannelUnit, HT_DeviceLib_SetChannelUnit, K_ANY, unit, ERR_CHNPAR_UNIT)
TEXT(HT_DeviceLib_GetChannelName, HT_DeviceLib_SetChannelName, K_ANY, name, ERR_CHNPAR_NAME)

TEXT_GETTER(HT_DeviceLib_GetChannelVariable, K_ANY, var)

/* The channel appears on the network under its variable */
API int HT_DeviceLib_GetChannelNetworkVariable(short DevIdx, short ChnIdx, uint8_t *p)
{
    return HT_DeviceLib_GetChannelVariable(DevIdx, ChnIdx, p);
}

/* Variable and unit together: neither is taken when one does not fit */
API int HT_DeviceLib_SetChannelVariable(short DevIdx, short ChnIdx, const uint16_t *pVar, const uint16_t *pUnit)
{
    char var[5];
    int err;
    chn_t *c = chn(DevIdx, ChnIdx, K_ANY, &err);
    if (!c) return err;
    if ((err = set_text(var, sizeof var, pVar, ERR_CHNPAR_VARIABLE))) return err;
    if ((err = set_text(c->unit, sizeof c->unit, pUnit, ERR_CHNPAR_UNIT))) return err;
    memcpy(c->var, var, sizeof var);
    return 0;
}

/* ---- signal and calibration ---- */

SHORT(HT_DeviceLib_GetChannelSignal, HT_DeviceLib_SetChannelSignal, K_IN, signal, v < 0 || v > 0xFF, ERR_CHNPAR_SIGNALTYPE)
ARRAY(HT_DeviceLib_GetChannelCalvalues, HT_DeviceLib_SetChannelCalvalues, K_IN, float, cal)
GETTER_PTR(HT_DeviceLib_GetChannelZeroPoint, K_IN, float, zero)
SETTER(HT_DeviceLib_SetChannelZeroPoint, K_IN, float, zero, 0, 0)

/* ---- linearisation tables (the "Act" table is the selected one) ---- */

API int HT_DeviceLib_GetChannelSupportedNumberOfLinTable(short DevIdx)
{
    return stub_dev(DevIdx) ? P(DevIdx)->lintabs : ERR_INVALID_DEVINDEX;
}

/* The channel if it holds table TabIdx */
static chn_t *table(short DevIdx, short ChnIdx, int TabIdx, int *err)
{
    chn_t *c = chn(DevIdx, ChnIdx, K_IN, err);
    if (c && (TabIdx < 0 || TabIdx >= P(DevIdx)->lintabs)) *err = ERR_INVALID_PARAMETER;
    return *err ? NULL : c;
}

static int16_t selected(short DevIdx, short ChnIdx)
{
    int err;
    chn_t *c = chn(DevIdx, ChnIdx, K_ANY, &err);
    return c ? c->lintab : 0;
}

GETTER(HT_DeviceLib_GetChannelSelectedLintab, K_IN, lintab)

API int HT_DeviceLib_SetChannelSelectedLintab(short DevIdx, short ChnIdx, int16_t LintabIdx)
{
    int err;
    chn_t *c = table(DevIdx, ChnIdx, LintabIdx, &err);
    if (c) c->lintab = LintabIdx;
    return err;
}

API int HT_DeviceLib_GetChannelLintabName(short DevIdx, short ChnIdx, int16_t TabIdx, uint8_t *p)
{
    int err;
    chn_t *c = table(DevIdx, ChnIdx, TabIdx, &err);
    if (c) stub_copy(p, sizeof c->lintab_name[0], c->lintab_name[TabIdx]);
    return err;
}

API int HT_DeviceLib_SetChannelLintabName(short DevIdx, short ChnIdx, int16_t TabIdx, const uint16_t *p)
{
    int err;
    chn_t *c = table(DevIdx, ChnIdx, TabIdx, &err);
    return c ? set_text(c->lintab_name[TabIdx], sizeof c->lintab_name[0], p, ERR_CHN_LINTAB) : err;
}

API int HT_DeviceLib_GetChannelLintabValues(short DevIdx, short ChnIdx, int16_t TabIdx, float *pRef, float *pAct)
{
    int err;
    chn_t *c = table(DevIdx, ChnIdx, TabIdx, &err);
    if (!c) return err;
    memcpy(pRef, c->lin_ref[TabIdx], sizeof c->lin_ref[0]);
    memcpy(pAct, c->lin_act[TabIdx], sizeof c->lin_act[0]);
    return 0;
}

API int HT_DeviceLib_SetChannelLintabValues(short DevIdx, short ChnIdx, int16_t TabIdx, const float *pRef, const float *pAct)
{
    int err;
    chn_t *c = table(DevIdx, ChnIdx, TabIdx, &err);
    if (!c) return err;
    if (!pRef || !pAct) return ERR_INVALID_PARAMETER;
    memcpy(c->lin_ref[TabIdx], pRef, sizeof c->lin_ref[0]);
    memcpy(c->lin_act[TabIdx], pAct, sizeof c->lin_act[0]);
    return 0;
}

API int HT_DeviceLib_GetChannelActLintabName(short DevIdx, short ChnIdx, uint8_t *p)
{
    return HT_DeviceLib_GetChannelLintabName(DevIdx, ChnIdx, selected(DevIdx, ChnIdx), p);
}

API int HT_DeviceLib_SetChannelActLintabName(short DevIdx, short ChnIdx, const uint16_t *p)
{
    return HT_DeviceLib_SetChannelLintabName(DevIdx, ChnIdx, selected(DevIdx, ChnIdx), p);
}

API int HT_DeviceLib_GetChannelActLintabValues(short DevIdx, short ChnIdx, float *pRef, float *pAct)
{
    return HT_DeviceLib_GetChannelLintabValues(DevIdx, ChnIdx, selected(DevIdx, ChnIdx), pRef, pAct);
}

API int HT_DeviceLib_SetChannelActLintabValues(short DevIdx, short ChnIdx, const float *pRef, const float *pAct)
{
    return HT_DeviceLib_SetChannelLintabValues(DevIdx, ChnIdx, selected(DevIdx, ChnIdx), pRef, pAct);
}

/* ---- calculation ---- */

SHORT(HT_DeviceLib_GetChannelCalculation, HT_DeviceLib_SetChannelCalculation, K_IN, calc, v < 0 || v > 29, ERR_CHNPAR_MEASMETHOD)
GETTER_PTR(HT_DeviceLib_GetChannelCalcLevel, K_IN, float, calc_level)
SETTER(HT_DeviceLib_SetChannelCalcLevel, K_IN, float, calc_level, 0, 0)
GETTER_PTR(HT_DeviceLib_GetChannelCalcTimeOut, K_IN, int16_t, calc_timeout)
SETTER(HT_DeviceLib_SetChannelCalcTimeOut, K_IN, int16_t, calc_timeout, v < 0 || v > 999, ERR_CHNPAR_CALC_TIMEOUT)
TEXT(HT_DeviceLib_GetChannelCalcFormula, HT_DeviceLib_SetChannelCalcFormula, K_IN, formula, ERR_CHNPAR_CALC_FORMULA)

API int HT_DeviceLib_GetChannelCalcRefChannel(short DevIdx, short ChnIdx, int16_t RefIdx)
{
    int err;
    chn_t *c = chn(DevIdx, ChnIdx, K_IN, &err);
    if (c && (RefIdx < 0 || RefIdx >= CALC_REFS)) return ERR_INVALID_PARAMETER;
    return c ? c->calc_ref[RefIdx] : err;
}

/* Only analog and frequency channels can be a reference */
API int HT_DeviceLib_SetChannelCalcRefChannel(short DevIdx, short ChnIdx, int16_t RefIdx, int16_t Ref)
{
    int err;
    chn_t *c = chn(DevIdx, ChnIdx, K_IN, &err);
    if (!c) return err;
    if (RefIdx < 0 || RefIdx >= CALC_REFS) return ERR_INVALID_PARAMETER;
    if (tested(DevIdx) && !is_kind(DevIdx, Ref, K_IN)) return ERR_CHNPAR_CALC_REFCHANNEL;
    c->calc_ref[RefIdx] = Ref;
    return 0;
}

/* ---- CAN channels ---- */

#define KC K(CHN_CAN)

API int HT_DeviceLib_IsSupportSetChannelIdDontCare(short DevIdx)
{
    return stub_dev(DevIdx) ? P(DevIdx)->id_dontcare : ERR_INVALID_DEVINDEX;
}

API int HT_DeviceLib_IsSupportSetChannelCanOpen(short DevIdx)
{
    return stub_dev(DevIdx) ? P(DevIdx)->can_open : ERR_INVALID_DEVINDEX;
}

LIST(HT_DeviceLib_GetCanSupportedFormat, KC, can_formats)

LIST(HT_DeviceLib_GetCanSupportedCalculation, KC, can_calcs)

SHORT(HT_DeviceLib_GetChannelCanBusNumber, HT_DeviceLib_SetChannelCanBusNumber, KC, can_bus,
      v < 0 || v >= P(DevIdx)->can_buses, ERR_INVALID_PARAMETER)
SHORT(HT_DeviceLib_GetChannelCanSpec, HT_DeviceLib_SetChannelCanSpec, KC, can_spec, v < 0 || v > 1, ERR_CANPAR_SPEC)
SHORT(HT_DeviceLib_GetChannelCanTimeout, HT_DeviceLib_SetChannelCanTimeout, KC, can_timeout, v < 0, ERR_INVALID_PARAMETER)
GETTER(HT_DeviceLib_GetChannelCanIdentifier, KC, can_id)
/* 11 bits for CAN 2.0A (spec 0), 29 bits for 2.0B */
SETTER(HT_DeviceLib_SetChannelCanIdentifier, KC, uint32_t, can_id, v > (c->can_spec ? 0x1FFFFFFFu : 0x7FFu), ERR_CANPAR_ID)
SHORT(HT_DeviceLib_GetChannelCanFormat, HT_DeviceLib_SetChannelCanFormat, KC, can_format,
      !in_list(P(DevIdx)->can_formats, v), ERR_CANPAR_DATATYPE)
/* The data lies in the 64 bits of a message */
SHORT(HT_DeviceLib_GetChannelCanDataOffset, HT_DeviceLib_SetChannelCanDataOffset, KC, can_ofs,
      v < 0 || v + c->can_size > 64, ERR_CANPAR_DATAOFS)
SHORT(HT_DeviceLib_GetChannelCanDataSize, HT_DeviceLib_SetChannelCanDataSize, KC, can_size,
      v < 1 || c->can_ofs + v > 64, ERR_CANPAR_DATASIZE)
SHORT(HT_DeviceLib_GetChannelCanDataOrder, HT_DeviceLib_SetChannelCanDataOrder, KC, can_order, v < 0 || v > 1, ERR_CANPAR_DATAORDER)
SHORT(HT_DeviceLib_GetChannelCanFilter, HT_DeviceLib_SetChannelCanFilter, KC, can_filter, v < 0 || v > 3, ERR_INVALID_PARAMETER)
GETTER_PTR(HT_DeviceLib_GetChannelCanCommandByte, KC, uint8_t, can_cmd)
SETTER(HT_DeviceLib_SetChannelCanCommandByte, KC, int16_t, can_cmd, v < 0 || v > 0xFF, ERR_INVALID_PARAMETER)
GETTER_PTR(HT_DeviceLib_GetChannelCanIndexWord, KC, uint16_t, can_index)
SETTER(HT_DeviceLib_SetChannelCanIndexWord, KC, uint16_t, can_index, 0, 0)
SHORT(HT_DeviceLib_GetChannelCanCalculation, HT_DeviceLib_SetChannelCanCalculation, KC, can_calc,
      !in_list(P(DevIdx)->can_calcs, v), ERR_CANPAR_CALC)
ARRAY(HT_DeviceLib_GetChannelCanCanvalues, HT_DeviceLib_SetChannelCanCanvalues, KC, int32_t, can_val)
ARRAY(HT_DeviceLib_GetChannelCanMeasvalues, HT_DeviceLib_SetChannelCanMeasvalues, KC, float, can_meas)
GETTER_PTR(HT_DeviceLib_GetChannelCanCalcOffset, KC, int32_t, can_calc_ofs)
SETTER(HT_DeviceLib_SetChannelCanCalcOffset, KC, int32_t, can_calc_ofs, 0, 0)
GETTER_PTR(HT_DeviceLib_GetChannelCanCalcFactor, KC, float, can_factor)
SETTER(HT_DeviceLib_SetChannelCanCalcFactor, KC, float, can_factor, 0, 0)
SHORT(HT_DeviceLib_GetChannelCanValueType, HT_DeviceLib_SetChannelCanValueType, KC, can_type, v < 0, ERR_INVALID_PARAMETER)
SHORT(HT_DeviceLib_GetChannelCanPDODecimal, HT_DeviceLib_SetChannelCanPDODecimal, KC, can_decimal, v < 0 || v > 9, ERR_INVALID_PARAMETER)
SHORT(HT_DeviceLib_IsChannelCanIdDontCare, HT_DeviceLib_SetChannelCanIdDontCare, KC, can_dontcare, v < 0 || v > 1, ERR_INVALID_PARAMETER)
SHORT(HT_DeviceLib_IsChannelCanOpen, HT_DeviceLib_SetChannelCanOpen, KC, can_open, v < 0 || v > 1, ERR_INVALID_PARAMETER)

/* ---- digital outputs ---- */

#define KD K(CHN_DIO)

LIST(HT_DeviceLib_GetChannelSupportedDioOutMode, KD, dio_modes)

SHORT(HT_DeviceLib_GetChannelDioOutMode, HT_DeviceLib_SetChannelDioOutMode, KD, dio_mode,
      !in_list(P(DevIdx)->dio_modes, v), ERR_DIOPAR_MODE)
/* The output follows a measuring input of its instrument */
SHORT(HT_DeviceLib_GetChannelDioOutChannel, HT_DeviceLib_SetChannelDioOutChannel, KD, dio_chn,
      !is_kind(DevIdx, v, K_IN), ERR_DIOPAR_CHANNEL)
SHORT(HT_DeviceLib_GetChannelDioOutCondition, HT_DeviceLib_SetChannelDioOutCondition, KD, dio_cond,
      v < 0 || v > 3, ERR_DIOPAR_CONDITION)
GETTER_PTR(HT_DeviceLib_GetChannelDioOutCondValue, KD, float, dio_value)
SETTER(HT_DeviceLib_SetChannelDioOutCondValue, KD, float, dio_value, 0, 0)

/* ---- analog outputs ---- */

#define KA K(CHN_AA)

LIST(HT_DeviceLib_GetChannelSupportedAnaOutMode, KA, ana_modes)

SHORT(HT_DeviceLib_GetChannelAnaOutState, HT_DeviceLib_SetChannelAnaOutState, KA, aa_state, v < 0 || v > 1, ERR_INVALID_PARAMETER)
SHORT(HT_DeviceLib_GetChannelAnaOutSignalSource, HT_DeviceLib_SetChannelAnaOutSignalSource, KA, aa_source,
      !in_list(P(DevIdx)->ana_modes, v), ERR_INVALID_PARAMETER)
GETTER(HT_DeviceLib_GetChannelAnaOutRefChannel, KA, aa_ref)
SETTER(HT_DeviceLib_SetChannelAnaOutRefChannel, KA, uint16_t, aa_ref, !is_kind(DevIdx, v, K_IN), ERR_CHNPAR_CALC_REFCHANNEL)
ARRAY(HT_DeviceLib_GetChannelAnaOutRefValues, HT_DeviceLib_SetChannelAnaOutRefValues, KA, float, aa_refval)
ARRAY(HT_DeviceLib_GetChannelAnaOutStartStopValues, HT_DeviceLib_SetChannelAnaOutStartStopValues, KA, float, aa_startstop)
ARRAY(HT_DeviceLib_GetChannelAnaOutTimeValues, HT_DeviceLib_SetChannelAnaOutTimeValues, KA, int32_t, aa_time)
SHORT(HT_DeviceLib_GetChannelAnaOutNumberCycles, HT_DeviceLib_SetChannelAnaOutNumberCycles, KA, aa_cycles, v < 0, ERR_INVALID_PARAMETER)
SHORT(HT_DeviceLib_GetChannelAnaOutFlags, HT_DeviceLib_SetChannelAnaOutFlags, KA, aa_flags, 0, 0)

/* ---- channel type and capabilities ---- */

API int HT_DeviceLib_GetLastChannelIndex(short DevIdx)
{
    instrument_t *d = stub_dev(DevIdx);
    return d ? stub_channels(d) - 1 : ERR_INVALID_DEVINDEX;
}

/* -1 (TYP_NO_CHANNEL) past the last channel */
API int HT_DeviceLib_GetChannelType(short DevIdx, short ChnIdx)
{
    instrument_t *d = stub_dev(DevIdx);
    int k;
    if (!d) return ERR_INVALID_DEVINDEX;
    k = stub_chn_kind(d, ChnIdx);
    return k < 0 ? -1 : P(DevIdx)->types[k];
}

/* 1 where the channel is in the mask, 0 where not */
static int chn_flag(short DevIdx, short ChnIdx, uint64_t mask)
{
    int err;
    return chn(DevIdx, ChnIdx, K_ANY, &err) ? (int)(mask >> ChnIdx & 1) : err;
}

API int HT_DeviceLib_IsChannelISDS(short DevIdx, short ChnIdx) { return chn_flag(DevIdx, ChnIdx, P(DevIdx)->isds); }
API int HT_DeviceLib_IfChannelSwitchableBetweenADandFRQ(short DevIdx, short ChnIdx) { return chn_flag(DevIdx, ChnIdx, P(DevIdx)->switchable); }
API int HT_DeviceLib_IfChannelSupportPWMFilter(short DevIdx, short ChnIdx) { return chn_flag(DevIdx, ChnIdx, P(DevIdx)->pwm); }

API int HT_DeviceLib_IfFilterSettingViaChannelParameter(short DevIdx)
{
    return stub_dev(DevIdx) ? P(DevIdx)->filter_via_chn : ERR_INVALID_DEVINDEX;
}

GETTER(HT_DeviceLib_IsChannelPWMFilter, K_ANY, pwm)

API int HT_DeviceLib_SetChannelPWMFilter(short DevIdx, short ChnIdx, int16_t Flag)
{
    int err;
    chn_t *c = chn(DevIdx, ChnIdx, K_ANY, &err);
    if (!c) return err;
    if (!(P(DevIdx)->pwm >> ChnIdx & 1)) return ERR_CHNPAR_FILTER;
    if (tested(DevIdx) && (Flag < 0 || Flag > 1)) return ERR_INVALID_PARAMETER;
    c->pwm = Flag;
    return 0;
}

/* TRUE: the setters write the values untested; FALSE: they test them first (the default) */
API int HT_DeviceLib_TestParameterAfterEverySetParameter(short DevIdx, int Flag)
{
    chn_state_t *s = state(DevIdx);
    if (!s) return ERR_INVALID_DEVINDEX;
    s->untested = Flag != 0;
    return 0;
}

/* ---- counter reset and ISDS sensors (local interfaces) ---- */

API int HT_DeviceLib_ResetCounter(short DevIdx, short ChnIdx)
{
    int err;
    chn(DevIdx, ChnIdx, K(CHN_FRQ), &err);
    return err;
}

/* The ISDS sensors plugged in, one bit per channel */
API int HT_DeviceLib_ISDSRefresh(short DevIdx, uint64_t *pMask)
{
    if (!stub_dev(DevIdx)) return ERR_INVALID_DEVINDEX;
    if (!P(DevIdx)->isds) return ERR_FUNCTION_INVALID;
    *pMask = P(DevIdx)->isds_online;
    return 0;
}

/*
 * Stand-in for the instrument driver (see stub.h): device (instrument-wide) settings, what each
 * simulated instrument supports, and its clock. Not the vendor's driver.
 */
#include "devicepar.h"
#include <stddef.h>

#define ERR_DEVICEPAR_LANGUAGE      ((int32_t)0xE00000C0)
#define ERR_DEVICEPAR_INVALID       ((int32_t)0xE00000C3)

/* What a model supports (lists zero-terminated; a 0 code can only stand first, as DrameVo scans
   them from index 1) and its settings after open (channel 0's filters hold for every channel) */
typedef struct {
    int16_t  languages[8], hw_modes[6], hw_filters[6], sw_filters[6], frq_min[8];
    int16_t  can_bauds[8], rs232_bauds[10], printer_controls[6], printer_types[6];
    float    min_gate;          /* s */
    int32_t  max_gate_factor, can_buses;
    int32_t  hw_filter, filter_via_devpar, sw_filter, lan, dhcp, can_power, canopen, logger;
    int32_t  printer, blackbox, hydrorun, manual_lin, dxdt, can_term;
    devpar_t init;
} model_t;

static const model_t models[MODELS] = {
    { .languages = { 1, 2, 3, 4, 5, 6 }, .hw_modes = { 0, 1, 2, 3 }, .hw_filters = { 1, 2, 3 },
      .sw_filters = { 0, 1000, 1001, 1002 }, .frq_min = { 0, 1, 2, 3, 4 },
      .can_bauds = { 5, 7, 9, 10, 11 }, .rs232_bauds = { 3, 4, 5, 6, 7 },
      .printer_controls = { 1, 2, 4 }, .printer_types = { 1, 3, 7 },
      .min_gate = 0.01f, .max_gate_factor = 100, .can_buses = 2,
      .hw_filter = 1, .filter_via_devpar = 1, .sw_filter = 1, .lan = 1, .dhcp = 1, .can_power = 1,
      .canopen = 1, .logger = 1, .printer = 1, .blackbox = 1, .manual_lin = 1, .dxdt = 1, .can_term = 1,
      .init = { .language = 1, .isds_flag = 1, .hw_filter_mode = 2, .ad_hw = { 2 }, .ad_sw = { 1001 },
                .frq_min = { 2 }, .frq_gate = { 1 }, .can_flag = { 1, 0 }, .can_term = { 1, 0 },
                .can_baud = { 7, 7 }, .can_power = 1, .rs232_baud = 5, .company = "Sample Metering Ltd",
                .printer_control = 4, .printer_type = 7,
                .tcp_addr = 0x3200A8C0, .gateway = 0x0100A8C0, .subnet = 0x00FFFFFF, .station = "SIM-A" } },
    { .languages = { 1, 2 }, .hw_modes = { 2, 3 }, .hw_filters = { 2, 3 },
      .frq_min = { 1, 2, 3 }, .can_bauds = { 7, 9, 10 }, .rs232_bauds = { 3, 5 },
      .min_gate = 0.1f, .max_gate_factor = 10, .can_buses = 1,
      .hw_filter = 1, .logger = 1, .hydrorun = 1, .manual_lin = 1,
      .init = { .language = 1, .hw_filter_mode = 2, .ad_hw = { 2 }, .frq_min = { 2 }, .frq_gate = { 1 },
                .can_baud = { 7 }, .rs232_baud = 5, .company = "Sample Metering Ltd", .hydrorun_mode = 1 } },
    { .languages = { 1, 2, 3 }, .hw_modes = { 0, 2, 3 }, .hw_filters = { 2, 3 },
      .sw_filters = { 0, 1001, 1002 }, .frq_min = { 1, 2, 3, 4 },
      .can_bauds = { 7, 9, 10, 11 }, .rs232_bauds = { 5, 7 },
      .min_gate = 0.01f, .max_gate_factor = 100, .can_buses = 1,
      .hw_filter = 1, .filter_via_devpar = 1, .sw_filter = 1, .lan = 1, .dhcp = 1, .logger = 1,
      .blackbox = 1, .manual_lin = 1, .can_term = 1,
      .init = { .language = 1, .isds_flag = 1, .hw_filter_mode = 2, .ad_hw = { 2 }, .frq_min = { 2 },
                .frq_gate = { 1 }, .can_flag = { 1 }, .can_baud = { 7 }, .rs232_baud = 5,
                .company = "Sample Metering Ltd",
                .tcp_addr = 0x6400A8C0, .gateway = 0x0100A8C0, .subnet = 0x00FFFFFF, .station = "SIM-TCP" } },
};

static devpar_t states[MODELS];
static unsigned gens[MODELS];

static void reset(int model, void *state)
{
    devpar_t *s = state;
    int i;
    *s = models[model].init;
    for (i = 1; i < MAX_CHN; i++) {
        s->ad_hw[i] = s->ad_hw[0];
        s->ad_sw[i] = s->ad_sw[0];
        s->frq_min[i] = s->frq_min[0];
        s->frq_gate[i] = s->frq_gate[0];
    }
}

devpar_t *devpar_state(short DevIdx)
{
    return stub_state(DevIdx, states, sizeof *states, gens, reset);
}

static const model_t *model_of(short DevIdx)
{
    int m = stub_model(DevIdx);
    return m < 0 ? NULL : &models[m];
}

/* Index of ChnIdx among the channels of its kind, which must be kind; or an error code */
static int chn_of(short DevIdx, short ChnIdx, int kind)
{
    instrument_t *d = stub_dev(DevIdx);
    int k;
    if (!d) return ERR_INVALID_DEVINDEX;
    k = stub_chn_kind(d, ChnIdx);
    if (k < 0) return ERR_INVALID_CHANNEL_INDEX;
    if (k != kind) return ERR_INVALID_FOR_CHANNELTYPE;
    return stub_kind_index(d, ChnIdx);
}

static int in_list(const int16_t *list, int16_t v)
{
    int i;
    for (i = 0; i == 0 || list[i]; i++)
        if (list[i] == v) return 1;
    return 0;
}

/* A list into the caller's buffer with its end mark (every C# buffer has 20 shorts or more) */
static int put_list(const int16_t *list, int supported, int16_t *pListe)
{
    int n = 1;
    if (!supported) return ERR_FUNCTION_INVALID;
    while (list[n]) n++;
    memcpy(pListe, list, (n + 1) * sizeof *list);
    return 0;
}

#define LIST(name, field, supported) \
    API int HT_DeviceLib_##name(short DevIdx, int16_t *pListe) \
    { const model_t *m = model_of(DevIdx); \
      return m ? put_list(m->field, supported, pListe) : ERR_INVALID_DEVINDEX; }
/* The AD channels' filter lists */
#define LIST_AD(name, field, supported) \
    API int HT_DeviceLib_##name(short DevIdx, short ChnIdx, int16_t *pListe) \
    { const model_t *m = model_of(DevIdx); int i = chn_of(DevIdx, ChnIdx, CHN_AD); \
      return i < 0 ? i : put_list(m->field, supported, pListe); }
#define FLAG(name, expr) \
    API int HT_DeviceLib_##name(short DevIdx) \
    { const model_t *m = model_of(DevIdx); return m ? (expr) : ERR_INVALID_DEVINDEX; }
#define GET(name, field) \
    API int HT_DeviceLib_##name(short DevIdx) \
    { devpar_t *s = devpar_state(DevIdx); return s ? (int)s->field : ERR_INVALID_DEVINDEX; }
/* A bus's setting: only the buses the instrument has */
#define GET_BUS(name, field) \
    API int HT_DeviceLib_##name(short DevIdx, short BusIdx) \
    { devpar_t *s = devpar_state(DevIdx); \
      if (!s) return ERR_INVALID_DEVINDEX; \
      if (BusIdx < 0 || BusIdx >= model_of(DevIdx)->can_buses) return ERR_INVALID_PARAMETER; \
      return s->field[BusIdx]; }
/* A channel's filter: only channels of the kind */
#define GET_CHN(name, field, kind) \
    API int HT_DeviceLib_##name(short DevIdx, short ChnIdx) \
    { int i = chn_of(DevIdx, ChnIdx, kind); return i < 0 ? i : devpar_state(DevIdx)->field[i]; }
#define GET_TEXT(name, field) \
    API int HT_DeviceLib_##name(short DevIdx, uint8_t *p) \
    { devpar_t *s = devpar_state(DevIdx); \
      if (!s) return ERR_INVALID_DEVINDEX; \
      stub_copy(p, sizeof s->field, s->field); \
      return 0; }

/* ---- what the instrument supports ---- */

LIST(GetDeviceSupportedLanguages, languages, 1)
LIST(GetDeviceSupportedAD_HW_Filter, hw_modes, m->hw_filter)
LIST(GetDeviceSupportedFRQ_Min_Filter, frq_min, 1)
LIST(GetDeviceSupportedCanBaudrates, can_bauds, m->can_buses)
LIST(GetDeviceSupportedRS232Baudrates, rs232_bauds, 1)
LIST(GetDeviceSupportedPrinterControl, printer_controls, m->printer)
LIST(GetDeviceSupportedPrinterTypes, printer_types, m->printer)
LIST_AD(GetDeviceChannelSupportedAD_HW_Filter, hw_filters, m->hw_filter)
LIST_AD(GetDeviceSupportedAD_SW_Filter, sw_filters, m->sw_filter)

/* Time constant (s) of the channel's software filter, 0 when off; an error as a negative value */
API float HT_DeviceLib_GetChannelAD_SW_FilterConstant(short DevIdx, short ChnIdx)
{
    int i = chn_of(DevIdx, ChnIdx, CHN_AD);
    if (i < 0) return (float)i;
    switch (devpar_state(DevIdx)->ad_sw[i]) {
    case 1000: return 1 / 50000.0f;     /* DYNAMIC (50kHz) */
    case 1001: return 1 / 5000.0f;      /* STANDARD (5kHz) */
    case 1002: return 1 / 50.0f;        /* DAMPED (50Hz) */
    }
    return 0;
}

API int HT_DeviceLib_GetDeviceFRQ_MinGateTime(short DevIdx, float *MinGateTime)
{
    const model_t *m = model_of(DevIdx);
    if (!m) return ERR_INVALID_DEVINDEX;
    *MinGateTime = m->min_gate;
    return 0;
}

FLAG(GetDeviceFRQ_MaxGateTimeFactor, m->max_gate_factor)
FLAG(GetDeviceSupportedCanBusNumber, m->can_buses)
FLAG(IfDeviceSupportCan, m->can_buses > 0)
FLAG(IfDeviceSupportAD_HW_Filter, m->hw_filter)
FLAG(IfFilterSettingViaDeviceParameter, m->filter_via_devpar)
FLAG(IfDeviceSupport_SW_Filter, m->sw_filter)
FLAG(IfDeviceSupportLan, m->lan)
FLAG(IfDeviceSupportsDHCP, m->dhcp)
FLAG(IfDeviceSupportCanPower, m->can_power)
FLAG(IfDeviceSupportStartCanOpen, m->canopen)
FLAG(IfDeviceSupportLogger, m->logger)
FLAG(IfDeviceSupportPrinterSetting, m->printer)
FLAG(IfDeviceSupportBlackboxMode, m->blackbox)
FLAG(IfDeviceSupportHydrorunAuto, m->hydrorun)
FLAG(IfDeviceSupportManualLinearisation, m->manual_lin)
FLAG(IfDeviceSupportDxDtParameter, m->dxdt)
FLAG(IfDeviceSupportsCanBusTermination, m->can_term)

/* ---- settings ---- */

GET(GetDeviceLanguage, language)
GET(GetDeviceISDSFlag, isds_flag)
GET(GetDeviceISDSUnit, isds_unit)
GET(GetDeviceAD_HW_FilterMode, hw_filter_mode)
GET(GetDeviceCanPowerFlag, can_power)
GET(GetDeviceRS232Baudrate, rs232_baud)
GET(GetDevicePaperFormat, paper_format)
GET(GetDevicePrinterControl, printer_control)
GET(GetDevicePrinterType, printer_type)
GET(GetDeviceLoggerMode, logger_mode)
GET(GetDeviceHYDROrunMode, hydrorun_mode)
GET(GetDeviceTcpAddress, tcp_addr)
GET(GetDeviceGatewayAddress, gateway)
GET(GetDeviceSubnetMask, subnet)
GET_BUS(GetDeviceCanFlag, can_flag)
GET_BUS(GetDeviceCanBusTerminationFlag, can_term)
GET_BUS(GetDeviceCanBaudrate, can_baud)
GET_CHN(GetDeviceAD_HW_Filter, ad_hw, CHN_AD)
GET_CHN(GetDeviceAD_SW_Filter, ad_sw, CHN_AD)
GET_CHN(GetDeviceFRQ_MinFilter, frq_min, CHN_FRQ)
GET_CHN(GetDeviceFRQ_GateTime, frq_gate, CHN_FRQ)
GET_TEXT(GetDeviceCompanyName, company)
GET_TEXT(GetDeviceTcpPassword, password)
GET_TEXT(GetDeviceTcpStationName, station)

/* Only a language the instrument lists */
API int HT_DeviceLib_SetDeviceLanguage(short DevIdx, short Language)
{
    devpar_t *s = devpar_state(DevIdx);
    if (!s) return ERR_INVALID_DEVINDEX;
    if (!in_list(model_of(DevIdx)->languages, Language)) return ERR_DEVICEPAR_LANGUAGE;
    s->language = Language;
    return 0;
}

API int HT_DeviceLib_SetDeviceISDSFlag(short DevIdx, short Flag)
{
    devpar_t *s = devpar_state(DevIdx);
    if (!s) return ERR_INVALID_DEVINDEX;
    if (Flag != 0 && Flag != 1) return ERR_DEVICEPAR_INVALID;
    s->isds_flag = Flag;
    return 0;
}

/* ---- date and time: the instrument's clock takes the PC's ---- */

API int HT_DeviceLib_WriteDeviceDateAndTime(short DevIdx)
{
    devpar_t *s = devpar_state(DevIdx);
    if (!s) return ERR_INVALID_DEVINDEX;
    s->clock = time(NULL);
    return 0;
}

API int HT_DeviceLib_WriteAllDevicesDateAndTime(void)
{
    short i;
    for (i = 0; i < g_count; i++) HT_DeviceLib_WriteDeviceDateAndTime(i);
    return 0;
}

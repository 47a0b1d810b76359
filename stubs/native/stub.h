/*
 * Stand-in for the instrument driver (HT_DeviceLib.dll with the RS232/RS485/USB libraries and
 * HTMWFLibrary.dll). It is NOT the vendor's driver: it simulates a bus with two instruments
 * (and the one instrument behind a TCP link) so that DrameVo's jobs can run without hardware.
 * One shared object holds all state; the five DLL names are links to it.
 *
 * Common declarations shared by the area sources (device.c, channel.c, display.c, ...).
 * Types as C# marshals them: short=int16_t, ushort=uint16_t, int=int32_t, uint=uint32_t,
 * ulong=uint64_t, bool=4-byte int, char* = UTF-16 code units (uint16_t*, NUL-terminated).
 */
#ifndef STUB_H
#define STUB_H

#include <stdint.h>
#include <string.h>

#define API __attribute__((visibility("default")))

/* Error codes, as the project's tables (DrameVo.ErrorTextsEN.cs, CHTTcpLib.HTCLCodes) name them */
#define ERR_INVALID_DEVINDEX        ((int32_t)0xE0000002)
#define ERR_LIB_OPEN                ((int32_t)0xE0000003)
#define ERR_INVALID_PARAMETER       ((int32_t)0xE0000008)
#define ERR_DEVICE_PARA_UNKNOWN     ((int32_t)0xE0000017)
#define ERR_FUNCTION_INVALID        ((int32_t)0xE0000043)
#define ERR_INVALID_CHANNEL_INDEX   ((int32_t)0xE0000100)
#define ERR_INVALID_FOR_CHANNELTYPE ((int32_t)0xE0000205)
#define ERR_INVALID_LICENSE_CODE    ((int32_t)0xE0000302)
#define ERR_NO_LICENSE              ((int32_t)0xE0000303)

/* Interface numbers as DrameVo passes them to HT_DeviceLib_SetInterface */
enum { IF_RS232 = 0, IF_RS485 = 1, IF_USB = 2, IF_TCP = 3 };

/* The simulated instruments: 0 and 1 on the local bus, 2 behind the TCP link */
enum { MODEL_BUS_A = 0, MODEL_BUS_B = 1, MODEL_TCP = 2, MODELS = 3 };

/* Channel kinds, in the order the channel indices run: AD, FRQ, DIO, AA, CAN, SPEC */
enum { CHN_AD, CHN_FRQ, CHN_DIO, CHN_AA, CHN_CAN, CHN_SPEC };

#define MAX_SLOTS   6
#define MAX_CHN     64

typedef struct {
    uint64_t mask;          /* bit of the channel this online channel measures */
    char     var[5];
    char     unit[11];
} online_chn_t;

/* One instrument's identity and online channel list */
typedef struct {
    uint16_t type, subtype, hwversion;
    char     name[31];
    uint8_t  version_no, version_letter;
    int32_t  maxmem, ad, frq, dio, aa, can, spec;
    int32_t  rbuf, sbuf, usbmin, rsmin;
    uint32_t serial, special;
    int32_t  power_state_supported, battery, ext_power;
    int32_t  valid;         /* identity known (always for the bus, after "V" for TCP) */
    int      n_online;
    online_chn_t online[MAX_CHN];
} instrument_t;

extern instrument_t g_inst[MODELS];
extern int      g_iface;    /* IF_*, or -1 */
extern int      g_count;    /* instruments on the open interface */
extern unsigned g_gen;      /* counts opens; area state is reset to defaults when it changes */

/* The instrument in slot DevIdx of the open interface, or NULL */
instrument_t *stub_dev(short DevIdx);
/* Its model number (MODEL_*), or -1 */
int stub_model(short DevIdx);
/* Number of channels, and the kind (CHN_*) of channel ChnIdx, or -1 past the last one */
int stub_channels(const instrument_t *d);
int stub_chn_kind(const instrument_t *d, short ChnIdx);
/* Index of ChnIdx among the channels of its kind */
int stub_kind_index(const instrument_t *d, short ChnIdx);

/* An area's state for the instrument in slot DevIdx, or NULL for an empty slot. base holds MODELS
   states of size bytes each, gens their open counters; reset sets a model's defaults, which
   happens again after every open. */
void *stub_state(short DevIdx, void *base, int size, unsigned *gens, void (*reset)(int model, void *state));

/* UTF-16 text from C# into 8-bit text (code units above 0xFF become '?') */
void stub_from_utf16(char *dst, int size, const uint16_t *src);
/* 8-bit text into a caller's buffer of size bytes, NUL-terminated */
void stub_copy(uint8_t *dst, int size, const char *src);
/* An unsigned little-endian number of n bytes */
uint32_t stub_le(const uint8_t *p, int n);

/* TCP (tcp.c): the identity of DevIdx's instrument from its "V" answer (buf[0] = 0x10, the payload
   from buf[1], len = payload + 2); 0 or an error code */
int stub_tcp_identity(short DevIdx, const uint8_t *buf, short len);

#endif

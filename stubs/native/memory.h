/*
 * Stand-in for the instrument driver (see stub.h): the recording memory (logger) settings of each
 * simulated instrument, kept in memory.c and reachable from the other areas (e.g. TCP).
 */
#ifndef MEMORY_H
#define MEMORY_H

#include "stub.h"

#define MEM_TRIGGERS 6

typedef struct {
    int32_t  mode, condition, channel;
    float    value;
    uint16_t day, month, year, hour, minute;
} mem_trigger_t;

/* One instrument's recording settings */
typedef struct {
    uint64_t channels, channels_rate2;  /* recorded channels, and those at the second rate */
    int32_t  factor[MAX_CHN];           /* individual rate factor of each channel */
    int32_t  time, scanrate, rate2_factor;  /* seconds; 100 us units; second rate = scanrate * factor */
    int32_t  pretrigger, link, mode, cycle_delay;
    mem_trigger_t trigger[MEM_TRIGGERS];
    char     note[288], filename[52];
} mem_state_t;

/* The recording settings of the instrument in slot DevIdx (defaults after each open), or NULL */
mem_state_t *stub_memory(short DevIdx);

#endif

/*
 * Stand-in for the instrument driver (see stub.h): the device (instrument-wide) settings each
 * simulated instrument holds. devicepar.c keeps and answers them; the TCP area may fill them from
 * the instrument's answers and build its write payload from them.
 */
#ifndef DEVICEPAR_H
#define DEVICEPAR_H

#include "stub.h"
#include <time.h>

#define DEVPAR_BUSES 2      /* CAN buses the settings have room for */

/* One instrument's settings; filters are per channel of their kind (index among the AD or FRQ
   channels), codes as DrameVo's *ToString methods name them */
typedef struct {
    int16_t  language, isds_flag, isds_unit, hw_filter_mode;
    int16_t  ad_hw[MAX_CHN], ad_sw[MAX_CHN];
    int16_t  frq_min[MAX_CHN], frq_gate[MAX_CHN];   /* gate time as a factor of the minimum */
    int16_t  can_flag[DEVPAR_BUSES], can_term[DEVPAR_BUSES], can_baud[DEVPAR_BUSES], can_power;
    int16_t  rs232_baud;
    char     company[52];
    int16_t  paper_format, printer_control, printer_type;
    int16_t  logger_mode, hydrorun_mode;
    uint32_t tcp_addr, gateway, subnet;             /* first address byte in the lowest bits */
    char     password[16], station[16];
    time_t   clock;                                 /* PC time the clock was last set to, 0 = never */
} devpar_t;

/* The settings of the instrument in slot DevIdx (defaults after each open), or NULL */
devpar_t *devpar_state(short DevIdx);

#endif

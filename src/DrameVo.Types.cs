/*
 * Declares the public enums and plain structs that the rest of the partial DrameVo class uses to
 * describe device capabilities, timeouts, I/O signal kinds, value statuses, transfer interfaces,
 * update and memory-transfer progress, printing options, trigger setup and history records.
 * Nothing here holds state or runs code; every member is a named constant or a value-type record.
 * Most enums rely on implicit numbering, so their integer values depend on member order.
 */
using System;
using System.Threading;
using System.IO.Ports;

public partial class DrameVo
{
    #region public members

    // BBBBBBBB VVVVVVVV BBBBBBBB SSSSSSSS
    // B = 8 BIT Branch (Official, Dev, Test, Other)
    // V = 8 BIT Version
    // B = 8 BIT Build
    // S = 8 BIT Specialfunctions
    public enum SpecialFunction : byte
    {
        /// <summary>
        /// Each member is a distinct bit, so one byte can carry any combination; test a capability
        /// with a bitwise AND, e.g. a byte of 5 means SupportUnits and SupportShowValues.
        /// </summary>
        SupportUnits = 1, //support "get unit command";compl. to v1.1.0
        SupportLintab = 2, //support lintab functions; conmpl. to v1.3.0
        SupportShowValues = 4, //support for show values functions; compl. to v1.4.0
        SupportFlowValues = 8, //support for flow values fct. compl. to v1.5.60
        SupportOnlineBulk = 16, //supp. bulk-transfer for gas by pc
        SupportMemoryTransferWithBlockCounter = 32, //compl. to v1.5.900
        SupportCanOriginal = 64,
        /// <summary>
        /// 128 is the top bit, so this byte-sized enum has no room for a ninth flag.
        /// </summary>
        SupportJsonCommunication = 128 // compl. to v2.3.59
    }

    #region Define TIMEOUT_VALUES
    /// <summary>
    /// Values are milliseconds, so cast to int where a timeout count is needed; LONGLONG is 200
    /// seconds.
    /// </summary>
    public enum Timeout : int
    {
        STD = 5000,         //5sec Timeout
        LONG = 10000,       //10sec Timeout
        LONGLONG = 200000  //200sec
    }
    #endregion

    #region Define DIGITAL_IO_PORTS

    public enum HTCL_TRIG_CONDITION : int
    {
        /// <summary>
        /// GREATER and OFF share 0, and LOWER and ON share 1, so ToString cannot tell the pairs
        /// apart and a switch cannot list both names of a pair as separate cases.
        /// </summary>
        GREATER = 0,        //>
        OFF = 0,
        LOWER = 1,          //<
        ON = 1,
        RISING = 2,         //Flanke >
        FALLING = 3         //Flanke <
    }

    public enum HTCL_SIGNALS : int
    {
        /// <summary>
        /// Later members are numbered implicitly from here: S0_20MA is 1 and VC830 is 24, so
        /// inserting a member shifts every value after it.
        /// </summary>
        UNDEF = 0,
        S0_20MA,
        S4_20MA,
        S0_10V,
        S_PM_10V,
        S0P5_4P5V,
        S_48VDC,
        S2ADC,
        S1_5V,
        S2_10V,
        NO_DIR,
        WITH_DIR,

        DIO_IN,
        DIO_OUT,
        ANA_OUT,
        CALC,

        FRQ_NO_DIR,
        FRQ_WITH_DIR,
        CNT_NO_DIR,
        CNT_WITH_DIR,

        VC820,
        METEX,
        VC9x0,

        /// <summary>
        /// Placed after VC9x0, so it takes 23 without renumbering the earlier members.
        /// </summary>
        S_PM_20MA,
        VC830
    }

    public enum HTCL_STATUS : int
    {
        NOT_ACTIVE = 0,
        ACTIVE = 1
    }

    public enum HTCL_VALUE_STATUS : int
    {
        /// <summary>
        /// Zero and positive values name valid readings, while every negative value names a failure
        /// or unavailable state.
        /// </summary>
        OK = 0,
        OK_ON = 1,
        OK_OFF = 2,
        OK_HEX = 3,
        CABLE_BREAK = -1,
        NOCAN = -2,
        CANOFF = -3,
        DIV0 = -4,
        NODVM = -5,
        AD_OVER = -6,
        AD_UNDER = -7,
        CANRANGE = -8,
        NOZIGBEE = -9,
        LIMITOVER = -10,
        LIMITUNDER = -11,
        UNDEF = -12,
        INACTIVE = -13,
    }

    #endregion

    #region Transfer interface definitions
    public enum HTCL_TYP_INTERFACE : int
    {
        /// <summary>
        /// The only negative member; RS485 and TCP continue implicitly as 2 and 3.
        /// </summary>
        HTCL_TYP_NONE = -1,
        USB = 0,
        RS232 = 1,
        RS485,
        TCP
    }

    public enum HTCL_RS232BAUD : int
    {
        /// <summary>
        /// Members are indices 0 to 7, not rates: casting _9600 gives 3, not 9600.
        /// </summary>
        _1200 = 0,
        _2400,
        _4800,
        _9600,
        _19200,
        _38400,
        _57600,
        _115200
    }

    public enum HTCL_UPDATE_STATE : int
    {
        INACTIVE = 0,
        TRANSFER_FILE,
        DELETE_FLASH,
        PROGRAMM_FLASH,
        FINISHED,
        RESET_PROGRESS,
        CANCELED_BY_USER,
        CANCELED_BY_ERROR,
        VERIFY,
        TRANSFER_PRELOADER,
        TRANSFER_MONIOR,
        WAIT_ON_AUTORESET,
        TRANSFER_ARM,
        WAIT_ON_TARGET,
        TRANSFER_BOOTLOADER,
        /// <summary>
        /// Implicitly numbered, so this last state is 15.
        /// </summary>
        WAIT_ON_TARGET_x070
    };
    #endregion

    #region LOAD_MEMORY
    public enum HTCL_MEMORY_STATE : int
    {
        INACTIVE = 0,
        RECORDING = 1,
        TRANSFER_TO_SD = 2,
        READY_FOR_TRANSFER_TO_PC = 3,
        TRANSFER_TO_PC = 4,
        TRANSFER_TO_PC_FINISHED = 5,
        TRANSFER_TO_PC_ABORTED = 6,
        TRANSFER_TO_PC_ERROR = 7,
        TRANSFER_TO_PC_ERROR_BULK_PIPE = 8,
        TRANSFER_SD_TO_RAM = 9,
        /// <summary>
        /// Set apart at 99, outside the 0 to 9 sequence of the other states.
        /// </summary>
        DEV_NOT_INVOLVED = 99
    }
    #endregion

    #region printing defines
    public enum HTCL_PRINTER_MODE : int
    {
        /// <summary>
        /// There is no zero member, so a default value of this enum, or of HTCL_PRINTER_TYPE, has
        /// no name.
        /// </summary>
        _9PIN = 1,
        _24PIN = 2,
        EPSON_COLOR = 3,
        HP_MONO = 4,
        HP_COLOR = 5,
        CANON = 6
    }
    public enum HTCL_PRINTER_TYPE : int
    {
        OTHER = 1,
        NEC_P2X = 2,
        EPSON_LQ500 = 3,
        DPU_414 = 4,
        STYLUS_C880 = 5,
        LJ1100 = 6,
        HP350C = 7,
        HP890C = 8,
        HP990CXI = 9,
        CANON_S450 = 10
    }
    #endregion

    #region Define LOAD_MEMORY_CHANNELS

    public enum HTCL_TRIG_MODE : int
    {
        NO = 0,
        CHN = 1,
        MEM = 2,
        KEY = 3,
        MANUAL = 4,
        TIMER = 5
    }

    public enum HTCL_TRIG_LINK : int
    {
        NO = 0,
        AND = 1,
        OR = 2,
        /// <summary>
        /// Implicitly 3.
        /// </summary>
        START_STOP
    }

    public struct ONLINE_CHN
    {
        /// <summary>
        /// A 64-bit mask, so one bit per channel covers up to 64 channels.
        /// </summary>
        public UInt64 ChannelMask;
        public UInt64 RealChannelMask;
        public byte Variable1;
        public byte Variable2;
        public byte Variable3;
        public byte Variable4;
        public byte Variable5;

        public byte Unit1;
        public byte Unit2;
        public byte Unit3;
        public byte Unit4;
        public byte Unit5;
        public byte Unit6;
        public byte Unit7;
        public byte Unit8;
        public byte Unit9;
        public byte Unit10;
        public byte Unit11;
    }
    #endregion

    #region defines for printing and data logging
    public enum HTCL_PWM_FILTER : int
    {
        PWM_FILTER_OFF = 0,
        PWM_FILTER_ON = 1
    }

    public enum HTCL_PAPER_FORMAT : int
    {
        A4 = 0,
        US_LETTER = 1
    }
    #endregion

    #region defines for patrick history data
    public enum HTCL_PARTICLE_CLASS : ushort
    {
        ISO = 0,
        SAE = 1
    }

    public enum HTCL_PARTICLE_SIZE : ushort
    {
        MICRO_4 = 4,
        MICRO_6 = 6,
        MICRO_14 = 14,
        MICRO_21 = 21
    }
    /// <summary>
    /// Holds eight 32-bit and four 16-bit fields, 40 bytes of data in declared order; as a struct
    /// it is copied on assignment.
    /// </summary>
    public struct PATRICK_HISTORY_DATA
    {
        public UInt32 Index;
        public UInt32 Oph_Cpu;
        public UInt32 Conc4u;
        public UInt32 Conc6u;
        public UInt32 Conc14u;
        public UInt32 Conc21u;
        public UInt32 Flow;
        public UInt32 MeasTime;
        public UInt16 ErrorWord1;
        public UInt16 ErrorWord2;
        public UInt16 ErrorWord3;
        public UInt16 ErrorWord4;
    }
    #endregion
    #endregion
}

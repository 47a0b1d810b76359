using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public partial class DrameVo
{
    #region Konstanten

    public const int MAX_DEVICES            =   6   ;
    public const int MAX_CHN_PER_DEV        =   64  ;
    public const int MAX_AD_PER_DEV			=	64	;
    public const int MAX_FRQ_PER_DEV		=	16	;
    public const int MAX_TRIGGER            =   6   ;

    private const int  HT_ERR_LIB_HTComLib_NO_ERROR         = 0;
    private const uint HT_ERR_DevIdx_OUT_OF_RANGE           = 0xE0000002;
    private const uint HT_ERR_DEV_PARREQ_VALUE_TOO_SMALL    = 0xE00000B1;
    private const uint HT_ERR_COMMAND_STRUCT_INVALID        = 0xE0000283;
    private const uint HT_ERR_LICENCE_NOT_VALID             = 0xE0000303;
    private const uint HT_ERR_NOT_POSSIBLE                  = 0xE0000304;

    //*************************************************
    private const string HT_RS232LIB    = "HT_RS232Lib.dll";
    private const string HT_RS485LIB    = "HT_RS485Lib.dll";
    private const string HT_USBLIB      = "HT_USBLib.dll";
    private const string HT_DEVICELIB   = "HT_DeviceLib.dll";
    //*************************************************

    #endregion
    #region Puplic structs und classes

    public enum HTCL_Instrument_Flags
    {
        INSTRUMENT_FLAG_RUN         = 0x01,
        INSTRUMENT_FLAG_ON_ISDS     = 0x02,
        INSTRUMENT_FLAG_VIRTUAL     = 0x04,
        INSTRUMENT_FLAG_HMEM_RUN    = 0x08,
        INSTRUMENT_FLAG_POWER_EXT   = 0x10
    }
    public enum HTCL_MemoryCardStates  //for SD-Cards only
    {
        HTCL_MEMCARD_UNKNOWN_STATE  = 0,
        HTCL_MEMCARD_NOT_PRESENT    = 1,    // card not present
        HTCL_MEMCARD_PRESENT        = 2,    // card is in the instrument, but no file system mounted or mounted as HOST PC USB disk
        HTCL_MEMCARD_VFAT_MOUNTED   = 3,    // card is in the instrument, VFAT mounted, for instrument file system access
        HTCL_MEMCARD_SD_EXPOSED_RW  = 4,    // card is in the instrument, exposed to PC via USB, read / write
        HTCL_MEMCARD_SD_EXPOSED_RO  = 5     // card is in the instrument, exposed to PC via USB, read only
    }
    public enum HTCL_Instrument_LoggerModes
    {
        HTCL_InstrumentMode_unknown = -1,   // unknown 
        HTCL_InstrumentMode_normal  =  0,   // logger mode, continuously writing to flash
        HTCL_InstrumentMode_hmem    =  1    // blackbox mode, using internal ram for data store
    }
    public enum HTCL_START_MODE         //used as an safety guard for start memory 
    {
        HTCL_START_MODE_FORCE       = 0,    // used for transfer mwf to RAM by means of HTCL_DeviceLib_SeriesToMwf automatically
        HTCL_START_MODE_OVERWRITE   = 1,    // overwrite existing data 
        HTCL_START_MODE_NEW         = 2     // write to next clean RAM or SD card memory 
    }
    public enum HTCL_MEMORY_TYPE
    {
        HTCL_MEMORY_TYPE_RAM             = 0,   //values were scanned IN to the Memory RAM
        HTCL_MEMORY_TYPE_FLASH           = 1,   //reserved at date of creation
        HTCL_MEMORY_TYPE_EXT_CARD        = 2,   //values were scanned IN to the Memory SD-Card located in the instrument
        HTCL_MEMORY_TYPE_MWFdef_Programm = 3    //Take the settings from definition and general Settings in htsl.conf or use HTCL_SA_ON_SD and HTCL_MEMORY_TYPE_EXT_CARD

    }
    public enum HTCL_SD_STATE           //it seams to be, that the structure Device_Data must be defined due to code optimisation parameters!
    {
        HTCL_SD_READ_NON            =   0,
        HTCL_SD_READ_RAM            =   1,
        HTCL_SD_READ_SD             =   2       
    }
    public struct DEVICE
    {
        public  int     IndicRate;              // Indikationsrate
        public  int     Captured;               // Messwerte gesamt
        public  int     Memo;                   // Speicherart; 0 = Ram, 1 = Catalog, 2 Load from SD
        public  int     Managed;                // gemanged
        public  int     NumberTriggers;         // Anzahl Trigger
        public  int     NumberChannels;         // Kanalzahl
        public  int     SamplInterval;          // US interval
        public  int     StrLen;                 //

        // Wird vom Treiber über "ref DEVICE" gefüllt: Reihenfolge und Typen müssen dem C-Struct entsprechen
        public  int     kzValid;                // 1 = Gerätedaten gültig
        public  int     DeviceIndex;
        public  UInt16  Type;
        public  UInt16  SubType;
        public  UInt16  HWVersion;
        public  byte    Name1, Name2, Name3, Name4, Name5, Name6, Name7, Name8, Name9, Name10, Name11, Name12, Name13, Name14, Name15, Name16;
        public  byte    Name17, Name18, Name19, Name20, Name21, Name22, Name23, Name24, Name25, Name26, Name27, Name28, Name29, Name30, Name31;
        public  byte    VersionsNo;             // Major (obere 4 Bit), Minor (untere 4 Bit)
        public  byte    VersionsLetter;
        public  int     MaxMem;
        public  int     ADchannels;
        public  int     FRQchannels;
        public  int     DIOchannels;
        public  int     AAchannels;
        public  int     SPECchannels;
        public  int     SizeReceiveBuf;
        public  int     SizeSendBuf;
        public  int     USBMin;
        public  int     RS232Min;
        public  UInt32  SerialNo;
        public  UInt32  SpecialFunctionMask;
    }
    public struct DISPLAY_PAR
    {
        public  UInt64[]    ChannelBitsDev;
        public  byte[,]     ChannelPosition;
        public  byte[,]     Color;
        public  byte[,]     Symbols;
        public  float[,]    ScalingMinDev;
        public  float[,]    ScalingMaxDev;
        public  byte[]      xChannel;
        public  byte        Contrast;
        public  int         Mode;
        public  byte        NumberDisplays;
        public  byte        NumberListElements;
        public  byte        PositionMode;
        public  short       Rate;
        public  bool        kzRotation;
        public  bool        kzUseColors;
        public  bool        kzUseSymbols;

        public DISPLAY_PAR()
        {
            ChannelBitsDev  = new UInt64[MAX_DEVICES];
            ChannelPosition = new byte[MAX_DEVICES, MAX_CHN_PER_DEV];
            Color           = new byte[MAX_DEVICES, MAX_CHN_PER_DEV];
            Symbols         = new byte[MAX_DEVICES, MAX_CHN_PER_DEV];
            ScalingMinDev   = new float[MAX_DEVICES, MAX_CHN_PER_DEV];
            ScalingMaxDev   = new float[MAX_DEVICES, MAX_CHN_PER_DEV];
            xChannel        = new byte[MAX_DEVICES];
        }
    }
    public struct MEMORY_PAR
    {
        public  UInt64[]    ChannelBits;
        public  UInt64[]    ChannelBitsSlowRate;
        public  UInt16[,]   ChannelFactorRate2;
        public  UInt16[]    FactorRate2;
        public  UInt32      MemoryTimeSec;
        public  int         Mode;
        public  UInt16      Pretrigger;
        public  UInt32      ScanRate100µs;
        public  short       TriggerLink;
        public  byte[]      TriggerMode;
        public  short[]     TriggerChannel;
        public  byte[]      TriggerCondition;
        public  float[]     TriggerValue;
        public  UInt32[]    TriggerTime;

        public MEMORY_PAR()
        {
            ChannelBits         = new UInt64[MAX_DEVICES];
            ChannelBitsSlowRate = new UInt64[MAX_DEVICES];
            ChannelFactorRate2  = new UInt16[MAX_DEVICES, MAX_CHN_PER_DEV];
            FactorRate2         = new UInt16[MAX_DEVICES];
            TriggerMode         = new byte[MAX_TRIGGER];
            TriggerChannel      = new short[MAX_TRIGGER];
            TriggerCondition    = new byte[MAX_TRIGGER];
            TriggerValue        = new float[MAX_TRIGGER];
            TriggerTime         = new UInt32[MAX_TRIGGER];
        }
    }
    public struct DEVICE_PAR
    {
        public  byte[]      Language;
        public  bool[]      IsdsFlag;
        public  byte[]      IsdsUnit;
        public  UInt16[]    HWFilterMode;
        public  bool[,]     CanActivFlag;
        public  bool[,]     CanTerminationFlag;
        public  bool[]      CanPowerFlag;
        public  UInt16[,]   CanBaudRate;
        public  UInt16[]    RS232BaudRate;
        public  UInt16[,]   AD_HW_Filter;
        public  UInt16[,]   AD_SW_Filter;
        public  UInt16[,]   FRQ_MinFilter;
        public  UInt16[,]   FRQ_GateTime;
        public  string[]    Company;
        public  byte[]      PaperFormat;
        public  byte[]      PrinterControl;
        public  byte[]      PrinterType;
        public  bool[]      LoggerFlag;
        public  bool[]      HYDROrunFlag;
        public  UInt32[]    TcpAddress;
        public  UInt32[]    GatewayAddress;
        public  UInt32[]    SubnetMask;
        public  string[]    TcpPassword;
        public  string[]    TcpStationName;

        public DEVICE_PAR()
        {
            Language            = new byte[MAX_DEVICES];
            IsdsFlag            = new bool[MAX_DEVICES];
            IsdsUnit            = new byte[MAX_DEVICES];
            HWFilterMode        = new UInt16[MAX_DEVICES];
            CanActivFlag        = new bool[MAX_DEVICES, 2];
            CanTerminationFlag  = new bool[MAX_DEVICES, 2];
            CanPowerFlag        = new bool[MAX_DEVICES];
            CanBaudRate         = new UInt16[MAX_DEVICES, 2];
            RS232BaudRate       = new UInt16[MAX_DEVICES];
            AD_HW_Filter        = new UInt16[MAX_DEVICES, MAX_AD_PER_DEV];
            AD_SW_Filter        = new UInt16[MAX_DEVICES, MAX_AD_PER_DEV];
            FRQ_MinFilter       = new UInt16[MAX_DEVICES, MAX_FRQ_PER_DEV];
            FRQ_GateTime        = new UInt16[MAX_DEVICES, MAX_FRQ_PER_DEV];
            Company             = new string[MAX_DEVICES];
            PaperFormat         = new byte[MAX_DEVICES];
            PrinterControl      = new byte[MAX_DEVICES];
            PrinterType         = new byte[MAX_DEVICES];
            LoggerFlag          = new bool[MAX_DEVICES];
            HYDROrunFlag        = new bool[MAX_DEVICES];
            TcpAddress          = new UInt32[MAX_DEVICES];
            GatewayAddress      = new UInt32[MAX_DEVICES];
            SubnetMask          = new UInt32[MAX_DEVICES];
            TcpPassword         = new string[MAX_DEVICES];
            TcpStationName      = new string[MAX_DEVICES];
        }
    }
    private enum ErrorCode : uint
    {
        None            = 0,
        Not_Initialized = 0xE0000003,
        Copro_Failed    = 0xE0000041,
        Parameter       = 0xE0000042,
        Copro_Timeout   = 0xE0000045,
        ChannelName     = 0xE0000101,
        Missing_OEM     = 0xE0000303
    }
    public struct CHANNEL
        {
        public  short       r_devIdx            ;
        public  short       r_pos               ;
        public  short       r_channle           ;     	// Channel

        public byte[]      SensorName           ;       //new byte[16];     	// string name for sensor
        public byte[]      VarName              ;                       //new byte[16];     	// string name / variable name for sensor
        public byte[]      Unit                 ;                       //new byte[8];    	// string unit
        public byte[]      PName0               ;                       //new byte[16];     	// string name for linearisation table
        public byte[]      PName1               ;                       //new byte[16];     	// string name for linearisation table
        public byte[]      PName2               ;                       //new byte[16];     	// string name for linearisation table
        public byte[]      PName3               ;                       //new byte[16];     	// string name for linearisation table
        public byte[]      PName4               ;                       //new byte[16];     	// string name for linearisation table
        public byte[]      PName5               ;                       //new byte[16];     	// string name for linearisation table
        public byte[]      PName6               ;                       //new byte[16];     	// string name for linearisation table
        public byte[]      PName7               ;                       //new byte[16];     	// string name for linearisation table

        public byte[]      UTF8SensorName        ;       //new byte[60];     	// UTF8 string name for sensor
        public byte[]      UTF8VarName           ;                       //new byte[60];     	// UTF8 string name / variable name for sensor
        public byte[]      UTF8Unit              ;                       //new byte[24];    	// UTF8 string unit

        public short        Signal              ;     	// 0-3 OneWire, 4-5 Level, 6-7 interface
        public short        IndRate             ;
        
        public float        Scaling             ;     	// Scaling / Slope
        public float        ZeroPoint           ;     	// Zeropoint / Offset
        public float        CalVal0             ;     	// Calibration value for Linearisation point0
        public float        CalVal1             ;     	// Calibration value for Linearisation point1
        public float        CalVal2             ;     	// Calibration value for Linearisation point2
        public float        CalVal3             ;     	// Calibration value for Linearisation point3
        public float        CalVal4             ;     	// Calibration value for Linearisation point4
        public float        CalVal5             ;     	// Calibration value for Linearisation point5
        public float        CalVal6             ;     	// Calibration value for Linearisation point6
        public float        CalVal7             ;     	// Calibration value for Linearisation point7
        public float        AbsVal0             ;     	// Measuring values for Linearisation table point0
        public float        AbsVal1             ;     	// Measuring values for Linearisation table point1
        public float        AbsVal2             ;     	// Measuring values for Linearisation table point2
        public float        AbsVal3             ;     	// Measuring values for Linearisation table point3
        public float        AbsVal4             ;     	// Measuring values for Linearisation table point4
        public float        AbsVal5             ;     	// Measuring values for Linearisation table point5
        public float        AbsVal6             ;     	// Measuring values for Linearisation table point6
        public float        AbsVal7             ;     	// Measuring values for Linearisation table point7

        public short        Wire                ;     	// OneWire value
        public short        Format              ;
        public short        NumberLinTable      ;     	// Linearisation table number of points
        public short        CJCSource           ;     	// 0: internal, 1-6: Channel groups
        public short        BreakValue          ;     	// Breakvalue
        public short        CAN_CalcMethode     ;     	// ignored / unsupported
        public short        RefMemo             ;     	// 0: compare to memory, 1: compare to channels
        public short        RefChannel          ;     	// Refchannel
        public short        Filter              ;     	// AD-Filter
        public short        H_FilterType        ;     	// Hardware filter type
        public short        H_FilterRate        ;     	// Hardware filter rate
        public short        H_FilterFactor      ;     	// Hardware filter factor
        public float        H_FilterErfMet      ;     	// Hardware filter ErfMet
        public short        CalcMethod          ;     	// Calculation method
        public short        CalcRefChannel      ;     	// Calculation reference channels
        public float        CalcLevel           ;     	// Calculation level

        public short        CalcTimeOut         ;     	// Calculation timeout
        public short        ISDSEnable          ;     	// Enable ISDS

        public byte[]       ISDSVarName          ;                       //new byte[8];      	// ISDS Sensor name / Variable
        public byte[]       ISDSUnit             ;                       //new byte[8];     	// ISDS Unit
        public short        ISDSSignal          ;     	// ISDS Signal
        public float        ISDSRefVal0         ;     	// ISDS Reference value
        public float        ISDSRefVal1         ;     	// ISDS Reference value
        public float        ISDSActVal0         ;     	// ISDS actual value
        public float        ISDSActVal1         ;     	// ISDS actual value
        public byte[]       ISDSSensorName      ;                       //new byte[16];     	// ISDS Sensor name

        public float        AL92_ScaleFactor    ;     	// AL-92 scaling factor
        public float        AL92_ZeroPoint      ;     	// AL-92 offset factor
        public short        AL92_Decimal        ;     	// AL-92 decimal value
        public short        AL92_Type           ;     	// AL-92 sensor type

        public byte[]       ValuesStore          ; //[23]     ;   // dummies
        public byte[]       ValueChx             ; //[12]     ; // aligment 430

        public short        ResetMinMax         ;     	// ignored
        public short        ResetStationCounters;     	// ignored

        public byte[]       UTF8PName0               ;                       //new byte[48];     	// UTF8 string name for linearisation table
        public byte[]       UTF8PName1               ;                       //new byte[48];     	// UTF8 string name for linearisation table
        public byte[]       UTF8PName2               ;                       //new byte[48];     	// UTF8 string name for linearisation table
        public byte[]       UTF8PName3               ;                       //new byte[48];     	// UTF8 string name for linearisation table
        public byte[]       UTF8PName4               ;                       //new byte[48];     	// UTF8 string name for linearisation table
        public byte[]       UTF8PName5               ;                       //new byte[48];     	// UTF8 string name for linearisation table
        public byte[]       UTF8PName6               ;                       //new byte[48];     	// UTF8 string name for linearisation table
        public byte[]       UTF8PName7               ;                       //new byte[48];     	// UTF8 string name for linearisation table

        public byte[]       UTF8ISDSVarName          ;                       //new byte[24];     // UTF8 ISDS Sensor name / Variable
        public byte[]       UTF8ISDSUnit             ;                       //new byte[24];     // UTF8 ISDS Unit
        public byte[]       UTF8ISDSSensorName       ;                       //new byte[48];     // UTF8 ISDS Sensor name

        public byte[] CP1252SensorName;    //new byte[16];     	// string name for sensor in codepage 1252
        public byte[] CP1252VarName;    //new byte[16];     	// string name / variable name for sensor in codepage 1252
        public byte[] CP1252Unit;    //new byte[8];    	// string unit in codepage 1252
        public byte[] CP1252PName0;    //new byte[16];     	// string name for linearisation table in codepage 1252
        public byte[] CP1252PName1;    //new byte[16];     	// string name for linearisation table in codepage 1252
        public byte[] CP1252PName2;    //new byte[16];     	// string name for linearisation table in codepage 1252
        public byte[] CP1252PName3;    //new byte[16];     	// string name for linearisation table in codepage 1252
        public byte[] CP1252PName4;    //new byte[16];     	// string name for linearisation table in codepage 1252
        public byte[] CP1252PName5;    //new byte[16];     	// string name for linearisation table in codepage 1252
        public byte[] CP1252PName6;    //new byte[16];     	// string name for linearisation table in codepage 1252
        public byte[] CP1252PName7;    //new byte[16];     	// string name for linearisation table in codepage 1252

        public byte[] CP1252ISDSVarName;    //new byte[8];      	// ISDS Sensor name / Variable in codepage 1252
        public byte[] CP1252ISDSUnit;    //new byte[8];     	// ISDS Unit in codepage 1252
        public byte[] CP1252ISDSSensorName;    //new byte[16];     	// ISDS Sensor name in codepage 1252
    }

    #endregion
    #region Private structs und classes

    #endregion
    #region Variablen
    //  3rd party dll functions, which are called within FT_CHReader
    //  if these functions are present in the dynamic library

    //*************************************************
    //  Types
    //*************************************************
    public enum HT_Radiotype
    {
        DEFAULT         = 0,
        RFM2GG2HPC1     = 1,
        ROCHE_DPP       = 2,
        SODALEC         = 3,
        TETRA           = 4
    }
    //*************************************************
    //  Konfiguration
    //*************************************************

    [DllImport(HT_RS232LIB, EntryPoint = "HT_RS232Lib_GetVersion",CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_RS232Lib_GetVersion(char *Version, UInt16 MaxLen);
    [DllImport(HT_RS232LIB, EntryPoint = "HT_RS232Lib_OpenInterface", CharSet = CharSet.Ansi)]
    public static extern int HT_RS232Lib_OpenInterface(short PortNr, int BaudRate);
    [DllImport(HT_RS232LIB, EntryPoint = "HT_RS232Lib_OpenInterfaceExt", CharSet = CharSet.Ansi)]
    public static extern int HT_RS232Lib_OpenInterfaceExt(short PortNr, int BaudRate,short kz);
    [DllImport(HT_RS232LIB, EntryPoint = "HT_RS232Lib_CloseInterface", CharSet = CharSet.Ansi)]
    public static extern int HT_RS232Lib_CloseInterface();
    [DllImport(HT_RS232LIB, EntryPoint = "HT_RS232Lib_GetPortNr", CharSet = CharSet.Ansi)]
    public static extern short HT_RS232Lib_GetPortNr();
    [DllImport(HT_RS232LIB, EntryPoint = "HT_RS232Lib_GetBaudRate", CharSet = CharSet.Ansi)]
    public static extern int HT_RS232Lib_GetBaudRate();
    
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_ActivateLicense", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_ActivateLicense(char *License);

    [DllImport(HT_RS485LIB, EntryPoint = "HT_RS485Lib_GetVersion", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_RS485Lib_GetVersion(char* Version, UInt16 MaxLen);
    [DllImport(HT_RS485LIB, EntryPoint = "HT_RS485Lib_SetMaxAdr", CharSet = CharSet.Ansi)]
    public static extern int HT_RS485Lib_SetMaxAdr(short MaxAdr);
    [DllImport(HT_RS485LIB, EntryPoint = "HT_RS485Lib_OpenInterface", CharSet = CharSet.Ansi)]
    public static extern int HT_RS485Lib_OpenInterface(short PortNr, int BaudRate);
    [DllImport(HT_RS485LIB, EntryPoint = "HT_RS485Lib_CloseInterface", CharSet = CharSet.Ansi)]
    public static extern int HT_RS485Lib_CloseInterface();
    [DllImport(HT_RS485LIB, EntryPoint = "HT_RS485Lib_GetPortNr", CharSet = CharSet.Ansi)]
    public static extern short HT_RS485Lib_GetPortNr();
    [DllImport(HT_RS485LIB, EntryPoint = "HT_RS485Lib_GetBaudRate", CharSet = CharSet.Ansi)]
    public static extern int HT_RS485Lib_GetBaudRate();

    [DllImport(HT_USBLIB, EntryPoint = "HT_USBLib_OpenInterface", CharSet = CharSet.Ansi)]
    public static extern int HT_USBLib_OpenInterface();
    [DllImport(HT_USBLIB, EntryPoint = "HT_USBLib_CloseInterface", CharSet = CharSet.Ansi)]
    public static extern int HT_USBLib_CloseInterface();

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetDebugMask", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetDebugMask(int Mask);

    //*************************************************
    //  Kanalfunktionen
    //*************************************************
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_ConvertMultiChannelValue", CharSet = CharSet.Ansi)]
    public static extern UInt32 HT_DeviceLib_ConvertMultiChannelValue(float wert);

    //*************************************************
    //  Sysnthax
    //*************************************************
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetLastAdrRS485")]
    public static extern int HT_DeviceLib_SetLastAdrRS485(int Mask);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_DetectInstrument", CharSet=CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_DetectInstrument(short DevIdx, ref DEVICE p, byte *pBuf, short len);
    // Method to get the instrument list for an IP-address-list or COM-Port-List
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_DetectInstrumentLight", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_DetectInstrumentLight(short DevIdx, ref DEVICE p, byte* pBuf, short len);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_ChangeDeviceOrder", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_ChangeDeviceOrder(short *pList);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetInterface", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetInterface(short Interface);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetWireless", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetWireless(short kz);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetDevSerialNumber", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetDevSerialNumber(short DevIdx,int SerialNumber);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetDevCompany", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_SetDevCompany(short DevIdx, byte *pCompany);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_If_Support_Command_AP", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_If_Support_Command_AP(short DevIdx);

    //*************************************************
    //  Akku- und Batteriepack-Statusinformationen
    //*************************************************
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetPowerState", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetPowerState(short DevIdx, Int16* pBattery, Int16* pExtPower);

    //*************************************************
    //  Onlinebetrieb
    //*************************************************
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetNumberOnlineChannel", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetNumberOnlineChannel(short DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetOnlineChannel", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetOnlineChannel(short DevIdx, short OnlChnIdx, ref ONLINE_CHN p);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetOnlineNumberChannel", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetOnlineNumberChannel(short DevIdx, short OnlChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetOnlineChannelName", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetOnlineChannelName(short DevIdx, short OnlChnIdx, byte* p);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetOnlineChannelNumber", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetOnlineChannelNumber(short DevIdx, short OnlChnIdx, byte *p);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetOnlineChannelSignal", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetOnlineChannelSignal(short DevIdx, short OnlChnIdx, byte *p);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetOnlineChannelCal", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetOnlineChannelCal(short DevIdx, short OnlChnIdx, byte *p);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetOnlineChannelZeroPoint", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetOnlineChannelZeroPoint(short DevIdx, short OnlChnIdx, byte *p);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetOnlineChannelFilter", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetOnlineChannelFilter(short DevIdx, short OnlChnIdx, byte *p);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetOnlineChannelLinTable", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetOnlineChannelLinTable(short DevIdx, short OnlChnIdx, byte *p);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IsOnlineChannelISDS", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_IsOnlineChannelISDS(short DevIdx, short ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IsOnlineChannelMultiChannel", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_IsOnlineChannelMultiChannel(short DevIdx, short ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IsOnlineChannelLinearisation", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_IsOnlineChannelLinearisation(short DevIdx, short ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetOnlineChannelIndRate", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetOnlineChannelIndRate(short DevIdx, short ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_ReadOnlineChannelLinTab", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_ReadOnlineChannelLinTab(short DevIdx, short ChnIdx, float* pWerte, float* pCalVal);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_WriteOnlineChannelLinTab", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_WriteOnlineChannelLinTab(short DevIdx, short ChnIdx, float* pWerte, float* pCalVal);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_DeleteOnlineChannelLinTab", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_DeleteOnlineChannelLinTab(short DevIdx, short ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_StartOnlineMode", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_StartOnlineMode(short DevIdx, UInt64 ChnMask, UInt32 ScanRateMS, UInt32 Records);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_StopOnlineMode", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_StopOnlineMode(short DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetOnlineRecord", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetOnlineRecord(short DevIdx, float *p);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetOnlineRecordWithState", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetOnlineRecordWithState(short DevIdx, float *p, short *pState);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetMaxOnlineRecords", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetMaxOnlineRecords(short DeviceIndex, UInt64 ChannelMask, UInt32 ScanRateMS);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetMaxOnlineChannels", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetMaxOnlineChannels(short DeviceIndex, UInt32 ScanRateMS, UInt32 Records);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetMaxOnlineRateMS", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetMaxOnlineRateMS(short DeviceIndex, UInt64 Channelmask, UInt32 Records);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IsNewOnlineRecord", CharSet = CharSet.Ansi)]
    public static extern bool HT_DeviceLib_IsNewOnlineRecord();
    
    //*************************************************
    //  Datenspeicher
    //*************************************************
    // Datenspeicher aus dem Geraet lesen und in den Datenspeicher-Cache legen.
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetSeriesNames", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetSeriesNames(short DevIdx,  byte* p);
    
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetSeriesNameSize", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetSeriesNameSize(short DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetSeriesNumberRecords", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetSeriesNumberRecords(short DevIdx, short MemIdx);
    
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetSeriesNumberTriggerRecord", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetSeriesNumberTriggerRecord(short DevIdx, short MemIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetSeriesScanRateUsec", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetSeriesScanRateUsec(short DevIdx, short MemIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetSeriesFileName", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetSeriesFileName(short DevIdx, short MemIdx, byte* p);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetSeriesFormattedFileName", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetSeriesFormattedFileName(short DevIdx, short MemIdx, byte* p);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetSeriesYear", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetSeriesYear(short DevIdx, short MemIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetSeriesMonth", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetSeriesMonth(short DevIdx, short MemIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetSeriesDay", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetSeriesDay(short DevIdx, short MemIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetSeriesHour", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetSeriesHour(short DevIdx, short MemIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetSeriesMinute", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetSeriesMinute(short DevIdx, short MemIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetSeriesInformation", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetSeriesInformation(short DevIdx, short MemIdx, byte* p);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetSeriesTrigger", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetSeriesTrigger(short DevIdx, short MemIdx, byte* p);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetSeriesNumberChannel", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetSeriesNumberChannel(short DevIdx, short MemIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetSeriesChannelVariable", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetSeriesChannelVariable(short DevIdx, short MemIdx, short ChnIdx, byte* p);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetSeriesChannelUnit", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetSeriesChannelUnit(short DevIdx, short MemIdx, short ChnIdx, byte* p);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetSeriesChannelName", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetSeriesChannelName(short DevIdx, short MemIdx, short ChnIdx, byte* p);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetSeriesChannelNumber", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetSeriesChannelNumber(short DevIdx, short MemIdx, short ChnIdx, byte* p);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetSeriesChannelSignal", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetSeriesChannelSignal(short DevIdx, short MemIdx, short ChnIdx, byte *p);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetSeriesChannelCal", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetSeriesChannelCal(short DevIdx, short MemIdx, short ChnIdx, byte *p);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetSeriesChannelZeroPoint", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetSeriesChannelZeroPoint(short DevIdx, short MemIdx, short ChnIdx, byte *p);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetSeriesChannelFilter", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetSeriesChannelFilter(short DevIdx, short MemIdx, short ChnIdx, byte *p);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetSeriesChannelLinTable", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetSeriesChannelLinTable(short DevIdx, short MemIdx, short ChnIdx, byte *p);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IsSeriesChannelISDS", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_IsSeriesChannelISDS(short DevIdx, short MemIdx, short ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IsSeriesChannelMultiChannel", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_IsSeriesChannelMultiChannel(short DevIdx, short MemIdx, short ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IsSeriesChannelLinearisation", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_IsSeriesChannelLinearisation(short DevIdx, short MemIdx, short ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetSeriesChannelIndRate", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetSeriesChannelIndRate(short DevIdx, short MemIdx, short ChnIdx);
    
    // Datenspeicher-Cache in den abstammungsverwandten Datenspeicher schreiben (die Container-Datei)
    // mwf-Datei erstellen anhand des Datenspeicher-Caches
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetSeriesNames", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_SetSeriesNames(short DevIdx, byte* pBuf, short len);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetFormatMwfDirectory", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_SetFormatMwfDirectory(char* Format);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetFormatMwfFileName", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_SetFormatMwfFileName(char* Format);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SeriesToMwf", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_SeriesToMwf(short DevIdx, short MemIdx, char* FileName);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_MultiSeriesToMwf", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_MultiSeriesToMwf(short DevIdx, short* MemIdx, char* FileName);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SeriesToMwfAndDelete", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_SeriesToMwfAndDelete(short DevIdx,short MemIdx, short Flag, char* FileName);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_MultiSeriesToMwfAndDelete", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_MultiSeriesToMwfAndDelete(short DevIdx, short* MemIdx, short Flag, char* FileName);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetSeriesToMwfStatus", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetSeriesToMwfStatus(float* FileStatus, float* RecStatus);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_CancelSeriesToMWF", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_CancelSeriesToMWF(byte mode);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetTransferErrorList", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetTransferErrorList(int *p);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetSDToRamStatus", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetSDToRamStatus(float* LoadStatus);   

    //  Handlewith Device Communication
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_Write", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_Write(Int16 DevIdx, byte* buf, Int16 anzahl);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_WriteEx", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_WriteEx(Int16 DevIdx, byte Commandbyte,  byte* buf, Int16 anzahl);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_Read", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_Read(Int16 DevIdx, byte* buf, Int16* bytes, Int16 Max);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_Release", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_Release();
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_MemCopy", CharSet = CharSet.Ansi)]
    public unsafe static extern void HT_DeviceLib_MemCopy(byte* pDestination, byte* pSource, Int16 len);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetSeriesCodePage", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetSeriesCodePage(short DevIdx, short MemIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDeviceCompany", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetDeviceCompany(short DevIdx, byte* p);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetSeriesName", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetSeriesName(short DevIdx, short MemIdx, byte* p);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetPatrickSeriesMask", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetPatrickSeriesMask(short DevIdx, UInt32* p);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_TransferPatrickSeries", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_TransferPatrickSeries(short DevIdx,short MemIdx,UInt32 StartRecord ,UInt16 NumberRecords );
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetPatrickRecord", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetPatrickRecord(PATRICK_HISTORY_DATA *p);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_StopTransferPatrickRecord", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_StopTransferPatrickRecord();
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetPatrickSerialNumber", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetPatrickSerialNumber(short DevIdx, short MemIdx, UInt32 *pNumber);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_ParticleCount2SAE", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_ParticleCount2SAE(UInt32 anzahl, UInt16 Size);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_ParticleCount2ISO", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_ParticleCount2ISO(UInt32 anzahl);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_PrepareStartMemory", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_PrepareStartMemory(Int16 DevIdx, short Flag);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_StartMemory", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_StartMemory(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_StartMemoryAllDevices", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_StartMemoryAllDevices();
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_StopMemory", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_StopMemory(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_StopMemoryAllDevices", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_StopMemoryAllDevices();
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_TriggerMemory", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_TriggerMemory(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_TriggerMemoryAllDevices", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_TriggerMemoryAllDevices();
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetMemoryStatus", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetMemoryStatus(Int16 DevIdx, short *Mode,short *Status);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetMemoryStatusAllDevices", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetMemoryStatusAllDevices(short *Mode, short *Status);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_TransferMemory", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_TransferMemory(char* FileName);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_CancelTransferMemory", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_CancelTransferMemory();
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_DeleteMemory", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_DeleteMemory(Int16 DevIdx, Int16 Mode, UInt16 MemIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_DeleteMemoryAllDevices", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_DeleteMemoryAllDevices();
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetMemoryStartedIndex", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetMemoryStartedIndex(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetMaxValuesPerRecording", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetMaxValuesPerRecording(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_Is_Function_Active", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_Is_Function_Active();
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_DoubleCmd", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_DoubleCmd();

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IfChannelSupportPWMFilter", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_IfChannelSupportPWMFilter(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IsChannelPWMFilter", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_IsChannelPWMFilter(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelPWMFilter", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetChannelPWMFilter(Int16 DevIdx, Int16 ChnIdx, Int16 Flag);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IfFilterSettingViaChannelParameter", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_IfFilterSettingViaChannelParameter(Int16 DevIdx);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelSupportedVariable", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetChannelSupportedVariable(Int16 DevIdx, Int16 ChnIdx, byte* pListe);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelSupportedSignal", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetChannelSupportedSignal(Int16 DevIdx, Int16 ChnIdx, Int16 *pListe);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelSupportedSignalBySelectedCalculation", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetChannelSupportedSignalBySelectedCalculation(Int16 DevIdx, Int16 ChnIdx, Int16 Calc, Int16 *pListe);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelSupportedCalculation", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetChannelSupportedCalculation(Int16 DevIdx, Int16 ChnIdx, Int16* pListe);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelSupportedDioOutMode", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetChannelSupportedDioOutMode(Int16 DevIdx, Int16 ChnIdx, Int16 *pListe);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelSupportedAnaOutMode", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetChannelSupportedAnaOutMode(Int16 DevIdx, Int16 ChnIdx, Int16 *pListe);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetCanSupportedFormat", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetCanSupportedFormat(Int16 DevIdx, Int16 ChnIdx, Int16 *pListe);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetCanSupportedCalculation", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetCanSupportedCalculation(Int16 DevIdx, Int16 ChnIdx, Int16 *pListe);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IsSupportSetChannelIdDontCare", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_IsSupportSetChannelIdDontCare(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IsSupportSetChannelCanOpen", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_IsSupportSetChannelCanOpen(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_ISDSRefresh", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_ISDSRefresh(Int16 DevIdx, UInt64 *pMask);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_ResetCounter", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_ResetCounter(Int16 DevIdx, Int16 ChnIdx);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelSupportedNumberOfLinTable", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetChannelSupportedNumberOfLinTable(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_TestParameterAfterEverySetParameter", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_TestParameterAfterEverySetParameter(Int16 DevIdx, bool Flag);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IfDeviceSupportsCommand_PKCI", CharSet = CharSet.Ansi)]
    public static extern bool HT_DeviceLib_IfDeviceSupportsCommand_PKCI(Int16 DevIdx);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IsCANChannel", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_IsCANChannel(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IsDIOOutChannel", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_IsDIOOutChannel(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IsAAChannel", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_IsAAChannel(Int16 DevIdx, Int16 ChnIdx);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDioOutIndex", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetDioOutIndex(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetAnaOutIndex", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetAnaOutIndex(Int16 DevIdx, Int16 ChnIdx);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_ReadChannelParameter", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_ReadChannelParameter(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_WriteChannelParameter", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_WriteChannelParameter(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_BuildChannelStructForInstrument", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_BuildChannelStructForInstrument(Int16 DevIdx, Int16 ChnIdx, byte *p);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetLastChannelIndex", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetLastChannelIndex(Int16 DevIdx);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_AnalyzeAnswerOnCommand_PKR", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_AnalyzeAnswerOnCommand_PKR(Int16 DevIdx, byte* rBuf, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_AnalyzeAnswerOnCommand_PLR", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_AnalyzeAnswerOnCommand_PLR(Int16 DevIdx, byte* rBuf, Int16 ChnIdx, Int16 TabIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_AnalyzeDIOChannel", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_AnalyzeDIOChannel(Int16 DevIdx, byte* rBuf, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_AnalyzeCANChannel", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_AnalyzeCANChannel(Int16 DevIdx, byte* rBuf, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_AnalyzeAAChannel", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_AnalyzeAAChannel(Int16 DevIdx, byte* rBuf, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IsChannelISDS", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_IsChannelISDS(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelType", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetChannelType(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelNetworkVariable", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetChannelNetworkVariable(Int16 DevIdx, Int16 ChnIdx, byte *pVar);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelVariable", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetChannelVariable(Int16 DevIdx, Int16 ChnIdx, byte *pVar);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelVariable", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_SetChannelVariable(Int16 DevIdx, Int16 ChnIdx, char *pVar, char *pUnit);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelUnit", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetChannelUnit(Int16 DevIdx, Int16 ChnIdx, byte* pUnit);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelUnit", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_SetChannelUnit(Int16 DevIdx, Int16 ChnIdx, char *pUnit);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelName", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetChannelName(Int16 DevIdx, Int16 ChnIdx, byte* pName);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelName", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_SetChannelName(Int16 DevIdx, Int16 ChnIdx, char *pName);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelSignal", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetChannelSignal(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelSignal", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetChannelSignal(Int16 DevIdx, Int16 ChnIdx, Int16 Signal);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelCalvalues", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetChannelCalvalues(Int16 DevIdx, Int16 ChnIdx, float *Value);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelCalvalues", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_SetChannelCalvalues(Int16 DevIdx, Int16 ChnIdx, float *pVal);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelZeroPoint", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetChannelZeroPoint(Int16 DevIdx, Int16 ChnIdx, float* ZeroPoint);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelZeroPoint", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetChannelZeroPoint(Int16 DevIdx, Int16 ChnIdx, float ZeroPoint);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelActLintabName", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetChannelActLintabName(Int16 DevIdx, Int16 ChnIdx, byte *pName);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelActLintabName", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_SetChannelActLintabName(Int16 DevIdx, Int16 ChnIdx, char *pName);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelLintabName", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetChannelLintabName(Int16 DevIdx, Int16 ChnIdx, Int16 TabIdx, byte *pName);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelLintabName", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_SetChannelLintabName(Int16 DevIdx, Int16 ChnIdx, Int16 TabIdx, char *pName);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelLintabValues", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetChannelLintabValues(Int16 DevIdx, Int16 ChnIdx, Int16 TabIdx, float *pRef, float *pAct);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelLintabValues", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_SetChannelLintabValues(Int16 DevIdx, Int16 ChnIdx, Int16 TabIdx, float *pRef, float *pAct);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelActLintabValues", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetChannelActLintabValues(Int16 DevIdx, Int16 ChnIdx, float *pRef, float *pAct);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelActLintabValues", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_SetChannelActLintabValues(Int16 DevIdx, Int16 ChnIdx, float *pRef, float *pAct);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelSelectedLintab", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetChannelSelectedLintab(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelSelectedLintab", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetChannelSelectedLintab(Int16 DevIdx, Int16 ChnIdx, Int16 LintabIdx);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelCalculation", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetChannelCalculation(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelCalculation", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetChannelCalculation(Int16 DevIdx, Int16 ChnIdx, Int16 CalcMethod);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelCalcLevel", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetChannelCalcLevel(Int16 DevIdx, Int16 ChnIdx, float* Level);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelCalcLevel", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetChannelCalcLevel(Int16 DevIdx, Int16 ChnIdx, float Level);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelCalcTimeOut", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetChannelCalcTimeOut(Int16 DevIdx, Int16 ChnIdx, Int16 *TimeOut);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelCalcTimeOut", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetChannelCalcTimeOut(Int16 DevIdx, Int16 ChnIdx, Int16 TimeOut);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelCalcFormula", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetChannelCalcFormula(Int16 DevIdx, Int16 ChnIdx, byte *pFormula);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelCalcFormula", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_SetChannelCalcFormula(Int16 DevIdx, Int16 ChnIdx, char *pFormula);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelCalcRefChannel", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetChannelCalcRefChannel(Int16 DevIdx, Int16 ChnIdx, Int16 RefIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelCalcRefChannel", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetChannelCalcRefChannel(Int16 DevIdx, Int16 ChnIdx, Int16 RefIdx, Int16 RefChannel);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelCanSpec", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetChannelCanSpec(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelCanSpec", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetChannelCanSpec(Int16 DevIdx, Int16 ChnIdx, Int16 CanSpec);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelCanBusNumber", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetChannelCanBusNumber(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelCanBusNumber", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetChannelCanBusNumber(Int16 DevIdx, Int16 ChnIdx, Int16 CanBusNumber);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelCanTimeout", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetChannelCanTimeout(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelCanTimeout", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetChannelCanTimeout(Int16 DevIdx, Int16 ChnIdx, Int16 TimeOut);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelCanIdentifier", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetChannelCanIdentifier(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelCanIdentifier", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetChannelCanIdentifier(Int16 DevIdx, Int16 ChnIdx, UInt32 CanID);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelCanFormat", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetChannelCanFormat(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelCanFormat", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetChannelCanFormat(Int16 DevIdx, Int16 ChnIdx, Int16 Format);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelCanDataOffset", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetChannelCanDataOffset(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelCanDataOffset", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetChannelCanDataOffset(Int16 DevIdx, Int16 ChnIdx, Int16 Offset);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelCanDataSize", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetChannelCanDataSize(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelCanDataSize", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetChannelCanDataSize(Int16 DevIdx, Int16 ChnIdx, Int16 Size);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelCanDataOrder", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetChannelCanDataOrder(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelCanDataOrder", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetChannelCanDataOrder(Int16 DevIdx, Int16 ChnIdx, Int16 CanOrder);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelCanFilter", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetChannelCanFilter(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelCanFilter", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetChannelCanFilter(Int16 DevIdx, Int16 ChnIdx, Int16 Filter);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelCanCommandByte", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetChannelCanCommandByte(Int16 DevIdx, Int16 ChnIdx, byte *Command);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelCanCommandByte", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetChannelCanCommandByte(Int16 DevIdx, Int16 ChnIdx, Int16 Command);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelCanIndexWord", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetChannelCanIndexWord(Int16 DevIdx, Int16 ChnIdx, UInt16 *Index);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelCanIndexWord", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetChannelCanIndexWord(Int16 DevIdx, Int16 ChnIdx, UInt16 IndexWord);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelCanCalculation", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetChannelCanCalculation(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelCanCalculation", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetChannelCanCalculation(Int16 DevIdx, Int16 ChnIdx, Int16 CanCalc);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelCanCanvalues", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetChannelCanCanvalues(Int16 DevIdx, Int16 ChnIdx, int *CanVal);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelCanCanvalues", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_SetChannelCanCanvalues(Int16 DevIdx, Int16 ChnIdx, int *CanVal);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelCanMeasvalues", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetChannelCanMeasvalues(Int16 DevIdx, Int16 ChnIdx, float *MeasVal);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelCanMeasvalues", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_SetChannelCanMeasvalues(Int16 DevIdx, Int16 ChnIdx, float *MeasVal);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelCanCalcOffset", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetChannelCanCalcOffset(Int16 DevIdx, Int16 ChnIdx, int *Offset);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelCanCalcOffset", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetChannelCanCalcOffset(Int16 DevIdx, Int16 ChnIdx, int Offset);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelCanCalcFactor", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetChannelCanCalcFactor(Int16 DevIdx, Int16 ChnIdx, float *CanFactor);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelCanCalcFactor", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetChannelCanCalcFactor(Int16 DevIdx, Int16 ChnIdx, float CanFactor);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelCanValueType", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetChannelCanValueType(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelCanValueType", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetChannelCanValueType(Int16 DevIdx, Int16 ChnIdx, Int16 Type);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelCanPDODecimal", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetChannelCanPDODecimal(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelCanPDODecimal", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetChannelCanPDODecimal(Int16 DevIdx, Int16 ChnIdx, Int16 Decimal);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IsChannelCanIdDontCare", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_IsChannelCanIdDontCare(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelCanIdDontCare", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetChannelCanIdDontCare(Int16 DevIdx, Int16 ChnIdx, Int16 Flag);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IsChannelCanOpen", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_IsChannelCanOpen(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelCanOpen", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetChannelCanOpen(Int16 DevIdx, Int16 ChnIdx, Int16 Flag);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelDioOutMode", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetChannelDioOutMode(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelDioOutMode", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetChannelDioOutMode(Int16 DevIdx, Int16 ChnIdx, Int16 Mode);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelDioOutChannel", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetChannelDioOutChannel(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelDioOutChannel", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetChannelDioOutChannel(Int16 DevIdx, Int16 ChnIdx, Int16 LinkChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelDioOutCondition", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetChannelDioOutCondition(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelDioOutCondition", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetChannelDioOutCondition(Int16 DevIdx, Int16 ChnIdx, Int16 Condition);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelDioOutCondValue", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetChannelDioOutCondValue(Int16 DevIdx, Int16 ChnIdx, float *Value);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelDioOutCondValue", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetChannelDioOutCondValue(Int16 DevIdx, Int16 ChnIdx, float Value);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelAnaOutState", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetChannelAnaOutState(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelAnaOutState", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetChannelAnaOutState(Int16 DevIdx, Int16 ChnIdx, Int16 State);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelAnaOutSignalSource", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetChannelAnaOutSignalSource(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelAnaOutSignalSource", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetChannelAnaOutSignalSource(Int16 DevIdx, Int16 ChnIdx, Int16 Source);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelAnaOutRefChannel", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetChannelAnaOutRefChannel(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelAnaOutRefChannel", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetChannelAnaOutRefChannel(Int16 DevIdx, Int16 ChnIdx, UInt16 RefChn);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelAnaOutRefValues", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetChannelAnaOutRefValues(Int16 DevIdx, Int16 ChnIdx, float *pRefVal);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelAnaOutRefValues", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_SetChannelAnaOutRefValues(Int16 DevIdx, Int16 ChnIdx, float *pRefVal);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelAnaOutStartStopValues", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetChannelAnaOutStartStopValues(Int16 DevIdx, Int16 ChnIdx, float *pValues);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelAnaOutStartStopValues", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_SetChannelAnaOutStartStopValues(Int16 DevIdx, Int16 ChnIdx, float *pValues);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelAnaOutTimeValues", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetChannelAnaOutTimeValues(Int16 DevIdx, Int16 ChnIdx, int *pTime);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelAnaOutTimeValues", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_SetChannelAnaOutTimeValues(Int16 DevIdx, Int16 ChnIdx, int *pTime);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelAnaOutNumberCycles", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetChannelAnaOutNumberCycles(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelAnaOutNumberCycles", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetChannelAnaOutNumberCycles(Int16 DevIdx, Int16 ChnIdx, Int16 Number);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelAnaOutFlags", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetChannelAnaOutFlags(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetChannelAnaOutFlags", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetChannelAnaOutFlags(Int16 DevIdx, Int16 ChnIdx, Int16 Flags);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_AnalyzeLinTable", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_AnalyzeLinTable(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetLinearisationStruct", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetLinearisationStruct(Int16 DevIdx, Int16 ChnIdx, Int16 TabIdx, byte *p, bool kz);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetCanChannelStruct", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetCanChannelStruct(Int16 DevIdx, Int16 ChnIdx, byte *p, bool kz);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDioChannelStruct", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetDioChannelStruct(Int16 DevIdx, Int16 ChnIdx, byte *p, bool kz);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetAAChannelStruct", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetAAChannelStruct(Int16 DevIdx, Int16 ChnIdx, byte *p, bool kz);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetCanIdx", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetCanIdx(Int16 DevIdx, Int16 ChnIdx);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDisplaySupportedRaten", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetDisplaySupportedRaten(Int16 DevIdx, Int16 *pListe);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDisplaySupportedPresentations", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetDisplaySupportedPresentations(Int16 DevIdx, Int16 *pListe);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDisplaySupportedContrasts", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetDisplaySupportedContrasts(Int16 DevIdx, Int16 *pListe);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDisplaySupportedSymbols", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetDisplaySupportedSymbols(Int16 DevIdx, Int16 *pListe);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDisplaySupportedColors", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetDisplaySupportedColors(Int16 DevIdx, Int16 *pListe);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDisplaySupportedPanels", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetDisplaySupportedPanels(Int16 DevIdx, Int16 *pListe);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IfDisplaySupportPanels", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_IfDisplaySupportPanels(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IfDisplaySupportMaxListElementsPerPage", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_IfDisplaySupportMaxListElementsPerPage(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDisplaySupportedMaxListElementsPerPage", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetDisplaySupportedMaxListElementsPerPage(Int16 DevIdx, Int16 *pListe);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IfDisplaySupportSetPosition", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_IfDisplaySupportSetPosition(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IfDisplaySupportRotation", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_IfDisplaySupportRotation(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_ReadDisplayParameter", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_ReadDisplayParameter(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_BuildDisplayStructForInstrument", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_BuildDisplayStructForInstrument(Int16 DevIdx, byte *p);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_WriteDisplayParameter", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_WriteDisplayParameter(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_AnalyzeAnswerOnCommand_PAR", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_AnalyzeAnswerOnCommand_PAR(Int16 DevIdx, byte *rBuf);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_RefreshDisplay", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_RefreshDisplay(Int16 DevIdx);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDisplayChannels", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetDisplayChannels(Int16 DevIdx, UInt64 *Maske);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetDisplayChannels", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetDisplayChannels(Int16 DevIdx, UInt64 Maske);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDisplayXChannel", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetDisplayXChannel(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetDisplayXChannel", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetDisplayXChannel(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDisplayPanelsPerPage", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetDisplayPanelsPerPage(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetDisplayPanelsPerPage", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetDisplayPanelsPerPage(Int16 DevIdx, Int16 Number);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDisplayListElementsPerPage", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetDisplayListElementsPerPage(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetDisplayListElementsPerPage", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetDisplayListElementsPerPage(Int16 DevIdx, Int16 Number);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDisplayRate", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetDisplayRate(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetDisplayRate", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetDisplayRate(Int16 DevIdx, Int16 Rate);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDisplayContrast", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetDisplayContrast(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetDisplayContrast", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetDisplayContrast(Int16 DevIdx, Int16 Contrast);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDisplayPresentation", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetDisplayPresentation(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetDisplayPresentation", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetDisplayPresentation(Int16 DevIdx, Int16 Mode);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDisplayScaling", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetDisplayScaling(Int16 DevIdx, Int16 ChnIdx, float *pScal);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetDisplayScaling", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_SetDisplayScaling(Int16 DevIdx, Int16 ChnIdx, float *pScal);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IfDisplayUsesSymbols", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_IfDisplayUsesSymbols(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetDisplayUseSymbols", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetDisplayUseSymbols(Int16 DevIdx, Int16 Flag);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IfDisplayUsesColors", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_IfDisplayUsesColors(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetDisplayUseColors", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetDisplayUseColors(Int16 DevIdx, Int16 Flag);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDisplayChannelSymbol", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetDisplayChannelSymbol(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetDisplayChannelSymbol", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetDisplayChannelSymbol(Int16 DevIdx, Int16 ChnIdx, Int16 Symbol);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDisplayChannelColor", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetDisplayChannelColor(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetDisplayChannelColor", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetDisplayChannelColor(Int16 DevIdx, Int16 ChnIdx, Int16 Color);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDisplayPositionMode", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetDisplayPositionMode(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetDisplayPositionMode", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetDisplayPositionMode(Int16 DevIdx, Int16 Mode);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDisplayChannelPosition", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetDisplayChannelPosition(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetDisplayChannelPosition", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetDisplayChannelPosition(Int16 DevIdx, Int16 ChnIdx, Int16 Position);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDisplayRotation", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetDisplayRotation(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetDisplayRotation", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetDisplayRotation(Int16 DevIdx, Int16 Flag);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IfMemorySupportIndRaten", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_IfMemorySupportIndRaten(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetMemorySupportedNumberIndRaten", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetMemorySupportedNumberIndRaten(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetMemorySupportedPretrigger", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetMemorySupportedPretrigger(Int16 DevIdx, Int16 *pListe);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetMemorySupportedNumberTrigger", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetMemorySupportedNumberTrigger(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetMemorySupportedTriggerMode", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetMemorySupportedTriggerMode(Int16 DevIdx, Int16 *pListe);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetMemorySupportedTriggerCondition", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetMemorySupportedTriggerCondition(Int16 DevIdx, Int16 *pListe);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetMemorySupportedTriggerLink", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetMemorySupportedTriggerLink(Int16 DevIdx, Int16 *pListe);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetMemoryScanrateMinimum", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetMemoryScanrateMinimum(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetMemorySupportedMode", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetMemorySupportedMode(Int16 DevIdx, Int16 *pListe);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IfMemorySupportCycleDelay", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_IfMemorySupportCycleDelay(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IfMemorySupportScanRateList", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_IfMemorySupportScanRateList(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetMemorySupportedScanRates", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetMemorySupportedScanRates(Int16 DevIdx, UInt32 *pListe);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IfMemorySupportTimeList", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_IfMemorySupportTimeList(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetMemorySupportedTimes", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetMemorySupportedTimes(Int16 DevIdx, UInt32 *pListe);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IfMemorySupportIndRateFactorList", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_IfMemorySupportIndRateFactorList(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetMemorySupportedIndRateFactors", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetMemorySupportedIndRateFactors(Int16 DevIdx, UInt32 *pListe);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_BuildMemoryStructForInstrument", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_BuildMemoryStructForInstrument(Int16 DevIdx, byte *p);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_ReadMemoryParameter", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_ReadMemoryParameter(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_WriteMemoryParameter", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_WriteMemoryParameter(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_AnalyzeAnswerOnCommand_PSR", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_AnalyzeAnswerOnCommand_PSR(Int16 DevIdx, byte *Msg);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetMemoryChannels", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetMemoryChannels(Int16 DevIdx, UInt64 *Maske);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetMemoryChannels", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetMemoryChannels(Int16 DevIdx, UInt64 Maske);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetMemoryChannelIndRateFactor", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetMemoryChannelIndRateFactor(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetMemoryChannelIndRateFactor", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetMemoryChannelIndRateFactor(Int16 DevIdx, Int16 ChnIdx, int Factor);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetMemoryTime", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetMemoryTime(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetMemoryTime", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetMemoryTime(Int16 DevIdx, Int32 Time);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetMemoryScanRate", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetMemoryScanRate(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetMemoryScanRate", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetMemoryScanRate(Int16 DevIdx, int Rate);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetMemoryScanRate2Factor", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetMemoryScanRate2Factor(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetMemoryScanRate2Factor", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetMemoryScanRate2Factor(Int16 DevIdx, UInt16 Factor);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetMemoryChannelsRate2", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetMemoryChannelsRate2(Int16 DevIdx, UInt64 *Maske);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetMemoryChannelsRate2", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetMemoryChannelsRate2(Int16 DevIdx, UInt64 Maske);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetMemoryTriggerLink", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetMemoryTriggerLink(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetMemoryTriggerLink", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetMemoryTriggerLink(Int16 DevIdx, Int16 Link);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetMemoryPretrigger", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetMemoryPretrigger(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetMemoryPretrigger", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetMemoryPretrigger(Int16 DevIdx, Int16 Pretrigger);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetMemoryTriggerMode", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetMemoryTriggerMode(Int16 DevIdx, Int16 TrigIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetMemoryTriggerMode", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetMemoryTriggerMode(Int16 DevIdx, Int16 TrigIdx, Int16 Mode);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetMemoryTriggerChannel", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetMemoryTriggerChannel(Int16 DevIdx, Int16 TrigIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetMemoryTriggerChannel", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetMemoryTriggerChannel(Int16 DevIdx, Int16 TrigIdx, Int16 ChannelIndex);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetMemoryTriggerCondition", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetMemoryTriggerCondition(Int16 DevIdx, Int16 TrigIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetMemoryTriggerCondition", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetMemoryTriggerCondition(Int16 DevIdx, Int16 TrigIdx, Int16 Condition);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetMemoryTriggerValue", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetMemoryTriggerValue(Int16 DevIdx, Int16 TrigIdx, float *pVal);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetMemoryTriggerValue", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetMemoryTriggerValue(Int16 DevIdx, Int16 TrigIdx, float Value);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetMemoryTriggerTime", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetMemoryTriggerTime(Int16 DevIdx, Int16 TrigIdx, UInt16 *Day, UInt16 *Month, UInt16 *Year, UInt16 *Hour, UInt16 *Minute);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetMemoryTriggerTime", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetMemoryTriggerTime(Int16 DevIdx, Int16 TrigIdx, UInt16 Day, UInt16 Month, UInt16 Year, UInt16 Hour, UInt16 Minute);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetMemoryMode", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetMemoryMode(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetMemoryMode", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetMemoryMode(Int16 DevIdx, UInt16 Mode);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetMemoryCycleDelay", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetMemoryCycleDelay(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetMemoryCycleDelay", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetMemoryCycleDelay(Int16 DevIdx, UInt16 Delay);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetMemoryNote", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetMemoryNote(Int16 DevIdx, byte *pNote);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetMemoryFilename", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetMemoryFilename(Int16 DevIdx, byte *Filename);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_StartMeasuring", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_StartMeasuring(UInt64 Mask1, UInt64 Mask2, UInt64 Mask3, UInt64 Mask4, UInt64 Mask5, UInt64 Mask6);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetMeasuringChannelMask", CharSet = CharSet.Ansi)]
    public static extern UInt64 HT_DeviceLib_GetMeasuringChannelMask(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SuspendMeasuring", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SuspendMeasuring();
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_ResetMeasurements", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_ResetMeasurements();
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_ResumeMeasuring", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_ResumeMeasuring(bool kz);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_StopMeasuring", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_StopMeasuring();
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetMeasurements", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetMeasurements(float *Buffer, short *Status, UInt16 TimeOut);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetMeasurementsAsAverageValues", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetMeasurementsAsAverageValues(float *Buffer, short *Status, Int16 MaxRecords);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetMinMaxOfMeasurements", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetMinMaxOfMeasurements(float *MinBuffer, short *MinStatus, float *MaxBuffer, short *MaxStatus);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_ResetMinMaxOfMeasurements", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_ResetMinMaxOfMeasurements();
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetSingleValues", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetSingleValues(float *Buffer, short *Status,
    															  UInt64 Mask1, UInt64 Mask2, UInt64 Mask3,
    															  UInt64 Mask4, UInt64 Mask5, UInt64 Mask6);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetNumberInstruments", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetNumberInstruments(UInt16 Number);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDeviceSupportedLanguages", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetDeviceSupportedLanguages(Int16 DevIdx, Int16 *pListe);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDeviceSupportedAD_HW_Filter", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetDeviceSupportedAD_HW_Filter(Int16 DevIdx, Int16 *pListe);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDeviceChannelSupportedAD_HW_Filter", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetDeviceChannelSupportedAD_HW_Filter(Int16 DevIdx, Int16 ChnIdx, Int16* pListe);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDeviceSupportedAD_SW_Filter", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetDeviceSupportedAD_SW_Filter(Int16 DevIdx, Int16 ChnIdx, Int16 *pListe);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetChannelAD_SW_FilterConstant", CharSet = CharSet.Ansi)]
    public static extern float HT_DeviceLib_GetChannelAD_SW_FilterConstant(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDeviceSupportedFRQ_Min_Filter", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetDeviceSupportedFRQ_Min_Filter(Int16 DevIdx, Int16 *pListe);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDeviceFRQ_MinGateTime", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetDeviceFRQ_MinGateTime(Int16 DevIdx, float *MinGateTime);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDeviceFRQ_MaxGateTimeFactor", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetDeviceFRQ_MaxGateTimeFactor(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDeviceSupportedCanBaudrates", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetDeviceSupportedCanBaudrates(Int16 DevIdx, Int16 *pListe);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDeviceSupportedRS232Baudrates", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetDeviceSupportedRS232Baudrates(Int16 DevIdx, Int16 *pListe);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IfDeviceSupportAD_HW_Filter", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_IfDeviceSupportAD_HW_Filter(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IfDeviceSupport_SW_Filter", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_IfDeviceSupport_SW_Filter(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IfDeviceSupportLan", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_IfDeviceSupportLan(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IfDeviceSupportsDHCP", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_IfDeviceSupportsDHCP(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IfDeviceSupportCanPower", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_IfDeviceSupportCanPower(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IfDeviceSupportStartCanOpen", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_IfDeviceSupportStartCanOpen(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IfDeviceSupportLogger", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_IfDeviceSupportLogger(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IfDeviceSupportPrinterSetting", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_IfDeviceSupportPrinterSetting(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDeviceSupportedPrinterControl", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetDeviceSupportedPrinterControl(Int16 DevIdx, Int16 *pListe);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDeviceSupportedPrinterTypes", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetDeviceSupportedPrinterTypes(Int16 DevIdx, Int16 *pListe);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IfDeviceSupportHydrorunAuto", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_IfDeviceSupportHydrorunAuto(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IfDeviceSupportBlackboxMode", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_IfDeviceSupportBlackboxMode(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IfDeviceSupportManualLinearisation", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_IfDeviceSupportManualLinearisation(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IfDeviceSupportDxDtParameter", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_IfDeviceSupportDxDtParameter(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IfDeviceSupportCan", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_IfDeviceSupportCan(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDeviceSupportedCanBusNumber", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetDeviceSupportedCanBusNumber(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IfDeviceSupportsCanBusTermination", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_IfDeviceSupportsCanBusTermination(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IfFilterSettingViaDeviceParameter", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_IfFilterSettingViaDeviceParameter(Int16 DevIdx);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_ReadDeviceParameter", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_ReadDeviceParameter(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_WriteDeviceParameter", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_WriteDeviceParameter(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_AnalyzeAnswerOnCommand_Z", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_AnalyzeAnswerOnCommand_Z(Int16 DevIdx, byte *rBuf);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_AnalyzeAnswerOnCommand_PGER", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_AnalyzeAnswerOnCommand_PGER(Int16 DevIdx, byte *rBuf);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_AnalyzeAnswerOnCommand_PGR", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_AnalyzeAnswerOnCommand_PGR(Int16 DevIdx, byte *rBuf);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_AnalyzeAnswerOnCommand_PGXR", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_AnalyzeAnswerOnCommand_PGXR(Int16 DevIdx, byte *rBuf);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_WriteAllDevicesDateAndTime", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_WriteAllDevicesDateAndTime();
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_WriteDeviceDateAndTime", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_WriteDeviceDateAndTime(Int16 DevIdx);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDeviceLanguage", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetDeviceLanguage(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetDeviceLanguage", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetDeviceLanguage(Int16 DevIdx, Int16 Language);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDeviceCodePage", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetDeviceCodePage(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDeviceISDSFlag", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetDeviceISDSFlag(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetDeviceISDSFlag", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetDeviceISDSFlag(Int16 DevIdx, Int16 Flag);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDeviceISDSUnit", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetDeviceISDSUnit(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetDeviceISDSUnit", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetDeviceISDSUnit(Int16 DevIdx, Int16 Unit);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDeviceAD_HW_FilterMode", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetDeviceAD_HW_FilterMode(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetDeviceAD_HW_FilterMode", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetDeviceAD_HW_FilterMode(Int16 DevIdx, Int16 Mode);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDeviceAD_HW_Filter", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetDeviceAD_HW_Filter(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetDeviceAD_HW_Filter", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetDeviceAD_HW_Filter(Int16 DevIdx, Int16 ChnIdx, Int16 Mode);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDeviceAD_SW_Filter", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetDeviceAD_SW_Filter(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetDeviceAD_SW_Filter", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetDeviceAD_SW_Filter(Int16 DevIdx, Int16 ChnIdx, Int16 Filter);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDeviceFRQ_MinFilter", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetDeviceFRQ_MinFilter(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetDeviceFRQ_MinFilter", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetDeviceFRQ_MinFilter(Int16 DevIdx, Int16 ChnIdx, Int16 Frequency);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDeviceFRQ_GateTime", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetDeviceFRQ_GateTime(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetDeviceFRQ_GateTime", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetDeviceFRQ_GateTime(Int16 DevIdx, Int16 ChnIdx, Int16 Factor);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDeviceCanFlag", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetDeviceCanFlag(Int16 DevIdx, Int16 BusIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetDeviceCanFlag", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetDeviceCanFlag(Int16 DevIdx, Int16 BusIdx, Int16 Flag);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDeviceCanPowerFlag", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetDeviceCanPowerFlag(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetDeviceCanPowerFlag", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetDeviceCanPowerFlag(Int16 DevIdx, Int16 Flag);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDeviceDHCPModeFlag", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetDeviceDHCPModeFlag(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetDeviceDHCPModeFlag", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetDeviceDHCPModeFlag(Int16 DevIdx, Int16 Flag);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDeviceCanBusTerminationFlag", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetDeviceCanBusTerminationFlag(Int16 DevIdx, Int16 BusIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetDeviceCanBusTerminationFlag", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetDeviceCanBusTerminationFlag(Int16 DevIdx, Int16 Busidx, Int16 Flag);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDeviceCanBaudrate", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetDeviceCanBaudrate(Int16 DevIdx, Int16 BusIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetDeviceCanBaudrate", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetDeviceCanBaudrate(Int16 DevIdx, Int16 BusIdx, Int16 Baudrate);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDeviceRS232Baudrate", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetDeviceRS232Baudrate(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetDeviceRS232Baudrate", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetDeviceRS232Baudrate(Int16 DevIdx, Int16 Baudrate);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDeviceCompanyName", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetDeviceCompanyName(Int16 DevIdx, byte *Company);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetDeviceCompanyName", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_SetDeviceCompanyName(Int16 DevIdx, char *Company);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDevicePrinterControl", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetDevicePrinterControl(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetDevicePrinterControl", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetDevicePrinterControl(Int16 DevIdx, Int16 PrinterControl);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDevicePrinterType", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetDevicePrinterType(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetDevicePrinterType", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetDevicePrinterType(Int16 DevIdx, Int16 PrinterType);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDevicePaperFormat", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetDevicePaperFormat(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetDevicePaperFormat", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetDevicePaperFormat(Int16 DevIdx, Int16 Format);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDeviceTcpAddress", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetDeviceTcpAddress(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetDeviceTcpAddress", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetDeviceTcpAddress(Int16 DevIdx, UInt32 Addr);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDeviceGatewayAddress", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetDeviceGatewayAddress(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetDeviceGatewayAddress", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetDeviceGatewayAddress(Int16 DevIdx, UInt32 Addr);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDeviceSubnetMask", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetDeviceSubnetMask(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetDeviceSubnetMask", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetDeviceSubnetMask(Int16 DevIdx, UInt32 SubnetMask);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDeviceTcpPassword", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetDeviceTcpPassword(Int16 DevIdx, byte *Password);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetDeviceTcpPassword", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_SetDeviceTcpPassword(Int16 DevIdx, char *Password);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDeviceTcpStationName", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetDeviceTcpStationName(Int16 DevIdx, byte *Name);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetDeviceTcpStationName", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_SetDeviceTcpStationName(Int16 DevIdx, char *Name);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetDeviceBlackboxMode", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetDeviceBlackboxMode(Int16 DevIdx, Int16 Mode);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetDeviceBlackboxModeExt", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetDeviceBlackboxModeExt(Int16 DevIdx, Int16 Mode, Int16 kzFlagBlockKeyboard);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDeviceMode", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetDeviceMode(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetDeviceLoggerMode", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetDeviceLoggerMode(Int16 DevIdx,Int16 Mode);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDeviceLoggerMode", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetDeviceLoggerMode(Int16 DevIdx);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_FormatDeviceMemoryCard", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_FormatDeviceMemoryCard(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_MountVolume", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_MountVolume(Int16 DevIdx, Int16 VolIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_ExposeVolume", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_ExposeVolume(Int16 DevIdx, Int16 VolIdx, bool ReadOnlyFlag);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_DeviceStartLAN", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_DeviceStartLAN(Int16 DevIdx, byte *IPAdress);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_DeviceStartCanOpen", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_DeviceStartCanOpen(Int16 DevIdx, Int16 BusIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetDeviceHYDROrunMode", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetDeviceHYDROrunMode(Int16 DevIdx, Int16 Mode);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDeviceHYDROrunMode", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetDeviceHYDROrunMode(Int16 DevIdx);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IfDeviceSupportBlockFunctions", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_IfDeviceSupportBlockFunctions(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDeviceSupportedBlockFunctions", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetDeviceSupportedBlockFunctions(Int16 DevIdx, UInt32 *Mask);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDeviceBlockedFunctions", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetDeviceBlockedFunctions(Int16 DevIdx, UInt32 *Mask);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDeviceBlockedFunctionPassword", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetDeviceBlockedFunctionPassword(Int16 DevIdx, byte *pPassword);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetDeviceBlockedFunctions", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_SetDeviceBlockedFunctions(Int16 DevIdx, char *OldPassword, char *NewPassword, UInt32 Mask);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetProjectSupportedNumber", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetProjectSupportedNumber(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_ReadProjectParameter", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_ReadProjectParameter(Int16 DevIdx, Int16 PrjIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_WriteProjectParameter", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_WriteProjectParameter(Int16 DevIdx, Int16 PrjIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetProjectName", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetProjectName(Int16 DevIdx, Int16 PrjIdx, byte *Name);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetProjectName", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_SetProjectName(Int16 DevIdx, Int16 PrjIdx, char *Name);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_LoadProject", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_LoadProject(Int16 DevIdx, Int16 PrjIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetInternalStructureFromProject", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetInternalStructureFromProject(Int16 DevIdx, Int16 PrjIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SaveProject", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SaveProject(Int16 DevIdx, Int16 PrjIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_EnterVirtualProjectMode", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_EnterVirtualProjectMode(Int16 DevIdx, Int16 PrjIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_LeaveVirtualProjectMode", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_LeaveVirtualProjectMode(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_RenameProject", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_RenameProject(Int16 DevIdx, Int16 PrjIdx, char *Name);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_DeleteProject", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_DeleteProject(Int16 DevIdx, Int16 PrjIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SaveProjectAsFile", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_SaveProjectAsFile(Int16 DevIdx, Int16 PrjIdx, char *Name);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_LoadProjectFromFile", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_LoadProjectFromFile(Int16 DevIdx, Int16 PrjIdx, char *Name);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetFirmwareVersionFromFile", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetFirmwareVersionFromFile(char *FileName, byte *Version);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetFirmwareBuildFromFile", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetFirmwareBuildFromFile(char *FileName, byte *Build);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetFirmwareDeviceSubTypeFromFile", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetFirmwareDeviceSubTypeFromFile(char *FileName);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetFirmwareDeviceTypeFromFile", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetFirmwareDeviceTypeFromFile(char *FileName);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetFirmwareHardwareVersionFromFile", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetFirmwareHardwareVersionFromFile(char *FileName);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetBootloaderVersionInInstrument", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetBootloaderVersionInInstrument(Int16 DevIdx, byte *Version);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetPreloadFileDirectory", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_SetPreloadFileDirectory(char *Directory);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_StartFirmwareUpdate", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_StartFirmwareUpdate(Int16 DevIdx, char* FileName, Int16 Flag);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_PrepareFirmwareUpdateRS232", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_PrepareFirmwareUpdateRS232(Int16 Port, char* FileName, UInt16 Devicetyp, Int16 CPUnumber);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_StartFirmwareUpdateRS232", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_StartFirmwareUpdateRS232();
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetFirmwareUpdateStatus", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetFirmwareUpdateStatus(Int16 DevIdx, int *Mode, Int16 *Status);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_CancelFirmwareUpdate", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_CancelFirmwareUpdate(Int16 DevIdx);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_AskIsdsChannel", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_AskIsdsChannel(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_ReadIsdsData", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_ReadIsdsData(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_WriteIsdsData", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_WriteIsdsData(Int16 DevIdx, Int16 ChnIdx);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_ResetIsdsData", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_ResetIsdsData(Int16 DevIdx, Int16 ChnIdx);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetIsdsSerialNumber", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetIsdsSerialNumber(Int16 DevIdx, Int16 ChnIdx, byte *pSerialNumber);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetIsdsSerialNumber", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_SetIsdsSerialNumber(Int16 DevIdx, Int16 ChnIdx, char *pSerialNumber);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetIsdsVariable", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetIsdsVariable(Int16 DevIdx, Int16 ChnIdx, byte *pVar);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetIsdsVariable", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_SetIsdsVariable(Int16 DevIdx, Int16 ChnIdx, char *pVar, char *pUnit);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetIsdsUnit", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetIsdsUnit(Int16 DevIdx, Int16 ChnIdx, byte *pUnit);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetIsdsSignal", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetIsdsSignal(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetIsdsSignal", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetIsdsSignal(Int16 DevIdx, Int16 ChnIdx, Int16 Signal);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetIsdsMeasuringRange", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetIsdsMeasuringRange(Int16 DevIdx, Int16 ChnIdx, float *Value);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetIsdsMeasuringRange", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_SetIsdsMeasuringRange(Int16 DevIdx, Int16 ChnIdx, float *pVal);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetIsdsCalibrationValues", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetIsdsCalibrationValues(Int16 DevIdx, Int16 ChnIdx, float *pCalVal);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetIsdsCalibrationValues", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_SetIsdsCalibrationValues(Int16 DevIdx, Int16 ChnIdx, float *CalVal);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetIsdsNumberLintabs", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetIsdsNumberLintabs(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetIsdsNumberLintabs", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SetIsdsNumberLintabs(Int16 DevIdx, Int16 ChnIdx, Int16 Number);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetIsdsLintabName", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetIsdsLintabName(Int16 DevIdx, Int16 ChnIdx, Int16 TabIdx, byte *pName);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetIsdsLintabName", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_SetIsdsLintabName(Int16 DevIdx, Int16 ChnIdx, Int16 TabIdx, char *pName);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetIsdsLintabValues", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetIsdsLintabValues(Int16 DevIdx, Int16 ChnIdx, Int16 TabIdx, float *pRef, float *pAct);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetIsdsLintabValues", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_SetIsdsLintabValues(Int16 DevIdx, Int16 ChnIdx, Int16 TabIdx, float *pRef, float *pAct);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetDeviceLicenseCode", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetDeviceLicenseCode(Int16 DevIdx, byte Type, byte *pVar);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SetDeviceLicenseCode", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_SetDeviceLicenseCode(Int16 DevIdx, byte Type, char *pUnit);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetScreenBuffer", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_GetScreenBuffer(Int16 DevIdx, byte *pBuffer);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SendKeycode", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_SendKeycode(Int16 DevIdx, Int16 KeyCode);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_ErrorGetListFromInstrument", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_ErrorGetListFromInstrument(Int16 DevIdx, int *pBuffer);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_ErrorGetAsStringFromInstrument", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_ErrorGetAsStringFromInstrument(Int16 DevIdx, int ErrorCode, byte *pBuffer);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_ErrorDeleteInInstrumentList", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_ErrorDeleteInInstrumentList(Int16 DevIdx, int ErrorCode);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_SecCounterToTime", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_SecCounterToTime(byte *Time, UInt32 Counter);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_TimeToSecCounter", CharSet = CharSet.Ansi)]
    public unsafe static extern UInt32 HT_DeviceLib_TimeToSecCounter(char *Time);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_CanSetReceiveChannels", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_CanSetReceiveChannels(Int16 DevIdx, UInt32 Identifier, Int16 CanSpec, char MessageType, Int16 Chn1Idx, Int16 Chn2Idx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_CanSendMessage", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_CanSendMessage(Int16 DevIdx, UInt32 Identifier, Int16 CanSpec, int Timeout, Int16 DataLength, byte *pSendMsg, byte *pReceiveMsg, Int16 *bytes);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_CanActivateSendBlockOfMessages", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_CanActivateSendBlockOfMessages(Int16 DevIdx, Int16 NodeId, Int16 Flag, char *pFilename);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_CanGetSendBlockOfMessagesErrorList", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_CanGetSendBlockOfMessagesErrorList(int *p);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_CanGetSendBlockOfMessagesError", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_CanGetSendBlockOfMessagesError(int *p, Int16 MsgIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_CanCancelSendBlockOfMessages", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_CanCancelSendBlockOfMessages(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_CanGetRemainingTimeSendBlockOfMessages", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_CanGetRemainingTimeSendBlockOfMessages(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_CanResumeSendBlockOfMessages", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_CanResumeSendBlockOfMessages(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_CanGetActualMessageNumber", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_CanGetActualMessageNumber(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_CanGetActualMessage", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_CanGetActualMessage(Int16 DevIdx, byte* Msg);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_CanGetMessageNumber", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_CanGetMessageNumber(Int16 DevIdx, Int16 MsgIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_CanGetMessage", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_CanGetMessage(Int16 DevIdx, Int16 MsgIdx, byte *Msg);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_CanGetMessageCommand", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_CanGetMessageCommand(Int16 DevIdx, Int16 MsgIdx, byte *Cmd);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_CanGetMessageFormatted", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_CanGetMessageFormatted(Int16 DevIdx, Int16 MsgIdx, byte *Msg);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IfSupportCommand_Z", CharSet = CharSet.Ansi)]
    public static extern bool HT_DeviceLib_IfSupportCommand_Z(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IfSupportCommand_PGE", CharSet = CharSet.Ansi)]
    public static extern bool HT_DeviceLib_IfSupportCommand_PGE(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IfSupportCommand_PGX", CharSet = CharSet.Ansi)]
    public static extern bool HT_DeviceLib_IfSupportCommand_PGX(Int16 DevIdx);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IfDeviceSupportsSignalGenerator", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_IfDeviceSupportsSignalGenerator(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_StartSignalGenerator", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_StartSignalGenerator(Int16 DevIdx, UInt16 Mask);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_StopSignalGenerator", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_StopSignalGenerator(Int16 DevIdx, UInt16 Mask);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_GetSignalGeneratorStatus", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_GetSignalGeneratorStatus(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_IfChannelSwitchableBetweenADandFRQ", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_IfChannelSwitchableBetweenADandFRQ(Int16 DevIdx, Int16 ChnIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_PadPrepareTransfer", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_PadPrepareTransfer(Int16 DevIdx, char* pFileName);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_PadTransfer", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_PadTransfer(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_PadGetTransferStatus", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_PadGetTransferStatus(Int16 DevIdx, int* Mode, short* Status);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_PadGetMemoryConfiguration", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_PadGetMemoryConfiguration(Int16 DevIdx, int* TotalMemoryPadMB, int* FreeMemoryPadKB, int* TotalMemoryPadDataMB, int* TotalMemoryPaedDatabaseMB);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_PadGetMemoryRequirements", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_PadGetMemoryRequirements(Int16 DevIdx, int* PadMemoryKB, int* DataMemoryKB, int* DatabaseMemoryB);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_PadSetPictureFastMode", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_PadSetPictureFastMode(Int16 DevIdx, bool Flag);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_CalibReminderRead", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_CalibReminderRead(Int16 DevIdx, Int16 *ActMonth, Int16 *MaxMonth);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_CalibReminderWrite", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_CalibReminderWrite(Int16 DevIdx, Int16 Month);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_BasicCalibrationTimeRead", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_BasicCalibrationTimeRead(Int16 DevIdx, UInt32 *Mode);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_CanTraceStart", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_CanTraceStart(Int16 DevIdx, Int16 BusIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_CanTraceStop", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_CanTraceStop(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_CanTraceAskSize", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_CanTraceAskSize(Int16 DevIdx);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_CanTraceTransfer", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_CanTraceTransfer(Int16 DevIdx, UInt32 Offset, UInt16 Number, byte Format, byte *Msg);

    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_DIOCommunication_Open", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_DIOCommunication_Open(Int16 DevIdx, UInt16 BitTimefactor, Int16 Mode, bool FlagInvers);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_DIOCommunication_Write", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_DIOCommunication_Write(Int16 DevIdx, UInt16 NumberOfBits, byte *buf, bool FlagACK);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_DIOCommunication_Read", CharSet = CharSet.Ansi)]
    public unsafe static extern int HT_DeviceLib_DIOCommunication_Read(Int16 DevIdx, byte* buf, Int16* ReveivedBytes, Int16 Max, UInt16 Timeout);
    [DllImport(HT_DEVICELIB, EntryPoint = "HT_DeviceLib_DIOCommunication_Close", CharSet = CharSet.Ansi)]
    public static extern int HT_DeviceLib_DIOCommunication_Close(Int16 DevIdx);

    #endregion
    #region private properties

    private bool kzInterfaceOpen        = false;                            // Interface configured
    private HTCL_TYP_INTERFACE  _InterfaceType;
    private int                 _BaudRate;
    private short               _PortNo;
    private string              _IpAdress;
    private string              _Password;
    private DEVICE[]            _Device;
    private int                 _DeviceCounter;
    private int                 _DebugMask;
    private CHTTcpLib               cTcp;
    private int                 _LastError;
    private bool                _LicenseFlag;
    private int                 _NumberCanCommands;
    // 1 = Deutsch, 2 = English: folgt der UI-Kultur des Aufrufers
    private static int          _Language => System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "de" ? 1 : 2;

    #endregion
    #region Konstruktoren und Destruktoren

    public DrameVo()
    {
        _Device             = new DEVICE[MAX_DEVICES];
        _DeviceCounter      = 0;                                            // Anzahl der verbunden Geräte
        _InterfaceType      = HTCL_TYP_INTERFACE.HTCL_TYP_NONE;             // Hardware-Schnittstelle, welche zum Anschluss
                                                                            // der Geräte-Hardware benutzt wird.
        _BaudRate           = 0;                                            // RS-232-Distanz-Übertragungs-Baudrate
        _PortNo             = 0;                                            // RS-232-Distanz-Übertragungs-Anschluss
        _IpAdress           = "0.0.0.0";
        _LastError          = 0;                                            // Die letzte Fehlercode, welchen eine CHTC - Produktfunktion hierzur
                                                                            // Verfuegung gestellt hat
        cTcp                = new CHTTcpLib();
        _LicenseFlag        = false;
        _NumberCanCommands  = 0;
    }

    #if (!WindowsCE)
    ~DrameVo()
    {
        cTcp.Disconnect();
        cTcp = null;
    }
    #endif

    #endregion
    #region private Funktionen und Methoden

    #endregion
    #region Eigene Funktionen und Methoden

    #endregion
    #region Original Funktionen der share LIB

    #endregion
}

/*
 * Drives a measuring instrument over TCP port 4000: public methods build short ASCII commands,
 * Send wraps them in DLE/checksum/DLE-ETX framing, and Receive decodes the reply into
 * ReceiveBuffer. ReceiveBuffer is then pinned and handed to the native HT_DeviceLib analyzers.
 * Most public methods take the kzLibFunctionActive flag through _ThreadSynchronisation, run one or
 * more SendAndWaitOnAnswer exchanges and clear the flag before returning. Background threads run
 * online mode (reading the socket directly), periodic measuring and series transfer into MWF
 * files, sharing the socket, ReceiveBuffer and the flag fields with foreground calls. Connect must
 * run first because it creates the socket and buffers, and SetDeviceType must come before online
 * mode or a transfer, since both refuse a zero DeviceType.
 */
#define TRACE 
using System;
using System.Threading;
using System.Runtime.InteropServices;


using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Net.Sockets;

using System.Net;
using System.Net.NetworkInformation;




/// <summary>
/// Description of CHTTcpLib.
/// </summary>
public class CHTTcpLib
{
	

    #region
    #region
    
    /// <summary>
    /// Names of the two native libraries the imports below bind to. HT_DEVICELIB gets every analyze
    /// and build call and the memory status set and read back here. HT_MWFLIB only receives the
    /// file blocks and the close call in TransferMwfFile.
    /// </summary>
    const string HT_DEVICELIB 			= "HT_DeviceLib.dll";
    const string HT_MWFLIB 				= "HTMWFLibrary.dll";
    
    #endregion
    #region
    /// <summary>
    /// SetDebugMask forwards the whole DebugMask here, so bits this class never tests itself, such
    /// as the USB ones and LIB_ERRORS, still reach the native side.
    /// </summary>
    [DllImport(HT_DEVICELIB)] public static extern int HT_DeviceLib_SetDebugMask(int Mask);
    [DllImport(HT_DEVICELIB)] public static extern int HT_DeviceLib_SetInstrumentType(short DevIdx, ushort Type);
    
    /// <summary>
    /// Each byte* parameter below is a managed array pinned with fixed for one call, most often
    /// ReceiveBuffer right after SendAndWaitOnAnswer. The short len passed with it is Receive's
    /// result, which counts the leading DLE and the trailing checksum byte as well as the payload.
    /// </summary>
    [DllImport(HT_DEVICELIB)] public static unsafe extern int 	HT_DeviceLib_AnalyzeCommand_K		 (short DevIdx, byte* pBuf, short len );
    [DllImport(HT_DEVICELIB)] public static unsafe extern int 	HT_DeviceLib_AnalyzeCommand_MI0K	 (short DevIdx, short OnlIdx, byte* pBuf, short len );
    [DllImport(HT_DEVICELIB)] public static unsafe extern int 	HT_DeviceLib_AnalyzeCommand_PKR		 (short DevIdx, short OnlIdx, short KanalIdx, byte* pBuf, short len );
    
    [DllImport(HT_DEVICELIB)] public static extern int       	HT_DeviceLib_GetMaxChannels			 (short DevIdx);
    [DllImport(HT_DEVICELIB)] public static extern int       	HT_DeviceLib_GetNumberOnlineChannel  (short DevIdx);
    [DllImport(HT_DEVICELIB)] public static unsafe extern int 	HT_DeviceLib_GetOnlineChannelNumber  (short DevIdx, short ChannelIndex, byte* pBuf );
    
       
    /// <summary>
    /// Maps an online-channel position to a channel number; DetectOnlineChannelKonfiguration treats
    /// a negative result as a position to skip.
    /// </summary>
    [DllImport(HT_DEVICELIB)] public static extern int       	HT_DeviceLib_OnlIdx2ChnIdx	         (short OnlineIndex);   
    
    
    /// <summary>
    /// Only prepares online mode on the native side; StartOnlineMode then fetches the command bytes
    /// with HT_DeviceLib_GetCommandToSend and sends them over the socket itself.
    /// </summary>
    [DllImport(HT_DEVICELIB)] public static extern int       	HT_DeviceLib_StartOnlineMode		 (short DevIdx, ulong ChannelMask, uint ScanRateMS, uint Records );
    [DllImport(HT_DEVICELIB)] public static extern int       	HT_DeviceLib_StopOnlineMode			 (short DevIdx );
    
    /// <summary>
    /// Takes six 64-bit masks; StartMeasuring passes the caller's mask as the first and zero for
    /// the other five.
    /// </summary>
    [DllImport(HT_DEVICELIB)] public static extern int       	HT_DeviceLib_StartMeasuring			 (ulong Mask1,ulong Mask2,ulong Mask3,ulong Mask4,ulong Mask5,ulong Mask6 );
    [DllImport(HT_DEVICELIB)] public static extern int       	HT_DeviceLib_SuspendMeasuring		 ();
    [DllImport(HT_DEVICELIB)] public static extern int       	HT_DeviceLib_ResumeMeasuring		 (bool kz );
    [DllImport(HT_DEVICELIB)] public static extern int       	HT_DeviceLib_StopMeasuring			 ();
    
    [DllImport(HT_DEVICELIB)] public static extern int       	HT_DeviceLib_ResetPointerMeasuring	 ();

	[DllImport(HT_DEVICELIB)] public static unsafe extern int 	HT_DeviceLib_AnalyzeCommand_MQnr	 (short DevIdx, short MemoryIndex, byte* pBuf, short len);
	
	[DllImport(HT_DEVICELIB)] public static extern int       	HT_DeviceLib_Command_MU_Required	 (short DevIdx);
	[DllImport(HT_DEVICELIB)] public static unsafe extern int 	HT_DeviceLib_Analyze_Command_MU		 (byte* pBuf,     short len );
	
	[DllImport(HT_DEVICELIB)] public static extern int       	HT_DeviceLib_Command_MI_Required	 (short DevIdx);
    [DllImport(HT_DEVICELIB)] public static unsafe extern int	HT_DeviceLib_Analyze_Command_MIKk	 (short DevIdx, short MemoryIndex, short ChnIdx, byte* pBuf, short len);
    
    /// <summary>
    /// Writes a ready command into the buffer and returns its length; StartOnlineMode gives up with
    /// ERR_COMMUNICATION_TCP when the result is zero or less.
    /// </summary>
    [DllImport(HT_DEVICELIB)] public static unsafe extern int	HT_DeviceLib_GetCommandToSend		 (byte* pBuf);

    [DllImport(HT_DEVICELIB)] public static unsafe extern int     HT_DeviceLib_ThrowOnlineBuffer(byte* pBuf, short len);

    /// <summary>
    /// FileName is a pinned, NUL-terminated UTF-16 char array that the transfer threads build from
    /// the FileName field before each series.
    /// </summary>
    [DllImport(HT_DEVICELIB)] public static unsafe extern int     HT_DeviceLib_OpenMwfForFileTransfer(short MemIdx, char* FileName);
    [DllImport(HT_DEVICELIB)] public static unsafe extern int     HT_DeviceLib_ThrowTransferBuffer(byte* pBuf, short len);
    [DllImport(HT_DEVICELIB)] public static extern int            HT_DeviceLib_InformFileTransferState(short Idx, int Offset, int FileSize);
    /// <summary>
    /// Fills the 10-byte command buffer of TransferRecords for a 1-based start record and a record
    /// count, and returns the number of bytes to send.
    /// </summary>
    [DllImport(HT_DEVICELIB)] public static unsafe extern int     HT_DeviceLib_CreateTransferCommand(byte* pBuf, short MemIdx, uint Record, short number);
    [DllImport(HT_DEVICELIB)] public static extern int            HT_DeviceLib_GetMessungSollRecSize();
    [DllImport(HT_DEVICELIB)] public static extern int            HT_DeviceLib_GetAnzahlSaetzeProTransfer();
    [DllImport(HT_DEVICELIB)] public static extern int            HT_DeviceLib_GetMessungSollRecords();
    [DllImport(HT_DEVICELIB)] public static extern int            HT_DeviceLib_CloseMwfForFileTransfer();
    
    [DllImport(HT_MWFLIB)]    public static extern int            HTMWF_CloseCreateSimple();
    /// <summary>
    /// Receives a pointer one past ReceiveBuffer's leading DLE, the block's byte offset within the
    /// file and its size; TransferMwfFile moves its offset on only when this returns 0.
    /// </summary>
    [DllImport(HT_MWFLIB)]    public static unsafe extern int     HTMWF_WriteDataBlock(byte* rBuf, uint Offset, ushort Bytes);

    [DllImport(HT_DEVICELIB)] public static extern int            HT_DeviceLib_SetAnzTransferMWF(short anz);
    
    
    [DllImport(HT_DEVICELIB)] public static extern int       	HT_DeviceLib_If_Support_Command_MI	 (short DevIdx);
    [DllImport(HT_DEVICELIB)] public static extern int 			HT_DeviceLib_If_Support_Command_PKR ( short DevIdx );

	[DllImport(HT_DEVICELIB)] public static extern int 			HT_DeviceLib_If_Support_Command_AKA ( short DevIdx );
    [DllImport(HT_DEVICELIB)] public static unsafe extern int   HT_DeviceLib_Analyze_Command_AKA ( short DevIdx, byte* pBuf, short len );
    [DllImport(HT_DEVICELIB)] public static extern int          HT_DeviceLib_If_Support_Command_AKV ( short DevIdx );    
	[DllImport(HT_DEVICELIB)] public static unsafe extern int   HT_DeviceLib_Analyze_Command_AKV ( short DevIdx, byte* pBuf, short len);
    
    
    [DllImport(HT_DEVICELIB)] public static extern int          HT_DeviceLib_ClearTransferErrorList	    ();
    [DllImport(HT_DEVICELIB)] public static extern int          HT_DeviceLib_SetTransferErrorListMember ( short MemIdx, int ErrorCode);
    
    /// <summary>
    /// ErrorCounter is MeasuringResponseError as it stood before the current cycle, that is the
    /// number of consecutive failed measuring cycles, from 0 to 10.
    /// </summary>
    [DllImport(HT_DEVICELIB)] public static unsafe extern int   HT_DeviceLib_ThrowMeasuringMinBuffer(byte* pBuf, short len, short ErrorCounter );
    [DllImport(HT_DEVICELIB)] public static unsafe extern int   HT_DeviceLib_ThrowMeasuringMaxBuffer(byte* pBuf, short len, short ErrorCounter);
    [DllImport(HT_DEVICELIB)] public static unsafe extern int   HT_DeviceLib_ThrowMeasuringActBuffer(byte* pBuf, short len, short ErrorCounter);
    
    
    /// <summary>
    /// These five return bool, unlike the int-returning If_Support queries above, whose callers
    /// compare the result with 1.
    /// </summary>
    [DllImport(HT_DEVICELIB)] public static extern bool         HT_DeviceLib_IfSupportCommand_Z     ( short DevIdx );
    [DllImport(HT_DEVICELIB)] public static extern bool         HT_DeviceLib_IfSupportCommand_PGE   ( short DevIdx );
	[DllImport(HT_DEVICELIB)] public static extern bool         HT_DeviceLib_IfSupportCommand_PGX   ( short DevIdx );
    
    [DllImport(HT_DEVICELIB)] public static extern bool         HT_DeviceLib_IfSupportCommand_PGM   ( short DevIdx );
    [DllImport(HT_DEVICELIB)] public static extern bool         HT_DeviceLib_IfSupportCommand_PGW   ( short DevIdx );
    
    /// <summary>
    /// Builders like this one write a structure behind the command letters and return its byte
    /// count, or a value of zero or less that the callers return unchanged without sending.
    /// </summary>
    [DllImport(HT_DEVICELIB)] public static unsafe extern int   HT_DeviceLib_BuildMemoryStructForInstrument(short DevIdx, byte* p );
    
    
    [DllImport(HT_DEVICELIB)] public static unsafe extern int   HT_DeviceLib_BuildCommandDeleteMemory(short DevIdx, byte* p,short Mode, ushort MemIdx ); 
    
    [DllImport(HT_DEVICELIB)] public static unsafe extern int   HT_DeviceLib_AnalyzeAnswerOnCommand_AP(short DevIdx, byte* pBuf, short len, short* BatteryState, short* ExtPowerState );
    
    [DllImport(HT_DEVICELIB)] public static unsafe extern int   HT_DeviceLib_AnalyzeAnswerOnCommand_Z(short DevIdx, byte* rBuf );
    [DllImport(HT_DEVICELIB)] public static unsafe extern int   HT_DeviceLib_AnalyzeAnswerOnCommand_PGER(short DevIdx, byte* rBuf );
    [DllImport(HT_DEVICELIB)] public static unsafe extern int   HT_DeviceLib_AnalyzeAnswerOnCommand_PGR(short DevIdx, byte* rBuf );
	[DllImport(HT_DEVICELIB)] public static unsafe extern int   HT_DeviceLib_AnalyzeAnswerOnCommand_PGXR(short DevIdx, byte* rBuf );
	
	[DllImport(HT_DEVICELIB)] public static unsafe extern int   HT_DeviceLib_AnalyzeAnswerOnCommand_PPR( short DevIdx, short PrjIdx, byte* rBuf,byte Type, short Offset);
    [DllImport(HT_DEVICELIB)] public static unsafe extern int   HT_DeviceLib_AnalyzeAnswerOnCommand_PSR(short DevIdx, byte* rBuf );
    
    [DllImport(HT_DEVICELIB)] public static unsafe extern int   HT_DeviceLib_BuildDeviceStructForInstrument(short DevIdx, byte* rBuf );
    [DllImport(HT_DEVICELIB)] public static unsafe extern int   HT_DeviceLib_BuildStructForCommand_PGEW(short DevIdx, byte* rBuf );
	[DllImport(HT_DEVICELIB)] public static unsafe extern int   HT_DeviceLib_BuildXPortStructForInstrument(short DevIdx, byte* rBuf );

    [DllImport(HT_DEVICELIB)] public static extern int			HT_DeviceLib_GetDeviceLoggerMode( short DevIdx );
	
	[DllImport(HT_DEVICELIB)] public static extern int			HT_DeviceLib_SetProjectState  ( short DevIdx, short PrjIdx);
	
	[DllImport(HT_DEVICELIB)] public static unsafe extern int   HT_DeviceLib_BuildProjectStructureForInstrument( short DevIdx, short PrjIdx, byte* rBuf,byte Type, ushort Offset);

	/// <summary>
	/// Progress is a whole percentage. Flag is passed as true only together with the final FINISHED
	/// or ERROR state. GetMemoryStatus reads these values back through
	/// HT_DeviceLib_GetMemoryStatus.
	/// </summary>
	[DllImport(HT_DEVICELIB)] public static extern int          HT_DeviceLib_SetMemoryStatus( short DevIdx, short State, short Progress, bool Flag);
	[DllImport(HT_DEVICELIB)] public static unsafe extern int   HT_DeviceLib_GetMemoryStatus ( short DevIdx, short *Mode, short * Status);
	
	#endregion

	#endregion     
    #region enumerations
    /// <summary>
    /// Trace switches tested against DebugMask: LIB_INFO logs method entry, LIB_THREAD logs the
    /// worker threads, and INTERNAL logs byte dumps and exceptions.
    /// </summary>
    public enum DEBUGMASK:int
    {
        USB_ERRORS		= 0x01,
        USB_INFO		= 0x02,
        LIB_ERRORS		= 0x04,
        LIB_INFO		= 0x08,
        LIB_THREAD		= 0x10,
        INTERNAL		= 0x8000,
    };
    /// <summary>
    /// Compared with DeviceType. The 3060 value is matched after masking the low nibble (DeviceType
    /// &amp; 0xfff0), so 0x3060 to 0x306F all count as that family, while HT_5060 is compared
    /// exactly.
    /// </summary>
    public enum DevKonstanten:ushort
    {
		HT_3060			= 0x3060,//12384
		HT_5060			= 0x5060,//20576
		HT_8050			= 0x8050,//32848
    };  
    
    /// <summary>
    /// Framing bytes. Send and Receive use the literal values 0x10 and 0x03 instead; only
    /// OnlineMode refers to DLE by this name.
    /// </summary>
    public enum Konstanten: byte
    {
    	DLE = 0x10,
		ETX = 0x03,
		ACK = 0x06,
    };
    /// <summary>
    /// Reply timeouts in milliseconds for SendAndWaitOnAnswer: 5 s for ordinary commands, 10 s for
    /// record blocks and StartMemory, 200 s for DeleteMemory.
    /// </summary>
    public enum Timeout: int
    {
    	STD = 5000,
    	LONG = 10000,
		LONGLONG = 200000,
    };
	#endregion   
	#region 
    #region programming
    /* special return value for tcp lib */
    public enum HTCLCodes:ulong
	{

		/// <summary>
		/// YES/NO and the small status values share numbers with SUCCESS (0 and 1 each appear
		/// twice), so a result must be read in the context of the method that returned it; Connect,
		/// for instance, returns 1 for a working link.
		/// </summary>
		YES                                 =1,
		NO                                  =0,

        SUCCESS                             =0,
		SERIES_IS_SELECTED                  =1,
        TRANSFER_SERIES_IS_CANCELED         =2,
        UPDATE_SWITCH_OFF_INSTRUMENT        =3,
        UPDATE_SWITCH_OFF_ON_INSTRUMENT     =4,

    	/// <summary>
    	/// Error codes start at 0xe0000000. Cast to long they stay positive (ERR_COMMUNICATION
    	/// becomes 3758096449), while methods using unchecked((int)...) return the negative 32-bit
    	/// form (-536870847), so callers can get either sign.
    	/// </summary>
    	ERROR								=0xe0000000,

        ERR_BUFFER_SIZE						=0xe0000001,
		ERR_INVALID_DEVINDEX                =0xe0000002,
		ERR_LIB_OPEN                        =0xe0000003,
		ERR_LIB_CLOSE                       =0xe0000004,
		ERR_USB_INIT                        =0xe0000005,
		ERR_COM_INIT                        =0xe0000006,

		ERR_INVALID_PARAMETER               =0xe0000008,
        ERR_IP_ADR                          =0xe0000009,
        

        ERR_INVALID_PASSWORD                =0xe0000010,
        ERR_CONNECT                         =0xe0000011,
        ERR_NO_DEVICE                       =0xe0000012,
        ERR_DEVINDEX                        =0xe0000013,
        ERR_DISCONNECT_AUTO                 =0xe0000014,
        ERR_DEVICE_BUSY                     =0xe0000015,
        ERR_DEVICE_NOT_SUPPORTED            =0xe0000016,
        ERR_DEVICE_PARA_UNKNOWN				=0xe0000017,

        ERR_BLACKBOX_MODE                  	=0xe0000018,
        ERR_STANDARD_MODE                  	=0xe0000019,


        ERR_ONLINE_RATE                     =0xe0000021,
        ERR_ONLINE_CHN                      =0xe0000022,
        ERR_ONLINE_NO_VALUE                 =0xe0000023,
        ERR_ONLINE_ACTIVE                   =0xe0000024,
        ERR_ONLINE_EVT_PAR                  =0xe0000025,
        ERR_ONLINE_PAR                      =0xe0000026,
        ERR_ONLINE_RECORDS                  =0xe0000027,
        ERR_ONLINE_STOPPED                  =0xe0000028,
        
        ERR_VALUES_MISSED                   =0xe0000029,
        ERR_VALUES_OVERFLOW_BUFFER          =0xe000002A,
        
        ERR_MEASURING_ALREADY_ACTIVE        =0xe000002B,
        
        ERR_SERIE_SELECT                    =0xe0000031,
        ERR_SERIE_EMPTY                     =0xe0000032,
        ERR_SERIE_RECNUMBER                 =0xe0000033,
        ERR_SERIE_RECORDS                   =0xe0000034,
        ERR_SERIE_NOT_SUPPORTED             =0xe0000035,
        ERR_SERIE_PARA_UNKNOWN              =0xe0000036,
        ERR_SERIE_BLOCKSIZE                 =0xe0000037,
        ERR_SERIE_LOADPROCESS               =0xe0000038,
        ERR_SERIE_TRANSFERPROCESS           =0xe0000039,
        ERR_SERIE_DAMAGED                   =0xe000003A,
        
        
        ERR_FORMAT_DIR                      =0xe000003B,
        ERR_FORMAT_NAME                     =0xe000003C,

		ERR_COMMUNICATION_CHANNEL			=0xe0000040,
		ERR_COMMUNICATION                   =0xe0000041,
        ERR_PARAMETER                       =0xe0000042,
        ERR_FUNCTION_INVALID                =0xe0000043,
        ERR_FUNCTION_REJECTED               =0xe0000044,
        ERR_LIB_TIMEOUT                     =0xe0000045,
        ERR_COMMUNICATION_TCP               =0xe0000046,
        ERR_COMMUNICATION_DEVICE_REMOVED    =0xe0000047,

		ERR_COMMUNICATION_MEMORY_IS_RUNNING =0xe0000048,
		ERR_DEVICE_RESPONSE                 =0xe0000049,
		ERR_FUNCTION_REJECTED_ISDS			=0xe000004A,
		ERR_FUNCTION_INVALID_FOR_CHANNEL	=0xe000004B,
		ERR_SET_BLACKBOXMODE				=0xe000004C,
		ERR_FIRMWARE						=0xe000004D,
		ERR_DATA_FORMAT_ANSWER				=0xe000004E,

		ERR_CHNPAR_TYPE                     =0xe0000050,
        ERR_CHNPAR_VARIABLE                 =0xe0000051,
        ERR_CHNPAR_UNIT                     =0xe0000052,
        ERR_CHNPAR_SENSORTYPE               =0xe0000053,
        ERR_CHNPAR_SIGNALTYPE               =0xe0000054,
        ERR_CHNPAR_MEASMETHOD               =0xe0000055,
        ERR_CHNPAR_CALVALUE                 =0xe0000056,
        ERR_CHNPAR_LINTAB                   =0xe0000057,
        ERR_CHNPAR_UNKNOWN                  =0xe0000058,
		ERR_CHN_CANPAR_MISSING				=0xe0000059,
		ERR_CHN_CANPAR_INVALID				=0xe000005A,
		ERR_CHN_LINTAB 						=0xe000005B,
		ERR_CHNPAR_VAR_UNIT					=0xe000005C,
		ERR_CHNPAR_CALC_TIMEOUT				=0xe000005D,
		ERR_CHNPAR_CALC_FORMULA				=0xe000005E,
		ERR_CHNPAR_SET						=0xe000005F,
	

		ERR_CANPAR_ID                       =0xe0000060,
		ERR_CANPAR_CALC                     =0xe0000061,
		ERR_CANPAR_SPEC                     =0xe0000062,
		ERR_CANPAR_DATATYPE                 =0xe0000063,
		ERR_CANPAR_DATASIZE                 =0xe0000064,
		ERR_CANPAR_DATAOFS					=0xe0000065,
		ERR_CANPAR_DATAORDER                =0xe0000066,
		ERR_CANPAR_MASK                     =0xe0000067,
		ERR_CANPAR_CANVAL                   =0xe0000068,
		ERR_CANPAR_MEASVAL                  =0xe0000069,
		ERR_CANPAR_NAME                     =0xe000006A,

		ERR_CANPAR_SET                      =0xe000006F,

		ERR_MEMPAR_CHNMASK                  =0xe0000071,
		ERR_MEMPAR_SCANRATE                 =0xe0000072,
		ERR_MEMPAR_TIME                     =0xe0000073,
		ERR_MEMPAR_SIZE                     =0xe0000074,
		ERR_MEMPAR_PRETRIGGER               =0xe0000075,
		ERR_MEMPAR_TRIGLINK                 =0xe0000076,
		ERR_MEMPAR_TRIGCHN                  =0xe0000077,
		ERR_MEMPAR_TRIGCOND                 =0xe0000078,
		ERR_MEMPAR_TRIGVAL                  =0xe0000079,
		ERR_MEMPAR_TRIGSTATUS               =0xe000007A,
		ERR_MEMPAR_TRIGTIME                 =0xe000007B,

		ERR_MEMPAR_SET                      =0xe000007E,

		ERR_CHANNEL_NOT_AVAILABLE           =0xe000007F,

		ERR_FILTER_MINFRQ                   =0xe0000081,
		ERR_FILTER_GATETIME                 =0xe0000082,
		ERR_FILTER_AVERAGE                  =0xe0000083,
		ERR_FILTER_HW                       =0xe0000084,

		ERR_FILTER_SET                      =0xe000008F,

		ERR_MEM_START                       =0xe0000091,
		ERR_NO_TRIGGER_KEY                  =0xe0000092,
		ERR_MEM_DEL                         =0xe0000093,
		ERR_MEM_START_MEMPAR                =0xe0000094,

		ERR_DIOPAR_MODE                     =0xe00000A0,
		ERR_DIOPAR_CHANNEL                  =0xe00000A1,
		ERR_DIOPAR_CONDITION                =0xe00000A2,
		ERR_DIOPAR_VALUE                    =0xe00000A3,

		ERR_DISPLAYPAR_RATE					=0xe00000B0,
		ERR_SCALING_VALUE                   =0xe00000B1,
		ERR_DISPLAYPAR_CHANNEL				=0xe00000B2,
		ERR_DISPLAYPAR_NOT_MANAGED			=0xe00000B3,
		
		ERR_DEVICEPAR_LANGUAGE              =0xe00000C0,
		ERR_DEVICEPAR_COMPANY               =0xe00000C1,
		ERR_DEVICEPAR_PASSWORD              =0xe00000C2,
		ERR_DEVICEPAR_INVALID               =0xe00000C3,
		ERR_SET_DATE_AND_TIME				=0xe00000C4,
		ERR_DEVICEPAR_PRINTER				=0xe00000C5,
		ERR_DEVICEPAR_STATION_NAME			=0xe00000C6,
		
		ERR_UPDATE_FILE_ACCESS              =0xe00000D0,
        ERR_UPDATE_BIND_BUFFER              =0xe00000D1,
        ERR_UPDATE_FILE_READ                =0xe00000D2,
        ERR_UPDATE_INVALID_FILE             =0xe00000D3,
        ERR_UPDATE_NOT_SUPPORTED            =0xe00000D4,
        ERR_UPDATE_OLD_FILE                 =0xe00000D5,
        ERR_UPDATE_NO_PROCESS               =0xe00000D6,
        ERR_CANCEL_UPDATE                   =0xe00000D7,
        ERR_UPDATE_IS_ALREADY_RUNNING       =0xe00000D8,
        ERR_UPDATE_VERIFY                   =0xe00000D9,
        
		
		ERR_UPDATE_HW_FIRMWARE_MISMATCH		=0xe00000DA,
		ERR_UPDATE_PRELOADFILE_ACCESS		=0xe00000DB,
	    ERR_UPDATE_MONITORFILE_ACCESS		=0xe00000DC,
	    ERR_UPDATE_PRELOADFILE_READ			=0xe00000DD,
	    ERR_UPDATE_MONITORFILE_READ			=0xe00000DE,
	    ERR_UPDATE_PRELOADFILE_DIRECTORY	=0xe00000DF,
	    ERR_UPDATE_RESPONSE					=0xe00000E0,
	    ERR_UPDATE_MISSING_PREPARE			=0xe00000E1,
	    ERR_UPDATE_STOP_ARM					=0xe00000E2,
	    ERR_UPDATE_BOOTFILE_ACCESS			=0xe00000E3,
	    ERR_UPDATE_SUBTYPE_NOT_AVAILABLE	=0xe00000E4,
	    ERR_UPDATE_THREAD_IS_STILL_RUNNING	=0xe00000E5,
		
		ERR_FORMAT_MEMORYCARD 				=0xe00000EF,
		
		ERR_START_MEASURING_NUMBER_MULTIBOX =0xe00000F0,
		ERR_START_MEASURING_PARAMETER		=0xe00000F1,
		ERR_MEASURING_SUSPEND				=0xe00000F2,
		ERR_MEASURING_STOP					=0xe00000F3,
		ERR_MEASURING_NOT_ACTIVE			=0xe00000F4,


		ERR_INVALID_CHANNEL_INDEX			=0xe0000100,
		ERR_CHNPAR_NAME						=0xe0000101,
		ERR_CHNPAR_FILTER					=0xe0000102,
		ERR_CHNPAR_CALC_REFCHANNEL			=0xe0000103,
		ERR_CHNPAR_STRUCT_VERSION			=0xe0000104,
		
		ERR_START_MEMORY					=0xe0000110,
		ERR_STOP_MEMORY						=0xe0000111,
		ERR_DELETE_MEMORY					=0xe0000112,
		ERR_MEMORY_TRANSFER_START			=0xe0000113,
		ERR_MEMORY_TRANSFER_IS_RUNNING		=0xe0000114,
		ERR_START_MEMORY_NUMBER_CHANNELS	=0xe0000115,
		ERR_MEMORY_FULL						=0xe0000116,
		ERR_MEMORY_TRIGGERMODE				=0xe0000117,
		ERR_MEMORY_TRIGGERKEY				=0xe0000118,
		ERR_MISSING_PREPARE_MEMSTART		=0xe0000119,
		ERR_START_MEMORY_MULTIBOX			=0xe000011a,
		ERR_START_MEMORY_MULTIBOX_MEASURING	=0xe000011b,
		ERR_START_MEMORY_CHANNELS			=0xe000011c,
		ERR_START_MEMORY_ALREADY_STARTED	=0xe000011d,
		ERR_MEMORY_FOR_TRANSFER_NOT_AVAILABLE=0xe000011e,
		ERR_MEMORY_FUNCTION_BLOCKED			=0xe000011f,
		ERR_MEMORY_TRIGGERMODE2				=0xe0000120,
		ERR_START_MEMORY_NUMBER_CHANNELS_PER_DEVICE=0xe0000121,

		ERR_PROJECTNAME 					=0xe0000130,
		ERR_PROJECTINDEX 					=0xe0000131,
		ERR_SIZE_PROJECTNAME 				=0xe0000132,
		ERR_PROJECT_NOT_AVAILABLE 			=0xe0000133,
		
		ERR_PASSWORD_WRONG					=0xe0000140,
		ERR_BLOCKMASK_INVALID				=0xe0000141,

		ERR_FUNCTION_REJECTED_CONFLICT_SW_FILTER	=0xe0000150,
		ERR_FUNCTION_REJECTED_CONFLICT_HW_FILTER	=0xe0000151,
		ERR_FUNCTION_REJECTED_MEMORY_ACTIVE_IN_INSTRUMENT	=0xe0000152,

		ERR_CAN_CHANNEL_NOT_PREPARED		=0xe0000160,
		ERR_CAN_CONFLICT_IDENTIFIER_SPEC	=0xe0000161,
		ERR_CAN_NODE_ID_INVALID				=0xe0000162,
		ERR_CAN_TRACE_FILE					=0xe0000163,
		ERR_CAN_TRACE_FILE_STRUCTURE		=0xe0000164,
		ERR_CAN_TRACE_MSG_DATALENGTH		=0xe0000165,
		ERR_CAN_NUMBER_MESSAGES				=0xe0000166,
		ERR_CAN_MESSAGE_NOT_DONE			=0xe0000167,
		ERR_CAN_THREAD_STILL_ACTIVE			=0xe0000168,
		ERR_CAN_RX_MSG						=0xe0000169,
		ERR_CAN_DBG_MSG						=0xe000016a,
		
		ERR_START_LAN	         			=0xe0000170,
		ERR_START_CANOPEN	       			=0xe0000171,

		ERR_COMMUNICATION_TCPIP				=0xe0000180,
		
		ERR_UNKNOWN_INSTRUMENT				=0xe0000200,
		ERR_THREAD_ACTIVE					=0xe0000201,
		ERR_THREAD_CANCEL					=0xe0000202,
		ERR_BUFFER_EMPTY					=0xe0000203,
		ERR_INVALID_USING_FUNCTION			=0xe0000204,
		ERR_INVALID_FOR_CHANNELTYPE			=0xe0000205,
		ERR_ALLOCATE_MEMORY					=0xe0000206,
		ERR_LANGUAGE						=0xe0000207,
		ERR_REQUESTED_BLOCK_SIZE			=0xe0000208,
		ERR_INVALID_PARTICLE_SIZE			=0xe0000209,
		
		ERR_PROGRAMMING                     =0xe0000300,
	    ERR_DLL_VERSIONS_DIFFERENT			=0xe0000301,

	    ERR_INVALID_LICENSE_CODE			=0xe0000302,
	    ERR_NO_LICENSE						=0xe0000303,
	    ERR_NOT_SUPPORTED_BY_TCP			=0xe0000304,

	    ERR_PREPARE_MEMORY_MASTER			=0xe0000305,

    }
    /// <summary>
    /// States passed to HT_DeviceLib_SetMemoryStatus and returned by GetMemoryStatus.
    /// GetMemoryStatus also compares the device's status byte directly with RECORDING (1).
    /// </summary>
    public enum HTCL_MEMORY_STATE:short
    {
		INACTIVE                     = 0,
		RECORDING                    = 1,
		TRANSFER_TO_SD               = 2,
		READY_FOR_TRANSFER_TO_PC     = 3,
		TRANSFER_TO_PC               = 4,
		TRANSFER_TO_PC_FINISHED      = 5,
		TRANSFER_TO_PC_ABORTED       = 6,
		TRANSFER_TO_PC_ERROR		 = 7,
		TRANSFER_TO_PC_ERROR_BULK_PIPE=8,
		
		//for 3060 smd
		TRANSFER_SD_TO_RAM			= 9,
		
		DEV_NOT_INVOLVED			= 99,
	}
	#endregion
	#endregion
    
    #region private variables
    /// <summary>
    /// Created by Connect and used by every exchange. The online thread reads from it directly, so
    /// foreground calls and that thread share one byte stream.
    /// </summary>
    private Socket sock;
	private byte[] SendBuffer;
	/// <summary>
	/// Holds the last frame decoded by Receive: the start DLE at index 0, the payload from index 1
	/// and the checksum after it. This is why reply status bytes are read at indexes 1 and 2.
	/// </summary>
	private byte[] ReceiveBuffer;
    /// <summary>
    /// Raw socket bytes before decoding. TmpIdx is the count of bytes kept from an earlier read,
    /// either a partial frame or data after a complete one; the next Receive appends behind them
    /// and parses from index 0. Send resets it to 0.
    /// </summary>
    byte[] TmpReceiveBuffer;
    int TmpIdx;
	
	/// <summary>
	/// Set while the online thread or a transfer thread runs. StopOnlineMode waits for it to clear,
	/// SeriesToMwf refuses to start while it is set, and the transfer loops run only while it stays
	/// true.
	/// </summary>
	private bool kzThreadAktiv=false;
	private bool kzCancelMemoryTransfer;
	private bool kzMemoryTransferIsFinished;
	private bool kzCancelRecTransfer;
	private bool kzChannelConfig=false;
	private bool kzOnlineAktiv;
	private bool kzMeasuringSuspend = false;
	private bool kzSuspendStateIsArrived;
	private bool kzMeasuringAktiv;
	bool kzMeasuringThreadIsFinished = true;
	private bool kzMeasureMin;
	private bool kzMeasureMax;
	private bool kzDeleteMinMax = false;
	/// <summary>
	/// Set by StopMeasuring to end a SendAndWaitOnAnswer that the measuring thread is waiting in;
	/// the wait loop clears it once it sees it.
	/// </summary>
	private bool kzCancelSendAndWait = false;
	/// <summary>
	/// True while a socket Send or Receive call is in progress. SendAndWaitOnAnswer waits up to 2 s
	/// for it to clear before sending.
	/// </summary>
	private bool kzSocketFunctionActive = false;
	
	private short DevSlct;
	private int  DebugMask;
	
	/// <summary>
	/// Memory index of the series header analyzed last; DetectSeriesParameter sends nothing when
	/// asked for the same index again. Connect, SeriesToMwf and MultiSeriesToMwf reset it to -1.
	/// </summary>
	int LastDetectedSeries = -1;
	
	private int SlctIndex;
	private ushort DeviceType;
	private Thread OnlineThread;
	private Thread TransferThread;
	private Thread MeasuringThread;
	private string FileName;
	private uint  _SatzNummer;
	private uint  _IstRecords;
	private uint  _MessungSollRecords;
    /// <summary>
    /// Memory indexes for the transfer threads, ended by a 0 at any position after the first, so
    /// index 0 may itself hold 0. MultiSeriesToMwf replaces this array with the caller's.
    /// </summary>
    private short[] MemSlct = new short[201];
    private int[] TransferErrorList = new int[201];
    /// <summary>
    /// Only element 0 is read. GetMemoryStatus reports READY_FOR_TRANSFER_TO_PC when it is
    /// non-zero; it is 0 until StartMemory succeeds and sets it to 1.
    /// </summary>
    private ulong[] _MemStartMask = new ulong[3];
	/// <summary>
	/// Mode last accepted per device index by the two-argument SetDeviceBlackboxMode; there are six
	/// slots, indexed directly by DevIdx.
	/// </summary>
	private short[] _kzBlackboxMode = new short[6];
	/// <summary>
	/// The library lock. _ThreadSynchronisation sets it, and each public method that took it clears
	/// it before returning. The online thread never takes it but stays off the socket while it is
	/// set.
	/// </summary>
	private bool kzLibFunctionActive = false;

	/// <summary>
	/// Count of consecutive measuring cycles with a failed exchange, capped at 10;
	/// CheckLostConnection reports a lost link once it exceeds 9.
	/// </summary>
	short MeasuringResponseError=0;

	#endregion
	
	// Code page 437 (commands, password) needs the CodePages provider on .NET; code page 0,
	// which decodes the driver's texts, is made the system's ANSI code page instead of UTF-8.
	static CHTTcpLib()
	{
		Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
		Encoding.RegisterProvider(new AnsiCodePageProvider());
	}

	/// <summary>
	/// Serves only code page 0, mapping it to the current culture's ANSI code page. Returning null
	/// for any other number or name leaves those requests to the other registered providers.
	/// </summary>
	private class AnsiCodePageProvider : EncodingProvider
	{
		public override Encoding GetEncoding(int codepage)
		{
			return codepage == 0 ? Encoding.GetEncoding(System.Globalization.CultureInfo.CurrentCulture.TextInfo.ANSICodePage) : null;
		}
		public override Encoding GetEncoding(string name) { return null; }
	}


	/// <summary>
	/// Takes the library lock by atomically switching kzLibFunctionActive from false to true,
	/// retrying about once a millisecond for up to 2000 attempts (roughly 2 s). Returns 0 with the
	/// lock held. On timeout it returns ERR_LIB_TIMEOUT without the lock, and callers pass that
	/// code straight back without touching the flag.
	/// </summary>
	public long _ThreadSynchronisation()
	{
        int cnt = 2000;

		while(Interlocked.CompareExchange(ref kzLibFunctionActive, true, false))
		{
            cnt--;
            if (cnt == 0)
              break;
			Thread.Sleep(1);
		}
		// cnt reaches 0 only by running out of attempts, because a successful exchange leaves the
		// loop before the decrement.
		if(cnt == 0)
		{
			Trace.Write("****** timeout (TCP/IP) ******");
			return (long)HTCLCodes.ERR_LIB_TIMEOUT;
		}
		kzLibFunctionActive = true;

		return 0;
	}
    #region
    /***********************************************************************
     * Suport functions
     ***********************************************************************/

    public int SetDebugMask(int Mask)
    {
        // Stores the mask for this class's own trace checks and forwards it to the native library;
        // always returns 0.
        Trace.Write("CHTTcpLib.DLL-> SetDebugMask()");
		DebugMask = Mask;
		HT_DeviceLib_SetDebugMask(DebugMask);
		return 0;
    }
    /// <summary>
    /// DeviceType selects command variants throughout: extra index bytes for 0x5070/0x4070,
    /// prefixes for the 3060 family, and the date and copy steps for 5060. A zero value makes
    /// online mode and transfers refuse to start. The native side is told only for device index 0.
    /// </summary>
    public int SetDeviceType(ushort Type)
    {
    	DeviceType = Type;
    	return HT_DeviceLib_SetInstrumentType(0,Type);
    }
    
    /* lowlevel Send and Receive functions ( without DLE ) */
    public long Send(ref byte[] p, int length)
    {
		// Frames and sends one command and returns 0 when every framed byte went out. An exception
		// or a short write gives ERR_COMMUNICATION_TCP.
		if( (DebugMask & (int)DEBUGMASK.LIB_INFO ) != 0)
			Trace.Write("CHTTcpLLib.DLL->Send()");

		int a;
		// With INTERNAL set, logs the leading run of bytes in 0x41 to 0x7A as text, then the first
		// eleven bytes in hex, adding '...' when more than ten bytes were sent.
		if( (DebugMask & (int)DEBUGMASK.INTERNAL ) != 0)
		{
			string s = length.ToString()+" bytes: ";
			
			System.Text.Encoding eEncoding = System.Text.Encoding.GetEncoding(0);
			for(a=0;a<length;a++)
			{
				if((p[a] < 0x41) || ( p[a] > 0x7a ))
					break;
				byte[] byteArray = new byte[]{ p[a] };
				s += eEncoding.GetString(byteArray);
			}
			if( a > 0)
				s += "   ";
			for(a=0;a<length;a++)
			{
				s += "0x"+p[a].ToString("X")+" ";
				if( a == 10 )
					break;
			}
			if( a < length )
				s += "...";
			Trace.Write(s);
		}

		// Frame layout: DLE (0x10), the payload with each 0x10 doubled, a checksum (itself doubled
		// if it is 0x10), then DLE ETX (0x10 0x03). The checksum XORs only the payload bytes that
		// are not 0x10. Example: payload 'K' (0x4B) goes out as 10 4B 4B 10 03.
		int i=0,j=0;
	    byte bcc=0;
	    // 2*length+4 covers the longest frame. With every byte 0x10 the checksum is 0, giving
	    // 1+2n+1+2 = 2n+4. A 0x10 checksum needs at least one undoubled byte, so that case again
	    // stays within 2n+4.
	    byte[] sBuffer = new byte[(length * 2) + 4];
	    
    	sBuffer[j] = 0x10;
    	j++;
    	
    	while( length > 0)
    	{
    		length--;
	    	sBuffer[j++] = p[i];
	    	// Doubled 0x10 bytes stay out of the checksum, and Receive mirrors this by XORing only
	    	// bytes that are not 0x10.
	    	if( p[i] == 0x10)
	    		sBuffer[j++] = p[i];	// add 2.Byte
	    	else
	    		bcc ^= p[i];
	    	i++;
    	}
    	sBuffer[j++] = bcc;
    	if( bcc == 0x10)
    		sBuffer[j++] = bcc;		// add 2.Byte
    	sBuffer[j++] = 0x10;
    	sBuffer[j++] = 0x03;
    	
		// Clearing TmpIdx drops any bytes Receive kept, so the reply to this command is parsed
		// from a fresh read.
		TmpIdx = 0;
		int n=0;
		try
		{
            kzSocketFunctionActive = true;
			n = sock.Send(sBuffer,j,SocketFlags.None);
        }
		catch(Exception e)
		{
			if( (DebugMask & (int)DEBUGMASK.INTERNAL ) != 0)
				Trace.Write("CHTTcpLib.DLL-> Exception error occurred:" + e.Message);
            kzSocketFunctionActive = false;
            return (long)HTCLCodes.ERR_COMMUNICATION_TCP;
		}
        kzSocketFunctionActive = false;
		// A short write counts as a failure; success is reported as 0, not as a byte count.
		if(n == j)
			return 0;
		return (long)HTCLCodes.ERR_COMMUNICATION_TCP;
    }
    /// <summary>
    /// Reads the socket and decodes one DLE frame into ReceiveBuffer. Returns the frame length from
    /// the start DLE through the checksum (payload length + 2). Returns 0 when nothing usable
    /// arrived or the payload is a single '?'. Returns -1 on a socket error, bad checksum, stray
    /// byte after a DLE or incomplete frame, and -2 or -3 for a lone 0xAA or 0xFF byte.
    /// </summary>
    public long Receive()
    {
    	

    	bool kzDleReceived=false;
    	byte bcc=0;
               
		if( (DebugMask & (int)DEBUGMASK.LIB_INFO ) != 0)
			Trace.Write("CHTTcpLLib.DLL-> Receive()");
		
    	int rdCount,rdCountTotal;

		try
		{
            sock.ReceiveTimeout = 1000;		// inside the try: a thread may still read after Disconnect
			// A full buffer is discarded rather than appended to.
			if(TmpIdx >= TmpReceiveBuffer.Length)
				TmpIdx = 0;
			// With nothing kept, reads straight into TmpReceiveBuffer; otherwise reads into a
			// temporary array and appends behind the kept bytes.
			if(TmpIdx == 0)
			{
				kzSocketFunctionActive = true;
				rdCount = sock.Receive(TmpReceiveBuffer);
                if ((DebugMask & (int)DEBUGMASK.INTERNAL) != 0)
				    Trace.Write("CHTTcpLib.DLL-> sock.Receive(0): " + rdCount.ToString());
            }
			else
			{
				byte[] TempBuffer = new byte[20000];
				kzSocketFunctionActive = true;
				// room keeps the append inside TmpReceiveBuffer's 20000 bytes.
				int room = Math.Min(TempBuffer.Length, TmpReceiveBuffer.Length - TmpIdx);
				rdCount = sock.Receive(TempBuffer, 0, room, SocketFlags.None);
                if ((DebugMask & (int)DEBUGMASK.INTERNAL) != 0)
				    Trace.Write("CHTTcpLib.DLL-> sock.Receive(n): " + rdCount.ToString());
                if (rdCount > 0)
				{
                    if ((DebugMask & (int)DEBUGMASK.INTERNAL) != 0)
						Trace.Write("TmpIdx: "+TmpIdx.ToString());
					for(int i=0;i<rdCount;i++)
						TmpReceiveBuffer[TmpIdx+i] = TempBuffer[i];
				    // rdCount now counts the kept bytes plus the new ones, and parsing restarts at
				    // index 0.
				    rdCount += TmpIdx;
					TmpIdx = 0;
				}
			}
			
		}
		catch(Exception e)
		{
			if( (DebugMask & (int)DEBUGMASK.INTERNAL ) != 0)
				Trace.Write("CHTTcpLib.DLL-> Exception error occurred:" + e.Message);
			// A timeout (1000 ms) or socket error skips decoding and ends at the final return of
			// -1.
			rdCount = -1;
		}
        kzSocketFunctionActive = false;
		if(rdCount >=0 )
		{
			rdCountTotal = rdCount;
			int i;
			// Single-byte replies 0xFF and 0xAA come back as -3 and -2, which callers checking for
			// a result above 0 treat as no answer.
			if(rdCount == 1 && TmpReceiveBuffer[TmpIdx] == 0xFF)
				return -3;
			if(rdCount == 1 && TmpReceiveBuffer[TmpIdx] == 0xAA)
				return -2;
			// Skips leading 0xAA bytes; i stays 0 and later serves as the write index into
			// ReceiveBuffer.
			for(i=0;(rdCount>0) && (TmpReceiveBuffer[TmpIdx] == 0xAA);rdCount--)
				TmpIdx++;
			if(rdCount == 0)
				return 0; 
            // Data that does not start with 0x10 is dropped for this call and yields 0.
            if (TmpReceiveBuffer[TmpIdx] != 0x10)
            {
                return 0;
            }
            else
            {
                // The start DLE is copied to ReceiveBuffer[0] and takes no part in the checksum.
                ReceiveBuffer[i++] = TmpReceiveBuffer[TmpIdx++];
                rdCount--;
                while (rdCount > 0)
                {
                    ReceiveBuffer[i] = TmpReceiveBuffer[TmpIdx++];
                    rdCount--;
					// After a DLE the next byte decides: ETX ends the frame, a second 0x10 is a
					// doubled data byte, and anything else is a framing error. The DLE was stored
					// at index i without advancing, so this byte overwrites it.
					if(kzDleReceived)
					{
						if(ReceiveBuffer[i] == 0x03)// check ETX (end of block)
						{
							// check end character 0x10,0x03
							int len = i;

							// The checksum is good when XORing all payload bytes and the checksum
							// byte gives 0. A 0x10 checksum was doubled and so never XORed, which
							// leaves bcc at 0x10 with that byte just before the ETX. Example: 10
							// 4B 4B 10 03 gives bcc 0x4B ^ 0x4B = 0 and length 3.
							if( (bcc == 0) || ((ReceiveBuffer[i-1] == 0x10) && ( bcc == 0x10 )))
							{
								// A three-byte frame whose payload is '?' (0x3F) returns 0, the
								// same as no answer.
								if(len == 3 && ReceiveBuffer[1] == 0x3f)return 0;
								// When more than 50 bytes follow the ETX and the data read ends in
								// DLE ETX, parsing goes on. The byte after the ETX is skipped and
								// i steps back, so the next byte overwrites the checksum slot and
								// the following frame's contents are appended to this one in
								// ReceiveBuffer.
								if((rdCount > 50) && TmpReceiveBuffer[TmpIdx + rdCount - 2] == 0x10 && TmpReceiveBuffer[TmpIdx + rdCount - 1] == 0x03)
								{
				        			if((DebugMask & (int)DEBUGMASK.INTERNAL) != 0)
				        				Trace.Write("CHTTcpLib.DLL-> continue");
									rdCount --;
									TmpIdx++;
									kzDleReceived = false;
									i--;
									continue;
								}
								else
								{
									// Moves the unread bytes to the front of TmpReceiveBuffer and
									// stores their count in TmpIdx, so the next Receive appends
									// behind them.
									int j;
									for(j=0;j<rdCount;j++)
										TmpReceiveBuffer[j] = TmpReceiveBuffer[j+TmpIdx];
									TmpIdx = j;

									if((DebugMask & (int)DEBUGMASK.INTERNAL) != 0)
										Trace.Write("CHTTcpLib.DLL-> read: "+len.ToString());

									return len;
								}
							}
							else
							{
			        			// On a checksum error the remaining bytes are kept the same way
			        			// and -1 is returned.
			        			if((DebugMask & (int)DEBUGMASK.INTERNAL) != 0)
			        				Trace.Write("CHTTcpLib.DLL-> error bcc="+bcc.ToString("x1"));

								int j;
								for(j=0;j<rdCount;j++)
									TmpReceiveBuffer[j] = TmpReceiveBuffer[j+TmpIdx];
								TmpIdx = j;

								if((DebugMask & (int)DEBUGMASK.INTERNAL) != 0)
									Trace.Write("CHTTcpLib.DLL-> read: "+len.ToString());

								return -1;
							}
						}
						else
						{
							// A doubled DLE stores one 0x10 and moves on; like the framing DLE, it
							// stays out of the checksum.
							if((ReceiveBuffer[i] == 0x10 ) )
							{
								i++;
								kzDleReceived = false;
							}
							else
							{
				        		// With INTERNAL set, logs the DLE, the offending byte and the byte
				        		// after it.
				        		if((DebugMask & (int)DEBUGMASK.INTERNAL ) != 0)
				        		{
				        			Trace.Write("CHTTcpLib.DLL-> After DLE invalid character");
				        			Trace.Write( TmpReceiveBuffer[TmpIdx-2].ToString("X"));
				        			Trace.Write( TmpReceiveBuffer[TmpIdx-1].ToString("X"));
				        			Trace.Write( TmpReceiveBuffer[TmpIdx].ToString("X"));
				        		}
								return -1;
							}
						}
					}
					else
					{
						// Outside a DLE sequence a 0x10 only sets the flag; every other byte is
						// kept and XORed into bcc.
						if( ReceiveBuffer[i] == 0x10 ) 
							kzDleReceived = true;
						else
							bcc ^= ReceiveBuffer[i++];
					}
                }
                // Ran out of bytes before DLE ETX. All bytes read stay in TmpReceiveBuffer and
                // TmpIdx marks their end, so the next call appends to them and parses the frame
                // again from its start.
                TmpIdx = rdCountTotal;
            }
        }
        return -1;
    }
	/// <summary>
	/// Sends one framed command, then polls Receive until it returns a positive frame length, the
	/// timeout in milliseconds runs out, or kzCancelSendAndWait is set. The result is the frame
	/// length (the answer is in ReceiveBuffer), or 0 or a negative value when no answer came. Each
	/// Receive may block for its 1000 ms socket timeout, so the real wait can exceed timeout.
	/// </summary>
	public long SendAndWaitOnAnswer( ref byte[] p, int length, int timeout)
	{
		long rt;
		int i;
        // wait maximum 2 seconds
        for (i = 100; (i > 0) && kzSocketFunctionActive; i--)
			Thread.Sleep(20);

		// Send resets TmpIdx, so bytes kept from earlier reads are dropped before this reply is
		// awaited.
		rt = Send (ref p, length);
		
		if( rt != 0 )
			return unchecked((int)rt) ;	// negative, so no caller takes it for an answer length
		
		// Waits 20 ms before the first read; each read that yields no frame is followed by a 50 ms
		// pause.
		Thread.Sleep(20);
		int tick = Environment.TickCount;
		while((Environment.TickCount - tick) < timeout )
		{
			rt = Receive();
			if( rt > 0 )
				break;
			else
				Thread.Sleep(50);
            // Cancel is checked after each read and cleared here, so one request from
            // StopMeasuring ends at most one wait.
            if (kzCancelSendAndWait)
            {
                kzCancelSendAndWait = false;
                break;
            }
		}

		return rt;
	}

	/// <summary>
	/// Encodes s in code page 437. When Number is larger than s, it appends one '.' and overwrites
	/// it with Add. Example: ("AB", 3, 0x07) sends 41 42 07. When Number equals s.Length, as in
	/// ReadDeviceParameter, Add is not used.
	/// </summary>
	private long SendAndWaitOnAnswer(string s,int Number,byte Add, int TimeOut)
	{
		byte[] p = new byte[Number];
		bool kz=false;

		if(Number > s.Length)
		{
			s += '.';
			kz = true;
		}

		System.Text.Encoding eEncoding = System.Text.Encoding.GetEncoding(437);
		p = eEncoding.GetBytes(s);

		
		if(kz)
			p[Number-1] = Add;

		return SendAndWaitOnAnswer( ref p,Number,TimeOut);
	}
	/// <summary>
	/// Pads s with '.' up to Number characters and, when padding happened, replaces the last two
	/// with Add1 and Add2. Example: ("A", 3, 0x01, 0x02) sends 41 01 02.
	/// </summary>
	private long SendAndWaitOnAnswer(string s,int Number,byte Add1, byte Add2, int TimeOut)
	{
		byte[] p = new byte[Number];
		bool kz=false;

		while(Number > s.Length)
		{
			s += '.';
			kz = true;
		}
			
		System.Text.Encoding eEncoding = System.Text.Encoding.GetEncoding(437);
		p = eEncoding.GetBytes(s);
			
		if(kz)
		{
			p[Number-2] = Add1;
			p[Number-1] = Add2;
		}

		return SendAndWaitOnAnswer( ref p,Number,TimeOut);
	}
    
    /// <summary>
    /// Copies anzahl bytes from the start of ReceiveBuffer, so p[0] is the frame's DLE and the
    /// payload begins at p[1].
    /// </summary>
    public void GetReceiveBuffer( ref byte[] p, short anzahl)
    {
		if( (DebugMask & (int)DEBUGMASK.LIB_INFO ) != 0)
			Trace.Write("CHTTcpLLib.DLL-> GetReceiveBuffer()");

		for(int b=0;b<anzahl;b++)
			p[b] = ReceiveBuffer[b];
		if( (DebugMask & (int)DEBUGMASK.INTERNAL ) != 0)
		{
			string s = anzahl.ToString()+" bytes: ";
			int a;
			for(a=0;a<anzahl;a++)
			{
				s += "0x"+p[a].ToString("X")+" ";
				if( a == 10 )
					break;
			}
			if( a < anzahl )
				s += "...";
			Trace.Write(s);
		}
    }
      
    /**********************************************************************
     * Low Level Functions
     * ********************************************************************/
	
    public long Connect(string sIPadr, string sPassword )
    {
		// Opens TCP port 4000 to the instrument, logs in with the password and checks the link
		// with a framed '?'. Returns 1 (YES) when the '?' got a reply and ERR_IP_ADR for an
		// unparsable address or an empty ping reply. Returns ERR_CONNECT when the ping, the socket
		// connect or the login send fails, and an ERR_COMMUNICATION_TCP code when the '?' exchange
		// fails.
		long ret=0;
		bool kzError=false;
		
		// The buffers are created here, which is why Connect must run before any exchange;
		// ReceiveBuffer and TmpReceiveBuffer hold 20000 bytes.
		this.SendBuffer = new byte[200];
		ReceiveBuffer = new byte[20000];
        TmpReceiveBuffer = new byte[20000];
        TmpIdx = 0;
		
		if( (DebugMask & (int)DEBUGMASK.LIB_INFO ) != 0)
			Trace.Write("CHTTcpLLib.DLL-> Connect()");

		// Cached state is reset so the channel configuration and series headers are read again
		// over the new link.
		kzChannelConfig = false;
        kzCancelSendAndWait = false;
		kzThreadAktiv = false;
		kzLibFunctionActive = false;

		LastDetectedSeries = -1;

		
		// Workaround received IP Format of HT
		sIPadr = sIPadr.Replace(".00",".");
		sIPadr = sIPadr.Replace(".0",".");
		while(sIPadr.Contains("..")) sIPadr = sIPadr.Replace("..",".0.");

		// create new socket for tcpip connection
    	sock = new Socket(AddressFamily.InterNetwork,SocketType.Stream,ProtocolType.Tcp);

    	int BytesReceived;

		int iPort=4000;
    	IPAddress IPadr;
    	IPEndPoint IPEnd;
    	
		try
		{
			IPadr = IPAddress.Parse(sIPadr);
			IPEnd = new IPEndPoint(IPadr,iPort);
		}
		catch(Exception e)
		{
			if( (DebugMask & (int)DEBUGMASK.INTERNAL ) != 0)
				Trace.Write("CHTTcpLib.DLL-> Exception error occurred:" + e.Message);
			sock.Close();
			return (long)HTCLCodes.ERR_IP_ADR;
		}

		// A 100 ms ping comes first; an exception from it ends Connect with ERR_CONNECT before any
		// TCP connect is tried.
		Ping pingSender = new Ping ();
		
		PingReply reply;
		try
		{
		reply = pingSender.Send (IPadr, 100); // Send the request
		}
		catch(Exception e)
		{
			if( (DebugMask & (int)DEBUGMASK.INTERNAL ) != 0)
				Trace.Write("CHTTcpLib.DLL-> Exception error occurred:" + e.Message);
			sock.Close();
			return (long)HTCLCodes.ERR_CONNECT;
		}

		// A ping reply with an empty data buffer is reported as ERR_IP_ADR.
		if(reply.Buffer.Length <= 0)
		{
			sock.Close();
			return (long)HTCLCodes.ERR_IP_ADR;
		}
		
		try
		{
			sock.Connect(IPEnd);
		}
		catch(Exception e)
		{
			if( (DebugMask & (int)DEBUGMASK.INTERNAL ) != 0)
				Trace.Write("CHTTcpLib.DLL-> Exception error occurred:" + e.Message);
			kzError =true;
		}
		
		if(kzError)
		{
			try
			{
				sock.Close();
			}
			catch(Exception e)
			{
				if( (DebugMask & (int)DEBUGMASK.INTERNAL ) != 0)
					Trace.Write("CHTTcpLib.DLL-> Exception error occurred:" + e.Message);
			}
			return (long)HTCLCodes.ERR_CONNECT;
		}


		System.Threading.Thread.Sleep(250);

		int num = sock.ReceiveBufferSize;
		
		System.Text.Encoding eEncoding;
		byte[] SendBuffer = new byte[50];
		eEncoding = System.Text.Encoding.GetEncoding(437);//IBM437 (ASCII)		
		// The login goes out raw, not DLE-framed: "PASSWORD " plus the password, with the trailing
		// '.' placeholder replaced by a 0x00 terminator.
		string s = "PASSWORD "+sPassword+".";
		SendBuffer = eEncoding.GetBytes(s);
		SendBuffer[SendBuffer.Length - 1] = 0x00;

		try
		{
			ret = sock.Send(SendBuffer);
			if( (DebugMask & (int)DEBUGMASK.INTERNAL ) != 0)
				Trace.Write("PASSWORD " + SendBuffer.Length.ToString());
		}
		catch(Exception e)
		{
			if( (DebugMask & (int)DEBUGMASK.INTERNAL ) != 0)
				Trace.Write("CHTTcpLib.DLL-> send Exception error occurred:" + e.Message);
			kzError =true;
		}
		
		if(kzError)
		{
			try
			{
				sock.Close();
			}
			catch(Exception e)
			{
				if( (DebugMask & (int)DEBUGMASK.INTERNAL ) != 0)
					Trace.Write("CHTTcpLib.DLL-> close Exception error occurred:" + e.Message);
			}
			return (long)HTCLCodes.ERR_CONNECT;
		}
		// A complete send sets ret to 0, and only then is the login reply read; its contents are
		// not checked.
		if(ret == SendBuffer.Length)
			ret = 0L;
		if(ret == 0)
		{
			System.Threading.Thread.Sleep(550);
            sock.ReceiveTimeout = 1000;     

            // replay， OK or ?,63
			try
			{
				BytesReceived = sock.Receive(ReceiveBuffer);
			}
			catch(Exception e)
			{
				if( (DebugMask & (int)DEBUGMASK.INTERNAL ) != 0)
					Trace.Write("CHTTcpLib.DLL-> Exception error occurred:" + e.Message);
				BytesReceived = -1;
			}
		}
        sock.ReceiveTimeout = 2000;		// wait maximum 2 seconds

        s = "?";
        SendBuffer = eEncoding.GetBytes(s);
        // The framed '?' decides the result. The (int) cast turns a failed Send's code into a
        // negative value.
        ret = (int)Send(ref SendBuffer, 1);

		System.Threading.Thread.Sleep(100);

		// A read follows only a successful send. BytesReceived of 0 or less, including after an
		// exception, means no answer.
		if(ret == 0)
		{
			try
			{
				BytesReceived = sock.Receive(ReceiveBuffer);
			}
			catch(Exception e)
			{
				if( (DebugMask & (int)DEBUGMASK.INTERNAL ) != 0)
					Trace.Write("CHTTcpLib.DLL-> Exception error occurred:" + e.Message);
                BytesReceived = 0;
			}
			if(BytesReceived <= 0)
			{
				ret = (long)HTCLCodes.ERR_COMMUNICATION_TCP;
			}
			else
				ret = 1; // HTCL_YES;
		}
		// clear buffer
        s = "B";
        SendBuffer = eEncoding.GetBytes(s);
        // The framed 'B' is sent whatever happened before, and its reply, if any, is read once and
        // thrown away; a timeout is only traced.
        Send(ref SendBuffer, 1);
		System.Threading.Thread.Sleep(100);
        try
        {
            BytesReceived = sock.Receive(ReceiveBuffer);
        }
        catch (Exception e)
        {
            if ((DebugMask & (int)DEBUGMASK.INTERNAL) != 0)
                Trace.Write("CHTTcpLib.DLL-> buffer is empty:" + e.Message);
        }
		return ret;
    }

	/// <summary>
	/// Takes the lock, stops online mode and measuring if they run, shuts the socket down and
	/// clears the lock. Returns 0 unless the lock could not be taken. A transfer thread that is
	/// still running is only traced, not stopped.
	/// </summary>
	public long Disconnect()
	{
		 
		if( (DebugMask & (int)DEBUGMASK.LIB_INFO ) != 0)
			Trace.Write("CHTTcpLLib.DLL-> Disconnect()");

	    
	    long ret = _ThreadSynchronisation();
	    if(ret != 0)return ret;

		// StopOnlineMode clears kzLibFunctionActive on its way out, so Disconnect no longer holds
		// the lock after this call.
		if( kzOnlineAktiv )
			StopOnlineMode(0);

		// The flag is cleared first because StopMeasuring takes the lock itself and would
		// otherwise time out against Disconnect.
		if( kzMeasuringAktiv )
		{
			kzLibFunctionActive = false;	// StopMeasuring takes the lock itself
			StopMeasuring();
		}

		// close communication to device
	    try
	    {
			// Shutdown, a 200 ms pause, Disconnect(true) and Close; any exception falls back to a
			// plain Close.
			sock.Shutdown(SocketShutdown.Both);
			System.Threading.Thread.Sleep(200);
			sock.Disconnect(true);
			sock.Close();
	    }
	    catch(Exception e)
	    {
			if( (DebugMask & (int)DEBUGMASK.INTERNAL ) != 0)
				Trace.Write("CHTTcpLib.DLL-> Exception error occurred:" + e.Message);
			sock?.Close();
	    }
		if(kzThreadAktiv)
		{
			if( (DebugMask & (int)DEBUGMASK.INTERNAL ) != 0)
				Trace.WriteLine("CHTTcpLib.DLL-> TCP/IP: Thread still active");
		}
		kzLibFunctionActive = false;
		
	    return 0;
	}	
	
	/// <summary>
	/// Reads the analogue channel setup once per connection. It sends 'K', then 'AKA' and 'AKV'
	/// where supported, then for each online channel either 'MI..K&lt;n&gt;' or 'PKR&lt;n&gt;',
	/// passing every reply to the matching native analyzer. Returns ERR_COMMUNICATION when 'K',
	/// 'AKA' or 'AKV' gets no answer, and SUCCESS otherwise.
	/// </summary>
	public long DetectOnlineChannelKonfiguration( short DevIdx)
	{
		long ret=0;
		byte[] buffer = new byte[5];
		string s;
		
		System.Text.Encoding eEncoding;

		// Once kzChannelConfig is set, the method returns 0 without taking the lock or sending
		// anything.
		if(kzChannelConfig)
			return 0;

		if( (DebugMask & (int)DEBUGMASK.LIB_INFO ) != 0)
			Trace.Write("CHTTcpLib.DLL-> DetectOnlineChannelKonfiguration()");
		
	    ret = _ThreadSynchronisation();
	    if(ret != 0)return ret;

		// read analogue channels 
		s = "K";
		eEncoding = System.Text.Encoding.GetEncoding(437);//IBM437 (ASCII)
		buffer = eEncoding.GetBytes(s);

		long rt;
		
		rt = SendAndWaitOnAnswer(ref buffer, 1, (int)Timeout.STD );
		// Failure returns before kzChannelConfig is set, so the next call asks again.
		if(rt <= 0 || rt > (long)HTCLCodes.ERROR)
		{
			kzLibFunctionActive = false;
			return (long)HTCLCodes.ERR_COMMUNICATION;
		}
		
		// analyze answer on command K
		unsafe	// use pointer
		{
			fixed (byte* p = ReceiveBuffer)
			{
				ret = HT_DeviceLib_AnalyzeCommand_K(DevIdx,p,(short)rt);
			}
		}
		
		// 'AKA' and 'AKV' are sent only when the native library reports support (result 1) for
		// this device.
		if( HT_DeviceLib_If_Support_Command_AKA ( DevIdx ) == 1)
		{
			s = "AKA";
			eEncoding = System.Text.Encoding.GetEncoding(437);//IBM437 (ASCII)
			buffer = eEncoding.GetBytes(s);
			rt = SendAndWaitOnAnswer(ref buffer, 3, (int)Timeout.STD);
			if(rt <= 0 ||  rt > (long)HTCLCodes.ERROR)
			{
				kzLibFunctionActive = false;
				return (long)HTCLCodes.ERR_COMMUNICATION;
			}
			unsafe	// use pointer
			{
				fixed (byte* p = ReceiveBuffer)
				{
	            	ret = HT_DeviceLib_Analyze_Command_AKA ( DevIdx, p, (short)rt);
				}
			}
		}
		
		if( HT_DeviceLib_If_Support_Command_AKV ( DevIdx ) == 1)
		{
			s = "AKV";
			eEncoding = System.Text.Encoding.GetEncoding(437);//IBM437 (ASCII)
			buffer = eEncoding.GetBytes(s);
			rt = SendAndWaitOnAnswer(ref buffer, 3, (int)Timeout.STD );
			if(rt <= 0 ||  rt > (long)HTCLCodes.ERROR)
			{
				kzLibFunctionActive = false;
				return (long)HTCLCodes.ERR_COMMUNICATION;
			}
			unsafe	// use pointer
			{
				fixed (byte* p = ReceiveBuffer)
				{
				    ret = HT_DeviceLib_Analyze_Command_AKV ( DevIdx, p, (short)rt);
				}
			}
		}

		short i;
		
		
		// HT_DeviceLib_AnalyzeCommand_MI0K
		// analyze answer on command MI
		for (i = 0; i < HT_DeviceLib_GetNumberOnlineChannel( DevIdx ) ; i++)
        {
           
    	    // A negative result means no channel at this online position, and nothing is sent for
    	    // it.
    	    ret = HT_DeviceLib_OnlIdx2ChnIdx( i );

            if( ret >= 0 )
            {
                int ChnIdx = (int)ret;

				short length;

				ret = HT_DeviceLib_If_Support_Command_MI ( DevIdx );
				if(ret == 1)
				{
					// Builds 'M' 'I' 00, an extra 00 for 0x5070/0x4070, then 'K' and the channel;
					// buffer[2] stays 0 from the new array. Example: channel 5 on other devices
					// sends 4D 49 00 4B 05, five bytes.
					buffer = new byte[6];
					buffer[0] = (byte)'M';
					buffer[1] = (byte)'I';
					
					// analog channels 0 - 0xff
					
					length=3;

					if( (DeviceType == 0x5070) || (DeviceType == 0x4070) )
						buffer[length++] = 0x00;

					buffer[length++] = (byte)'K';  
					
						// channel number in ASCII Code ( 0x41, 0x42, 0x43......)
						buffer[length++] = (byte)ChnIdx;
					rt = SendAndWaitOnAnswer(ref buffer, length, (int)Timeout.STD);
					if(rt > 0)
					{
						unsafe	// use pointer
						{
							fixed (byte* p = ReceiveBuffer)
							{
								ret = HT_DeviceLib_AnalyzeCommand_MI0K( DevIdx, i, p, (short)rt );
							}
						}
					}
				}
				else
				{
					// Devices without MI support but with PKR get 'PKR' plus the channel byte. The
					// reply is analyzed twice, as PKR and as MI0K, both for online position i.
					ret = HT_DeviceLib_If_Support_Command_PKR ( DevIdx );
					if(ret == 1)
					{
                        buffer = new byte[5];
                        // HT-8050 
						buffer[0] = (byte)'P';
                        buffer[1] = (byte)'K';
                        buffer[2] = (byte)'R';
						// channel number in ASCII Code ( 0x41, 0x42, 0x43......)
						buffer[3] = (byte)ChnIdx;


						rt = SendAndWaitOnAnswer(ref buffer, 4, (int)Timeout.STD); 
						if(rt > 0)
						{
							unsafe	// use pointer
							{
								fixed (byte* p = ReceiveBuffer)
								{
                                    ret =  HT_DeviceLib_AnalyzeCommand_PKR(DevIdx, i, (short)ChnIdx, p, (short)rt);
									ret =  HT_DeviceLib_AnalyzeCommand_MI0K( DevIdx, i, p, (short)rt );
								}
							}
						}
					}
				}
            }
        }
		// Set even when some per-channel requests got no answer; those channels are not asked
		// again until Connect clears the flag.
		kzChannelConfig = true;
		kzLibFunctionActive = false;
		
		return (long)HTCLCodes.SUCCESS;
	}
	
	/// <summary>
	/// Reads the setup of every channel the device has. It sends 'AKA'/'AKV' where supported, then
	/// 'PKR&lt;n&gt;' for n from 0 to HT_DeviceLib_GetMaxChannels - 1, analyzing each channel at
	/// the same index. Returns the last native analyzer result, or the AKA/AKV result when PKR is
	/// unsupported; a channel whose request gets no answer is skipped.
	/// </summary>
	public long DetectAllChannels( short DevIdx)
	{
		long ret=0;
		byte[] buffer = new byte[5];
		string s;
		long rt;

		if( (DebugMask & (int)DEBUGMASK.LIB_INFO ) != 0)
			Trace.Write("CHTTcpLib.DLL-> DetectAllChannels()");
		
	    ret = _ThreadSynchronisation();
	    if(ret != 0)return ret;
		
		System.Text.Encoding eEncoding;
		if( HT_DeviceLib_If_Support_Command_AKA ( DevIdx ) == 1)
		{
			s = "AKA";
			eEncoding = System.Text.Encoding.GetEncoding(437);//IBM437 (ASCII)
			buffer = eEncoding.GetBytes(s);
			rt = SendAndWaitOnAnswer(ref buffer, 3, (int)Timeout.STD);
			if(rt <= 0 ||  rt > (long)HTCLCodes.ERROR)
			{
				kzLibFunctionActive = false;
				return (long)HTCLCodes.ERR_COMMUNICATION;
			}
			unsafe	// use pointer
			{
				fixed (byte* p = ReceiveBuffer)
				{
	            	ret = HT_DeviceLib_Analyze_Command_AKA ( DevIdx, p, (short)rt);
				}
			}
		}
		
		if( HT_DeviceLib_If_Support_Command_AKV ( DevIdx ) == 1)
		{
			s = "AKV";
			eEncoding = System.Text.Encoding.GetEncoding(437);//IBM437 (ASCII)
			buffer = eEncoding.GetBytes(s);
			rt = SendAndWaitOnAnswer(ref buffer, 3, (int)Timeout.STD );
			if(rt <= 0 ||  rt > (long)HTCLCodes.ERROR)
			{
				kzLibFunctionActive = false;
				return (long)HTCLCodes.ERR_COMMUNICATION;
			}
			unsafe	// use pointer
			{
				fixed (byte* p = ReceiveBuffer)
				{
				    ret = HT_DeviceLib_Analyze_Command_AKV ( DevIdx, p, (short)rt);
				}
			}
		}

		int i,numChannel;
		int support = HT_DeviceLib_If_Support_Command_PKR ( DevIdx );
		if(support == 0)
		{
			kzLibFunctionActive = false;
			return ret;
		}

		// analyze answer on command PKR
		for (i = 0, numChannel=HT_DeviceLib_GetMaxChannels( DevIdx ); i < numChannel ; i++)
        {
           	buffer = new byte[5];
			buffer[0] = (byte)'P';
           	buffer[1] = (byte)'K';
           	buffer[2] = (byte)'R';
			buffer[3] = (byte)i;


			rt = SendAndWaitOnAnswer(ref buffer, 4, (int)Timeout.STD); 
			if(rt > 0)
			{
				unsafe	// use pointer
				{
					fixed (byte* p = ReceiveBuffer)
					{
                        ret =  HT_DeviceLib_AnalyzeCommand_PKR(DevIdx, (short)i, (short)i, p, (short)rt);
					}
				}
			}

        }
        kzLibFunctionActive = false;
        return ret;
	}

    private byte[] RemoveDLEProtocol( ref byte[] Original, int len )
    {
        byte[] Final = new byte[4000];
        
        return Final;
    }
    /*******************************************************************************
     * Function      : OnlineMode()
     * Description   : define a communication thread to get online value from HT-device
     *******************************************************************************/
    private unsafe void OnlineMode()
    {
		// Online thread body. It reads the socket whenever no library function holds the lock,
		// strips the DLE framing and passes the bytes to HT_DeviceLib_ThrowOnlineBuffer. It stops
		// when kzOnlineAktiv is cleared or the native side returns 1.
		long ret=0;
	    int length;
        // The local ReceiveBuffer (4000 bytes) hides the field, so online data never overwrites
        // the frame that foreground exchanges read. ReceiveBuffer2 has one extra byte for the DLE
        // put in front for the 3060 family.
        byte[] TempBuffer = new byte[4000];
        byte[] ReceiveBuffer = new byte[4000];
        byte[] ReceiveBuffer2 = new byte[4001];
        
		if( (DebugMask & (int)DEBUGMASK.LIB_THREAD ) != 0)
			Trace.Write("CHTTcpLib.DLL->OnlineThread() -> enter ID:"+OnlineThread.ManagedThreadId.ToString());


		// The thread sets kzOnlineAktiv itself, so the flag reads true only once the thread is
		// running.
		kzOnlineAktiv = true;
        
		// get and write online values
		while( kzOnlineAktiv == true )
		{
			ret = length = 0;
			// While a library function holds the lock, the thread stays off the socket and sleeps
			// 20 ms. A socket error or timeout costs 50 ms and a retry.
			if(!kzLibFunctionActive)
			{
				try
				{
                    kzSocketFunctionActive = true;
                    length = sock.Receive(TempBuffer);
                    kzSocketFunctionActive = false;
				}
				catch(Exception e)
				{
					if( (DebugMask & (int)DEBUGMASK.INTERNAL ) != 0)
						Trace.Write("Exception error occurred:" + e.Message);
                    kzSocketFunctionActive = false;
                    Thread.Sleep(50);
				}
			}
			else
			{
				Thread.Sleep(20);
			}

			if(length > 0)
			{
				int i=0,j=0;

				while(j < length )
				{
					ReceiveBuffer[i] = TempBuffer[j++];
					// Undoes DLE doubling: when a 0x10 is followed by another 0x10, one byte is
					// kept and the second is skipped.
					if(ReceiveBuffer[i] == 0x10 && j < length && TempBuffer[j] == 0x10)
						j++;
					// drop ETX - no good when last answer
					else if( (ReceiveBuffer[i] == 0x10) && (j < (length - 2)) && ( TempBuffer[j] == 0x03 )
					         && (i >= 2))
					{
						// Handles a DLE followed by ETX that is not near the end, with at least
						// two bytes already kept. i -= 2 and the i++ below leave i one lower, so
						// the next byte overwrites the checksum, and j += 2 skips the ETX and the
						// byte after it. Consecutive frames are joined into one stream this way.
						i -= 2;
						j += 2;
					}

					i++;
				}
				length = i;
			   
				// For the 3060 family a DLE byte goes to ReceiveBuffer2[0] before the data; other
				// devices get the data unchanged. In both cases the decoded length is what gets
				// passed on.
				if( (DeviceType & 0xfff0) == (int)DevKonstanten.HT_3060 )
				{
					ReceiveBuffer2[0]=(byte)Konstanten.DLE;
					for(i=0;i<length;i++)
						ReceiveBuffer2[i+1] = ReceiveBuffer[i];
				}
				else
				{
					for(j=0;j<length;j++)
						ReceiveBuffer2[j] = ReceiveBuffer[j];
				}
										
				if((DebugMask & (int)DEBUGMASK.LIB_THREAD) != 0)
					Trace.Write("CHTTcpLib.DLL-> Online-Thread: "+length.ToString()+"Bytes ");

				fixed (byte* p = ReceiveBuffer2)
				{
					ret = HT_DeviceLib_ThrowOnlineBuffer(p,(short)length);
				}
			}
			
			// A native result of 1 ends the loop.
			if(ret == 1)
				break;
		}
		// When the loop ends by either route, the framed 'B' is sent and one reply is read.
		if(ret == 1 || (!kzOnlineAktiv))
		{
			// restart of timer of device
			TempBuffer[0] = (byte)'B';
			Send(ref TempBuffer, 1);
			Receive();     
		}
		// Clearing kzThreadAktiv is what StopOnlineMode waits for.
		kzThreadAktiv=false;

		if( (DebugMask & (int)DEBUGMASK.LIB_THREAD ) != 0)
			Trace.Write("CHTTcpLib.DLL->TCP OnlineThread() -> leave ID:"+OnlineThread.ManagedThreadId.ToString());

		return;
    }
	// * Function      : StartOnlineMode()
    // * Description   : 
    // *******************************************************************************/
    public unsafe long StartOnlineMode(short DevIdx, ulong ChannelMask,
                                                              uint ScanRateMS, uint Records)
    {
        // Checks DeviceType and a scan rate of at least 10 ms and makes sure the channel
        // configuration is known. It lets the native library prepare online mode, sends the
        // command that library builds and then starts the online thread. Returns 0 on success or
        // an error code.
        long ret,iRet;
        
		byte[] buffer = new byte[50];
        
		if( (DebugMask & (int)DEBUGMASK.LIB_INFO ) != 0)
			Trace.Write("CHTTcpLib.DLL-> StartOnlineMode()");
		
	    ret = _ThreadSynchronisation();
	    if(ret != 0)return ret;
        
		if(DeviceType == 0)
			ret = (long)HTCLCodes.ERR_DEVICE_PARA_UNKNOWN;
		else if(ScanRateMS < 10)
			ret = (long)HTCLCodes.ERR_ONLINE_RATE;
		else
		{
			// The lock is dropped around DetectOnlineChannelKonfiguration because that method
			// takes it itself, then set again directly rather than through _ThreadSynchronisation.
			kzLibFunctionActive = false;
			DetectOnlineChannelKonfiguration(DevIdx); // read channel configuration once
			kzLibFunctionActive = true;
			ret = HT_DeviceLib_StartOnlineMode(DevIdx, ChannelMask, ScanRateMS, Records);
		}			
		
		if(ret == 0)
		{	
			fixed (byte* p = buffer)
			{
				iRet = HT_DeviceLib_GetCommandToSend(p);
			}
			
			if(iRet <= 0)
			{
				kzLibFunctionActive = false;
				return (long)HTCLCodes.ERR_COMMUNICATION_TCP;
			}
			
			// 0x5070 and 0x4070 get the command with a 2000 ms wait for an answer; other devices
			// get it without waiting.
			if((DeviceType == 0x5070) || (DeviceType == 0x4070))
			{
				iRet = SendAndWaitOnAnswer(ref buffer,(int)iRet,2000);
                if (iRet > 0)
                    ret = 0;
                else
                    ret = (long)HTCLCodes.ERR_COMMUNICATION_TCP;
			}
			else
			{
				ret = Send(ref buffer, (int)iRet);
			}

            if (ret == 0)
            {
				ret = 0;
                // The thread starts only after the command went out, and kzThreadAktiv is set
                // before Start so StopOnlineMode sees a running thread.
                OnlineThread = new Thread(new ThreadStart(this.OnlineMode));
                kzThreadAktiv = true;
                OnlineThread.Start();
            }
		}
		kzLibFunctionActive = false;
		return ret;
    }
    /// <summary>
    /// Clears kzOnlineAktiv and waits up to 10 x 200 ms for the thread to clear kzThreadAktiv,
    /// aborting it otherwise. It then reads once more, stops online mode natively and clears the
    /// lock flag. Always returns 0.
    /// </summary>
    public long StopOnlineMode(short DevIdx)
    {
		if( (DebugMask & (int)DEBUGMASK.LIB_INFO ) != 0)
			Trace.Write("CHTTcpLib.DLL-> StopOnlineMode()");

        kzOnlineAktiv = false;

		for(int i=0;i<10;i++)
		{
			if(kzThreadAktiv == false)
				break;
			Thread.Sleep(200);
		
		}
        if(kzThreadAktiv)       OnlineThread.Abort();       
        
        // One more Receive, which can block up to the 1000 ms socket timeout; its result is
        // discarded.
        Receive();
    	HT_DeviceLib_StopOnlineMode(DevIdx);
		// Clears the lock flag although this method never takes it, so a caller holding it, as
		// Disconnect does, loses it here.
		kzLibFunctionActive = false;     
        
        return 0;
    }
	/// <summary>
	/// Measuring thread body. About every 99 ms it takes the lock and, if requested, resets ('YDA')
	/// or reads minimum ('YRL') and maximum ('YRH') values. It always reads the current values
	/// ('YRA'), hands each reply to the native library and releases the lock. It runs until
	/// kzMeasuringAktiv is cleared and sets kzMeasuringThreadIsFinished as it leaves.
	/// </summary>
	private void ThreadMeasuringMode()
	{
		long ret;
		
		byte[] buffer = new byte[10];
		
		bool kzCommError = false;
		uint Time = 99;
		
		Stopwatch stopWatch = new Stopwatch();
		stopWatch.Start();

		if( (DebugMask & (int)DEBUGMASK.LIB_THREAD ) != 0)
			Trace.Write("CHTTcpLib.DLL-> $MeasuringThread() enter ID:"+MeasuringThread.ManagedThreadId.ToString());
		
		Time = 99;
		
		kzMeasuringAktiv = true;

		kzMeasuringSuspend=false;
		kzMeasureMin=false;
		kzMeasureMax=false;
		
		kzDeleteMinMax = false;
		HT_DeviceLib_ResetPointerMeasuring();
		
		long TickTime = stopWatch.ElapsedMilliseconds;
		Trace.Write( TickTime.ToString());
		long DelayTime;
		while( kzMeasuringAktiv )
        {
			// Keeps a 99 ms period measured from the moment the lock was last taken. Example: 30
			// ms used since then gives a 69 ms sleep; 120 ms gives -21, which is outside (1, 99],
			// so the sleep is only 1 ms.
			DelayTime = Time - (stopWatch.ElapsedMilliseconds - TickTime);
			if(DelayTime > 1 && DelayTime <= Time)
				Thread.Sleep( (int)DelayTime );
			else
				Thread.Sleep( 1 );
						
			if( ! kzMeasuringAktiv )
				break;
			
			// Retries the lock until it gets it; each attempt can itself wait about 2 s.
			while(_ThreadSynchronisation() != 0)
				Thread.Sleep( 1 );

			// StopMeasuring may have cleared the flag during that wait; the lock just taken is
			// released before leaving.
			if( ! kzMeasuringAktiv )
	    	{
				kzLibFunctionActive = false;
	    		break;
	    		
	    	}
    		TickTime = stopWatch.ElapsedMilliseconds;

			// 'YDA' is sent without waiting for a reply, and the request flag is cleared whatever
			// the send result.
			if(kzDeleteMinMax)
			{
				buffer[0] = (byte)'Y';
				buffer[1] = (byte)'D';
				buffer[2] = (byte)'A';
				ret = Send(ref buffer,3);
				kzDeleteMinMax = false;
			}
			
			// Minimum and maximum are read only after GetMinMaxOfMeasurement sets the flags, once
			// per request; a failed read marks the cycle as failed.
			if( kzMeasureMin )
			{
				buffer[0] = (byte)'Y';
				buffer[1] = (byte)'R';
				buffer[2] = (byte)'L';
				ret = SendAndWaitOnAnswer(ref buffer, 3,(int)Timeout.STD);
				if(ret > 0)
				{
					unsafe	// use pointer
					{
						fixed (byte* p = ReceiveBuffer)
						{
							ret = HT_DeviceLib_ThrowMeasuringMinBuffer(p,(short)ret,MeasuringResponseError);
						}
					}
				}
				else
					kzCommError = true;
				
				kzMeasureMin = false;
				
			}

			if( kzMeasureMax )
			{
				buffer[0] = (byte)'Y';
				buffer[1] = (byte)'R';
				buffer[2] = (byte)'H';
				ret = SendAndWaitOnAnswer(ref buffer, 3,(int)Timeout.STD);
				if(ret > 0)
				{
					unsafe	// use pointer
					{
						fixed (byte* p = ReceiveBuffer)
						{
							ret = HT_DeviceLib_ThrowMeasuringMaxBuffer(p,(short)ret, MeasuringResponseError);
						}
					}
				}
				else
					kzCommError = true;
				
				kzMeasureMax = false;
				
			}

			buffer[0] = (byte)'Y';
			buffer[1] = (byte)'R';
			buffer[2] = (byte)'A';
			ret = SendAndWaitOnAnswer(ref buffer,3,(int)Timeout.STD);
			if((ret > 0 ) && (ret != (long)HTCLCodes.ERR_COMMUNICATION_TCP))
			{
				unsafe	// use pointer
				{
					fixed (byte* p = ReceiveBuffer)
					{
						ret = HT_DeviceLib_ThrowMeasuringActBuffer(p,(short)ret,MeasuringResponseError);
					}
				}
			}
			else
				kzCommError = true;

			// The lock is released before the error bookkeeping and any suspend wait, so other
			// calls can run while the thread is paused.
			kzLibFunctionActive = false;
			// report error
			if(kzCommError)
			{
				// Any failed exchange in a cycle raises the counter, up to 10; a cycle with no
				// failure resets it to 0.
				if( MeasuringResponseError < 10 )
					MeasuringResponseError++;
				kzCommError = false;
			}
			else
			{
				MeasuringResponseError = 0;
			}
			// While suspended, the thread sets kzSuspendStateIsArrived every 50 ms, which
			// SuspendMeasuring waits for; clearing kzMeasuringAktiv also ends this wait.
			while(kzMeasuringSuspend && kzMeasuringAktiv)
			{
				kzSuspendStateIsArrived = true;
				Thread.Sleep(50);
			}
			
		
	    }

		kzMeasuringAktiv = false;
		// StopMeasuring polls this flag to know the thread has left.
		kzMeasuringThreadIsFinished = true;
		stopWatch.Stop();
		if( (DebugMask & (int)DEBUGMASK.LIB_THREAD ) != 0)
			Trace.Write("CHTTcpLib.DLL-> $MeasuringThread() leave  ID: "+MeasuringThread.ManagedThreadId.ToString());
	}

	/// <summary>
	/// Returns ERR_COMMUNICATION_TCPIP once ten consecutive measuring cycles have failed (counter
	/// above 9), otherwise 0. It only reads the counter the measuring thread keeps.
	/// </summary>
	public long CheckLostConnection()
	{
		long ret=0;
		
		if( MeasuringResponseError > 9 )
			ret = (long)HTCLCodes.ERR_COMMUNICATION_TCPIP;

		return ret;
	}
	/// <summary>
	/// Refuses with ERR_MEASURING_ALREADY_ACTIVE while measuring runs. Otherwise it starts
	/// measuring natively with Mask as the first of six masks and, on a 0 result, starts the
	/// measuring thread, which sets kzMeasuringAktiv itself.
	/// </summary>
	public long StartMeasuring(ulong Mask)
	{
		long ret = 0;

		if( (DebugMask & (int)DEBUGMASK.LIB_INFO ) != 0)
			Trace.Write("CHTTcpLib.DLL-> StartMeasuring("+Mask.ToString("X")+")");

		ret = _ThreadSynchronisation();
	    if(ret != 0)return ret;

	    if( kzMeasuringAktiv )
			ret = (long)HTCLCodes.ERR_MEASURING_ALREADY_ACTIVE;
	    else
	    	ret = HT_DeviceLib_StartMeasuring(Mask,0,0,0,0,0);
	   
	    if(ret==0)
	    {
			MeasuringThread = new Thread( new ThreadStart(this.ThreadMeasuringMode));
			MeasuringThread.Start();
	    }
		kzLibFunctionActive = false;
		return ret;
	}
	
	/// <summary>
	/// Asks the thread to pause and waits up to 100 x 10 ms for it to reach the pause loop. A
	/// timeout is only traced, so the result is 0 whenever measuring is active. No lock is taken.
	/// </summary>
	public long SuspendMeasuring()
	{
		long ret = 0;

		if( (DebugMask & (int)DEBUGMASK.LIB_INFO ) != 0)
			Trace.Write("CHTTcpLib.DLL-> SuspendMeasuring()");

		if( ! kzMeasuringAktiv )
			 ret = (long)HTCLCodes.ERR_MEASURING_NOT_ACTIVE;

		if(ret != 0)return ret;
	
		kzSuspendStateIsArrived = false;
		kzMeasuringSuspend = true;
		
		int tTime;
		for(tTime = 100;tTime > 0 && ! kzSuspendStateIsArrived;tTime--)
				Thread.Sleep(10);
				
		if(tTime>0)
			Trace.Write("Suspend OK");
		else
			Trace.Write("Suspend timeout");
		
		return ret;
	}

	/// <summary>
	/// Clearing the suspend flag ends the thread's pause loop; kz goes to the native resume, whose
	/// result is returned.
	/// </summary>
	public long ResumeMeasuring(bool kz)
	{
		long ret = 0;

		if( (DebugMask & (int)DEBUGMASK.LIB_INFO ) != 0)
			Trace.Write("CHTTcpLib.DLL-> ResumeMeasuring("+kz.ToString()+")");
		
		kzMeasuringSuspend = false;
		ret = HT_DeviceLib_ResumeMeasuring(kz);
		
		return ret;
	}

	/// <summary>
	/// Under the lock, stops measuring natively, clears kzMeasuringAktiv and sets
	/// kzCancelSendAndWait to cut short any reply wait in the thread. After releasing the lock it
	/// waits up to 100 x 20 ms for the thread to finish. Returns the native result or
	/// ERR_MEASURING_NOT_ACTIVE.
	/// </summary>
	public long StopMeasuring()
	{
		long ret = 0;
		if( (DebugMask & (int)DEBUGMASK.LIB_INFO ) != 0)
			Trace.Write("CHTTcpLib.DLL-> StopMeasuring()");
		
	    ret = _ThreadSynchronisation();
	    if(ret != 0)return ret;

	    if( !kzMeasuringAktiv )
			ret = (long)HTCLCodes.ERR_MEASURING_NOT_ACTIVE;
	    else
	    	ret = HT_DeviceLib_StopMeasuring();

		// Cleared before the thread is told to stop, so the wait below ends only on the thread's
		// own final assignment. With no thread running, nothing sets it and the wait runs its full
		// 2 s.
		kzMeasuringThreadIsFinished = false;

		kzMeasuringAktiv = false;

		
		kzCancelSendAndWait = true;    // cancel when waiting ( measuring thread is periodically waiting for answer
		
		// Released before waiting, so a thread blocked on the lock can take it, see
		// kzMeasuringAktiv false and leave.
		kzLibFunctionActive = false;
		
		long cnt=100;
		

		while( ! kzMeasuringThreadIsFinished )
		{
			Thread.Sleep(20);
			if(--cnt == 0)
				break;
		}
		
		// Cleared again in case no wait used up the request.
		kzCancelSendAndWait = false;    

		return ret;
	}
	/// <summary>
	/// Only sets flags that the measuring thread acts on in its next cycle; the values reach the
	/// native side through ThrowMeasuringMin/Max, not through this call's result.
	/// </summary>
	public long GetMinMaxOfMeasurement()
	{
		long ret = 0;

		if( ! kzMeasuringAktiv )
			ret = (long)HTCLCodes.ERR_MEASURING_NOT_ACTIVE;
		else
		{
			kzMeasureMin = true;
			kzMeasureMax = true;
		}
		return ret;
	}
 
	/// <summary>
	/// Requests a 'YDA' in the thread's next cycle; returns ERR_MEASURING_NOT_ACTIVE when measuring
	/// is not running.
	/// </summary>
	public long ResetMinMaxOfMeasurement()
	{
		long ret = 0;

		if( ! kzMeasuringAktiv )
			ret = (long)HTCLCodes.ERR_MEASURING_NOT_ACTIVE;
		else
		{
			kzDeleteMinMax = true;
		}
		return ret;
	}

    /// <summary>
    /// Reads one stored series' description: the header ('M?'), then units ('MU') and channel
    /// structure ('MI..S', then 'MI..K' for each recorded channel) where the native library
    /// requires them. Each answer is analyzed natively, and the result is cached by memory index in
    /// LastDetectedSeries. Returns 0 once the header was accepted, the header analyzer's error, or
    /// ERR_COMMUNICATION when the header or units get no answer.
    /// </summary>
    public unsafe long DetectSeriesParameter(short DevIdx, short MemIdx)
    {
 		long ret=0;
 		ulong ChannelMask;
 		short length;
 		byte[] buffer;
 		long rt;

		if( LastDetectedSeries == MemIdx )
			return 0;

		if( (DebugMask & (int)DEBUGMASK.LIB_INFO ) != 0)
			Trace.Write("CHTTcpLib.DLL-> SDetectSeriesParameter("+DevIdx.ToString()+","+MemIdx.ToString()+")");

	    // Called before taking the lock, because DetectOnlineChannelKonfiguration takes it itself.
	    if ( !kzChannelConfig )
			DetectOnlineChannelKonfiguration( DevIdx );
	
	    ret = _ThreadSynchronisation();
	    if(ret != 0)return ret;

		ChannelMask = 0;

		// read series header
		buffer = new byte[7];
		buffer[0] = (byte)'M';
		buffer[1] = (byte)'?';
		// Memory indexes go on the wire 1-based, and 0x5070/0x4070 add the high byte. Example:
		// MemIdx 299 is sent as 300 = 0x012C, bytes 2C 01.
		buffer[2] = (byte)(MemIdx+1);
		length = 3;
		if( (DeviceType == 0x5070) || (DeviceType == 0x4070) )
			buffer[length++] = (byte)((MemIdx+1) >> 8);

		rt = SendAndWaitOnAnswer(ref buffer, length, (int)Timeout.STD);
		if(rt <= 0 || rt > (long)HTCLCodes.ERROR)
		{
			kzLibFunctionActive = false;
			return (long)HTCLCodes.ERR_COMMUNICATION;
		}
		fixed (byte* p = ReceiveBuffer)
		{
			ret = HT_DeviceLib_AnalyzeCommand_MQnr(DevIdx, MemIdx, p, (short)rt);
		}
		if(ret != 0)
		{
			kzLibFunctionActive = false;
		    return ret;
		}

		// read series units
		ret = HT_DeviceLib_Command_MU_Required(DevIdx);
		if(ret == 1)
		{
			length = 0;
			// The 3060 family puts 'X' in front of the units request.
			if((DeviceType & 0xfff0) == (int)DevKonstanten.HT_3060)
				buffer[length++] = (byte)'X';
			buffer[length++] = (byte)'M';
			buffer[length++] = (byte)'U';
			buffer[length++] = (byte)(MemIdx+1);
			if( (DeviceType == 0x5070) || (DeviceType == 0x4070) )
				buffer[length++] = (byte)((MemIdx+1) >> 8);

			rt = SendAndWaitOnAnswer(ref buffer, length, (int)Timeout.STD);
			if(rt <= 0 || rt > (long)HTCLCodes.ERROR)
			{
				kzLibFunctionActive = false;
				return (long)HTCLCodes.ERR_COMMUNICATION;
			}
			fixed (byte* p = ReceiveBuffer)
			{
				ret = HT_DeviceLib_Analyze_Command_MU(p, (short)rt);
			}
		}

		// read series channel structure
		ret = HT_DeviceLib_Command_MI_Required(DevIdx);
		// The answer to 'S' carries a 64-bit channel mask in ReceiveBuffer[1..8], low byte first.
		// For 0x5070/0x4070 the byte after the index is 0x00 in this request.
		if(ret == 1)
		{
			buffer[0] = (byte)'M';
			buffer[1] = (byte)'I';
			buffer[2] = (byte)(MemIdx+1);
			length = 3;
			if( (DeviceType == 0x5070) || (DeviceType == 0x4070) )
				buffer[length++] = 0x00;
			buffer[length++] = (byte)'S';

			ret = SendAndWaitOnAnswer(ref buffer, length, (int)Timeout.STD);
			if(ret > 0)
			{
				int h;
				// Builds the mask with ReceiveBuffer[8] as the most significant byte: each step
				// shifts left by 8 and ORs in the next lower byte.
				for(h=0;h<8;h++)
				{
					ChannelMask <<= 8;
					ChannelMask |= ReceiveBuffer[8-h];
				}

				int ChnIdx = 0;
				int MemChnIdx = 0;
				// Walks the mask bit by bit. ChnIdx is the bit number sent in 'MI..K'; MemChnIdx
				// counts the set bits and is the series channel index given to the analyzer.
				// Example: mask 0b1010 asks for channels 1 and 3 and stores them as series
				// channels 0 and 1.
				while(ChannelMask != 0)
				{
					if((ChannelMask & 1) != 0)
					{
						buffer[0] = (byte)'M';
						buffer[1] = (byte)'I';
						buffer[2] = (byte)(MemIdx+1);
						length = 3;
						if( (DeviceType == 0x5070) || (DeviceType == 0x4070) )
							buffer[length++] = (byte)((MemIdx+1) >> 8);
						buffer[length++] = (byte)'K';
						buffer[length++] = (byte)ChnIdx;

						rt = SendAndWaitOnAnswer(ref buffer, length, (int)Timeout.STD);
						if(rt > 0)
						{
							fixed (byte* p = ReceiveBuffer)
							{
								// Device index 0 is passed here whatever DevIdx was.
								ret = HT_DeviceLib_Analyze_Command_MIKk(0, MemIdx, (short)MemChnIdx, p, (short)rt);
							}
						}
						MemChnIdx++;
					}
					ChannelMask >>= 1;
					ChnIdx++;
				}
			}
		}
		// Recorded even when unit or channel requests failed, so later calls for this index skip
		// them.
		LastDetectedSeries = MemIdx;
		kzLibFunctionActive = false;
		if( (DebugMask & (int)DEBUGMASK.INTERNAL ) != 0)
			Trace.Write("CHTTcpLib.DLL-> leave DetectSeries");
        return 0;
    }

    /// <summary>
    /// Pulls the current series in blocks of records with the native transfer command and passes
    /// each block to HT_DeviceLib_ThrowTransferBuffer, updating the progress percentage after each.
    /// It stops when all records arrived, when kzCancelRecTransfer is set, or after four bad
    /// answers in a row, then sets the final memory state. Runs on the transfer thread without
    /// taking the lock.
    /// </summary>
    private unsafe void TransferRecords()
    {
		long ret=0;
		uint sizeRec;
		int SendLen;
		uint AnzSaetze;
		int SendAttempt=0;
        
        byte[] SendBuffer = new byte[10];

		float Progress=0;
        
		if( (DebugMask & (int)DEBUGMASK.LIB_THREAD ) != 0)
			Trace.Write("CHTTcpLib.DLL-> TransferRecordsThread() enter");
        _SatzNummer = 1;
		
		// calculate transfer record size ( 4 bytes - crc16 + channel mask + time + blinder6, 4 bytes per measurement )
	    sizeRec = (uint)HT_DeviceLib_GetMessungSollRecSize();

	    // The record size, total record count and records per request all come from the native
	    // library.
	    _MessungSollRecords = (uint)HT_DeviceLib_GetMessungSollRecords();

        // calculate number of series per usb package ( manly 512bytes )
        AnzSaetze = (uint)HT_DeviceLib_GetAnzahlSaetzeProTransfer();

		// calculate transfer records
        // get records successively from buffer and write into mwf-file
        _IstRecords=0;
        // Ends on a complete transfer or when kzCancelRecTransfer is set; kzCancelMemoryTransfer
        // alone does not stop this loop.
        while(_IstRecords < _MessungSollRecords && !kzCancelRecTransfer)
        {
            // if remain no "records" package size is changing
            if( (_MessungSollRecords - _IstRecords) < AnzSaetze )
                AnzSaetze = (_MessungSollRecords - _IstRecords);
			
			fixed (byte* p = SendBuffer)
			{
		        // The last request shrinks to what is left, and the command asks from record
		        // _IstRecords+1 (1-based). Example: 1000 records at 64 per request go out as 15
		        // requests of 64, then one of 40.
		        SendLen = HT_DeviceLib_CreateTransferCommand(p,MemSlct[SlctIndex],_IstRecords+1, (short)AnzSaetze);
		    }
		    ret = SendAndWaitOnAnswer(ref SendBuffer, SendLen , (int)Timeout.LONG);
			// A good answer is exactly AnzSaetze*sizeRec payload bytes plus the 2 bytes (start DLE
			// and checksum) that Receive's length counts. Anything else is retried after 10 ms
			// without advancing.
			if( ret != (AnzSaetze * sizeRec) + 2 )
			{
				SendAttempt++;
				Thread.Sleep(10);
				
				if((DebugMask & (int)DEBUGMASK.LIB_THREAD) != 0)
				{
					int soll = (int)(AnzSaetze * sizeRec) + 2;
					Trace.Write("CHTTcpLib.DLL-> Error Transfer record: lrc="+ret.ToString()+"   soll="+soll.ToString());
				}
				if(SendAttempt > 3)
					break;
				
				continue;
			}
			
			// The attempt count restarts after each good block, so only consecutive failures end
			// the transfer.
			SendAttempt=0;
			
			fixed (byte* p = ReceiveBuffer)
			{
				// The analyzer gets the number of records, not the number of bytes.
				ret = HT_DeviceLib_ThrowTransferBuffer(p,(short)AnzSaetze);
			}
			
			_IstRecords += AnzSaetze;
			_SatzNummer += AnzSaetze;
			
			// Progress is a whole percentage: 480 of 1000 records gives 48.
			Progress = _IstRecords * 100;
			Progress /= _MessungSollRecords;
			
			HT_DeviceLib_SetMemoryStatus(0,(short)HTCL_MEMORY_STATE.TRANSFER_TO_PC,(short)Progress,false);

			
		}
		
		// canceled on request ?
        if(_IstRecords < _MessungSollRecords)
        {
			// Any shortfall, whether canceled or failed, ends with TRANSFER_TO_PC_ERROR and Flag
			// set.
			HT_DeviceLib_SetMemoryStatus(0,(short)HTCL_MEMORY_STATE.TRANSFER_TO_PC_ERROR, (short)Progress,true);
        }
        else
        {
			HT_DeviceLib_SetMemoryStatus(0,(short)HTCL_MEMORY_STATE.TRANSFER_TO_PC_FINISHED, (short)Progress,true);
        }
		if( (DebugMask & (int)DEBUGMASK.LIB_THREAD ) != 0)
			Trace.Write("CHTTcpLib.DLL-> TransferRecordsThread() leave");
    }

	/// <summary>
	/// Transfer thread for devices other than 0x5070/0x4070. For each index in MemSlct it reads the
	/// series description; on HT_5060 it then polls 'MCR' until the device reports the series
	/// ready. It opens the MWF file, runs TransferRecords and closes it, recording each slot's
	/// result in the native transfer error list. It ends at the 0 terminator, on
	/// kzCancelMemoryTransfer, or when kzThreadAktiv is cleared.
	/// </summary>
	private  unsafe void TransferSeries()
	{
		long ret;

		byte[] MemBuffer = new byte[10];

		if( (DebugMask & (int)DEBUGMASK.LIB_INFO ) != 0)
			Trace.Write("CHTTcpLib.DLL-> TransferSeries() enter");
		
	
		ret = HT_DeviceLib_ClearTransferErrorList();
		
		kzMemoryTransferIsFinished = false;
		
		SlctIndex = 0;
		
		HT_DeviceLib_SetMemoryStatus(0,(short)HTCL_MEMORY_STATE.TRANSFER_TO_PC,0,false);

		// select element until no more elements exist
		for(;kzThreadAktiv && (!kzCancelMemoryTransfer);)
		{
			// DetectSeriesParameter takes the lock itself. The first series was already read by
			// SeriesToMwf or MultiSeriesToMwf, so for that one it returns from the cache.
			ret = DetectSeriesParameter( DevSlct, MemSlct[SlctIndex] );
			if(ret == 0)
			{
				// if it is a HT-5060 device send transfer command
                // in HT-5060, we will first get the data from the SD card to internal flash, then start to download
                // while HT-3060 will directly read from flash. 
				if(DeviceType == (int)DevKonstanten.HT_5060)
				{
					MemBuffer[0] = (byte)'M';
					MemBuffer[1] = (byte)'C';
					MemBuffer[2] = (byte)'R';
					MemBuffer[3] = (byte)(MemSlct[SlctIndex]+1);
					int length = 4;
					if( (DeviceType == 0x5070) || (DeviceType == 0x4070) )
						MemBuffer[length++] = (byte)((MemSlct[SlctIndex]+1) >> 8);
					short a;
					while(kzThreadAktiv && !kzCancelMemoryTransfer)
					{
						ret = SendAndWaitOnAnswer(ref MemBuffer,length,(int)Timeout.STD);
						if( ret > 0)
						{
							// The status is a 16-bit little-endian value from ReceiveBuffer[1] and
							// [2]. A value of 0 or -1 (FF FF) ends the polling; any other value
							// repeats the request a second later.
							a = ReceiveBuffer[2];
							a <<= 8;
							a |= ReceiveBuffer[1];
							if(a == 0 || a == -1)
								break;
						}
						Thread.Sleep(1000);
					}
					
				}
				if(!kzThreadAktiv || kzCancelMemoryTransfer)
					break;

			    // get filename
			    char[] chBuffer = new char[256];
			    // The file name is passed as a NUL-terminated char array pinned for the native
			    // call.
			    chBuffer = (FileName+"\0").ToCharArray(0,FileName.Length+1);
				
				fixed( char* p = chBuffer)
				{
					ret = HT_DeviceLib_OpenMwfForFileTransfer(MemSlct[SlctIndex], p);
				}
				TransferRecords();
				
				ret = HT_DeviceLib_CloseMwfForFileTransfer();
				
				// A shortfall turns into TRANSFER_SERIES_IS_CANCELED or ERR_COMMUNICATION_TCP; a
				// complete series keeps the close call's result.
				if(_IstRecords < (uint)HT_DeviceLib_GetMessungSollRecords())
				{
					if(kzCancelMemoryTransfer)
						ret = (long)HTCLCodes.TRANSFER_SERIES_IS_CANCELED;
					else
						ret = (long)HTCLCodes.ERR_COMMUNICATION_TCP;
				}
			}
			// Slot SlctIndex of the error list gets this series' result, which for a failed
			// description is that error code.
			HT_DeviceLib_SetTransferErrorListMember((short)SlctIndex, (int)ret);
			SlctIndex++;
			// Stops at the first 0 after the current slot.
			if( MemSlct[SlctIndex] == 0)
				break;
        }
        
		// update error status of all remain slots in the List
		if(kzCancelMemoryTransfer)
		while(MemSlct[SlctIndex] != 0)
		{
				// After a cancel, every remaining slot before the terminator is marked
				// TRANSFER_SERIES_IS_CANCELED.
				HT_DeviceLib_SetTransferErrorListMember((short)SlctIndex, (int)HTCLCodes.TRANSFER_SERIES_IS_CANCELED);
			    SlctIndex++;
		}
		kzThreadAktiv = false;
		// While kzMemoryTransferIsFinished stays set, GetMemoryStatus keeps reporting the native
		// status after this thread ends, until StartMemory clears it.
		kzMemoryTransferIsFinished = true;
		
		if( (DebugMask & (int)DEBUGMASK.LIB_INFO ) != 0)
			Trace.Write("CHTTcpLib.DLL-> TransferSeries() leave");
	}

    /// <summary>
    /// Transfer thread for 0x5070/0x4070. For each index in MemSlct it asks for the stored file
    /// ('FMS'), reads it in blocks of up to 2000 bytes ('FMT') and writes them with
    /// HTMWF_WriteDataBlock, then closes the file and sends 'FMC'. Results go into the native
    /// transfer error list as in TransferSeries, and kzCancelMemoryTransfer stops both the series
    /// loop and the block loop.
    /// </summary>
    private unsafe void TransferMwfFile()
    {
		long ret=0;
		byte[] MemBuffer = new byte[20];
		long length;
		long TotalSize=0;
		long Offset=0;
		ushort RequestSize;
		float Progress=0;

		if( (DebugMask & (int)DEBUGMASK.LIB_INFO ) != 0)
			Trace.Write("CHTTcpLib.DLL-> TransferMwfFile() enter");
		
	
		ret = HT_DeviceLib_ClearTransferErrorList();
		
		kzMemoryTransferIsFinished = false;
		
		SlctIndex = 0;
		
		HT_DeviceLib_SetMemoryStatus(0,(short)HTCL_MEMORY_STATE.TRANSFER_TO_PC, 0,false);

		// select element until no more elements exist
		for(;kzThreadAktiv && (!kzCancelMemoryTransfer);)
		{
			int tryCnt = 0;
			ret = DetectSeriesParameter( DevSlct, MemSlct[SlctIndex] );

			if(ret == 0)
			{
				char[] chBuffer = new char[256];
				chBuffer = (FileName+"\0").ToCharArray(0,FileName.Length+1);

				fixed( char* p = chBuffer)
				{
					ret = HT_DeviceLib_OpenMwfForFileTransfer(MemSlct[SlctIndex], p);
				}

				// The file commands send the memory index itself, low byte first, without the +1
				// that the M commands add.
				MemBuffer[0] = (byte)'F';
				MemBuffer[1] = (byte)'M';
				MemBuffer[2] = (byte)'S';
				MemBuffer[3] = (byte)(MemSlct[SlctIndex]);
				MemBuffer[4] = (byte)((MemSlct[SlctIndex]) >> 8);
				length = SendAndWaitOnAnswer(ref MemBuffer,5, (int)Timeout.STD);
				// The series exists when the answer holds more than the DLE and checksum and its
				// first payload byte is 0.
				bool kzFound = (length > 2) && (ReceiveBuffer[1] == 0);
				
				if( kzFound )
				{
					// Series Found
					TotalSize=0;
					// The file size is a 32-bit little-endian value in ReceiveBuffer[3..6]; the
					// loop reads from [6] downward, so [6] ends up most significant.
					for( int i = 6; i > 2; i -- )
					{
						TotalSize <<= 8;
						TotalSize |= ReceiveBuffer[i];
					}
					Offset = 0;
					RequestSize = 2000;
					while(Offset < TotalSize && !kzCancelMemoryTransfer)
					{
						MemBuffer[0] = (byte)'F';
						MemBuffer[1] = (byte)'M';
						MemBuffer[2] = (byte)'T';
						MemBuffer[3] = (byte)(MemSlct[SlctIndex]);
						MemBuffer[4] = (byte)((MemSlct[SlctIndex]) >> 8);
						// The offset goes out as four bytes and the request size as two, both low
						// byte first.
						MemBuffer[5] = (byte)Offset;
						MemBuffer[6] = (byte)(Offset >> 8);
						MemBuffer[7] = (byte)(Offset >> 16);
						MemBuffer[8] = (byte)(Offset >> 24);
						// The last block shrinks to what is left. Example: a file of 4500 bytes is
						// requested as 2000, 2000 and 500.
						if( Offset + RequestSize > TotalSize )
							RequestSize = (ushort)(TotalSize - Offset);

						MemBuffer[9] = (byte)RequestSize;
						MemBuffer[10] = (byte)(RequestSize >> 8);

						length = SendAndWaitOnAnswer(ref MemBuffer,11,(int)Timeout.STD);
						// A good answer is RequestSize data bytes plus the DLE and checksum. The
						// data starts at ReceiveBuffer[1], hence p + 1.
						if(length == (RequestSize + 2))
						{
							fixed (byte* p = ReceiveBuffer)
							{
								ret = HTMWF_WriteDataBlock(p + 1, (uint)Offset, RequestSize);
							}
							if(ret == 0)
								Offset += RequestSize;
							Progress = Offset * 100;
							Progress /= TotalSize;
							HT_DeviceLib_SetMemoryStatus(0,(short)HTCL_MEMORY_STATE.TRANSFER_TO_PC, (short)Progress,false);
							HT_DeviceLib_InformFileTransferState((short)SlctIndex, (int)Offset, (int)TotalSize);
							// A good write resets the retry count. A failed write or a bad answer
							// adds one and asks for the same offset again, and more than five in a
							// row end this series.
							tryCnt = (ret == 0) ? 0 : tryCnt + 1;
						}
						else
						{
							tryCnt++;
						}
						if(tryCnt > 5)
							break;
					}
				}

				if(!kzFound || Offset < TotalSize)
					HT_DeviceLib_SetMemoryStatus(0,(short)HTCL_MEMORY_STATE.TRANSFER_TO_PC_ERROR, (short)Progress,true);
				else
					{
					HT_DeviceLib_SetMemoryStatus(0,(short)HTCL_MEMORY_STATE.TRANSFER_TO_PC_FINISHED, (short)Progress,true);

				}
				// The file is closed and 'FMC' sent whether or not it arrived complete; the answer
				// to 'FMC' is not checked.
				ret = HTMWF_CloseCreateSimple();

				MemBuffer[0] = (byte)'F';
				MemBuffer[1] = (byte)'M';
				MemBuffer[2] = (byte)'C';
				length = SendAndWaitOnAnswer(ref MemBuffer,3,(int)Timeout.STD);

				if(!kzFound || Offset < TotalSize)
				{
					if(kzCancelMemoryTransfer)
						ret = (long)HTCLCodes.TRANSFER_SERIES_IS_CANCELED;
					else
						ret = (long)HTCLCodes.ERR_COMMUNICATION_TCP;
				}
			}
				
			HT_DeviceLib_SetTransferErrorListMember((short)SlctIndex, (int)ret);
			SlctIndex++;
			if( MemSlct[SlctIndex] == 0)
				break;
        }
        
        // Once the loop ends, InformFileTransferState is called with offset and size 0 for the
        // current SlctIndex.
        HT_DeviceLib_InformFileTransferState((short)SlctIndex, 0, 0);
        
		// update error status of all remain slots in the List
		if(kzCancelMemoryTransfer)
		while(MemSlct[SlctIndex] != 0)
		{
				HT_DeviceLib_SetTransferErrorListMember((short)SlctIndex, (int)HTCLCodes.TRANSFER_SERIES_IS_CANCELED);
			    SlctIndex++;
		}
		kzThreadAktiv = false;
		kzMemoryTransferIsFinished = true;
		
		if( (DebugMask & (int)DEBUGMASK.LIB_INFO ) != 0)
			Trace.Write("CHTTcpLib.DLL-> TransferMwfFile() leave");
	}
    
	/// <summary>
	/// Only sets flags for the transfer threads. Mode 0 sets kzCancelMemoryTransfer, which stops
	/// between series and also stops TransferMwfFile's block loop. Any other mode also sets
	/// kzCancelRecTransfer, which stops TransferRecords between blocks. Always returns 0.
	/// </summary>
	public long CancelSeriesToMwf(byte mode)
	{
		long ret = 0;

		if( (DebugMask & (int)DEBUGMASK.LIB_INFO ) != 0)
			Trace.Write("CHTTcpLib.DLL-> CancelSeriesToMwf("+mode.ToString()+")");
		
		if(mode == 0)
			kzCancelMemoryTransfer = true;
		else
		{
			kzCancelMemoryTransfer = true;
			kzCancelRecTransfer = true;
		}
		return ret;
	}

    // transfer one series only
    public long SeriesToMwf( short DevIdx, short MemIdx, string FName )
    {
		// Starts a background transfer of one memory series into the file FName and returns at
		// once; the outcome shows in the native memory status and error list. The series
		// description is read in the foreground first, so its errors come back from this call.
		long ret=0;

		if( (DebugMask & (int)DEBUGMASK.LIB_INFO ) != 0)
			Trace.Write("CHTTcpLib.DLL-> SeriesToMwf("+DevIdx.ToString()+","+MemIdx.ToString()+","+FName+")");
       
		// thread function is already running
        if(kzThreadAktiv)
        	return (long)HTCLCodes.ERR_THREAD_ACTIVE;
		// device parameter not detected
        if(DeviceType==0)
        	return (long)HTCLCodes.ERR_DEVICE_PARA_UNKNOWN;

        LastDetectedSeries = -1;	// the memory may have changed since the last transfer
        ret = DetectSeriesParameter( DevIdx, MemIdx);
        
        if(ret != 0)
            return ret;
        
        
		DevSlct = DevIdx;
		// A one-entry list: the 0 in slot 1 ends the thread's loop.
		MemSlct[0] = MemIdx;
		MemSlct[1] = 0;
		
		SlctIndex = 0;
		FileName = FName;
		// HT_DeviceLib_SetAnzTransferMWF gets the series count: 1 here, the list length in
		// MultiSeriesToMwf.
		ret = HT_DeviceLib_SetAnzTransferMWF(1);
		// Start tcp message thread to get records
		if( (DeviceType == 0x5070) || (DeviceType == 0x4070) )
			TransferThread = new Thread(new ThreadStart(this.TransferMwfFile));
		else
			TransferThread = new Thread(new ThreadStart(this.TransferSeries));
		// The flags are set before Start so the thread's loop condition holds from its first
		// check; a kzCancelRecTransfer left from an earlier cancel is cleared as well.
		kzThreadAktiv = true;
		kzCancelMemoryTransfer = false;
        kzCancelRecTransfer = false;
        TransferThread.Start();
        return ret;
        
    }

    /// <summary>
    /// Works like SeriesToMwf for a list of memory indexes ended by a 0 after the first entry; only
    /// the first series is read in the foreground.
    /// </summary>
    public long MultiSeriesToMwf( short DevIdx, ref short[] MemIdx, string FName )
    {
		long ret=0;
		if( (DebugMask & (int)DEBUGMASK.LIB_INFO ) != 0)
			Trace.Write("CHTTcpLib.DLL-> MultiSeriesToMwf("+DevIdx.ToString()+"...,"+FName+")");
       
		// device parameter not detected
        if(DeviceType==0)
        	return (long)HTCLCodes.ERR_DEVICE_PARA_UNKNOWN;

		// thread function is already running
        if(kzThreadAktiv)
        	return (long)HTCLCodes.ERR_THREAD_ACTIVE;


        LastDetectedSeries = -1;	// the memory may have changed since the last transfer
        ret = DetectSeriesParameter( DevIdx, MemIdx[0]);

        if(ret != 0)
            return ret;

		// The caller's array itself is kept, not a copy, so it must stay unchanged and keep its 0
		// terminator while the thread runs.
		MemSlct = MemIdx;
		
		SlctIndex =0;
		FileName = FName;
		
		// Counting starts at 1, so entry 0 counts even when it is 0. Example: {3, 5, 0} gives 2.
		short count=1;
		while(MemIdx[count] != 0)
			count++;

		ret = HT_DeviceLib_SetAnzTransferMWF(count);
		// Start tcp message thread to get records
		if( (DeviceType == 0x5070) || (DeviceType == 0x4070) )
			TransferThread = new Thread(new ThreadStart(this.TransferMwfFile));
		else
			TransferThread = new Thread(new ThreadStart(this.TransferSeries));
		kzThreadAktiv = true;
		kzCancelMemoryTransfer = false;
        kzCancelRecTransfer = false;
        TransferThread.Start();
        return ret;
        
    }
    /// <summary>
    /// Sends 'PSR' and lets the native library analyze the memory settings. Returns the analyzer's
    /// result, or the negative 32-bit ERR_COMMUNICATION when no answer came.
    /// </summary>
    public unsafe long ReadMemoryParameter( short DevIdx)
    {
        long ret=0;

		if( (DebugMask & (int)DEBUGMASK.LIB_INFO ) != 0)
			Trace.Write("CHTTcpLib.DLL-> ReadMemory("+DevIdx.ToString()+")");
        
		ret = _ThreadSynchronisation();
	    if(ret != 0)return ret;

		byte[] buffer = new byte[10];
		buffer[0] = (byte)'P';
		buffer[1] = (byte)'S';
		buffer[2] = (byte)'R';

		long length = SendAndWaitOnAnswer(ref buffer,3,(int)Timeout.STD);
		if( length <= 0 )
		{
			ret = unchecked((int)HTCLCodes.ERR_COMMUNICATION);
		}
		else
		{
			fixed (byte* p = ReceiveBuffer)
			{
				ret = HT_DeviceLib_AnalyzeAnswerOnCommand_PSR( DevIdx, p);
			}
		}              	    
		kzLibFunctionActive = false;
		return ret;
    }
    
    /// <summary>
    /// Has the native library write the memory settings behind the 'PSW' letters and sends them. An
    /// answer whose first payload byte is not 0 gives ERR_FUNCTION_REJECTED. A builder result of
    /// zero or less is returned as is, and nothing is sent.
    /// </summary>
    public unsafe long WriteMemoryParameter( short DevIdx)
    {
        long ret=0;

		if( (DebugMask & (int)DEBUGMASK.LIB_INFO ) != 0)
			Trace.Write("CHTTcpLib.DLL-> WriteMemory("+DevIdx.ToString()+")");
        
        ret = _ThreadSynchronisation();
	    if(ret != 0)return ret;

		byte[] buffer = new byte[1000];

		buffer[0] = (byte)'P';
		buffer[1] = (byte)'S';
		buffer[2] = (byte)'W';
		 
		// The structure starts at buffer[3]; the builder returns its length, so the frame is that
		// length plus the three letters.
		fixed (byte* p = &buffer[3])
		{
			ret = HT_DeviceLib_BuildMemoryStructForInstrument(DevIdx, p);         
        }
		
		if(ret > 0)
		{	
			long rt;
			rt = SendAndWaitOnAnswer(ref buffer,(int)(ret+3), (int)Timeout.STD);
			if(rt <= 0)
			{
				
				ret = unchecked((int)HTCLCodes.ERR_COMMUNICATION);
			}
			else
			{
				if(ReceiveBuffer[1] != 0)
				{
					ret = unchecked((int)HTCLCodes.ERR_FUNCTION_REJECTED);
					
				}
				else
                    ret = 0;
			}
		}
		kzLibFunctionActive = false;
        return ret;
		
    }
    
    // start memory
    public long StartMemory( short DevIdx )
    {
        // Sends 'PSS' with project byte 0 under the 10 s timeout. The device confirms with the
        // 16-bit value 1 in ReceiveBuffer[1..2], low byte first. Any other value gives the
        // negative ERR_START_MEMORY, and no answer the negative ERR_COMMUNICATION.
        long ret=0;

		if( (DebugMask & (int)DEBUGMASK.LIB_INFO ) != 0)
			Trace.Write("CHTTcpLib.DLL-> StartMemory("+DevIdx.ToString()+")");

        ret = _ThreadSynchronisation();
	    if(ret != 0)return ret;
		
		// The native status shows RECORDING and kzMemoryTransferIsFinished is cleared before the
		// command goes out, so GetMemoryStatus asks the device again from now on unless a transfer
		// runs.
		HT_DeviceLib_SetMemoryStatus(0,(short)HTCL_MEMORY_STATE.RECORDING,0,false);
		kzMemoryTransferIsFinished = false;

		byte[] buffer = new byte[1000];
		buffer[0] = (byte)'P';
		buffer[1] = (byte)'S';
		buffer[2] = (byte)'S';
		buffer[3] = 0x00 ;//PSS-Projektnummer 1. Projekt
					
		long rt;
		rt = SendAndWaitOnAnswer(ref buffer,4, (int)Timeout.LONG);
		if(rt <= 0)
		{
			ret= unchecked((int)HTCLCodes.ERR_COMMUNICATION);
		}
		else
		{
			int num = ReceiveBuffer[2] << 8;
			num |= ReceiveBuffer[1];
		    if (num != 1)
			{
				ret = unchecked((int)HTCLCodes.ERR_START_MEMORY);
			}
    		else
    		{
				ret = 0;
    			// A fresh one-element mask with bit 0 set makes GetMemoryStatus report
    			// READY_FOR_TRANSFER_TO_PC once the device is idle.
    			_MemStartMask = new ulong[1];
    			_MemStartMask[0] = 0x01;
    		}
    	}
    	kzLibFunctionActive = false;
        return ret;
    }
    
    public long StartMemory()
    {
		if( (DebugMask & (int)DEBUGMASK.LIB_INFO ) != 0)
			Trace.Write("CHTTcpLib.DLL-> StartMemory()");
		
    	// This overload and the AllDevices variants below forward to device index 0.
    	return StartMemory( 0 );
    }
    
    
    
    /// <summary>
    /// Sends 'PSB' without waiting for an answer. Returns 0 when the send went through, otherwise
    /// the negative ERR_COMMUNICATION.
    /// </summary>
    public long StopMemory( short DevIdx )
    {
		long ret=0;

		if( (DebugMask & (int)DEBUGMASK.LIB_INFO ) != 0)
        	Trace.Write("CHTTcpLib.DLL-> StopMemory("+DevIdx.ToString()+")");

    	ret = _ThreadSynchronisation();
	    if(ret != 0)return ret;

		byte[] buffer = new byte[10];

		buffer[0] = (byte)'P';
		buffer[1] = (byte)'S';
		buffer[2] = (byte)'B';
		ret = Send( ref buffer, 3);
		
		if(ret == 0)
		{
			ret = 0;
		}
		else
		{
			ret= unchecked((int)HTCLCodes.ERR_COMMUNICATION);
		}

		kzLibFunctionActive = false;
        return ret;
    }
    public long StopMemoryAllDevices()
    {
		if( (DebugMask & (int)DEBUGMASK.LIB_INFO ) != 0)
			Trace.Write("CHTTcpLib.DLL-> StopMemoryAllDevices()");

    	return StopMemory( 0 );
    }

    
    /// <summary>
    /// Sends the same 'PSB' bytes as StopMemory, likewise without waiting for an answer.
    /// </summary>
    public long TriggerMemory( short DevIdx )
    {
		long ret=0;

		if( (DebugMask & (int)DEBUGMASK.LIB_INFO ) != 0)
			Trace.Write("CHTTcpLib.DLL-> TriggerMemory("+DevIdx.ToString()+")");

    	ret = _ThreadSynchronisation();
	    if(ret != 0)return ret;

		byte[] buffer = new byte[10];
		
        buffer[0] = (byte)'P';
		buffer[1] = (byte)'S';
		buffer[2] = (byte)'B';
		ret = Send( ref buffer, 3);
		
		if(ret == 0)
		{
			ret = 0;
		}
		else
		{
			ret= unchecked((int)HTCLCodes.ERR_COMMUNICATION);
		}
		
		kzLibFunctionActive = false;
        return ret;
    }
    public long TriggerMemoryAllDevices()
    {
		if( (DebugMask & (int)DEBUGMASK.LIB_INFO ) != 0)
			Trace.Write("CHTTcpLib.DLL-> TriggerMemoryAllDevices()");

    	return TriggerMemory( 0 );
    }
    /// <summary>
    /// While a transfer thread runs, or after one has finished, State and Progress come from the
    /// native status that the threads keep up to date. Otherwise the device is asked with 'PSZ' and
    /// the answer is decoded here. Returns 0 or an error code, and leaves State and Progress
    /// unchanged when the answer matches none of the cases.
    /// </summary>
    public unsafe long GetMemoryStatus( short DevIdx, ref short State, ref short Progress)
    {
		if( (DebugMask & (int)DEBUGMASK.LIB_INFO ) != 0)
			Trace.Write("CHTTcpLib.DLL-> GetMemoryStatus("+DevIdx.ToString()+",...)");

    	long ret=0;
    	byte[] buffer = new byte[10];
        
        ret = _ThreadSynchronisation();
	    if(ret != 0)return ret;
	    
	    
        if( kzThreadAktiv || kzMemoryTransferIsFinished)
		{
			if((DebugMask & (int)DEBUGMASK.INTERNAL) != 0)
				Trace.Write("KzThreadAktiv:"+kzThreadAktiv.ToString()+" kzMemoryTransferIsFinished:"+kzMemoryTransferIsFinished.ToString());
			
			fixed (short* s = &State)
			{
				fixed (short* p = &Progress)
				{
					ret = HT_DeviceLib_GetMemoryStatus( DevIdx, s, p );
				}
			}
		}
		else
		{
			buffer[0] = (byte)'P';
			buffer[1] = (byte)'S';
			buffer[2] = (byte)'Z';//PSZ-Projekt-Nr
	        long rt = SendAndWaitOnAnswer(ref buffer, 3, (int)Timeout.STD);
	        if(rt > 0)
	        {
	        	// A first payload byte of 0 means idle. The result is READY_FOR_TRANSFER_TO_PC
	        	// with progress 0 if StartMemory has succeeded on this object; otherwise it is
	        	// DEV_NOT_INVOLVED with Progress left unchanged.
	        	if(ReceiveBuffer[1] == 0)
	        	{
	        		if(_MemStartMask[0] != 0)
	        		{
			  			State = (short)HTCL_MEMORY_STATE.READY_FOR_TRANSFER_TO_PC;
			  			Progress = 0;
	                }
	                else
	                	State = (short)HTCL_MEMORY_STATE.DEV_NOT_INVOLVED;
	            }
	            else
	            {
		            // A status byte of 1 is RECORDING, with the percentage in ReceiveBuffer[2];
		            // other non-zero values leave State as it was.
		            if(ReceiveBuffer[1] == (byte)HTCL_MEMORY_STATE.RECORDING)
		            {
		            	State = (short)HTCL_MEMORY_STATE.RECORDING;
			            Progress = ReceiveBuffer[2];
		            }
	            }
	            // ReceiveBuffer[4] equal to 1 with a non-zero ReceiveBuffer[5] overrides the cases
	            // above and gives TRANSFER_TO_SD, with ReceiveBuffer[5] as progress.
	            if((ReceiveBuffer[4] == 1) && (ReceiveBuffer[5] > 0))
	            {
		            State = (short)HTCL_MEMORY_STATE.TRANSFER_TO_SD;
		            Progress = ReceiveBuffer[5];
	            }
	        }
	        else
	        {
				ret = unchecked((int)HTCLCodes.ERR_COMMUNICATION);
	        }
    	}

		kzLibFunctionActive = false;
        return ret;
    }
    /// <summary>
    /// The native library builds the delete command for Mode and MemIdx, and the reply may take up
    /// to 200 s. Success needs both ReceiveBuffer[1] and [2] to be 0, otherwise the result is
    /// ERR_DELETE_MEMORY. A builder result of zero or less is returned as is.
    /// </summary>
    public unsafe long DeleteMemory(short DevIdx, short Mode, ushort MemIdx)
    {       
		long ret;

        if((DebugMask & (int)DEBUGMASK.LIB_INFO) != 0)
			Trace.Write("CHTTcpLib.DLL-> DeleteMemory("+DevIdx.ToString()+","+Mode.ToString()+","+MemIdx.ToString()+")");

		ret = _ThreadSynchronisation();
	    if(ret != 0)return ret;

		byte[] buffer = new byte[10];
		fixed (byte* p = buffer)
		{
			ret = HT_DeviceLib_BuildCommandDeleteMemory(DevIdx, p,Mode,MemIdx);
		}
		if(ret > 0)
		{
			long rt;
			rt = SendAndWaitOnAnswer(ref buffer, (int)ret, (int)Timeout.LONGLONG);
			if(rt <= 0)
				ret = (long)HTCLCodes.ERR_COMMUNICATION;
			else
			{
			    if(ReceiveBuffer[2] != 0 || ReceiveBuffer[1] != 0)
			    	ret = (long)HTCLCodes.ERR_DELETE_MEMORY;
			    else
			    	ret = 0;
			}
		}
		kzLibFunctionActive = false;
		return ret;
    }
    
    /// <summary>
    /// Forwards fixed arguments: device 0, Mode 1, MemIdx 9.
    /// </summary>
    public long DeleteMemoryAllDevices()
    {
		if( (DebugMask & (int)DEBUGMASK.LIB_INFO ) != 0)
			Trace.Write("CHTTcpLib.DLL-> DeleteMemoryAllDevices()");

    	return DeleteMemory( 0, 1, 9 );
    }
    /// <summary>
    /// Asks 'Z', 'PGER', 'PGR' and 'PGXR' in turn, each only where the native library reports
    /// support except 'PGR', which is always sent. Each answer goes to its native analyzer, and a
    /// request without an answer is skipped silently. The result is the last analyzer's return
    /// value, or 0 when none ran.
    /// </summary>
    public unsafe long ReadDeviceParameter( short DevIdx)
    {
		long ret=0;
			        
		if( (DebugMask & (int)DEBUGMASK.LIB_INFO ) != 0)
			Trace.Write("CHTTcpLib.DLL-> ReadDeviceParameter()");

		ret = _ThreadSynchronisation();
	    if(ret != 0)return ret;

		long length;

		// Z-Command
		if ( HT_DeviceLib_IfSupportCommand_Z ( DevIdx ) )
		{
			// Number equals the string length in these calls, so the Add byte is never appended.
			length = SendAndWaitOnAnswer ("Z",1,0, (int)Timeout.STD );
			if(length > 0)
			{
				fixed (byte* p = ReceiveBuffer)
				{
					ret = HT_DeviceLib_AnalyzeAnswerOnCommand_Z(DevIdx,p);
				}
			}
		}		       
		// PGE-commmand
		if ( HT_DeviceLib_IfSupportCommand_PGE ( DevIdx ) )
		{
			length=SendAndWaitOnAnswer("PGER",4,0, (int)Timeout.STD );
			if(length > 0)
			{
				fixed (byte* p = ReceiveBuffer)
				{
					ret = HT_DeviceLib_AnalyzeAnswerOnCommand_PGER(DevIdx,p);
				}
			}
		}
		// PGR-commmand
		length=SendAndWaitOnAnswer("PGR",3,0, (int)Timeout.STD );
		if(length > 0)
		{
			fixed (byte* p = ReceiveBuffer)
			{
				ret = HT_DeviceLib_AnalyzeAnswerOnCommand_PGR(DevIdx,p);
			}
		}
		// PGXR-commmand ( Report Device Parameter )
		if ( HT_DeviceLib_IfSupportCommand_PGX ( DevIdx ) )
		{
			length=SendAndWaitOnAnswer("PGXR",4,0, (int)Timeout.STD );
			if(length > 0)
			{
				fixed (byte* p = ReceiveBuffer)
				{
					ret = HT_DeviceLib_AnalyzeAnswerOnCommand_PGXR(DevIdx,p);
				}
			}
		}		



		kzLibFunctionActive = false;
        return ret;
    }
    
    /// <summary>
    /// Writes the logger mode ('PGM' plus one byte) and the device settings ('PGW' plus a
    /// native-built structure), each where supported. Returns 0 when both went through,
    /// ERR_COMMUNICATION_TCP if 'PGM' got no answer, and ERR_FUNCTION_REJECTED for a refused 'PGM'
    /// or any 'PGW' failure. A negative native result is returned as is.
    /// </summary>
    public unsafe long WriteDeviceParameter( short DevIdx )
    {
		long ret=0;

		if( (DebugMask & (int)DEBUGMASK.LIB_INFO ) != 0)
			Trace.Write("CHTTcpLib.DLL-> WriteDeviceParameter()");

	    long r;

	    byte[] buffer = new byte[2000];

		ret = _ThreadSynchronisation();
	    if(ret != 0)return ret;


	    if( HT_DeviceLib_IfSupportCommand_PGM ( DevIdx ) )
		{
			// Write Logger Mode
			buffer[0]=(byte)'P';
			buffer[1]=(byte)'G';
			buffer[2]=(byte)'M';
			
			// A negative logger mode from the native side aborts before anything is sent;
			// otherwise its low byte is sent.
			ret = HT_DeviceLib_GetDeviceLoggerMode( DevIdx );
			if(ret < 0)
			{
				kzLibFunctionActive = false;
				return ret;
			}

			buffer[3] = (byte)ret;
			
			r = SendAndWaitOnAnswer (ref buffer, 4, (int)Timeout.STD );
			if (r <= 0)
			{
				kzLibFunctionActive = false;
				return (long)HTCLCodes.ERR_COMMUNICATION_TCP;
		    }
		    
			// Both status bytes must be 0 for the mode to count as accepted.
			if ((ReceiveBuffer[1] != 0) || (ReceiveBuffer[2] != 0))
			{
				kzLibFunctionActive = false;
		 		return (long)HTCLCodes.ERR_FUNCTION_REJECTED;
			}
		}
        // PGW-command
        if ( HT_DeviceLib_IfSupportCommand_PGW ( DevIdx ) )
		{
			buffer[0]=(byte)'P';
			buffer[1]=(byte)'G';
			buffer[2]=(byte)'W';

			fixed( byte* p = &buffer[3])
			{
				{
					// The structure is written from buffer[3], so the frame length is its size
					// plus the three letters.
					ret = HT_DeviceLib_BuildDeviceStructForInstrument( DevIdx, p );
				}
			}
			if( ret < 0 )
			{
				kzLibFunctionActive = false;
				return ret;
			}
			r = SendAndWaitOnAnswer( ref buffer,(int)(3 + ret), (int)Timeout.STD );
			if (( r <= 0 ) || (ReceiveBuffer[1] != 0) )
			{
				kzLibFunctionActive = false;
		 		return (long)HTCLCodes.ERR_FUNCTION_REJECTED;
			}
		}
		ret = 0;
		kzLibFunctionActive = false;
		return ret;
    }

    /// <summary>
    /// Sets the device clock from the PC's local time. HT_5060 and type 0x2025 get 'PD' (day,
    /// month, year) with a checked answer, and HT_5060 then also gets 'PT' (hour, minute, second).
    /// All other types get one 10-byte frame, 'PD' with the date followed by 'T' with the time,
    /// without waiting for an answer. Returns 0, ERR_COMMUNICATION_TCP or ERR_SET_DATE_AND_TIME.
    /// </summary>
    public long WriteDeviceDateAndTime( short DevIdx )
    {
		long ret=0;

		if( (DebugMask & (int)DEBUGMASK.LIB_INFO ) != 0)
			Trace.Write("CHTTcpLib.DLL-> WriteDeviceDateAndTime()");
	    
	    int r;

		byte[] buffer = new byte[10];
		
		ret = _ThreadSynchronisation();
	    if(ret != 0)return ret;

	    ushort year;
	    byte month,day,hour,minute,sekunde;
		year = (ushort)DateTime.Now.Year;
		month = (byte)DateTime.Now.Month;
		day = (byte)DateTime.Now.Day;
		hour = (byte)DateTime.Now.Hour;
		minute = (byte)DateTime.Now.Minute;
		sekunde = (byte)DateTime.Now.Second;
		
		buffer[0] = (byte)'P';
		buffer[1] = (byte)'D';
		buffer[2] = day;
		buffer[3] = month;
		// The year is sent high byte first.
		buffer[4] = (byte)(year >> 8);
		buffer[5] = (byte)year;

		if((DeviceType == (int)DevKonstanten.HT_5060) || (DeviceType == 0x2025))
		{
			r = (int)SendAndWaitOnAnswer(ref buffer, 6, (int)Timeout.STD );
			if(r <= 0)
			{
				ret = (long)HTCLCodes.ERR_COMMUNICATION_TCP;
			}
			else
            if((ReceiveBuffer[1] != 0) || (ReceiveBuffer[2] != 0))
                ret = (long)HTCLCodes.ERR_SET_DATE_AND_TIME;
			if(ret == 0)
			{
				buffer[0] = (byte)'P';
				buffer[1] = (byte)'T';
				buffer[2] = hour;
				buffer[3] = minute;
				buffer[4] = sekunde;
				
				if( DeviceType == (int)DevKonstanten.HT_5060 )
				{
					r = (int)SendAndWaitOnAnswer(ref buffer, 5, (int)Timeout.STD );
					if(r <= 0)
					{
						ret = (long)HTCLCodes.ERR_COMMUNICATION_TCP;
					}
					else
    		        if((ReceiveBuffer[1] != 0) || (ReceiveBuffer[2] != 0))
	    		        ret = (long)HTCLCodes.ERR_SET_DATE_AND_TIME;
    		    }
    	    }
    	}
    	else
    	{
				// Bytes 6 to 9 append 'T' and the time to the date already in the buffer.
				buffer[6] = (byte)'T';
				buffer[7] = hour;
				buffer[8] = minute;
				buffer[9] = sekunde;
				r = (int)Send(ref buffer, 10);
				if( r != 0)
				{
					ret = (long)HTCLCodes.ERR_COMMUNICATION_TCP;
				}
    	}
		kzLibFunctionActive = false;
    	return ret;
    }

	/// <summary>
	/// Sends 'LR' plus Type and copies the answer into buffer starting after the DLE. The copy is
	/// as long as Receive's length, so it holds the payload, the checksum byte and the byte at
	/// ReceiveBuffer[len]; buffer must have room for that many bytes.
	/// </summary>
	public long GetDeviceLicenseCode(short DevIdx, byte Type,ref byte[] buffer)
	{
		long ret=0;
		if( (DebugMask & (int)DEBUGMASK.LIB_INFO ) != 0)
			Trace.Write("CHTTcpLib.DLL-> GetDeviceLicenseCode()");

		byte[] tx = new byte[5];

		ret = _ThreadSynchronisation();
	    if(ret != 0)return ret;

		int i;
		tx[0] = (byte)'L';
		tx[1] = (byte)'R';
		tx[2] = Type;
		i = (int)SendAndWaitOnAnswer(ref tx, 3, (int)Timeout.STD);
		if(i > 0)
		{
			for(int j=0;j<i;j++)
				buffer[j] = ReceiveBuffer[j+1];
		}
		else
		{
			ret = (long)HTCLCodes.ERR_COMMUNICATION_TCP;
		}
		kzLibFunctionActive = false;
		return ret;
	}
	
    /// <summary>
    /// Sends 'PGP?' and returns the single mask byte at ReceiveBuffer[2]; an answer of two bytes or
    /// fewer counts as ERR_COMMUNICATION_TCP.
    /// </summary>
    public long GetDeviceSupportedBlockFunctions( short DevIdx, ref uint Mask)
    {
		long ret=0;
		if( (DebugMask & (int)DEBUGMASK.LIB_INFO ) != 0)
			Trace.Write("CHTTcpLib.DLL-> GetDeviceSupportedBlockFunctions()");

		ret = _ThreadSynchronisation();
	    if(ret != 0)return ret;

		byte[] tx = new byte[5];

		int i;
		tx[0] = (byte)'P';
		tx[1] = (byte)'G';
		tx[2] = (byte)'P';
		tx[3] = (byte)'?';
		i = (int)SendAndWaitOnAnswer(ref tx, 4, (int)Timeout.STD);
		if(i > 2)
		{
			Mask = ReceiveBuffer[2];
		}
		else
		{
			ret = (long)HTCLCodes.ERR_COMMUNICATION_TCP;
		}
		kzLibFunctionActive = false;
		return ret;
    }

    /// <summary>
    /// Sends 'PGPR' and builds a 32-bit mask from ReceiveBuffer[1..4], with [4] as the most
    /// significant byte.
    /// </summary>
    public long GetDeviceBlockedFunctions( short DevIdx, ref uint Mask)
    {
		long ret=0;
		if( (DebugMask & (int)DEBUGMASK.LIB_INFO ) != 0)
			Trace.Write("CHTTcpLib.DLL-> GetDeviceBlockedFunctions()");

		byte[] tx = new byte[5];

		ret = _ThreadSynchronisation();
	    if(ret != 0)return ret;

		int i;
		tx[0] = (byte)'P';
		tx[1] = (byte)'G';
		tx[2] = (byte)'P';
		tx[3] = (byte)'R';
		i = (int)SendAndWaitOnAnswer(ref tx, 4, (int)Timeout.STD);

		if(i > 4)
		{
			Mask = 0;
			for(i=4;i>0;i--)
			{
				Mask <<= 8;
			    Mask += ReceiveBuffer[i];
			}
		}
		else
		{
			ret = (long)HTCLCodes.ERR_COMMUNICATION_TCP;
		}
		kzLibFunctionActive = false;
		return ret;
    }
    /// <summary>
    /// Sends the same 'PGPR' request and copies the 16 bytes at ReceiveBuffer[5..20] into
    /// cPassword, which must hold at least 16.
    /// </summary>
    public long GetDeviceBlockedFunctionPassword( short DevIdx, ref byte[] cPassword)
    {
		long ret=0;
		if( (DebugMask & (int)DEBUGMASK.LIB_INFO ) != 0)
			Trace.Write("CHTTcpLib.DLL-> GetDeviceBlockedFunctionPassword()");

		byte[] tx = new byte[5];

		ret = _ThreadSynchronisation();
	    if(ret != 0)return ret;

		int i;
		tx[0] = (byte)'P';
		tx[1] = (byte)'G';
		tx[2] = (byte)'P';
		tx[3] = (byte)'R';
		i = (int)SendAndWaitOnAnswer(ref tx, 4, (int)Timeout.STD);
		if(i > 4)
		{
			for(i=5;i<21;i++)
				cPassword[i-5] =ReceiveBuffer[i];
		}
		else
		{
				ret = (long)HTCLCodes.ERR_COMMUNICATION_TCP;
		}
		kzLibFunctionActive = false;
		return ret;
    }
    
    /// <summary>
    /// Sends 'W', Mode and a third byte that is DevIdx when Mode is 1 and 0 otherwise. When both
    /// status bytes are 0 the mode is stored in _kzBlackboxMode[DevIdx], so DevIdx must lie between
    /// 0 and 5.
    /// </summary>
    public long SetDeviceBlackboxMode( short DevIdx, short Mode )
    {
        long ret=0;
        byte[] buffer;
        ret = 0;

		if( (DebugMask & (int)DEBUGMASK.LIB_INFO ) != 0)
			Trace.Write("CHTTcpLib.DLL-> SetDeviceBlackBoxMode("+DevIdx.ToString()+"Mode="+Mode.ToString()+")");


       	buffer = new byte[3];
    	
    	ret = _ThreadSynchronisation();
	    if(ret != 0)return ret;
        buffer[0] = (byte)'W';
        buffer[1] = (byte)Mode;
        
		if( Mode == 1 )
			buffer[2] = (byte)DevIdx;
		else
			buffer[2] = 0;

		int r = (int)SendAndWaitOnAnswer(ref buffer,3, (int)Timeout.STD );

		if(r > 2)
		{
			// Any non-zero status byte gives ERR_SET_BLACKBOXMODE, and an answer of two bytes or
			// fewer gives ERR_COMMUNICATION_TCP.
			if((ReceiveBuffer[1] != 0) || (ReceiveBuffer[2] != 0))
			    ret = (long)HTCLCodes.ERR_SET_BLACKBOXMODE;
			else 
			   _kzBlackboxMode[DevIdx] = Mode;
        }
        else
            ret = (long)HTCLCodes.ERR_COMMUNICATION_TCP;
        kzLibFunctionActive = false;
		return ret;
    }
    
    /// <summary>
    /// Sends the same 'W' request, but the third byte carries kzBlockKeyBoard when Mode is not 1;
    /// this overload does not record the mode.
    /// </summary>
    public long SetDeviceBlackboxMode(short DevIdx, short Mode, short kzBlockKeyBoard)
    {
        long ret=0;
        byte[] buffer;
        int r;
        if( (DebugMask & (int)DEBUGMASK.LIB_INFO ) != 0)
			Trace.Write("CHTTcpLib.DLL-> SetDeviceBlackBoxMode("+DevIdx.ToString()+", mode="+Mode.ToString()+",kzBlocKeyBoard="+kzBlockKeyBoard.ToString()+")");

		ret = _ThreadSynchronisation();
	    if(ret != 0)return ret;

        buffer = new byte[3];
        
        buffer[0] = (byte)'W';
        buffer[1] = (byte)Mode;
        
		if( Mode == 1 )
			buffer[2] = (byte)DevIdx;
		else
			buffer[2] = (byte)kzBlockKeyBoard;

			
		r = (int)SendAndWaitOnAnswer(ref buffer, 3 , (int)Timeout.STD );
        if(r > 2)
        {
			if((ReceiveBuffer[1] != 0) || (ReceiveBuffer[2] != 0))
			    ret = (long)HTCLCodes.ERR_SET_BLACKBOXMODE;
        }
        else
            ret = (long)HTCLCodes.ERR_COMMUNICATION_TCP;
        kzLibFunctionActive = false;
		return ret;
    }
	/// <summary>
	/// Sends 'Z' and returns 1 when ReceiveBuffer[4] is non-zero, otherwise 0. A missing answer
	/// also gives 0, and ERR_LIB_TIMEOUT comes back when the lock could not be taken.
	/// </summary>
	public long GetDeviceMode(short DevIdx)
	{
		long ret=0;
        byte[] buffer;
        int r;
        
		ret = _ThreadSynchronisation();
	    if(ret != 0)return ret;
        
        buffer = new byte[3];
        
        buffer[0] = (byte)'Z';
		r = (int)SendAndWaitOnAnswer(ref buffer, 1 , (int)Timeout.STD );
        if(r > 2)
        {
        	if(ReceiveBuffer[4] == 0)
        		ret = 0;
        	else
        		ret = 1;
        }
        kzLibFunctionActive = false;
        return ret;
        
        
	}

    /// <summary>
    /// Sends 'PGHCF'. Both status bytes 0 mean success, a refusal gives ERR_FORMAT_MEMORYCARD, and
    /// a missing answer gives ERR_COMMUNICATION_TCP.
    /// </summary>
    public long FormatDeviceMemoryCard(short DevIdx)
    {
        long ret=0;
        byte[] buffer;
        int ack;
        
        ret = _ThreadSynchronisation();
	    if(ret != 0)return ret;

        buffer = new byte[5];
        buffer[0] = (byte)'P';
        buffer[1] = (byte)'G';
        buffer[2] = (byte)'H';
        buffer[3] = (byte)'C';
        buffer[4] = (byte)'F';
		ack = (int)SendAndWaitOnAnswer(ref buffer, 5, (int)Timeout.STD);
        if(ack > 2)
        {
        	if((ReceiveBuffer[1] != 0) || (ReceiveBuffer[2] != 0))
        	{
	            ret = (long)HTCLCodes.ERR_FORMAT_MEMORYCARD;
            }
        }
        else
            ret = (long)HTCLCodes.ERR_COMMUNICATION_TCP;
        kzLibFunctionActive = false;
        return ret;
    }
    /// <summary>
    /// Sends 'PGHS' plus the bus index. The answer is checked as in FormatDeviceMemoryCard, with
    /// ERR_START_CANOPEN for a refusal.
    /// </summary>
    public long DeviceStartCanOpen( short DevIdx, short BusIdx)
    {
        long ret;
        byte[] buffer;
        int ack;
        
        ret = _ThreadSynchronisation();
	    if(ret != 0)return ret;
        
        buffer = new byte[5];
        buffer[0] = (byte)'P';
        buffer[1] = (byte)'G';
        buffer[2] = (byte)'H';
        buffer[3] = (byte)'S';
        buffer[4] = (byte)BusIdx;
		ack = (int)SendAndWaitOnAnswer(ref buffer, 5, (int)Timeout.STD);
        if(ack > 2)
        {
        	if((ReceiveBuffer[1] != 0) || (ReceiveBuffer[2] != 0))
        	{
	            ret = (long)HTCLCodes.ERR_START_CANOPEN;
	        }
	    }
        else
            ret = (long)HTCLCodes.ERR_COMMUNICATION_TCP;
        kzLibFunctionActive = false;
        return ret;
    }

    /// <summary>
    /// Sends 'AP' and lets the native analyzer write both states straight into the caller's
    /// variables through pinned pointers.
    /// </summary>
    public unsafe long GetDevicePowerState( short DevIdx, ref short BatteryState, ref short ExtPowerState)
    {
        long ret;
        byte[] buffer;
        
        ret = _ThreadSynchronisation();
	    if(ret != 0)return ret;

        buffer = new byte[5];
        buffer[0] = (byte)'A';
        buffer[1] = (byte)'P';
        
		int r = (int)SendAndWaitOnAnswer(ref buffer, 2 , (int)Timeout.STD );
		if(r > 0)
		{
			fixed (byte* p = ReceiveBuffer)
			{
				fixed (short* s1 = &BatteryState)
				{
					fixed (short* s2 = &ExtPowerState)
					{
						ret = HT_DeviceLib_AnalyzeAnswerOnCommand_AP( DevIdx, p,(short)r,s1,s2);
					}
				}
			}
		}
		else
			ret = (long)HTCLCodes.ERR_COMMUNICATION_TCP;
        
        kzLibFunctionActive = false;
        return ret;
    }
    /// <summary>
    /// Reads project PrjIdx as a header ('PPR' n 'H') followed by channel blocks ('PPR' n 'K'
    /// block) of twelve channels each, storing each answer natively. A negative result stops the
    /// read and is returned. A final 0 marks the project through HT_DeviceLib_SetProjectState.
    /// </summary>
    public unsafe long ReadProjectParameter( short DevIdx ,short PrjIdx, int MaxChannel)
    {
        long ret;
        byte[] buffer;
        int r;
        int Cnt;
        if( (DebugMask & (int)DEBUGMASK.LIB_INFO ) != 0)
			Trace.Write("CHTTcpLib.DLL->ReadProjectParameter("+DevIdx.ToString()+","+PrjIdx.ToString()+","+MaxChannel.ToString()+")");

        ret = _ThreadSynchronisation();
	    if(ret != 0)return ret;

        buffer = new byte[6];
        buffer[0] = (byte)'P';
        buffer[1] = (byte)'P';
        buffer[2] = (byte)'R';
        buffer[3] = (byte)PrjIdx;
        buffer[4] = (byte)'H';
		r = (int)SendAndWaitOnAnswer(ref buffer, 5 , (int)Timeout.STD );
		if(r > 0)
		{
			fixed (byte* p = ReceiveBuffer)
			{
				ret = HT_DeviceLib_AnalyzeAnswerOnCommand_PPR( DevIdx,PrjIdx, p, (byte)'H', 0);
			}
		}
		else
		{
			ret = (long)HTCLCodes.ERR_COMMUNICATION;
		}
        // Message is analyzed and saved by function HT_DeviceLib_AnalyzeAnswerOnCommand_PPR
                
        // wait for next packets, calculate expected number by number of channels

		// number of channels per msg
        MaxChannel += 11;
        // Rounds up to whole blocks of 12 channels. Example: MaxChannel 30 gives (30 + 11) / 12 =
        // 3 blocks, and 0 gives none.
        MaxChannel /= 12;
       
		if(ret < 0)
		{
            kzLibFunctionActive = false;
            return ret;       
		}
       
        for(Cnt=0;Cnt < MaxChannel;Cnt++)
        {
	        // The header request's buffer is reused: byte 4 becomes 'K' and byte 5 the block
	        // number.
	        buffer[4] =(byte)'K';
	        buffer[5] = (byte)Cnt;
			r = (int)SendAndWaitOnAnswer(ref buffer, 6 , (int)Timeout.STD );
			if(r > 0)
			{
				
				fixed (byte* p = ReceiveBuffer)
				{
					ret = HT_DeviceLib_AnalyzeAnswerOnCommand_PPR( DevIdx ,PrjIdx, p, (byte)'K',(short)Cnt);
				}
			}
			else
			{
				ret = (long)HTCLCodes.ERR_COMMUNICATION;
			}
	        if( ret < 0 )
	        {
		        kzLibFunctionActive = false;
                return ret;
	        }
        }
        if( ret == 0 )
			HT_DeviceLib_SetProjectState( DevIdx, PrjIdx );
    	kzLibFunctionActive = false;
        return ret;        
    }
    
    // * PP used
    public unsafe long WriteProjectParameter( short DevIdx ,short PrjIdx, int MaxChannel)
    {
        // Writes project PrjIdx as 'PPW' n 'H' plus the native-built header, then one 'PPW' n 'K'
        // frame per block of twelve channels, spaced 250 ms apart, without reading any answers.
        // Returns a negative builder or send result, otherwise the last send's result.
        long ret;
        byte[] buffer;
        int Cnt;

        if( (DebugMask & (int)DEBUGMASK.LIB_INFO ) != 0)
			Trace.Write("CHTTcpLib.DLL->WriteProjectParameter("+DevIdx.ToString()+","+PrjIdx.ToString()+","+MaxChannel.ToString()+")");

		ret = _ThreadSynchronisation();
	    if(ret != 0)return ret;

        buffer = new byte[3000];
        buffer[0] = (byte)'P';
        buffer[1] = (byte)'P';
        buffer[2] = (byte)'W';
        buffer[3] = (byte)PrjIdx;
        buffer[4] = (byte)'H';
		
		// The header structure starts at buffer[5], after the three letters, the project number
		// and 'H'.
		fixed (byte* p = &buffer[5])
		{
			ret = HT_DeviceLib_BuildProjectStructureForInstrument( DevIdx, PrjIdx,p, (byte)'H', 0);
			
		}
		if( ret < 0 )
		{
            kzLibFunctionActive = false;
			return ret;
		}
		
		ret = (int)Send(ref buffer, (int)ret + 5);
		if(ret < 0)
		{
			kzLibFunctionActive = false;
			return ret;
		}  
        
        MaxChannel += 11;
        MaxChannel /= 12;
       
        for(Cnt=0;Cnt < MaxChannel;Cnt++)
        {
        	Thread.Sleep(250);
	        buffer[4] =(byte)'K';
	        buffer[5] = (byte)Cnt;
			

			// Block structures start one byte later, at buffer[6], after the block number.
			fixed (byte* p = &buffer[6])
			{
				ret = HT_DeviceLib_BuildProjectStructureForInstrument( DevIdx, PrjIdx, p, (byte)'K', (ushort)Cnt);
			}
	        if( ret < 0 )
	        {
                kzLibFunctionActive = false;
                return ret;
	        }
            ret = (int)Send(ref buffer, (int)ret + 6);
            if(ret > 0)
            	ret = 0;
        }
        Thread.Sleep(250);      // if read this project immediate after write might get old data ( bug 2007-01-04)
    	kzLibFunctionActive = false;
        return ret;
    }
    

    
    /// <summary>
    /// Sends 'PPD' n. Only a negative result (a send failure or receive error) triggers the
    /// fallback, which writes the project header back as 'PPW' n 'H' with every structure byte set
    /// to 0. Returns 0 unless the fallback fails.
    /// </summary>
    public unsafe long DeleteProject(short DevIdx, short PrjIdx)
    {
        long ret;
        byte[] buffer;
        int ack;

        if( (DebugMask & (int)DEBUGMASK.LIB_INFO ) != 0)
			Trace.Write("CHTTcpLib.DLL->DeleteProject("+DevIdx.ToString()+","+PrjIdx.ToString()+")");

		ret = _ThreadSynchronisation();
	    if(ret != 0)return ret;

        buffer = new byte[3000];	// the fallback below builds a whole project header into it
        buffer[0] = (byte)'P';
        buffer[1] = (byte)'P';
        buffer[2] = (byte)'D';
        buffer[3] = (byte)PrjIdx;
		ack = (int)SendAndWaitOnAnswer(ref buffer, 4 , (int)Timeout.STD );
        if(ack < 0)
        {
	        buffer[0] =(byte)'P';
	        buffer[1] = (byte)'P';
	        buffer[2] = (byte)'W';
	        buffer[3] = (byte)PrjIdx;
	        buffer[4] = (byte)'H';
			fixed (byte* p = &buffer[5])
			{
				ret = HT_DeviceLib_BuildProjectStructureForInstrument( DevIdx, PrjIdx, p,(byte)'H', 0);
			}
			if( ret < 0 )
			{
                kzLibFunctionActive = false;
                return ret;
			}
			// The native builder only supplies the header length here; the content it wrote is
			// overwritten with zeros before sending.
			for(int i=0;i<ret;i++)
				buffer[5+i] = 0;
			
			ack = (int)Send(ref buffer, (int)ret + 5);
			if(ack < 0)
			{
                kzLibFunctionActive = false;
                return ack;
			}
            Thread.Sleep(200);
        }
    	kzLibFunctionActive = false;
        return 0;
    }
    #endregion
}

using System;
using System.Diagnostics;
using System.Text;

public partial class DrameVo
{
	/// <summary>
	/// Sends s with one trailing byte Add when s is one character shorter than Number, and returns
	/// the reply length reported by the TCP link (positive means a reply with data).
	/// </summary>
	private long SendAndWaitOnAnswer( string s, int Number, byte Add, int TimeOut )
	{
		System.Text.Encoding	enc;
		byte[]		cCommand = new byte[Number];
		bool		kz = false;

		// Only one filler character is added, so padding works only when Number is exactly one
		// more than the length of s; the filler is then overwritten with Add.
		if( Number > s.Length )
		{
			s += '.';				// Wird für die Bootloader benötigt
			kz = true;
		}
		// Code page 437 maps each character to one byte, so the byte count equals the string
		// length.
		enc = System.Text.Encoding.GetEncoding(437);
		cCommand = enc.GetBytes(s);

		// Number-1 is the filler position only when exactly one character was added above.
		if( kz == true ) cCommand[Number-1] = Add;

		return cTcp.SendAndWaitOnAnswer(ref cCommand, Number, TimeOut);
	}
	/// <summary>
	/// Sends s with two trailing bytes Add1 and Add2 when s is shorter than Number, and waits up to
	/// TimeOut for the reply over the TCP link.
	/// </summary>
	private long SendAndWaitOnAnswer( string s, int Number, byte Add1, byte Add2, int TimeOut )
	{
		System.Text.Encoding	enc;
		byte[]		cCommand = new byte[Number];
		bool		kz = false;

		// This loop keeps padding until s reaches Number characters, so it may add more than two
		// fillers; only the last two positions are then replaced with Add1 and Add2.
		while( Number > s.Length )
		{
			s += '.';				// Wird für die Bootloader benötigt
			kz = true;
		}
		enc = System.Text.Encoding.GetEncoding(437);
		cCommand = enc.GetBytes(s);

		if( kz == true )
		{
			cCommand[Number-2] = Add1;
			cCommand[Number-1] = Add2;
		}

		return cTcp.SendAndWaitOnAnswer(ref cCommand, Number, TimeOut);
	}
	/// <summary>
	/// Replaces characters in Name by Greek or special letters wherever the matching raw byte in
	/// cName has one of the listed codes. Name and cName must hold at least Len entries at the same
	/// positions.
	/// </summary>
	private void AsciiToUnicode(ref string Name, ref byte[] cName, int Len)
	{
		int		 	i;
		string		s;

		for( i = 0; i < Len; i++ )
		{
			s = "";
			if( cName[i] == 208 ) s = "ρ";
			else if( cName[i] == 209 || cName[i] == 238 ) s = "ε";
			else if( cName[i] == 217 ) s = "η";
			else if( cName[i] == 224 ) s = "α";
			else if( cName[i] == 225 ) s = "ß";
			else if( cName[i] == 245 ) s = "Σ";
			else if( cName[i] == 218 ) s = "ν";
			else if( cName[i] == 207 ) s = "ε";
			else if( cName[i] == 206 || cName[i] == 232 ) s = "φ";
			else if( cName[i] == 205 || cName[i] == 229 ) s = "σ";
			else if( cName[i] == 227 ) s = "π";
			else if( cName[i] == 234 ) s = "Ω";
			else if( cName[i] == 230 ) s = "µ";

			if( s.Length > 0 )
			{
				// Each replacement is one character long, so the positions in Name stay aligned
				// with cName.
				Name = Name.Substring(0, i) + s + Name.Substring(i+1);
			}
		}
	}
	/// <summary>
	/// Inverse mapping of AsciiToUnicode, applied in place to the first Len characters. Where two
	/// bytes map to the same letter (ε, φ, σ), only one of them is produced here.
	/// </summary>
	private void UnicodeToAscii(ref char[] cVar, int Len)
	{
		int		 	i;

		for( i = 0; i < Len; i++ )
		{
			if( cVar[i] == 'ν' ) cVar[i] = 'Ú';
			else if( cVar[i] == 'Σ' ) cVar[i] = 'õ';
			else if( cVar[i] == 'α' ) cVar[i] = 'à';
			else if( cVar[i] == 'ß' ) cVar[i] = 'á';
			else if( cVar[i] == 'η' ) cVar[i] = 'Ù';
			else if( cVar[i] == 'ε' ) cVar[i] = 'î';
			else if( cVar[i] == 'ρ' ) cVar[i] = 'Ð';
			else if( cVar[i] == 'φ' ) cVar[i] = 'è';
			else if( cVar[i] == 'σ' ) cVar[i] = 'å';
			else if( cVar[i] == 'π' ) cVar[i] = 'ã';
			else if( cVar[i] == 'Ω' ) cVar[i] = 'ê';
			else if( cVar[i] == 'µ' ) cVar[i] = 'æ';
		}
	}

	// Liefert den COM-Port
    public int Port {
		get { return _PortNo; }
	}

	// Liefert des eingestellte Baud
    public int Baudrate {
		get { return _BaudRate; }
	}

	// Liefert die letztens aufgetretenen Fehlerinformationen
	public int GetLastError()
	{
		return(_LastError);
	}

	// Setzt den Debug-Mode fuer das Loggen der Daten ins Debug-Ausgabefenster aktiv/inaktiv
	public Int32 SetDebugMask(Int32 Mask)
	{
		System.Diagnostics.Trace.Write("DrameVo: SetDebugMask(" + Mask.ToString("X") + ")");
		Int32 nRet;
		if( _InterfaceType == HTCL_TYP_INTERFACE.TCP )
		{
			nRet = cTcp.SetDebugMask( Mask );
		}
		else
		{
			nRet = DrameVo.HT_DeviceLib_SetDebugMask( Mask );
		}
		_DebugMask = Mask;
		_LastError = nRet;
		return nRet;
	}
	
	// Wandelt einen Float-Wert in den 16-Bit Wert für die Multichannel-Messungen
	public UInt32 ConvertMultiChannelValue(float value)
	{
		return HT_DeviceLib_ConvertMultiChannelValue(value);
	}

	// Oeffnet die RS232/RS485/USB/TCP Schnittstelle
	// Liefert 0 oder die Anzahl der gefundene Geräte zurück
	public int OpenInterface(Int16 Interface, Int16 Port, Int32 Baud)
	{
		int nRet = 0;

		// The Int16 is cast straight to the enum, so a value outside the four known kinds matches
		// no branch, nRet stays 0 and the call reports no devices.
		_InterfaceType = (HTCL_TYP_INTERFACE)Interface;
		_PortNo = Port;
		_BaudRate = Baud;
		// This overload always clears the wireless mode before choosing the interface.
		HT_DeviceLib_SetWireless(0);
		if( _InterfaceType == HTCL_TYP_INTERFACE.RS232 )
		{
			DrameVo.HT_DeviceLib_SetInterface(0);
			nRet = DrameVo.HT_RS232Lib_OpenInterface(_PortNo, _BaudRate);
			if( nRet > 0 )
			{
				// Port or baud 0 lets the serial layer pick them; the values actually used are
				// read back so Port and Baudrate report them.
				if( _PortNo == 0 ) _PortNo = DrameVo.HT_RS232Lib_GetPortNr();
				if( _BaudRate == 0 ) _BaudRate = DrameVo.HT_RS232Lib_GetBaudRate();
			}
		}
		else if( _InterfaceType == HTCL_TYP_INTERFACE.RS485 )
		{
			DrameVo.HT_DeviceLib_SetInterface(1);
			// RS485 always opens at 9600 baud, whatever Baud was passed; the stored _BaudRate
			// keeps the passed value.
			DrameVo.HT_DeviceLib_SetLastAdrRS485(5);		// Vorbelegung mit Adresse 5
			nRet = DrameVo.HT_RS485Lib_OpenInterface(_PortNo, 9600);
			if( nRet > 0 && _PortNo == 0 )
				_PortNo = DrameVo.HT_RS485Lib_GetPortNr();
		}
		else if( _InterfaceType == HTCL_TYP_INTERFACE.USB )
		{
			DrameVo.HT_DeviceLib_SetInterface(2);
			nRet = DrameVo.HT_USBLib_OpenInterface();
			// Every negative USB result is folded into one of two error codes: 0xE0001008 becomes
			// 0xE0000308, all others become 0xE0000005.
			if( nRet < 0 )
			{
				if( nRet == unchecked((int)0xE0001008) )
					nRet = unchecked((int)0xE0000308);
				else
					nRet = unchecked((int)CHTTcpLib.HTCLCodes.ERR_USB_INIT);
			}
		}
		else if( _InterfaceType == HTCL_TYP_INTERFACE.TCP )
		{
			DrameVo.HT_DeviceLib_SetInterface(3);
			// A fresh TCP object is created on each open and receives the current debug mask
			// before it connects.
			cTcp = new CHTTcpLib();
			cTcp.SetDebugMask( _DebugMask );
			nRet = (int)cTcp.Connect( _IpAdress, _Password );
		}
		// A positive result is the number of devices found. Each slot starts invalid with
		// DeviceIndex -1 until DetectInstrument fills it.
		if( nRet > 0 )
		{
			_DeviceCounter = nRet;
			_Device = new DEVICE[nRet];
			for(int i=0; i < nRet; i++ )
			{
				_Device[i].kzValid = 0;
				_Device[i].DeviceIndex = -1;
			}
			kzInterfaceOpen = true;
			_LastError = 0;
			// In this overload the instrument count is passed on only when devices were found.
			DrameVo.HT_DeviceLib_SetNumberInstruments((UInt16)nRet);	// Wird vom Multichannel-Player benötigt
		}
		else
		{
			_LastError = nRet;
		}
		return nRet;
	}

	// Oeffnet die RS232/RS485/USB/TCP Schnittstelle
	// Liefert 0 oder die Anzahl der gefundene Geräte zurück
	// kz=1 im földe Wireless-Connection USB
	public int OpenInterface(Int16 Interface, Int16 Port, Int32 Baud, Int16 kz)
	{
		int nRet = 0;

		_InterfaceType = (HTCL_TYP_INTERFACE)Interface;
		_PortNo = Port;
		_BaudRate = Baud;
		// kz selects the wireless mode and is also handed to the RS232 open call.
		HT_DeviceLib_SetWireless(kz);
		if( _InterfaceType == HTCL_TYP_INTERFACE.RS232 )
		{
			DrameVo.HT_DeviceLib_SetInterface(0);
			nRet = DrameVo.HT_RS232Lib_OpenInterfaceExt(_PortNo, _BaudRate, kz);
			if( nRet > 0 )
			{
				if( _PortNo == 0 ) _PortNo = DrameVo.HT_RS232Lib_GetPortNr();
				if( _BaudRate == 0 ) _BaudRate = DrameVo.HT_RS232Lib_GetBaudRate();
			}
		}
		else if( _InterfaceType == HTCL_TYP_INTERFACE.RS485 )
		{
			DrameVo.HT_DeviceLib_SetInterface(1);
			DrameVo.HT_DeviceLib_SetLastAdrRS485(5);		// Vorbelegung mit Adresse 5
			nRet = DrameVo.HT_RS485Lib_OpenInterface(_PortNo, 9600);
			if( nRet > 0 && _PortNo == 0 )
				_PortNo = DrameVo.HT_RS485Lib_GetPortNr();
		}
		else if( _InterfaceType == HTCL_TYP_INTERFACE.USB )
		{
			DrameVo.HT_DeviceLib_SetInterface(2);
			nRet = DrameVo.HT_USBLib_OpenInterface();
			if( nRet < 0 )
			{
				if( nRet == unchecked((int)0xE0001008) )
					nRet = unchecked((int)0xE0000308);
				else
					nRet = unchecked((int)CHTTcpLib.HTCLCodes.ERR_USB_INIT);
			}
		}
		else if( _InterfaceType == HTCL_TYP_INTERFACE.TCP )
		{
			DrameVo.HT_DeviceLib_SetInterface(3);
			cTcp = new CHTTcpLib();
			cTcp.SetDebugMask( _DebugMask );
			nRet = (int)cTcp.Connect( _IpAdress, _Password );
		}
		if( nRet > 0 )
		{
			_DeviceCounter = nRet;
			_Device = new DEVICE[nRet];
			for(int i=0; i < nRet; i++ )
			{
				_Device[i] = new DEVICE();
				_Device[i].kzValid = 0;
				_Device[i].DeviceIndex = -1;
			}
			kzInterfaceOpen = true;
			_LastError = 0;
		}
		else
		{
			_LastError = nRet;
		}
		// The count is passed on after a failed open too, as 0.
		DrameVo.HT_DeviceLib_SetNumberInstruments((UInt16)(nRet > 0 ? nRet : 0));	// Wird vom Multichannel-Player benötigt
		return nRet;
	}

	// Oeffnet die TCP/IP Schnittstelle
	// Liefert 0 oder die Anzahl der gefundene Geräte zurück
	public int OpenInterface(string IpAdr, string Password)
	{
		int nRet;
		_IpAdress = IpAdr;
		_Password = Password;

		// Port and baud are 0 for TCP; the address and password set above are what the connect
		// call uses.
		nRet = OpenInterface((Int16)HTCL_TYP_INTERFACE.TCP, 0, 0);
		if( nRet > 0 )
		{
			DrameVo.HT_DeviceLib_SetInterface(3);
			_LastError = 0;
		}
		else
		{
			_LastError = nRet;
		}
		// The inner OpenInterface already passed the count on success; this repeats it and, on
		// failure, passes on 0.
		DrameVo.HT_DeviceLib_SetNumberInstruments((UInt16)(nRet > 0 ? nRet : 0));	// Wird vom Multichannel-Player benötigt
		return nRet;
	}

	// Schließt eine geöffnete RS232/RS485/USB/TCP Schnittstelle
	public int CloseInterface()
	{
		int nRet;

		// If releasing the device layer fails, the interface is left open and its state is kept.
		nRet = DrameVo.HT_DeviceLib_Release();
		if( nRet != 0 )
		{
			_LastError = nRet;
			return nRet;
		}
		if( _InterfaceType == HTCL_TYP_INTERFACE.RS232 )
		{
			DrameVo.HT_RS232Lib_CloseInterface();
		}
		else if( _InterfaceType == HTCL_TYP_INTERFACE.RS485 )
		{
			DrameVo.HT_RS485Lib_CloseInterface();
		}
		else if( _InterfaceType == HTCL_TYP_INTERFACE.USB )
		{
			DrameVo.HT_USBLib_CloseInterface();
		}
		else if( _InterfaceType == HTCL_TYP_INTERFACE.TCP )
		{
			cTcp.Disconnect();
		}

		kzInterfaceOpen = false;
		if( _Device != null )
		{
			// Dropping the device array and the count makes every getter below report an error
			// until the next open.
			_Device = null;	// free Devices
		}
		_DeviceCounter = 0;
		_LastError = 0;
		return 0;
	}

	// Ändert die Reihenfolge der Geräte in der Kommunikationsschnittstelle
	public int ChangeDeviceOrder(ref Int16[] Liste)
	{
		int nRet;

		nRet = 0;
		unsafe
		{
			// Liste is pinned so the device layer can read it in place; its required length is not
			// checked here.
			fixed ( Int16* p = Liste )
				{ nRet = HT_DeviceLib_ChangeDeviceOrder( p ); }
		}
		_LastError = nRet;
		return nRet;
	}

	// Übergibt den Wert für die erweiterte Lizenz
	public int ActivateLicense(string License)
	{
		int nRet = 0;
		char[]	cArray;

		// Trailing blanks are removed and two NUL characters appended, so the device layer always
		// gets a terminated UTF-16 string; an empty licence becomes just the two NULs.
		if( License.Length > 0 )
		{
			License = License.TrimEnd(' ');
			License += '\0';
			License += '\0';
			cArray = License.ToCharArray();
		}
		else
		{
			cArray = new char[2];
			cArray[0] = '\0';
			cArray[1] = '\0';
		}
		unsafe
		{
			fixed ( char* p = cArray )
				{ nRet = HT_DeviceLib_ActivateLicense(p); }
		}
		// The licence flag is only set on success and is never reset here on failure.
		if( nRet == 0 )
		{
			_LicenseFlag = true;
		}
		_LastError = nRet;
		return nRet;
	}

	// Ermittelt den Gerätetyp des Devices DevIdx innerhalb des Kommunikations-Interface
	public int DetectInstrument(Int16 DevIdx)
	{
		int nRet = 0;

		// A closed interface returns an error without updating _LastError.
		if( kzInterfaceOpen == false )
		{
			nRet = unchecked((int)ErrorCode.Not_Initialized);
			return nRet;						// Sollte schon während der Initialisierung abgefangen werden
		}
		// Only an upper bound is checked; a negative DevIdx gets through to the array access.
		if( DevIdx >= _DeviceCounter )
		{
			_LastError = nRet = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
			return nRet;
		}
		if( _InterfaceType == HTCL_TYP_INTERFACE.TCP )
		{
			long n;
			// On TCP the device data is fetched by three requests in order: V gives the device
			// data, PGSR the serial number, PCR the company data. A failed V or PGSR sets the
			// error, but later steps still run.
			n = SendAndWaitOnAnswer("V", 1, 0, 5000);			// Auf jeden Fall benötigen wir die Information über den Geräte-Track
			if( n > 0 )		// Antwort + Daten
			{
				// The receive buffer is 4000 bytes, and the reply length is cast to Int16 when
				// copied.
				byte[] recBuf = new byte[4000];
				cTcp.GetReceiveBuffer(ref recBuf, (Int16)n);
				unsafe
				{
					// hier wird ein Pointer übergeben!
					// Nur noch das Gerät hinterlegen! Die Gegenstelle überträgt die Daten aus _Devices[..]
					fixed ( byte* p = recBuf )
						{ nRet = HT_DeviceLib_DetectInstrument(DevIdx, ref _Device[DevIdx], p, (Int16)n); }
				}
				// The TCP link needs the device type before it can request the channel
				// information.
				cTcp.SetDeviceType(_Device[DevIdx].Type);

				// Die Infotmationen für die OnlineChannel hier anfordern!!
				cTcp.DetectAllChannels(DevIdx);
			}
			else
			{
				nRet = unchecked((int)0xE0000003);
			}

			n = SendAndWaitOnAnswer("PGSR", 4, 0, 5000);
			if( n > 0 )		// Antwort + Daten
			{
				byte[] recBuf = new byte[4000];
				cTcp.GetReceiveBuffer(ref recBuf, (Int16)n);
				// The serial number is assembled little-endian from reply bytes 1..4; byte 0 is
				// skipped. Example: bytes 1..4 = 0x78,0x56,0x34,0x12 give 0x12345678.
				UInt32 no = recBuf[4];
				no <<= 8;
				no |= recBuf[3];
				no <<= 8;
				no |= recBuf[2];
				no <<= 8;
				no |= recBuf[1];
				_Device[DevIdx].SerialNo = no;
				// Das muss sofort geschehen, da es sonst beim Cnnektieren ein Problem gibt
				DrameVo.HT_DeviceLib_SetDevSerialNumber(DevIdx, (Int32)no);
			}
			else
			{
				nRet = unchecked((int)0xE0000003);
			}

			n = SendAndWaitOnAnswer("PCR", 3, 0, 5000);
			if( n > 0 )		// Antwort + Daten
			{
				byte[] recBuf = new byte[4000];
				cTcp.GetReceiveBuffer(ref recBuf, (Int16)n);
				unsafe
				{
					fixed ( byte* p = recBuf )
						{ HT_DeviceLib_SetDevCompany(DevIdx, p); }
				}
			}
		}
		else
		{
			// On non-TCP links the device layer talks to the device itself, so only a one-byte
			// placeholder buffer with length 0 is passed.
			byte[] R = new byte[1];
			unsafe
			{
				fixed ( byte* p = R )
					{ nRet = HT_DeviceLib_DetectInstrument(DevIdx, ref _Device[DevIdx], p, 0); }
			}
		}
		_LastError = nRet;
		return nRet;
	}

	// Liefert den Gerätetyp des Devices DevIdx innerhalb des Kommunikations-Interface
	// Alle Gerätetypen werden ohne Firmware-Version ausgegeben
	public int DetectInstrumentLight(Int16 DevIdx)
	{
		int nRet = 0;

		if( kzInterfaceOpen == false )
		{
			nRet = unchecked((int)ErrorCode.Not_Initialized);
			return nRet;						// Sollte schon während der Initialisierung abgefangen werden
		}
		if( DevIdx >= _DeviceCounter )
		{
			_LastError = nRet = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
			return nRet;
		}
		if( _InterfaceType == HTCL_TYP_INTERFACE.TCP )
		{
			long n;
			n = SendAndWaitOnAnswer("V", 1, 0, 5000);			// Auf jeden Fall benötigen wir die Information über den Geräte-Track
			if( n > 0 )		// Antwort + Daten
			{
				byte[] recBuf = new byte[4000];
				cTcp.GetReceiveBuffer(ref recBuf, (Int16)n);
				unsafe
				{
					// hier wird ein Pointer übergeben!
					// Nur noch das Gerät hinterlegen! Die Gegenstelle überträgt die Daten aus _Devices[..]
					fixed ( byte* p = recBuf )
						{ nRet = HT_DeviceLib_DetectInstrument(DevIdx, ref _Device[DevIdx], p, (Int16)n); }
				}
				cTcp.SetDeviceType(_Device[DevIdx].Type);

				// Die Infotmationen für die OnlineChannel hier anfordern!!
				cTcp.DetectAllChannels(DevIdx);
			}
			else
			{
				nRet = unchecked((int)0xE0000003);
			}

			n = SendAndWaitOnAnswer("PGSR", 4, 0, 5000);
			if( n > 0 )		// Antwort + Daten
			{
				byte[] recBuf = new byte[4000];
				cTcp.GetReceiveBuffer(ref recBuf, (Int16)n);
				UInt32 no = recBuf[4];
				no <<= 8;
				no |= recBuf[3];
				no <<= 8;
				no |= recBuf[2];
				no <<= 8;
				no |= recBuf[1];
				_Device[DevIdx].SerialNo = no;
				// Das muss sofort geschehen, da es sonst beim Cnnektieren ein Problem gibt
				DrameVo.HT_DeviceLib_SetDevSerialNumber(DevIdx, (Int32)no);
			}
			else
			{
				nRet = unchecked((int)0xE0000003);
			}

			n = SendAndWaitOnAnswer("PCR", 3, 0, 5000);
			if( n > 0 )		// Antwort + Daten
			{
				byte[] recBuf = new byte[4000];
				cTcp.GetReceiveBuffer(ref recBuf, (Int16)n);
				unsafe
				{
					fixed ( byte* p = recBuf )
						{ HT_DeviceLib_SetDevCompany(DevIdx, p); }
				}
			}
		}
		else
		{
			byte[] R = new byte[1];
			unsafe
			{
				fixed ( byte* p = R )
					{ nRet = HT_DeviceLib_DetectInstrumentLight(DevIdx, ref _Device[DevIdx], p, 0); }
			}
		}
		_LastError = nRet;
		return nRet;
	}

	// Liefert den Gerätetyp des Devices DevIdx
	public UInt16 GetDeviceType(Int16 DevIdx)
	{
		_LastError = 0;

		// Laenge ueberpruefen
		if( _Device == null )
		{
			_LastError = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
			return 0;
		}
		// Uses < rather than <=, so DevIdx equal to the array length passes this test; the check
		// against _DeviceCounter below then rejects it because both are set from the same count on
		// open.
		if( _Device.Length < DevIdx )
		{
			_LastError = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
			return 0;
		}
		if( DevIdx >= _DeviceCounter )
		{
			_LastError = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
			return 0;
		}

		// Wurde schon einmal nach den Kanälen gefragt??
		if(_Device[DevIdx].kzValid == 1)
		{
			return _Device[DevIdx].Type;
		}
		return 0;
	}

	// Liefert den Untertyp des Device DevIdx
	public UInt16 GetDeviceSubType(Int16 DevIdx)
	{
		_LastError = 0;

		// Laenge ueberpruefen
		if( _Device == null )
		{
			_LastError = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
			return 0;
		}
		if( _Device.Length < DevIdx )
		{
			_LastError = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
			return 0;
		}
		if( DevIdx >= _DeviceCounter )
		{
			_LastError = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
			return 0;
		}

		// Wurde schon einmal nach den Kanälen gefragt??
		if(_Device[DevIdx].kzValid == 1)
		{
			return _Device[DevIdx].SubType;
		}
		return 0;
	}

	// Liefert die Hardware-Version des Device DevIdx
	public UInt16 GetDeviceHardwareVersion(Int16 DevIdx)
	{
		_LastError = 0;

		// Laenge ueberpruefen
		if( _Device == null )
		{
			_LastError = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
			return 0;
		}
		if( _Device.Length < DevIdx )
		{
			_LastError = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
			return 0;
		}
		if( DevIdx >= _DeviceCounter )
		{
			_LastError = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
			return 0;
		}

		// Wurde schon einmal nach den Kanälen gefragt??
		if(_Device[DevIdx].kzValid == 1)
		{
			return _Device[DevIdx].HWVersion;
		}
		return 0;
	}

	// Liefert das Gerätetyp des Devices DevIdx
	public string GetDeviceName(Int16 DevIdx)
	{
		string		sr = "";
		byte[]		cName = new byte[31];

		_LastError = 0;

		// Laenge ueberpruefen
		if( _Device == null )
		{
			_LastError = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
			return sr;
		}
		if( _Device.Length < DevIdx )
		{
			_LastError = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
			return sr;
		}
		if( DevIdx >= _DeviceCounter )
		{
			_LastError = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
			return sr;
		}

		// Wurde schon einmal nach den Kanälen gefragt??
		if(_Device[DevIdx].kzValid == 1)
		{
			cName[0] = _Device[DevIdx].Name1; cName[1] = _Device[DevIdx].Name2; cName[2] = _Device[DevIdx].Name3; cName[3] = _Device[DevIdx].Name4;
			cName[4] = _Device[DevIdx].Name5; cName[5] = _Device[DevIdx].Name6; cName[6] = _Device[DevIdx].Name7; cName[7] = _Device[DevIdx].Name8;
			cName[8] = _Device[DevIdx].Name9; cName[9] = _Device[DevIdx].Name10; cName[10] = _Device[DevIdx].Name11; cName[11] = _Device[DevIdx].Name12;
			cName[12] = _Device[DevIdx].Name13; cName[13] = _Device[DevIdx].Name14; cName[14] = _Device[DevIdx].Name15; cName[15] = _Device[DevIdx].Name16;
			cName[16] = _Device[DevIdx].Name17; cName[17] = _Device[DevIdx].Name18; cName[18] = _Device[DevIdx].Name19; cName[19] = _Device[DevIdx].Name20;
			cName[20] = _Device[DevIdx].Name21; cName[21] = _Device[DevIdx].Name22; cName[22] = _Device[DevIdx].Name23; cName[23] = _Device[DevIdx].Name24;
			cName[24] = _Device[DevIdx].Name25; cName[25] = _Device[DevIdx].Name26; cName[26] = _Device[DevIdx].Name27; cName[27] = _Device[DevIdx].Name28;
			cName[28] = _Device[DevIdx].Name29; cName[29] = _Device[DevIdx].Name30; cName[30] = _Device[DevIdx].Name31;
			System.Text.Encoding	enc;
			// Encoding 0 is the system default ANSI code page, so the name bytes are decoded
			// according to the local system setting.
			enc = System.Text.Encoding.GetEncoding(0);
			sr = enc.GetString(cName);
			// The name field is 31 bytes long; everything from the first NUL on is padding.
			int len = sr.IndexOf('\0');				// Überschüßige Bytes aussortieren!
			if( len >= 0 )
			{
				sr = sr.Substring(0, len);
			}
		}

		return sr;
	}

	// Liefert die Firmware-Version des Devices DevIdx
	public string GetDeviceVersion(Int16 DevIdx)
	{
		string		sr = "";

		_LastError = 0;

		// Länge überprüfen
		if( _Device == null )
		{
			_LastError = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
			return sr;
		}
		if( _Device.Length < DevIdx )
		{
			_LastError = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
			return sr;
		}
		if( DevIdx >= _DeviceCounter )
		{
			_LastError = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
			return sr;
		}

		// Wurde schon einmal nach die Firmware-Version gefragt??
		if(_Device[DevIdx].kzValid == 1)
		{
			// VersionsNo holds major and minor in its upper and lower four bits, e.g. 0x23 gives
			// "2.3"; a non-zero VersionsLetter is appended, as in "2.3b".
			Int16 major = (Int16)(_Device[DevIdx].VersionsNo >> 4);
			Int16 minor = (Int16)(_Device[DevIdx].VersionsNo & 0x0F);
			char  c  = (char)_Device[DevIdx].VersionsLetter;
			sr = major.ToString() + "." + minor.ToString();
			if( c != 0 ) sr = sr + c;
		}
		return sr;
	}

	// Liefert die max. Anzahl der speicherbaren Messungen im geräteseitigen Track
	public Int32 GetDeviceMaxMemory(Int16 DevIdx)
	{
		_LastError = 0;

		// Laenge ueberpruefen
		if( _Device == null )
		{
			_LastError = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
			// Errors are returned in the same Int32 as the value, so callers must tell them apart
			// by the negative 0xE... codes.
			return _LastError;
		}
		if( _Device.Length < DevIdx )
		{
			_LastError = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
			return _LastError;
		}
		if( DevIdx >= _DeviceCounter )
		{
			_LastError = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
			return _LastError;
		}

		// Wurde schon einmal nach die Firmware-Version gefragt??
		if(_Device[DevIdx].kzValid == 1)
		{
			return _Device[DevIdx].MaxMem;
		}
		_LastError = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
		return _LastError;
	}

	// Liefert die Anzahl der möglichen analogen Kanäle eines Devices
	public Int32 GetDeviceAD(Int16 DevIdx)
	{
		_LastError = 0;

		// Laenge ueberpruefen
		if( _Device == null )
		{
			_LastError = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
			return _LastError;
		}
		if( _Device.Length < DevIdx )
		{
			_LastError = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
			return _LastError;
		}
		if( DevIdx >= _DeviceCounter )
		{
			_LastError = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
			return _LastError;
		}

		// Wurde schon einmal nach die Firmware-Version gefragt??
		if(_Device[DevIdx].kzValid == 1)
		{
			return _Device[DevIdx].ADchannels;
		}
		_LastError = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
		return _LastError;
	}

	// Liefert die Anzahl der möglichen Frequenzkanäle eines Devices
	public Int32 GetDeviceFRQ(Int16 DevIdx)
	{
		_LastError = 0;

		// Laenge ueberpruefen
		if( _Device == null )
		{
			_LastError = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
			return _LastError;
		}
		if( _Device.Length < DevIdx )
		{
			_LastError = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
			return _LastError;
		}
		if( DevIdx >= _DeviceCounter )
		{
			_LastError = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
			return _LastError;
		}

		// Wurde schon einmal nach die Firmware-Version gefragt??
		if(_Device[DevIdx].kzValid == 1)
		{
			return _Device[DevIdx].FRQchannels;
		}
		_LastError = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
		return _LastError;
	}

	// Liefert die Anzahl der möglichen Digital-In/-Out-Kanäle eines Devices
	public Int32 GetDeviceDIO(Int16 DevIdx)
	{
		_LastError = 0;

		// Laenge ueberpruefen
		if( _Device == null )
		{
			_LastError = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
			return _LastError;
		}
		if( _Device.Length < DevIdx )
		{
			_LastError = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
			return _LastError;
		}
		if( DevIdx >= _DeviceCounter )
		{
			_LastError = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
			return _LastError;
		}

		// Unlike the other counts this one does not check kzValid, so an undetected slot returns
		// its initial value.
		return _Device[DevIdx].DIOchannels;
	}

	// Liefert die Anzahl der möglichen Autozero-Kanäle eines Devices
	public Int32 GetDeviceAA(Int16 DevIdx)
	{
		_LastError = 0;

		// Laenge ueberpruefen
		if( _Device == null )
		{
			_LastError = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
			return _LastError;
		}
		if( _Device.Length < DevIdx )
		{
			_LastError = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
			return _LastError;
		}
		if( DevIdx >= _DeviceCounter )
		{
			_LastError = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
			return _LastError;
		}

		return _Device[DevIdx].AAchannels;
	}

	// Liefert die Anzahl der möglichen Spezial-Kanäle eines Devices
	public Int32 GetDeviceSPEC(Int16 DevIdx)
	{
		_LastError = 0;

		// Laenge ueberpruefen
		if( _Device == null )
		{
			_LastError = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
			return _LastError;
		}
		if( _Device.Length < DevIdx )
		{
			_LastError = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
			return _LastError;
		}
		if( DevIdx >= _DeviceCounter )
		{
			_LastError = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
			return _LastError;
		}

		return _Device[DevIdx].SPECchannels;
	}

	// Liefert die möglichen Empfangspufferfgröße eines Devices
	public Int32 GetDeviceRBufSize(Int16 DevIdx)
	{
		_LastError = 0;

		// Laenge ueberpruefen
		if( _Device == null )
		{
			_LastError = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
			return _LastError;
		}
		if( _Device.Length < DevIdx )
		{
			_LastError = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
			return _LastError;
		}
		if( DevIdx >= _DeviceCounter )
		{
			_LastError = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
			return _LastError;
		}

		// Wurde schon einmal nach die Firmware-Version gefragt??
		if(_Device[DevIdx].kzValid == 1)
		{
			return _Device[DevIdx].SizeReceiveBuf;
		}
		_LastError = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
		return _LastError;
	}

	// Liefert die Sendepufferfgröße eines Devices
	public Int32 GetDeviceSBufSize(Int16 DevIdx)
	{
		_LastError = 0;

		// Laenge ueberpruefen
		if( _Device == null )
		{
			_LastError = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
			return _LastError;
		}
		if( _Device.Length < DevIdx )
		{
			_LastError = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
			return _LastError;
		}
		if( DevIdx >= _DeviceCounter )
		{
			_LastError = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
			return _LastError;
		}

		// Wurde schon einmal nach die Firmware-Version gefragt??
		if(_Device[DevIdx].kzValid == 1)
		{
			return _Device[DevIdx].SizeSendBuf;
		}
		_LastError = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
		return _LastError;
	}

	// Liefert die möglichen minimalen Zeitintervalle bei einer USB- Schnittstelle
	public Int32 GetDeviceMinUSB(Int16 DevIdx)
	{
		_LastError = 0;

		// Laenge ueberpruefen
		if( _Device == null )
		{
			_LastError = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
			return _LastError;
		}
		if( DevIdx >= _DeviceCounter )
		{
			_LastError = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
			return _LastError;
		}
		// This checks the array bounds after the count check, with > so the index is strictly
		// inside.
		if( _Device.Length > DevIdx )
		{
			// Wurde schon einmal nach die Firmware-Version gefragt??
			if(_Device[DevIdx].kzValid == 1)
			{
				return _Device[DevIdx].USBMin;
			}
			_LastError = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
		}
		else
		{
			_LastError = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
		}
		return _LastError;
	}

	// Liefert die möglichen minimalen Zeitintervalle bei einer RS323- Schnittstelle
	public Int32 GetDeviceMinRS(Int16 DevIdx)
	{
		_LastError = 0;

		// Laenge ueberpruefen
		if( _Device == null )
		{
			_LastError = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
			return _LastError;
		}
		if( DevIdx >= _DeviceCounter )
		{
			_LastError = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
			return _LastError;
		}
		if( _Device.Length > DevIdx )
		{
			// Wurde schon einmal nach die Firmware-Version gefragt??
			if(_Device[DevIdx].kzValid == 1)
			{
				return _Device[DevIdx].RS232Min;
			}
			_LastError = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
		}
		else
		{
			_LastError = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
		}
		return _LastError;
	}

	// Liefert die Serienummer des Geräte
	public UInt32 GetDeviceSerialNumber(Int16 DevIdx)
	{
		_LastError = 0;

		// Laenge ueberpruefen
		if( _Device == null )
		{
			_LastError = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
			return 0;
		}
		// Uses <= here, so the bounds check is strict; an index at or past the count also gives
		// 0xE0000017, not 0xE0000002.
		if( _Device.Length <= DevIdx )
		{
			_LastError = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
			return 0;
		}
		if( DevIdx >= _DeviceCounter )
		{
			_LastError = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
			return 0;
		}

		// Wurde schon einmal nach die Firmware-Version gefragt??
		if(_Device[DevIdx].kzValid == 1)
		{
			return _Device[DevIdx].SerialNo;
		}
		return 0;
	}

	// Liefert zurück, ob ein Device die JSON Kommandos unterstützt
	public int IfDeviceSupportJSONCommands(Int16 DevIdx)
	{
		// Bit 7 of SpecialFunctionMask marks JSON support. No checks are made on _Device or
		// DevIdx, so the interface must be open and the index valid.
		if( (byte)((byte)_Device[DevIdx].SpecialFunctionMask & 0x80) != 0 )
			return 1;
		return 0;
	}

	// Liefert zurück, ob ein Device die Abfrage des Batteriezustands unterstützt
	public Int32 IfDeviceSupportSendPowerState(Int16 DevIdx)
	{
		_LastError = 0;
		if( _Device == null )
		{
			_LastError = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
			return _LastError;
		}
		if( _Device.Length <= DevIdx )
		{
			_LastError = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
			return _LastError;
		}
		if( DevIdx >= _DeviceCounter )
		{
			_LastError = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
			return _LastError;
		}
		// Returns the device layer's answer directly and leaves _LastError at 0.
		return DrameVo.HT_DeviceLib_If_Support_Command_AP(DevIdx);
	}

	// Fordert den Batteriezustand vom Device ab
	public Int32 GetDevicePowerState(Int16 DevIdx, ref Int16 BatteryState, ref Int16 ExtPowerState)
	{
		int n = 0;
		// _LastError is not updated by this call.
		if( _InterfaceType == HTCL_TYP_INTERFACE.TCP )
		{
			n = (int)cTcp.GetDevicePowerState( DevIdx, ref BatteryState, ref ExtPowerState );
		}
		else
		{
			unsafe
			{
				fixed ( Int16* p = &BatteryState, p2 = &ExtPowerState )
					{ n = DrameVo.HT_DeviceLib_GetPowerState(DevIdx, p, p2); }
			}
		}
		return n;
	}

	// Liefert die Anzahl aktivierten Messkanäle aller Varianten zurück
	public int GetNumberOnlineChannel(Int16 DevIdx)
	{
		int		n = 0;

		// Überprüfen, ob DevIdx nicht zu groß ist!
		if( DevIdx >= _DeviceCounter )
		{
			_LastError = n = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
			return n;
		}
		// This reads _Device[DevIdx] before any null or length check, so the interface must be
		// open.
		if( _Device[DevIdx].kzValid == 0 )
		{
			_LastError = n = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
			return n;
		}
		if( _Device.Length > DevIdx )
		{
			// Wurde schon einmal nach den Kanälen gefragt??
			if(_Device[DevIdx].kzValid == 1)
			{
				// Kanllkonfiguration noch nicht ausgelesen?
				if( _InterfaceType == HTCL_TYP_INTERFACE.TCP )
				{
					// alle ONLINE_CHN erfragen
					n = (int)cTcp.DetectOnlineChannelKonfiguration(DevIdx);
				}
				// On TCP the channel configuration is read first; the device layer is asked only
				// if that read returned 0. On other links n is still 0, so the device layer is
				// always asked.
				if( n == 0 )
				{
					n = DrameVo.HT_DeviceLib_GetNumberOnlineChannel(DevIdx);
				}
			}
			else
			{
				n = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
			}
		}
		else
		{
			n = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
		}
		_LastError = n;
		return n;		// Liefert die Anzahl der OnlineChannels!
	}

	// Abfrage der ChannelMask des Devices
	public UInt64 GetOnlineChannelMask( Int16 DevIdx, Int16 VarIdx )
	{
		int		n = 0;

		if( _Device == null )
		{
			n = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
			_LastError = n;
			return 0L;
		}
		if( _Device.Length < DevIdx )
		{
			n = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
			_LastError = n;
			return 0L;
		}
		if( DevIdx >= _DeviceCounter )
		{
			n = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
			_LastError = n;
			return 0L;
		}
		// Objekt reservieren
		DrameVo.ONLINE_CHN cOnlineChannelList = new DrameVo.ONLINE_CHN();
		// Kanal-Liste einlesen
		if( _InterfaceType == HTCL_TYP_INTERFACE.TCP )
		{
			n = (int)cTcp.DetectOnlineChannelKonfiguration(DevIdx);
		}
		if( n == 0 )
		{
			n = DrameVo.HT_DeviceLib_GetOnlineChannel(DevIdx, VarIdx, ref cOnlineChannelList);
		}
		_LastError = n;
		// The mask is returned even on failure; it is then whatever the new ONLINE_CHN started
		// with, and only _LastError shows the error.
		return cOnlineChannelList.ChannelMask;
	}
}

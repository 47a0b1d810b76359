using System;

public partial class DrameVo {
	/// <summary> 
	/// Get the coil options for a digital output channel. 
	/// </summary> 
	/// <param name="DevIdx">index to the connected device</param>
	/// <param name="ChnIdx">channel index</param> 
	/// <returns>array of supported coils, bit enumerated</returns>
	unsafe public short [] GetChannelSupportedDioOutMode( short DevIdx,  short ChnIdx) {
		int 	err			= 0;
		short	nIdx;
		short [] CoilID		= new short[20];
		// An empty array is returned when the native call reports an error (err < 0), and
		// _LastError holds the code.
		short [] RetValue	= new short[0];

		fixed ( short *pCoilID = CoilID)
		{
			err = HT_DeviceLib_GetChannelSupportedDioOutMode( DevIdx, ChnIdx, pCoilID);
		}
		if ( err >= 0 )
		{
			// The native call fills a zero-terminated list of at most 20 entries. The scan starts
			// at 1, so the first entry is always kept even when it is 0, and an empty list still
			// comes back with one element. With no 0 in the buffer the scan stops at the end of it.
			for (nIdx = 1; nIdx < CoilID.Length && CoilID[nIdx] != 0; nIdx ++){}
			// Example: a buffer of {3, 5, 9, 0, ...} stops the scan at 3 and returns {3, 5, 9}.
			RetValue = new short [nIdx];
			for ( nIdx = 0 ; nIdx < RetValue.Length ; nIdx ++)
			{
				RetValue[nIdx] = CoilID[nIdx];
			}
		}

		_LastError	= err;
		return RetValue;
	}

	/// <summary> 
	/// Gets the list of supported analog modes of a analog output channel (list)
	/// </summary> 
	/// <param name="DevIdx">index of the connected device</param> 
	/// <param name="ChnIdx">channel index</param> 
	/// <returns>an array of supported analog mode in byte coded format</returns>
	unsafe public short [] GetChannelSupportedAnaOutMode( short DevIdx,  short ChnIdx) {
		int 	err			= 0;
		short	nIdx;
		short [] ModeID	= new short[20];
		short [] RetValue	= new short[0];

		fixed ( short *pModeID = ModeID)
		{
			err = HT_DeviceLib_GetChannelSupportedAnaOutMode( DevIdx, ChnIdx, pModeID);
		}
		if ( err >= 0 )
		{
			// Same zero-terminated scan as for the coil list: the first entry is always taken, and
			// a buffer with no 0 in its 20 entries is taken whole.
			for (nIdx = 1; nIdx < ModeID.Length && ModeID[nIdx] != 0; nIdx ++){}
			RetValue = new short [nIdx];
			for ( nIdx = 0 ; nIdx < RetValue.Length ; nIdx ++)
			{
				RetValue[nIdx] = ModeID[nIdx];
			}
		}

		_LastError	= err;
		return RetValue;
	}

	/// <summary> 
	/// Get the supported data format(e.g. VDW,VDR) for a CAN receive channel. 
	/// </summary> 
	unsafe public short [] GetCanSupportedFormat( short DevIdx,  short ChnIdx) {
		int 	err			= 0;
		short	nIdx;
		short [] FormatID	= new short[20];
		short [] RetValue	= new short[0];

		fixed ( short *pFormatID = FormatID)
		{
			err = HT_DeviceLib_GetCanSupportedFormat( DevIdx, ChnIdx, pFormatID);
		}
		if ( err >= 0 )
		{
			// Same zero-terminated scan over a buffer of 20 entries; the first entry is always
			// kept.
			for (nIdx = 1; nIdx < FormatID.Length && FormatID[nIdx] != 0; nIdx ++){}
			RetValue = new short [nIdx];
			for ( nIdx = 0 ; nIdx < RetValue.Length ; nIdx ++)
			{
				RetValue[nIdx] = FormatID[nIdx];
			}
		}

		_LastError	= err;
		return RetValue;
	}

	/// <summary> 
	/// Gets the supported calculation option for a CAN receive channel. 
	/// </summary> 
	unsafe public short [] GetCanSupportedCalculation( short DevIdx,  short ChnIdx) {
		int 	err			= 0;
		short	nIdx;
		short [] CalcID	= new short[20];
		short [] RetValue	= new short[0];

		fixed ( short *pCalcID = CalcID)
		{
			err = HT_DeviceLib_GetCanSupportedCalculation( DevIdx, ChnIdx, pCalcID);
		}
		if ( err >= 0 )
		{
			// Same zero-terminated scan over a buffer of 20 entries; the first entry is always
			// kept.
			for (nIdx = 1; nIdx < CalcID.Length && CalcID[nIdx] != 0; nIdx ++){}
			RetValue = new short [nIdx];
			for ( nIdx = 0 ; nIdx < RetValue.Length ; nIdx ++)
			{
				RetValue[nIdx] = CalcID[nIdx];
			}
		}

		_LastError	= err;
		return RetValue;
	}




	/// <summary> 
	/// Gets a flag showing the possibility to change the C-AN and S-CAN channel Id. 
	/// </summary> 
	/// <param name="DevIdx">index to the connected device</param> 
	/// <returns>
	/// 	-1: command (PKCI) is not supported<br/>
	///     0 : command (PKCI) supported with fixed channel index<br/>
	///     1 : command (PKCI) supported with "don´t care" channel index<br/>
	///		2 : command (PKCI) supported with optional "don´t care" flag (5a device)<br/>
	///     &lt; 0 otherwise
	/// </returns>
	public int IsSupportSetChannelIdDontCare( short DevIdx) {
		int err	= 0;

		if ( DevIdx >= _DeviceCounter )
		{
			err = unchecked((int)ErrorCode.Not_Initialized);
			_LastError	= err;
			return err;
		}

		// The native result is the returned flag, not an error, so _LastError is cleared even when
		// the result is -1.
		err = HT_DeviceLib_IsSupportSetChannelIdDontCare( DevIdx);
		_LastError	= 0;

		return err;
	}

	/// <summary> 
	/// Gets a flag showing the possibility to change the C-AN and S-CAN channel Open Status.
	/// </summary> 
	/// <param name="DevIdx">index to the connected device</param> 
	/// <returns>
	/// 	-1: command (PKCO) is not supported<br/>
	///     0 : command (PKCO) supported with fixed channel Open Status<br/>
	///     1 : command (PKCO) supported with "channel open status from device" open status<br/>
	///     &lt; 0 otherwise
	/// </returns> 
	public int IsSupportSetChannelCanOpen( short DevIdx) {
		int err	= 0;

		if ( DevIdx >= _DeviceCounter )
		{
			err = unchecked((int)ErrorCode.Not_Initialized);
			_LastError	= err;
			return err;
		}

		// The result is the capability flag itself, so _LastError is set to 0 whatever the value
		// is.
		err = HT_DeviceLib_IsSupportSetChannelCanOpen( DevIdx);
		_LastError	= 0;

		return err;
	}

	/// <summary> 
	/// Does the given channel support PWM(pulse width modulation) filter settings?. 
	/// </summary> 
	public int IfChannelSupportPWMFilter(  short DevIdx,  short ChnIdx) {
		int err	= 0;

		if ( DevIdx >= _DeviceCounter )
		{
			err = unchecked((int)ErrorCode.Not_Initialized);
			_LastError	= err;
			return err;
		}

		// The return value is passed through as the answer, and _LastError is cleared even when it
		// is negative.
		err = HT_DeviceLib_IfChannelSupportPWMFilter( DevIdx, ChnIdx);
		_LastError	= 0;

		return err;
	}

	/// <summary> 
	/// Returns the PWM(pulse width modification) filter settings of the given channel as Flag type. 
	/// </summary> 
	public int IsChannelPWMFilter(  short DevIdx,  short ChnIdx) {
		int err	= 0;

		if ( DevIdx >= _DeviceCounter )
		{
			err = unchecked((int)ErrorCode.Not_Initialized);
			_LastError	= err;
			return err;
		}

		err = HT_DeviceLib_IsChannelPWMFilter( DevIdx, ChnIdx);
		// Only negative results count as errors; zero and positive values are flag states.
		if ( err < 0 )_LastError = err;
			else _LastError	= 0;

		return err;
	}

	/// <summary> 
	/// Switches PWM(pulse width modification) filter on or off. 
	/// </summary> 
	public int SetChannelPWMFilter(  short DevIdx,  short ChnIdx,  short Flag) {
		int err	= 0;

		if ( DevIdx >= _DeviceCounter )
		{
			err = unchecked((int)ErrorCode.Not_Initialized);
			_LastError	= err;
			return err;
		}

		err = HT_DeviceLib_SetChannelPWMFilter( DevIdx, ChnIdx, Flag);
		if ( err < 0 )_LastError = err;
			else _LastError	= 0;
		return err;
	}





	/// <summary> 
	/// Returns the current online status of connected ISDS/PSI4 sensors. 
	/// </summary> 
	/// <param name="DevIdx">index to the connected device</param> 
	/// <param name="pISDSMask">status mask (16 bits - "1" per channel)</param>  
	/// <returns>
	/// 	0 or warning code (may be informative, because a warning is an successful return value)<br/>
	/// 	&lt; 0 for error code
	/// </returns> 
	unsafe public int ISDSRefresh( short DevIdx, ref ulong pISDSMask)
	{
		int 	err			= 0;
		byte []	Answer;

		if ( DevIdx >= _DeviceCounter )
		{
			err = unchecked((int)ErrorCode.Not_Initialized);
			_LastError	= err;
			return err;
		}
		// The mask is cleared first so that callers see 0 on every error path that follows.
		pISDSMask = 0;

		if ( _InterfaceType == HTCL_TYP_INTERFACE.TCP)
		{
			long lResult;

			// Over TCP, "PIA" starts the refresh. A second byte that is not 0 in the answer means
			// the device refused it.
			lResult = SendAndWaitOnAnswer( "PIA", 3, 0, 10000 );
			if ( lResult <= 0 )
			{
				err = unchecked((int)ErrorCode.Copro_Failed);
				_LastError	= err;
				return err;
			}
			Answer = new byte[4000];
			cTcp.GetReceiveBuffer( ref Answer, (short)lResult);
			if ( Answer[1] != 0 )
			{
				err = unchecked((int)ErrorCode.Copro_Failed);
				_LastError	= err;
				return err;
			}

			// For these device types the online mask comes from a separate "PI?" query and fits in
			// one byte. Other types return it in the "PIA" answer itself.
			switch ( _Device[DevIdx].Type )
			{
				case 0x3060:
				case 0x3061:
				case 0x3065:
					lResult = SendAndWaitOnAnswer( "PI?", 3, 0, 5000 );
					if ( lResult <= 0 )
					{
						err = unchecked((int)ErrorCode.Copro_Failed);
						_LastError	= err;
						return err;
					}
					cTcp.GetReceiveBuffer( ref Answer, (short)lResult);
					pISDSMask = Answer[1];
					break;
				default:
					// The mask bytes start at offset 2, and 4 bytes of the reply are not mask
					// bytes. They are folded in most significant byte first. Example: mask bytes
					// 0x01 0x80 give 0x0180. More than 8 mask bytes would shift the first ones out
					// of the ulong.
					for (int nIdx = 0; nIdx < lResult - 4 && 2 + nIdx < Answer.Length; nIdx ++)
					{
						pISDSMask <<= 8;
						pISDSMask |= Answer[2 + nIdx];
					}
					break;
			}
		}
		else
		{		
			// The ref argument is pinned so the native library can write the mask straight into
			// the caller's variable.
			fixed ( ulong *pMask = &pISDSMask)
			{
				err = HT_DeviceLib_ISDSRefresh( DevIdx, pMask);
			}
		}
		_LastError	= err;
		return err;
	}

	/// <summary> 
	/// Resets the counter value of the specified channel of the device DevIdx. 
	/// </summary> 
	/// <param name="DevIdx">index to the connected device</param> 
	/// <param name="ChnIdx">channel index</param>
	/// <returns>error code from comlib</returns>
	public int ResetCounter(short DevIdx, short ChnIdx)
	{
		int		err	= 0;

		if ( DevIdx >= _DeviceCounter )
		{
			err = unchecked((int)ErrorCode.Not_Initialized);
			_LastError = err;
			return err;
		}

		if ( _InterfaceType == HTCL_TYP_INTERFACE.TCP)
		{
			long	lResult;
			byte[]	Answer;

			// Over TCP, "PKZ" takes the channel index as a single byte, so channel numbers above
			// 255 wrap.
			lResult = SendAndWaitOnAnswer( "PKZ", 4, (byte) ChnIdx, 5000 );
			if ( lResult > 0 )
			{
				Answer = new byte[4000];
				cTcp.GetReceiveBuffer( ref Answer, (short)lResult);
				// A non-zero status byte at offset 1 maps to Copro_Failed. No answer at all maps
				// to Copro_Timeout.
				if ( Answer[1] != (int)ErrorCode.None )
					err = unchecked((int)ErrorCode.Copro_Failed);
			}
			else
				err = unchecked((int)ErrorCode.Copro_Timeout);
		}
		else
		{
			err = HT_DeviceLib_ResetCounter(DevIdx, ChnIdx);
		}

		_LastError = err;
		return err;
	}

	/// <summary> 
	/// Gets the supported number of linearisation tables given by the device.
	/// </summary> 
	/// <param name="DevIdx">index to the connected device</param> 
	/// <returns>number of linearisation tables</returns>
	public int GetChannelSupportedNumberOfLinTable( short DevIdx) {
		int err	= 0;

		if ( DevIdx >= _DeviceCounter )
		{
			err = unchecked((int)ErrorCode.Not_Initialized);
			_LastError	= err;
			return err;
		}

		err = HT_DeviceLib_GetChannelSupportedNumberOfLinTable( DevIdx);
		// A non-negative result is a count of tables, not an error, so _LastError is cleared for
		// it.
		if ( err < 0 )
			_LastError = err;
		else
			_LastError	= 0;

		return err;
	}

	/// <summary> 
	/// Does the given channel support "ADorFREQ" or "ISDS" mode?
	/// </summary> 
	public int IsChannelISDS( short DevIdx,  short ChnIdx) {
		int err	= 0;

		if ( DevIdx >= _DeviceCounter )
		{
			err = unchecked((int)ErrorCode.Not_Initialized);
			_LastError	= err;
			return err;
		}

		err = HT_DeviceLib_IsChannelISDS( DevIdx, ChnIdx);
		_LastError	= err;

		return err;
	}

	/// <summary> 
	/// Does the given channel support the switchable mode "ADorFREQ"?
	/// </summary> 
	public int IfChannelSwitchableBetweenADandFRQ( short DevIdx,  short ChnIdx) {
		int err	= 0;

		if ( DevIdx >= _DeviceCounter )
		{
			err = unchecked((int)ErrorCode.Not_Initialized);
			_LastError	= err;
			return err;
		}
		
		err = HT_DeviceLib_IfChannelSwitchableBetweenADandFRQ( DevIdx, ChnIdx);
		_LastError	= err;

		return err;
	}

	/// <summary> 
	/// Does the device-type indicated by the index DevIdx support the "filter settings" via channel parameter?
	/// </summary> 
	public int IfFilterSettingsViaChannelParameter( short DevIdx) {
		int err	= 0;

		// Unlike its neighbours, this method does not check DevIdx against the connected device
		// count before calling the library.
		err = HT_DeviceLib_IfFilterSettingViaChannelParameter( DevIdx);
		if ( err < 0 )
			_LastError	= err;
		else
			_LastError	= 0;

		return err;
	}



	// Test if DevIdx oder ChnIdx etc is valid -------------------------------------
	private int TestParameter(short DevIdx, short ChnIdx)
	{
		int err=0;

		// Is device class initialized ?
		if (_Device == null)					err = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);
		else if (_Device.Length < DevIdx)		err = unchecked((int)CHTTcpLib.HTCLCodes.ERR_DEVICE_PARA_UNKNOWN);	

		// Device is connected ?
		else if	(DevIdx >= _DeviceCounter)		err = unchecked((int)ErrorCode.Not_Initialized);

		_LastError = err;
		return _LastError;
	}

	/// <summary> 
	/// Controls, whether the function set ... (e.g. setTimebase) makes its own parameter testing or not.<br/>
	/// TRUE  ==> Without further testing of the given parameter the set-function writes the given value to the corresponding hardware<br/>
	/// FALSE ==> Before write the value to the corresponding hardware the set-function testes thes value <br/>
	///           The <b>WARNING</b> that is maybe generated by the test is not returned as a return value.
	/// If the return value is &lt; 0 the test fails
	/// </summary> 
	/// <param name="DevIdx">index to the connected device</param> 
	/// <param name="TestFlag">test or not! Set or delete flag</param> 
	public int TestParameterAfterEverySetParameter( short DevIdx,  bool TestFlag) {
		// _LastError is left unchanged by this method.
		return HT_DeviceLib_TestParameterAfterEverySetParameter( DevIdx, TestFlag);
	}


	/// <summary> 
	/// Reads all relevant parameter from the device specified by the index DevIdx and saves the read values to the corresponding list element in memory.<br/>
	/// The information of the channel, which should be read, is stored in memory also.
	/// </summary> 
	/// <param name="DevIdx">index to the connected device</param> 
	/// <param name="ChnIdx">channel index</param> 
	/// <returns>
	/// 	0 or warning code (may be informative, because a warning is an successful return value)<br/>
	/// 	&lt; 0 for error code
	/// </returns>
	unsafe public int ReadChannelParameter( short DevIdx,  short ChnIdx) {
		int err	= 0;

		if ( DevIdx >= _DeviceCounter )
		{
			err = unchecked((int)ErrorCode.Not_Initialized);
			_LastError	= err;
			return err;
		}
		// The channel must lie within the device's last channel index before any command is sent.
		if ( ChnIdx > HT_DeviceLib_GetLastChannelIndex( DevIdx))
		{
			err = unchecked((int) ErrorCode.Parameter);
			_LastError	= err;
			return err;
		}

		// Check license flag ----------------------------------------------------------
		if ( _LicenseFlag	== false ) 			// OEM Version
		{
			err = unchecked((int) ErrorCode.Missing_OEM);
			_LastError	= err;
			return err;
		}	

		// read channel parameter ------------------------------------------------------
		if ( _InterfaceType == HTCL_TYP_INTERFACE.TCP)
		{
			byte [] Answer;
			long lResult;

			// PKR command
			lResult = SendAndWaitOnAnswer( "PKR", 4, (byte) ChnIdx, 5000 );
			if ( lResult > 0 )
			{
				Answer = new byte[4000];
				cTcp.GetReceiveBuffer( ref Answer, (short)lResult);

				fixed ( byte *ptr = Answer)
				{
					err = HT_DeviceLib_AnalyzeAnswerOnCommand_PKR( DevIdx, ptr, ChnIdx);
				}

				if ( err == 0 )
				{
					int ChType;

					ChType = HT_DeviceLib_GetChannelType( DevIdx, ChnIdx);

					// Read linearisation
					if ( ((ChType == 11) 
						|| (ChType == 2) 
						|| (ChType == 1) 
						|| (ChType == 5
						)) && ( IfDeviceSupportManualLinearisation( DevIdx) != 0))
						for ( short count=0; count < GetChannelSupportedNumberOfLinTable( DevIdx); count ++)
						{
							// PLR command
							lResult = SendAndWaitOnAnswer( "PLR", 5, (byte) (ChnIdx), (byte) count, 5000 );
							if ( lResult > 0 )
							{
								Answer = new byte[4000];
								cTcp.GetReceiveBuffer( ref Answer, (short)lResult);
								fixed ( byte *ptr = Answer)
								{
									err = HT_DeviceLib_AnalyzeAnswerOnCommand_PLR( DevIdx, ptr, ChnIdx, count);
								}
							}
							else
							{
								err = unchecked((int)ErrorCode.Copro_Failed);
								break;
							}
						}
				}
			}
			else
			{
				// No answer to "PKR" is a communication error.
				err = unchecked((int)ErrorCode.Copro_Failed);
			}

			// read CAN channel parameter
			if ( err >= 0 && HT_DeviceLib_IsCANChannel( DevIdx, ChnIdx) == 1)
			{
				int ChPosForCan;

				// The CAN command needs the position among the CAN channels only. Example: with 8
				// AD, 4 FRQ, 2 DIO and 2 AA channels, channel index 20 becomes CAN position 4.
				ChPosForCan = ChnIdx - _Device[DevIdx].ADchannels - _Device[DevIdx].FRQchannels - _Device[DevIdx].DIOchannels - _Device[DevIdx].AAchannels;

				// PKCR command
				lResult = SendAndWaitOnAnswer( "PKCR", 5, (byte) ChPosForCan, 1000 );
				// This call waits 1000 ms, while the other commands here wait 5000 ms.
				if ( lResult > 0 )
				{
					Answer = new byte[4000];
					cTcp.GetReceiveBuffer( ref Answer, (short)lResult);
					fixed ( byte *ptr = Answer)
					{
						err = HT_DeviceLib_AnalyzeCANChannel( DevIdx, ptr, ChnIdx);
					}
				}
				else
					err = unchecked((int)ErrorCode.Copro_Failed);
			}
			
			// read DIO channel parameter
			if ( err >= 0 && HT_DeviceLib_IsDIOOutChannel( DevIdx, ChnIdx) == 1)
			{
				int ChnID;

				// DIO-out and analog-out commands take the output's own index, which the library
				// maps from the channel index.
				ChnID = HT_DeviceLib_GetDioOutIndex( DevIdx, ChnIdx);

				// PKTR command
				lResult = SendAndWaitOnAnswer( "PKTR", 5, (byte) ChnID, 5000 );
				if ( lResult > 0 )
				{
					Answer = new byte[4000];
					cTcp.GetReceiveBuffer( ref Answer, (short)lResult);

					fixed ( byte *ptr = Answer)
					{
						err = HT_DeviceLib_AnalyzeDIOChannel( DevIdx, ptr, ChnIdx);
					}
				}
				else
					err = unchecked((int)ErrorCode.Copro_Failed);
			}

			// read AA channel
			if ( err >= 0 && HT_DeviceLib_IsAAChannel( DevIdx, ChnIdx) == 1)
			{
				int ChnID;

				ChnID = HT_DeviceLib_GetAnaOutIndex( DevIdx, ChnIdx);

				// PKAR command
				lResult = SendAndWaitOnAnswer( "PKAR", 5, (byte) ChnID, 5000 );
				if ( lResult > 0 )
				{
					Answer = new byte[4000];
					cTcp.GetReceiveBuffer( ref Answer, (short)lResult);
					fixed ( byte *ptr = Answer)
					{
						err = HT_DeviceLib_AnalyzeAAChannel( DevIdx, ptr, ChnIdx);
					}
				}
				else
					err = unchecked((int)ErrorCode.Copro_Failed);
			}
		}
		else
		{
			err = HT_DeviceLib_ReadChannelParameter( DevIdx, ChnIdx);
		}	

		_LastError	= err;
		return err;
	}

	/// <summary> 
	/// Writes all relevant parameters from memory to the device specified by the index DevIdx and channel specified by the index ChnIdx
	/// </summary> 
	/// <param name="DevIdx">index to the connected device</param> 
	/// <param name="ChnIdx">channel index</param> 
	/// <returns>
	/// 	0 or warning code (may be informative, because a warning is an successful return value)<br/>
	/// 	&lt; 0 for error code
	/// </returns>
	unsafe public int WriteChannelParameter( short DevIdx,  short ChnIdx) {
		int err	= 0;

		if ( DevIdx >= _DeviceCounter )
		{
			err = unchecked((int)ErrorCode.Not_Initialized);
			_LastError	= err;
			return err;
		}

		// Check license flag ----------------------------------------------------------
		if ( _LicenseFlag	== false ) 			// OEM Version
		{
			err = unchecked((int)ErrorCode.Missing_OEM);
			_LastError	= err;
			return err;
		}

		// write channel parameter ------------------------------------------------------
		if ( _InterfaceType == HTCL_TYP_INTERFACE.TCP)
		{
			byte [] Command = new byte[1000];
			long	lResult;

			// at first write all linearisation tables
			int ChType;

			ChType = HT_DeviceLib_GetChannelType( DevIdx, ChnIdx);
			// Tables are written for types 1, 2 and 5 only, and only when the library accepts its
			// in-memory tables. "PLW" numbers the tables from 1, so loop index 0 is sent as table
			// 1.
			if ((ChType == 1) ||(ChType == 2) ||(ChType == 5))
			{
				// It´s not recommended to write the linearisation !!!
				// ==> overwrites the lintable of the device! 
				if ( HT_DeviceLib_AnalyzeLinTable( DevIdx) == 0)
				{
					// Five tables are written whatever the device reports it supports.
					for ( short count=0; count < 5; count ++)
					{
							// PLW
							Command[0] = (byte)'P';
							Command[1] = (byte)'L';
							Command[2] = (byte)'W';
							Command[3] = (byte) ChnIdx;
							Command[4] = (byte)(count+1);

							//Fill command string with parameter value
							fixed (byte *ptr = &Command[5])
							{
								err = HT_DeviceLib_GetLinearisationStruct( DevIdx, ChnIdx, count, ptr, true);
							}
							// A positive result from the struct builder is the payload length, so
							// the frame is 5 header bytes plus that length.
							if ( err > 0 )
							{
								lResult = cTcp.SendAndWaitOnAnswer( ref Command, (err+5), 5000);
								if ( lResult > 0 )
								{
									byte [] Answer = new byte[lResult+1];
									cTcp.GetReceiveBuffer( ref Answer, (short)lResult);
									err = ( Answer[1] != (int)ErrorCode.None) ? unchecked((int)ErrorCode.Copro_Failed) : 0;
								}
								else
								{
									err = unchecked((int)ErrorCode.Copro_Failed);
									break;
								}
							}
					}
				}
			}
			// A failed table write stops the method before any channel block is sent.
			if ( err != 0 )
			{
				_LastError = err;
				return err;
			}

			// write CAN Channel Destination first - byte of the commands can overlap with PKW command CAN channel type
			if ( HT_DeviceLib_IsCANChannel( DevIdx, ChnIdx) == 1)
			{
				int CanIdx;

				Command[0] = (byte)'P';
				Command[1] = (byte)'K';
				Command[2] = (byte)'C';
				Command[3] = (byte)'W';
				CanIdx = HT_DeviceLib_GetCanIdx( DevIdx, ChnIdx);
				Command[4] = (byte) CanIdx;

				//Fill command string with parameter value
				fixed (byte *ptr = &Command[5])
				{
					err = HT_DeviceLib_GetCanChannelStruct( DevIdx, ChnIdx, ptr, true);
				}
				if ( err < 0 )
				{
					_LastError	= err;
					return err;
				}

				lResult = cTcp.SendAndWaitOnAnswer( ref Command, (err+5), 5000);
				if ( lResult > 0 )
				{
					byte [] Answer = new byte[lResult+1];
					cTcp.GetReceiveBuffer( ref Answer, (short)lResult);
					err = ( Answer[1] != (int)ErrorCode.None) ? unchecked((int)ErrorCode.Copro_Failed) : 0;
				}
				else
					err = unchecked((int)ErrorCode.Copro_Failed);

				// simulate the TxMask and RxAccept 32 - bit values for the download in the EEPROM
				if ( HT_DeviceLib_IfDeviceSupportsCommand_PKCI( DevIdx))
				{
					// PKCI command
					Command[0] = (byte)'P';
					Command[1] = (byte)'K';
					Command[2] = (byte)'C';
					Command[3] = (byte)'I';
					lResult = cTcp.SendAndWaitOnAnswer( ref Command, 4, 5000);
				}
			}

			// Write DIO END OF SCALE VALUE first - byte of the commands can overlap with PKW command Destination Categorie
			if ( HT_DeviceLib_IsDIOOutChannel( DevIdx, ChnIdx) == 1)
			{
				Command[0] = (byte)'P';
				Command[1] = (byte)'K';
				Command[2] = (byte)'T';
				Command[3] = (byte)'W';
				Command[4] = (byte) HT_DeviceLib_GetDioOutIndex( DevIdx, ChnIdx);
			
				//Fill command string with parameter value
				fixed (byte *ptr = &Command[5])
				{
					err = HT_DeviceLib_GetDioChannelStruct( DevIdx, ChnIdx, ptr, true);
				}

				if ( err < 0 )
				{
					_LastError	= err;
					return err;
				}

				// Only a missing answer counts as a failure here, and the status byte is not read.
				lResult = cTcp.SendAndWaitOnAnswer( ref Command, (err+5), 5000);
				if ( lResult <= 0 )
				{
					err = unchecked((int)ErrorCode.Copro_Failed);
				}
				else
					err = 0;
			}

			// Write AA END OF SCALE VALUE first - byte of the commands can overlap with PKW command Destination Categorie
			if ( HT_DeviceLib_IsAAChannel( DevIdx, ChnIdx) == 1)
			{
				Command[0] = (byte)'P';
				Command[1] = (byte)'K';
				Command[2] = (byte)'A';
				Command[3] = (byte)'W';
				Command[4] = (byte) HT_DeviceLib_GetAnaOutIndex( DevIdx, ChnIdx);
			
				//Fill command string with parameter value
				fixed (byte *ptr = &Command[5])
				{
					err = HT_DeviceLib_GetAAChannelStruct( DevIdx, ChnIdx, ptr, true);
				}
				if ( err < 0 )
				{
					_LastError	= err;
					return err;
				}

				lResult = cTcp.SendAndWaitOnAnswer( ref Command, (5 + err), 5000);
				if ( lResult <= 0 )
				{
					err = unchecked((int)ErrorCode.Copro_Failed);
				}
				else
				{
					byte [] Answer = new byte[lResult+1];
					cTcp.GetReceiveBuffer( ref Answer, (short)lResult);
					err = ( Answer[1] != (int)ErrorCode.None) ? unchecked((int)ErrorCode.Copro_Failed) : 0;
				}
			}

			// A failed CAN, DIO or AA write stops the method before "PKW" is sent.
			if ( err != 0 )
			{
				_LastError = err;
				return err;
			}

			// PKW
			Command[0] = (byte)'P';
			Command[1] = (byte)'K';
			Command[2] = (byte)'W';
			Command[3] = (byte) ChnIdx;

			//Fill command string with parameter value
			fixed (byte *ptr = &Command[4])
			{
				err = HT_DeviceLib_BuildChannelStructForInstrument( DevIdx, ChnIdx, ptr);
			}

			if ( err > 0 )
			{
				lResult = cTcp.SendAndWaitOnAnswer( ref Command, (err+4), 5000);
				if ( lResult > 0 )
				{
					byte [] Answer = new byte[lResult+1];
					cTcp.GetReceiveBuffer( ref Answer, (short)lResult);
					// Status 3 in the answer is accepted as success, as well as None.
					err = ( ( Answer[1] != (int)ErrorCode.None) && ( Answer[1] != 3)) 
							? unchecked((int)ErrorCode.Copro_Failed) : 0;
				}
				else
				{
					// A missing answer to "PKW" is traced and returned as a communication error.
					System.Diagnostics.Trace.Write("TCP/IP no answer on Command PKW was received");
					err = unchecked((int)ErrorCode.Copro_Failed);
				}
			}

			if ( err != 0 )
			{
				_LastError	= err;
				return err;
			}
		}
		else
		{
			err = HT_DeviceLib_WriteChannelParameter( DevIdx, ChnIdx);
		}

		_LastError = err;
		return err;
	}

	/// <summary> 
	/// Get the channel type for the channel indicated by the device and channel index.
	/// </summary> 
	/// <param name="DevIdx">index to the connected device</param> 
	/// <param name="ChnIdx">channel index</param> 
	/// <returns>
	/// ANALOG_INPUTX1_V2 = ad-channel 				= 1<br/>
	///	ANALOG_INPUTX1 = ad-channel					= 2<br/>
	///	ANALOG_INPUTX2 = ad-channel					= 3<br/>
	///	FREQUENCY_INPUT_V2 = frq channel			= 4<br/>
	///	FREQUENCY_INPUT = frq channel				= 5<br/>
	///	OFFSET_CURRENT = frq channel				= 6<br/>
	///	OFFSET_VOLTAGE = frq channel				= 7<br/>
	///	CAN_CHANNEL_V2 = CAN channel				= 8<br/>
	///	CAN_CHANNEL = CAN channel					= 9<br/>
	///	DIO_CHANNEL_V2 = DIO-channel				= 10<br/>
	///	ANALOG_INPUT_6 = ad-channel					= 11<br/>
	///	ANALOG_INPUT_7 = ad-channel					= 12<br/>
	///	DIO_SINGLE = DIO-channel					= 13<br/>
	///	DIO_DIFF = DIO-channel						= 14<br/>
	///	DIO_COUNTER = DIO-channel					= 15<br/>
	///	DIO_QUAD_SINGLE = DIO-channel				= 16<br/>
	///	DIO_QUAD_DIFF  = DIO-channel				= 17<br/>
	///	DIO_QUAD_ESCAPE = DIO-channel				= 18<br/>
	///	JOYSTICK_INPUT = joystick channel			= 19<br/>
	///	ENCODER_CHANNEL = encoder-channel			= 20<br/>
	///	ANALOG_OUTPUT = analog output channel		= 21<br/>
	///	DIO_OUTPUT = DIO-channel					= 22<br/>
	///	FREQUENCY_INPUT_V3 = frq channel			= 23<br/>
	///	FREQUENCY_INPUT_V4 = frq channel			= 24<br/>
	///	OFFSET_CURRENT2 = frq channel				= 25<br/>
	///	OFFSET_VOLTAGE2 = frq channel				= 26<br/>
	///	INKF_VB2 = VB2 CAN Channel					= 27<br/>
	///	INKF_VC1 = VC1 CAN Channel					= 28<br/>
	///	INKF_VD1 = VD1 CAN Channel					= 29<br/>
	///	INKF_VD2 = VD2 CAN Channel					= 30<br/>
	///	INKF_VD2_EXP = VD2 CAN Channel				= 31<br/>
	///	INKF_FEP2 = FEP2 CAN Channel				= 32<br/>
	///	INKF_VD3 = VD3 CAN Channel					= 33<br/>
	///	WRONG_DIR_SIGNAL = not for PC or Instrument	= 34<br/>
	///	INKF_VD3_EXP = VD3 CAN Channel				= 35<br/>
	///	INKF_VD4 = VD4 CAN Channel					= 36<br/>
	///	INKF_VD4_EXP = VD4 CAN Channel				= 37<br/>
	///	INKF_INA = INA CAN Channel					= 38<br/>
	///	INKF_INC1 = INC CAN Channel					= 39<br/>
	///	INKF_ONA = ONA CAN Channel					= 40<br/>
	///	ENCODER_CHANNEL = encoder-channel			= 41<br/>
	///	ANALOG_INPUT_8 = ad-channel					= 42<br/>
	///	ANALOG_INPUT_9 = ad-channel					= 43<br/>
	/// 
	///	error code TYP_NO_CHANNEL					=-1<br/>
	///	error code TYP_UNKNOWN_CHANNEL				=-2<br/>
	/// <b>-1000 ... -1999 or 1000 ... 1999</b>:<br/>
	///	error code SpecialDeviceChannels			= 1000 - 1999 / -1000 - -1999<br/>
	///	<b>SpecialDeviceChannels: ErrorNo ... ErrorNo + GetMaxChannel + 1.<br/>
	///	ErrorNo ... SpecialDevice_Channel[0,1,...,GetMaxChannel].isADC<br/>
	///	ErrorNo - GetMaxChannel - 1 ... ErrorNo - 2 .SpecialDevice_Channel[0,1,...,GetMaxChannel].isFRQ<br/>
	///	ErrorNo - 1 ... SpecialDevice_Channel[0,1,...,GetMaxChannel].isCNT<br/></b>
	/// </returns> 
	public int GetChannelType( short DevIdx, short ChnIdx)
	{
	int err = 0;

		if ( DevIdx >= _DeviceCounter )
		{
			err = unchecked((int)ErrorCode.Not_Initialized);
			_LastError	= err;
			return err;
		}

		// Positive values are channel types, yet they are also stored in _LastError.
		err = HT_DeviceLib_GetChannelType( DevIdx, ChnIdx);
		_LastError	= err;

		return err;
	}
	/// <summary>
	/// Returns an empty string when the parameters fail. The variable buffer is 5 bytes, and the
	/// text is cut at the first NUL.
	/// </summary>
	public unsafe string GetChannelNetworkVariable( short DevIdx, short ChnIdx)
	{
	int err = 0;

		err = TestParameter(DevIdx, ChnIdx);
		if (err != 0)	return "";


		byte [] NetVar = new byte[5];
		fixed (byte *pNetVar = NetVar)
		{
			err = HT_DeviceLib_GetChannelNetworkVariable( DevIdx, ChnIdx, pNetVar);
		}

		// Code page 0 selects the system default ANSI code page.
		var enc = System.Text.Encoding.GetEncoding( 0 );
		String S = enc.GetString( NetVar);
		int nulPos = S.IndexOf( '\0');
		if ( nulPos >= 0 )
		{
			S	= S.Substring( 0, nulPos);
		}

		AsciiToUnicode( ref S, ref NetVar, S.Length);

		_LastError = err;
		return S;
	}
	public unsafe string GetChannelVariable( short DevIdx, short ChnIdx)
	{
	int err = 0;

		err = TestParameter(DevIdx, ChnIdx);
		if (err != 0)	return "";


		byte [] VarBuffer = new byte[5];
		fixed (byte *pVar = VarBuffer)
		{
			err = HT_DeviceLib_GetChannelVariable( DevIdx, ChnIdx, pVar);
		}

		var enc = System.Text.Encoding.GetEncoding( 0 );
		String S = enc.GetString( VarBuffer);
		int nulPos = S.IndexOf( '\0');
		if ( nulPos >= 0 )
		{
			S	= S.Substring( 0, nulPos);
		}

		AsciiToUnicode( ref S, ref VarBuffer, S.Length);

		_LastError = err;
		return S;
	}
	public unsafe int SetChannelVariable( short DevIdx, short ChnIdx, string Variable, string Unit)
	{
	int err = 0;

		err = TestParameter(DevIdx, ChnIdx);
		if (err != 0)	return err;

		char [] pVar;
		if ( Variable.Length > 0 )
		{
			pVar = (Variable + "\0").ToCharArray();
		}
		else
		{
			pVar = new char[2];
			pVar[0] = '\0';
		}
		// The conversion is given Variable.Length, which is 0 for an empty name, so the
		// 2-character placeholder is passed through unchanged.
		UnicodeToAscii( ref pVar, Variable.Length);

		char [] pUnit = (Unit + "\0").ToCharArray();
		fixed (char *pszVar = pVar, pszUnit = pUnit)
		{
			err = HT_DeviceLib_SetChannelVariable( DevIdx, ChnIdx, pszVar, pszUnit );
		}


		_LastError = err;
		return err;
	}

	/// <summary>
	/// The unit buffer holds 11 bytes, and the text is cut at the first zero byte if one exists.
	/// </summary>
	public unsafe string GetChannelUnit( short DevIdx, short ChnIdx)
	{
	int err = 0;

		err = TestParameter(DevIdx, ChnIdx);
		if (err != 0)	return "";

		byte [] UnitBuffer = new byte[11];
		fixed (byte *pUnit = UnitBuffer)
		{
			err = HT_DeviceLib_GetChannelUnit( DevIdx, ChnIdx, pUnit );
		}
		var enc = System.Text.Encoding.GetEncoding( 0 );
		String S = enc.GetString( UnitBuffer);

		int n;
		for ( n=0; n < 11 && UnitBuffer[n] != 0; n ++){}
		if ( n < 11 )
			S = S.Remove( n);


		_LastError = err;
		return S;
	}

	public unsafe int SetChannelUnit( short DevIdx, short ChnIdx, string Unit)
	{
	int err = 0;

		err = TestParameter(DevIdx, ChnIdx);
		if (err != 0)	return err;

		char [] pszUnit = (Unit + "\0").ToCharArray();
		fixed (char *pUnit = pszUnit)
		{
			err = HT_DeviceLib_SetChannelUnit( DevIdx, ChnIdx, pUnit);
		}


		_LastError = err;
		return err;
	}

	public unsafe string GetChannelName( short DevIdx, short ChnIdx)
	{
	int err = 0;

		err = TestParameter(DevIdx, ChnIdx);
		if (err != 0)	return "";

		// Channel names are read into a 24-byte buffer.
		byte [] NameOfChannel = new byte[24];
		fixed (byte *pName = NameOfChannel)
		{
			err = HT_DeviceLib_GetChannelName( DevIdx, ChnIdx, pName );
		}

		var enc = System.Text.Encoding.GetEncoding( 0 );
		String S = enc.GetString( NameOfChannel);
		int nulPos = S.IndexOf( '\0');
		if ( nulPos >= 0 )
		{
			S	= S.Substring( 0, nulPos);
		}

		AsciiToUnicode( ref S, ref NameOfChannel, S.Length);

		_LastError = err;
		return S;
	}

	public unsafe int SetChannelName( short DevIdx, short ChnIdx, string Name)
	{
	int err = 0;

		err = TestParameter(DevIdx, ChnIdx);
		if (err != 0)	return err;

		if ( Name == null)
		{
			err = unchecked((int)ErrorCode.ChannelName);
			_LastError = err;
			return err;
		}

		char [] pszName;
		// Trailing spaces are removed and a NUL is appended, so the native side receives a
		// terminated string. A null name returns ChannelName.
		Name = Name.TrimEnd(new char[] {' '});
		Name +="\0";
		pszName = Name.ToCharArray();
		UnicodeToAscii( ref pszName, Name.Length);

		fixed (char *pName = pszName)
		{
			err = HT_DeviceLib_SetChannelName( DevIdx, ChnIdx, pName );
		}

		_LastError = err;
		return err;
	}

	public int GetChannelSignal( short DevIdx, short ChnIdx)
	{
	int err = 0;

		err = TestParameter(DevIdx, ChnIdx);
		if (err != 0)	return err;

		err = HT_DeviceLib_GetChannelSignal( DevIdx, ChnIdx);

		_LastError = err;
		return err;
	}

	public int SetChannelSignal( short DevIdx, short ChnIdx, short Signal)
	{
	int err = 0;

		err = TestParameter(DevIdx, ChnIdx);
		if (err != 0)	return err;

		err = HT_DeviceLib_SetChannelSignal( DevIdx, ChnIdx, Signal);

		_LastError = err;
		return err;
	}

	unsafe public float [] GetChannelCalvalues( short DevIdx, short ChnIdx) 
	{
		// On a parameter error both values come back as 0.
		float [] RetValue = new float [2];

		int err = TestParameter(DevIdx, ChnIdx);
		if (err != 0)
		{
			_LastError = err;
			return RetValue;
		}

		fixed (float *RetVal = RetValue)
		{
			err = HT_DeviceLib_GetChannelCalvalues( DevIdx, ChnIdx, RetVal);
		}

		_LastError = err;
		return RetValue;
	}

	public unsafe int SetChannelCalvalues( short DevIdx, short ChnIdx, ref float [] Values) 
	{
		int err = TestParameter(DevIdx, ChnIdx);
		if (err != 0)
		{
			_LastError = err;
			return err;
		}

		// Values must hold as many floats as the native call reads, because only the pointer is
		// passed.
		fixed (float *pValues = Values)
		{
			err = HT_DeviceLib_SetChannelCalvalues( DevIdx, ChnIdx, pValues);
		}

		_LastError = err;
		return err;
	}

	unsafe public float GetChannelZeroPoint( short DevIdx, short ChnIdx)
	{
	int err = 0;
	float [] RetValue = new float[]{0};

		err = TestParameter(DevIdx, ChnIdx);
		// On a parameter error this returns 0 and leaves _LastError set by TestParameter.
		if (err != 0)	return RetValue[0];


		fixed (float *pRetVal = RetValue)
		{
			err = HT_DeviceLib_GetChannelZeroPoint( DevIdx, ChnIdx, pRetVal);
		}

		_LastError = err;
		return RetValue[0];
	}

	public int SetChannelZeroPoint( short DevIdx, short ChnIdx, float ZeroPoint)
	{
	int err = 0;

		err = TestParameter(DevIdx, ChnIdx);
		if (err != 0)	return err;

		err = HT_DeviceLib_SetChannelZeroPoint( DevIdx, ChnIdx, ZeroPoint);

		_LastError = err;
		return err;
	}


	// ActLintab ****************************************************
	unsafe public string GetChannelLintabName( short DevIdx, short ChnIdx)
	{
	int err = 0;

		err = TestParameter(DevIdx, ChnIdx);
		if (err != 0)	return "";

		// The buffer size reuses MAX_FRQ_PER_DEV as the table name length.
		byte [] ActLintabName = new byte[MAX_FRQ_PER_DEV];
		fixed (byte *pName = ActLintabName)
		{
			err = HT_DeviceLib_GetChannelActLintabName( DevIdx, ChnIdx, pName);
		}
		var enc = System.Text.Encoding.GetEncoding( 0 );
		string S = enc.GetString( ActLintabName);
		_LastError = err;

		int nulPos = S.IndexOf( '\0');
		if ( nulPos >= 0 )
		{
			S	= S.Substring( 0, nulPos);
		}
		return S;
	}

	unsafe public int SetChanneLintabName( short DevIdx, short ChnIdx, string Name)
	{
	int err = 0;

		err = TestParameter(DevIdx, ChnIdx);
		if (err != 0)	return err;

		if ( Name == null)
		{
			err = unchecked((int)ErrorCode.ChannelName);
			_LastError = err;
			return err;
		}

		char [] pszName;
		// Unlike SetChannelName, this name is passed without an ASCII conversion.
		Name = Name.TrimEnd(new char[] {' '});
		Name +="\0";
		pszName = Name.ToCharArray();

		fixed (char *pName = pszName)
		{
			err = HT_DeviceLib_SetChannelActLintabName( DevIdx, ChnIdx, pName );
		}

		_LastError = err;
		return err;
	}

	unsafe public string GetChannelLintabName( short DevIdx, short ChnIdx, short TabIdx )
	{
	int		err	= 0;
	string	str	= "";
	byte []	ActLintabName;

		err = TestParameter(DevIdx, ChnIdx);
		if ( err == 0 )
		{
			ActLintabName = new byte[MAX_FRQ_PER_DEV];
			fixed (byte *pName = ActLintabName)
			{
				err = HT_DeviceLib_GetChannelLintabName( DevIdx, ChnIdx, TabIdx, pName);
			}

			var enc = System.Text.Encoding.GetEncoding( 0 );
			str = enc.GetString( ActLintabName);

			int nulPos;
			nulPos = str.IndexOf( '\0');
			if ( nulPos >= 0 )
			{
				str	= str.Substring( 0, nulPos);
			}
		}
		_LastError = err;
		return str;
	}

	unsafe public int SetChanneLintabName( short DevIdx, short ChnIdx, short TabIdx, string Name )
	{
	int err = 0;

		err = TestParameter(DevIdx, ChnIdx);
		if (err != 0)	return err;

		if ( Name == null)
		{
			err = unchecked((int)ErrorCode.ChannelName);
			_LastError = err;
			return err;
		}

		char [] pszName;
		Name = Name.TrimEnd(new char[] {' '});
		Name +="\0";
		pszName = Name.ToCharArray();

		fixed (char *pName = pszName)
		{
			err = HT_DeviceLib_SetChannelLintabName( DevIdx, ChnIdx, TabIdx, pName );
		}

		_LastError = err;
		return err;
	}

	unsafe public int GetChannelLintabValues( short DevIdx, short ChnIdx, short TabIdx, ref float [] pRefVal, ref float [] pActVal)
	{
	int err = 0;

		err = TestParameter(DevIdx, ChnIdx);
		if (err != 0)	return err;

		// The caller's arrays must be large enough for the full table the library writes, because
		// only pointers are passed.
		fixed (float *pRef = pRefVal, pAct = pActVal)
		{
			err = HT_DeviceLib_GetChannelLintabValues( DevIdx, ChnIdx, TabIdx, pRef, pAct);
		}

		_LastError = err;
		return err;
	}

	unsafe public int SetChannelLintabValues( short DevIdx, short ChnIdx, ref float [] RefValues, ref float [] ActValues)
	{
		int err = TestParameter(DevIdx, ChnIdx);
		if (err != 0)
		{
			_LastError = err;
			return err;
		}

		fixed (float *pRef = RefValues, pAct = ActValues)
		{
			err = HT_DeviceLib_SetChannelActLintabValues( DevIdx, ChnIdx, pRef, pAct);
		}

		_LastError = err;
		return err;
	}

	unsafe public int GetChannelLintabValues( short DevIdx, short ChnIdx, ref float [] pRefVal, ref float [] pActVal)
	{
	int err = 0;

		err = TestParameter(DevIdx, ChnIdx);
		if (err != 0)	return err;

		fixed (float *pRef = pRefVal, pAct = pActVal)
		{
			err = HT_DeviceLib_GetChannelActLintabValues( DevIdx, ChnIdx, pRef, pAct);
		} 

		_LastError = err;
		return err;
	}

	unsafe public int SetChannelLintabValues( short DevIdx, short ChnIdx, short TabIdx, ref float [] RefValues, ref float [] ActValues)
	{
		int err = TestParameter(DevIdx, ChnIdx);
		if (err != 0)
		{
			_LastError = err;
			return err;
		}

		fixed (float *pRef = RefValues, pAct = ActValues)
		{
			err = HT_DeviceLib_SetChannelLintabValues( DevIdx, ChnIdx, TabIdx, pRef, pAct);
		}

		_LastError = err;
		return err;
	}

	public int GetChannelSelectedLintab( short DevIdx, short ChnIdx)
	{
	int err = 0;

		err = TestParameter(DevIdx, ChnIdx);
		if (err != 0)	return err;

		err = HT_DeviceLib_GetChannelSelectedLintab( DevIdx, ChnIdx);

		_LastError = err;
		return err;
	}

	public int SetChannelSelectedLintab( short DevIdx, short ChnIdx, short LintabIndex)
	{
	int err = 0;

		err = TestParameter(DevIdx, ChnIdx);
		if (err != 0)	return err;

		err = HT_DeviceLib_SetChannelSelectedLintab( DevIdx, ChnIdx, LintabIndex);

		_LastError = err;
		return err;
	}

	public int GetChannelCalculation( short DevIdx, short ChnIdx)
	{
	int err = 0;

		err = TestParameter(DevIdx, ChnIdx);
		if (err != 0)	return err;

		err = HT_DeviceLib_GetChannelCalculation( DevIdx, ChnIdx);

		_LastError = err;
		return err;
	}

	public int SetChannelCalculation( short DevIdx, short ChnIdx, short CalcMethod)
	{
	int err = 0;

		err = TestParameter(DevIdx, ChnIdx);
		if (err != 0)	return err;

		err = HT_DeviceLib_SetChannelCalculation( DevIdx, ChnIdx, CalcMethod);

		_LastError = err;
		return err;
	}
}

/*
 * Wraps native device-library calls that read and write per-channel settings: calculated channels,
 * CAN channel parameters, digital and analog outputs, and lists of supported display options.
 * Almost every channel method follows one path. TestParameter checks the device and channel index
 * first, and the matching HT_DeviceLib_ function runs only when that check returns 0. The method
 * then stores the native int result in the shared _LastError field and returns it. Values that the
 * native side writes out go through small arrays, pinned with fixed so the garbage collector
 * cannot move them while native code holds the pointer. The display methods skip channel
 * validation and trim the zero-ended lists the native side fills.
 */
using System;


public partial class DrameVo
{
// -------------------------------------------------------------------
	//  Calc Level 
	
	public unsafe int GetChannelCalcLevel(short DevIdx, short ChnIdx, ref float Level)
	{
		// A one-element array gives the native call a slot to write the level into. It starts at
		// 0, so if the call writes nothing, Level comes back as 0.
		float[] Level1 = new float[1] {0};
		int Result = 0;
		
		// A nonzero validation code ends the method at once: the native call is skipped and Level
		// is not assigned.
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		// While the block runs, the pin keeps Level1 in place so the pointer stays valid for the
		// native write.
		fixed(float *pLevel1  = Level1)
		{
			Result = HT_DeviceLib_GetChannelCalcLevel(DevIdx, ChnIdx, pLevel1);
		}
		// _LastError gets the native result first, and Level is then assigned whatever that result
		// was, error codes included.
		_LastError = Result;
		Level = Level1[0];
		return (Result);
	}

	public int SetChannelCalcLevel(short DevIdx, short ChnIdx, float Level)
	{
		int Result = 0;
		
		// The setters share one shape: validate, pass the value through unchanged, record the
		// result. No range check is made here; what the native call accepts decides.
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		Result = HT_DeviceLib_SetChannelCalcLevel(DevIdx, ChnIdx, Level);
		_LastError = Result;
		return (Result);
	}


	//  Calc Timeout 

	public unsafe int GetChannelCalcTimeOut(short DevIdx, short ChnIdx, ref short Timeout)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		// In this getter the buffer is allocated only after validation passes, so a failed check
		// allocates nothing.
		short[] Timeout1 = new short[1];
		fixed(short *pTimeout1 = Timeout1)
		{
			Result = HT_DeviceLib_GetChannelCalcTimeOut(DevIdx, ChnIdx, pTimeout1);
		}
		_LastError = Result;
		// Timeout is overwritten even when the native call returned an error; if the call wrote
		// nothing, the caller sees 0.
		Timeout = Timeout1[0];
		return (Result);
	}
	
	public int SetChannelCalcTimeOut(short DevIdx, short ChnIdx, short TimeOut)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		Result = HT_DeviceLib_SetChannelCalcTimeOut(DevIdx, ChnIdx, TimeOut);
		_LastError = Result;
		return (Result);
	}
	
	//  Calc Formula 
	
	public unsafe string GetChannelCalcFormula(short DevIdx, short ChnIdx)
	{
		int Result = 0;
		// Starts empty, so a failed validation returns an empty string. Unlike the early-return
		// getters, this method assigns _LastError on both paths.
		string stringFormula = "";
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result == 0)
		{
			// Code page 0 asks Encoding.GetEncoding for the default encoding. Because the native
			// side fills raw bytes, this choice decides how non-ASCII formula text is read back.
			System.Text.Encoding encode = System.Text.Encoding.GetEncoding(0);  //  マルチバイト文字セット
			// No length goes with the pointer, so these 50 bytes are all the room the native side
			// is given.
			byte[] Formula1 = new byte[50];
			fixed(byte *pFormula1 = Formula1)
			{
				Result = HT_DeviceLib_GetChannelCalcFormula(DevIdx, ChnIdx, pFormula1);
			}
			// All 50 bytes are decoded whatever Result says, then the text is cut at the first
			// '\0'. Bytes 'A','+','B',0,... give "A+B". A buffer left all zero gives an empty
			// string, and one with no zero keeps every decoded character.
			stringFormula = encode.GetString(Formula1);
			int intNull = stringFormula.IndexOf('\0');
			if( intNull >= 0 ){
				stringFormula = stringFormula.Substring(0, intNull);
			}
		}
		_LastError = Result;
		return (stringFormula);
	}
	
	public unsafe int SetChannelCalcFormula(short DevIdx, short ChnIdx, string Formula)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result == 0)
		{
			// 後ろの空白を削除
			Formula = Formula.TrimEnd(new Char[] { ' ' });
			// 最終文字にnullを入れる
			Formula += '\0';
			// The terminated string goes out as UTF-16 chars through a pinned char array, not
			// through the byte encoding the getter uses. "A+B  " arrives here as "A+B\0", four
			// chars. A null Formula throws NullReferenceException at TrimEnd, before any native
			// call.
			char[] Formula1 = Formula.ToCharArray();
			fixed(char *pFormula1 = Formula1)
			{
				Result = HT_DeviceLib_SetChannelCalcFormula(DevIdx, ChnIdx, pFormula1);
			}
		}
		_LastError = Result;
		return (Result);
	}
	
	public int GetChannelCalcRefChannel(short DevIdx, short ChnIdx, short RefIdx)
	{
		// RefIdx picks which reference slot to read. The returned int is the only data path, so
		// the slot's content and any error share it, and it is also stored in _LastError.
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result == 0)
		{
			Result = HT_DeviceLib_GetChannelCalcRefChannel(DevIdx, ChnIdx, RefIdx);
		}
		_LastError = Result;
		return (Result);
	}

	public int SetChannelCalcRefChannel(short DevIdx, short ChnIdx, short RefIdx, short Ref)
	{
		int Result = 0;

		// Ref goes into the slot chosen by RefIdx. RefIdx and Ref are passed as given;
		// TestParameter checks only DevIdx and ChnIdx.
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result == 0)
		{
			Result = HT_DeviceLib_SetChannelCalcRefChannel(DevIdx, ChnIdx, RefIdx, Ref);
		}
		_LastError = Result;
		return (Result);
	}

// -------------------------------------------------------------------
	//  Can Bus number

	public int GetChannelCanBusNumber(short DevIdx, short ChnIdx)
	{
		int Result = 0;

		// The CAN getters that have no out parameter return the native int directly. A validation
		// code and a stored setting therefore come back through the same value, and the setting is
		// also copied into _LastError.
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		Result = HT_DeviceLib_GetChannelCanBusNumber(DevIdx, ChnIdx);
		_LastError = Result;
		return (Result);
	}

	public int SetChannelCanBusNumber(short DevIdx, short ChnIdx, short CanBusNumber)
	{
		int Result = 0;

		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		// The bus number is passed through unchecked, like every other CAN setter value here.
		Result = HT_DeviceLib_SetChannelCanBusNumber(DevIdx, ChnIdx, CanBusNumber);
		_LastError = Result;
		return (Result);
	}

	public int GetChannelCanSpec(short DevIdx, short ChnIdx)
	{
		int Result = 0;

		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		Result = HT_DeviceLib_GetChannelCanSpec(DevIdx, ChnIdx);
		_LastError = Result;
		return (Result);
	}

	public int SetChannelCanSpec(short DevIdx, short ChnIdx, short CanSpec)
	{
		int Result = 0;

		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		Result = HT_DeviceLib_SetChannelCanSpec(DevIdx, ChnIdx, CanSpec);
		_LastError = Result;
		return (Result);
	}

	public int GetChannelCanTimeout(short DevIdx, short ChnIdx)
	{
		int Result = 0;

		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		// The timeout here is read as a plain int return, whereas the calculated-channel timeout
		// getter above writes a short through a pointer.
		Result = HT_DeviceLib_GetChannelCanTimeout(DevIdx, ChnIdx);
		_LastError = Result;
		return (Result);
	}

	public int SetChannelCanTimeout(short DevIdx, short ChnIdx, short TimeOut)
	{
		int Result = 0;

		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		Result = HT_DeviceLib_SetChannelCanTimeout(DevIdx, ChnIdx, TimeOut);
		_LastError = Result;
		return (Result);
	}

	public int GetChannelCanIdentifier(short DevIdx, short ChnIdx)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		Result = HT_DeviceLib_GetChannelCanIdentifier(DevIdx, ChnIdx);
		_LastError = Result;
		return (Result);
	}

	public int SetChannelCanIdentifier(short DevIdx, short ChnIdx, uint CanID)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		// CanID is the one uint argument among these setters. It reaches the native call without
		// conversion, while the matching getter hands its value back as int.
		Result = HT_DeviceLib_SetChannelCanIdentifier(DevIdx, ChnIdx, CanID);
		_LastError = Result;
		return (Result);
	}

	public int GetChannelCanFormat(short DevIdx, short ChnIdx)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		Result = HT_DeviceLib_GetChannelCanFormat(DevIdx, ChnIdx);
		_LastError = Result;
		return (Result);
	}

	public int SetChannelCanFormat(short DevIdx, short ChnIdx, short Format)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		Result = HT_DeviceLib_SetChannelCanFormat(DevIdx, ChnIdx, Format);
		_LastError = Result;
		return (Result);
	}

	public int GetChannelCanDataOffset(short DevIdx, short ChnIdx)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		Result = HT_DeviceLib_GetChannelCanDataOffset(DevIdx, ChnIdx);
		_LastError = Result;
		return (Result);
	}

	public int SetChannelCanDataOffset(short DevIdx, short ChnIdx, short DataOffset)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		// Offset and size are passed separately. Nothing here checks that they fit together; the
		// native call judges the pair.
		Result = HT_DeviceLib_SetChannelCanDataOffset(DevIdx, ChnIdx, DataOffset);
		_LastError = Result;
		return (Result);
	}

	public int GetChannelCanDataSize(short DevIdx, short ChnIdx)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		Result = HT_DeviceLib_GetChannelCanDataSize(DevIdx, ChnIdx);
		_LastError = Result;
		return (Result);
	}

	public int SetChannelCanDataSize(short DevIdx, short ChnIdx, short DataSize)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		Result = HT_DeviceLib_SetChannelCanDataSize(DevIdx, ChnIdx, DataSize);
		_LastError = Result;
		return (Result);
	}

	public int GetChannelCanDataOrder(short DevIdx, short ChnIdx)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		Result = HT_DeviceLib_GetChannelCanDataOrder(DevIdx, ChnIdx);
		_LastError = Result;
		return (Result);
	}

	public int SetChannelCanDataOrder(short DevIdx, short ChnIdx, short DataOrder)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		Result = HT_DeviceLib_SetChannelCanDataOrder(DevIdx, ChnIdx, DataOrder);
		_LastError = Result;
		return (Result);
	}

	public int GetChannelCanFilter(short DevIdx, short ChnIdx)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		Result = HT_DeviceLib_GetChannelCanFilter(DevIdx, ChnIdx);
		_LastError = Result;
		return (Result);
	}

	public int SetChannelCanFilter(short DevIdx, short ChnIdx, short Filter)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		Result = HT_DeviceLib_SetChannelCanFilter(DevIdx, ChnIdx, Filter);
		_LastError = Result;
		return (Result);
	}

	public unsafe int GetChannelCanCommandByte(short DevIdx, short ChnIdx, ref byte Command)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		// A pinned one-byte buffer receives the command. Command is copied out after the call even
		// when the native result is nonzero.
		byte[] Command1 = new byte[1];
		fixed(byte *pCommand1 = Command1)
		{
			Result = HT_DeviceLib_GetChannelCanCommandByte(DevIdx, ChnIdx, pCommand1);
		}
		_LastError = Result;
		Command = Command1[0];
		return (Result);
	}
	
	public int SetChannelCanCommandByte(short DevIdx, short ChnIdx, byte Command)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		Result = HT_DeviceLib_SetChannelCanCommandByte(DevIdx, ChnIdx, Command);
		_LastError = Result;
		return (Result);
	}

	public unsafe int GetChannelCanIndexWord(short DevIdx, short ChnIdx, ref ushort IndexWord)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		// This getter uses the same one-slot pattern with a ushort, so values up to 65535 come
		// back without sign loss.
		ushort[] IndexWord1 = new ushort[1];
		fixed(ushort *pIndexWord1 = IndexWord1)
		{
			Result = HT_DeviceLib_GetChannelCanIndexWord(DevIdx, ChnIdx, pIndexWord1);
		}
		_LastError = Result;
		IndexWord = IndexWord1[0];
		return (Result);
	}

	public int SetChannelCanIndexWord(short DevIdx, short ChnIdx, ushort IndexWord)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		Result = HT_DeviceLib_SetChannelCanIndexWord(DevIdx, ChnIdx, IndexWord);
		_LastError = Result;
		return (Result);
	}

	public int GetChannelCanCalculation(short DevIdx, short ChnIdx)
	{
		int Result = 0;

		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		Result = HT_DeviceLib_GetChannelCanCalculation(DevIdx, ChnIdx);
		_LastError = Result;
		return (Result);
	}

	public int SetChannelCanCalculation(short DevIdx, short ChnIdx, short CanCalc)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		// The calculation mode goes to the native call as a short, unchanged.
		Result = HT_DeviceLib_SetChannelCanCalculation(DevIdx, ChnIdx, CanCalc);
		_LastError = Result;
		return (Result);
	}

	public unsafe int[] GetChannelCanCanvalues(short DevIdx, short ChnIdx)
	{
		int Result = 0;
		// The two-element array is the fixed size the native call writes. On validation failure
		// the caller gets {0, 0}, and TestParameter has stored the code in _LastError.
		int[] CanVal = new int[2];

		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return(CanVal);
		// Only the success path pins and fills the array. Each call allocates a new array, so a
		// returned array is never shared between calls.
		fixed(int *pCanVal = CanVal)
		{
			Result = HT_DeviceLib_GetChannelCanCanvalues(DevIdx, ChnIdx, pCanVal);
		}
		_LastError = Result;
		return (CanVal);
	}

	public unsafe int SetChannelCanCanvalues(short DevIdx, short ChnIdx, ref int[] CanVal)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		// CanVal is pinned as given, with no length check, so the native side reads as many ints
		// as it expects. Callers pass the same two-element shape the getter returns. A null array
		// pins to a null pointer. This method never reassigns the ref parameter.
		fixed(int *pCanVal = CanVal)
		{
			Result = HT_DeviceLib_SetChannelCanCanvalues(DevIdx, ChnIdx, pCanVal);
		}
		_LastError = Result;
		return (Result);
	}
	
	public unsafe float[] GetChannelCanMeasvalues(short DevIdx, short ChnIdx)
	{
		int Result = 0;
		// Two floats, filled the same way as the int pair above. A failed validation returns {0,
		// 0} and skips the _LastError assignment in this method.
		float[] MeasVal = new float[2];
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (MeasVal);
		fixed(float *pMeasVal = MeasVal)
		{
			Result = HT_DeviceLib_GetChannelCanMeasvalues(DevIdx, ChnIdx, pMeasVal);
		}
		_LastError = Result;
		return (MeasVal);
	}
	
	public unsafe int SetChannelCanMeasvalues(short DevIdx, short ChnIdx, ref float[] MeasVal)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		// This has the same pinning and no-length-check rule as the int pair setter, applied to
		// float values.
		fixed(float *pMeasVal = MeasVal)
		{
			Result = HT_DeviceLib_SetChannelCanMeasvalues(DevIdx, ChnIdx, pMeasVal);
		}
		_LastError = Result;
		return (Result);
	}

	public unsafe int GetChannelCanCalcOffset(short DevIdx, short ChnIdx, ref int Offset)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		int[] Offset1 = new int[1];
		fixed(int *pOffset1 = Offset1)
		{
			Result = HT_DeviceLib_GetChannelCanCalcOffset(DevIdx, ChnIdx, pOffset1);
		}
		// Offset is copied out before _LastError is set. Both happen after the native call has
		// returned, so the order changes nothing.
		Offset = Offset1[0];
		_LastError = Result;
		return (Result);
	}
	
	public int SetChannelCanCalcOffset(short DevIdx, short ChnIdx, int Offset)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		Result = HT_DeviceLib_SetChannelCanCalcOffset(DevIdx, ChnIdx, Offset);
		_LastError = Result;
		return (Result);
	}
	
	public unsafe int GetChannelCanCalcFactor(short DevIdx, short ChnIdx, ref float Factor)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		float[] Factor1 = new float[1];
		fixed(float *pFactor1 = Factor1)
		{
			Result = HT_DeviceLib_GetChannelCanCalcFactor(DevIdx, ChnIdx, pFactor1);
		}
		// Factor is assigned even on a native error; if nothing was written, it is 0.
		Factor = Factor1[0];
		_LastError = Result;
		return (Result);
	}

	public int SetChannelCanCalcFactor(short DevIdx, short ChnIdx, float Factor)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		Result = HT_DeviceLib_SetChannelCanCalcFactor(DevIdx, ChnIdx, Factor);
		_LastError = Result;
		return (Result);
	}
	
	public int GetChannelCanValueType(short DevIdx, short ChnIdx)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		// The value type is returned as the int itself. No mapping is done here.
		Result = HT_DeviceLib_GetChannelCanValueType(DevIdx, ChnIdx);
		_LastError = Result;
		return (Result);
	}
	
	public int SetChannelCanValueType(short DevIdx, short ChnIdx, short Type)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		Result = HT_DeviceLib_SetChannelCanValueType(DevIdx, ChnIdx, Type);
		_LastError = Result;
		return (Result);
	}
	
	public int GetChannelCanPDODecimal(short DevIdx, short ChnIdx)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		Result = HT_DeviceLib_GetChannelCanPDODecimal(DevIdx, ChnIdx);
		_LastError = Result;
		return (Result);
	}
	
	public int SetChannelCanPDODecimal(short DevIdx, short ChnIdx, short Decimal)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		Result = HT_DeviceLib_SetChannelCanPDODecimal(DevIdx, ChnIdx, Decimal);
		_LastError = Result;
		return (Result);
	}
	
	public int IsChannelCanIdDontCare(short DevIdx, short ChnIdx)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		// This query returns the native result as-is; how the flag is encoded in that int is left
		// to the library.
		Result = HT_DeviceLib_IsChannelCanIdDontCare(DevIdx, ChnIdx);
		_LastError = Result;
		return (Result);
	}
	
	public int SetChannelCanIdDontCare(short DevIdx, short ChnIdx, short Flag)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		Result = HT_DeviceLib_SetChannelCanIdDontCare(DevIdx, ChnIdx, Flag);
		_LastError = Result;
		return (Result);
	}
	
	public int IsChannelCanOpen(short DevIdx, short ChnIdx)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		// The same pass-through applies here: after validation, the return value and _LastError
		// are whatever the native call produced.
		Result = HT_DeviceLib_IsChannelCanOpen(DevIdx, ChnIdx);
		_LastError = Result;
		return (Result);
	}
	
	public int SetChannelCanOpen(short DevIdx, short ChnIdx, short Flag)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		Result = HT_DeviceLib_SetChannelCanOpen(DevIdx, ChnIdx, Flag);
		_LastError = Result;
		return (Result);
	}

// -------------------------------------------------------------------
	
	/////////////////////////////////////////////////////////////////////
	//  DIO
	
	public int GetChannelDioOutMode(short DevIdx, short ChnIdx)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		// The digital output functions keep the validate-then-forward shape of the CAN group.
		Result = HT_DeviceLib_GetChannelDioOutMode(DevIdx, ChnIdx);
		_LastError = Result;
		return (Result);
	}
	
	public int SetChannelDioOutMode(short DevIdx, short ChnIdx, short Mode)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		Result = HT_DeviceLib_SetChannelDioOutMode(DevIdx, ChnIdx, Mode);
		_LastError = Result;
		return (Result);
	}

	public int GetChannelDioOutChannel(short DevIdx, short ChnIdx)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		Result = HT_DeviceLib_GetChannelDioOutChannel(DevIdx, ChnIdx);
		_LastError = Result;
		return (Result);
	}

	public int SetChannelDioOutChannel(short DevIdx, short ChnIdx, short LinkChnIdx)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		// LinkChnIdx names a second channel, but only ChnIdx goes through TestParameter; the
		// linked index reaches the native call unchecked.
		Result = HT_DeviceLib_SetChannelDioOutChannel(DevIdx, ChnIdx, LinkChnIdx);
		_LastError = Result;
		return (Result);
	}
	
	public int GetChannelDioOutCondition(short DevIdx, short ChnIdx)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		Result = HT_DeviceLib_GetChannelDioOutCondition(DevIdx, ChnIdx);
		_LastError = Result;
		return (Result);
	}
	
	public int SetChannelDioOutCondition(short DevIdx, short ChnIdx, short Condition)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		Result = HT_DeviceLib_SetChannelDioOutCondition(DevIdx, ChnIdx, Condition);
		_LastError = Result;
		return (Result);
	}

	public unsafe int GetChannelDioOutCondValue(short DevIdx, short ChnIdx, ref float Value)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		// The condition value comes back through a one-float pinned buffer. Value is set after the
		// call even on an error result.
		float[] Value1 = new float[1];
		fixed(float *pValue1 = Value1)
		{
			Result = HT_DeviceLib_GetChannelDioOutCondValue(DevIdx, ChnIdx, pValue1);
		}
		_LastError = Result;
		Value = Value1[0];
		return (Result);
	}

	public int SetChannelDioOutCondValue(short DevIdx, short ChnIdx, float Value)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		// A float setter passes its value by value, so no pinning is needed, unlike the getters.
		Result = HT_DeviceLib_SetChannelDioOutCondValue(DevIdx, ChnIdx, Value);
		_LastError = Result;
		return (Result);
	}

// -------------------------------------------------------------------
	//  Ana out functions
	
	public int GetChannelAnaOutState(short DevIdx, short ChnIdx)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		// Each analog output scalar is read as the native int return and recorded in _LastError.
		Result = HT_DeviceLib_GetChannelAnaOutState(DevIdx, ChnIdx);
		_LastError = Result;
		return (Result);
	}
	
	public int SetChannelAnaOutState(short DevIdx, short ChnIdx, short State)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		Result = HT_DeviceLib_SetChannelAnaOutState(DevIdx, ChnIdx, State);
		_LastError = Result;
		return (Result);
	}

	public int GetChannelAnaOutSignalSource(short DevIdx, short ChnIdx)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		Result = HT_DeviceLib_GetChannelAnaOutSignalSource(DevIdx, ChnIdx);
		_LastError = Result;
		return (Result);
	}
	
	public int SetChannelAnaOutSignalSource(short DevIdx, short ChnIdx, short Source)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		Result = HT_DeviceLib_SetChannelAnaOutSignalSource(DevIdx, ChnIdx, Source);
		_LastError = Result;
		return (Result);
	}
	
	public int GetChannelAnaOutRefChannel(short DevIdx, short ChnIdx)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		Result = HT_DeviceLib_GetChannelAnaOutRefChannel(DevIdx, ChnIdx);
		_LastError = Result;
		return (Result);
	}
	
	public int SetChannelAnaOutRefChannel(short DevIdx, short ChnIdx, ushort RefChannel)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		// RefChannel is a ushort, so negative channel numbers cannot be passed here.
		Result = HT_DeviceLib_SetChannelAnaOutRefChannel(DevIdx, ChnIdx, RefChannel);
		_LastError = Result;
		return (Result);
	}
	
	public unsafe float[] GetChannelAnaOutRefValues(short DevIdx, short ChnIdx)
	{
		int Result = 0;
		// Both floats stay 0 when validation or the native call fails. Unlike the CAN array
		// getters, this method assigns _LastError on the validation path too.
		float[] Values = new float[2];
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result == 0)
		{
			fixed(float *pfVal = Values)
			{
				Result = HT_DeviceLib_GetChannelAnaOutRefValues(DevIdx, ChnIdx, pfVal);
			}
		}
		_LastError = Result;
		return Values;
	}
	
	public unsafe int SetChannelAnaOutRefValues(short DevIdx, short ChnIdx, ref float[] Values)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		fixed(float *pfVal = Values)
		{
			// The caller's array is pinned as is. No length check is made, so callers pass the
			// two-element shape the getter returns.
			Result = HT_DeviceLib_SetChannelAnaOutRefValues(DevIdx, ChnIdx, pfVal);
		}
		_LastError = Result;
		return (Result);
	}
	
	public unsafe float[] GetChannelAnaOutStartStopValues(short DevIdx, short ChnIdx)
	{
		int Result = 0;
		// The start and stop values use the same two-float buffer as the reference values, with
		// the same zero default on failure.
		float[] Values = new float[2];
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result == 0)
		{
			fixed(float *pValue  = Values)
			{
				Result = HT_DeviceLib_GetChannelAnaOutStartStopValues(DevIdx, ChnIdx, pValue);
			}
		}
		_LastError = Result;
		return Values;
	}
	
	public unsafe int SetChannelAnaOutStartStopValues(short DevIdx, short ChnIdx, ref float[] Values)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		fixed(float *pValue = Values)
		{
			Result = HT_DeviceLib_SetChannelAnaOutStartStopValues(DevIdx, ChnIdx, pValue);
		}
		_LastError = Result;
		return (Result);
	}
	
	public unsafe int[] GetChannelAnaOutTimeValues(short DevIdx, short ChnIdx)
	{
		int Result = 0;
		// Four ints are the fixed count the native call fills; on failure, all four stay 0.
		int[] Values = new int[4];
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result == 0)
		{
			fixed(int *plVal  = Values)
			{
				Result = HT_DeviceLib_GetChannelAnaOutTimeValues(DevIdx, ChnIdx, plVal);
			}
		}
		_LastError = Result;
		return (Values);
	}
	
	public unsafe int SetChannelAnaOutTimeValues(short DevIdx, short ChnIdx, ref int[] Values)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return Result;
		fixed(int *plValue = Values)
		{
			// This passes the caller's array without a length check; the native side reads the
			// four-element shape the getter uses.
			Result = HT_DeviceLib_SetChannelAnaOutTimeValues(DevIdx, ChnIdx, plValue);
		}
		_LastError = Result;
		return (Result);
	}
	
	public int GetChannelAnaOutNumberCycles(short DevIdx, short ChnIdx)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		Result = HT_DeviceLib_GetChannelAnaOutNumberCycles(DevIdx, ChnIdx);
		_LastError = Result;
		return (Result);
	}

	public int SetChannelAnaOutNumberCycles(short DevIdx, short ChnIdx, short Number)
	{
		int Result = 0;

		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		// The cycle count is forwarded as a short, so values above 32767 cannot be passed.
		Result = HT_DeviceLib_SetChannelAnaOutNumberCycles(DevIdx, ChnIdx, Number);
		_LastError = Result;
		return (Result);
	}

	public int GetChannelAnaOutFlags(short DevIdx, short ChnIdx)
	{
		int Result = 0;
		
		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		Result = HT_DeviceLib_GetChannelAnaOutFlags(DevIdx, ChnIdx);
		_LastError = Result;
		return (Result);
	}

	public int SetChannelAnaOutFlags(short DevIdx, short ChnIdx, short Flags)
	{
		int Result = 0;

		Result = TestParameter(DevIdx, ChnIdx);
		if (Result != 0) return (Result);
		// The flags go out as one short. How its bits are read is decided by the native call.
		Result = HT_DeviceLib_SetChannelAnaOutFlags(DevIdx, ChnIdx, Flags);
		_LastError = Result;
		return (Result);
	}

// -------------------------------------------------------------------
	//  GL-Display
	
	public unsafe short[] GetDisplaySupportedRaten(short DevIdx)
	{
		int Result;
		// Ten slots for the native call to fill. The returned list ends at the first zero found
		// after index 0.
		short[] Rates = new short[10];
		short[] Resbuf = new short[0];
		int I;
		
		// There is no TestParameter call here, because only a device index is involved and nothing
		// checks it before the native call.
		fixed(short* pRate  = Rates)
		{
			Result = HT_DeviceLib_GetDisplaySupportedRaten(DevIdx, pRate);
		}
		// Success here means Result >= 0, not Result == 0 as in the channel methods. A negative
		// result returns the empty Resbuf.
		if( Result >= 0 )
		{
			// 入力値内での最後の配列*pValを見つける
			for( I = 1; I < Rates.Length && Rates[I] != 0; I++);
			// The scan starts at index 1, so element 0 is always kept even when it is zero. {5,
			// 10, 20, 0, ...} stops at I = 3 and returns {5, 10, 20}; {0, 0, ...} returns {0}; ten
			// nonzero entries give I = 10 and a full copy.
			Resbuf = new short[I];
			for( int l_Idx = 0; l_Idx < I; l_Idx++){
				Resbuf[l_Idx] = Rates[l_Idx];
			}
		}
		_LastError = Result;
		return Resbuf;
	}
	
	public unsafe short[] GetDisplaySupportedPresentations(short DevIdx)
	{
		int Result;
		// With only eight slots, at most eight presentations can come back, fewer than from the
		// other lists.
		short[] Presentations = new short[8];
		short[] Resbuf = new short[0];
		int I;
		
		fixed(short* pPresent  = Presentations)
		{
			Result = HT_DeviceLib_GetDisplaySupportedPresentations(DevIdx, pPresent);
		}
		if( Result >= 0 )
		{
			// 入力値内での最後の配列*pValを見つける
			for( I = 1; I < Presentations.Length && Presentations[I] != 0; I++);
			// Same trimming rule: a list whose first entry is zero still returns one element.
			Resbuf = new short[I];
			for( int l_Idx = 0; l_Idx < I; l_Idx++){
				Resbuf[l_Idx] = Presentations[l_Idx];
			}
		}
		_LastError = Result;
		return Resbuf;
	}
	
	public unsafe short[] GetDisplaySupportedContrasts(short DevIdx)
	{
		int Result;
		// This list has twenty slots and is trimmed at the first zero after index 0, like the
		// rates list.
		short[] Contrasts = new short[20];
		short[] Resbuf = new short[0];
		int I;
		
		fixed(short* pContrast = Contrasts)
		{
			Result = HT_DeviceLib_GetDisplaySupportedContrasts(DevIdx, pContrast);
		}
		if( Result >= 0 )
		{
			// 入力値内での最後の配列*pValを見つける
			for( I = 1; I < Contrasts.Length && Contrasts[I] != 0; I++);
			Resbuf = new short[I];
			for( int l_Idx = 0; l_Idx < I; l_Idx++){
				Resbuf[l_Idx] = Contrasts[l_Idx];
			}
		}
		_LastError = Result;
		return Resbuf;
	}
	
	public unsafe short[] GetDisplaySupportedSymbols(short DevIdx)
	{
		int Result;
		// This list also has twenty slots and follows the same rule. A negative Result returns an
		// empty array, and _LastError holds that result.
		short[] Symbols = new short[20];
		short[] Resbuf = new short[0];
		int I;
		
		fixed(short* pSymbol = Symbols)
		{
			Result = HT_DeviceLib_GetDisplaySupportedSymbols(DevIdx, pSymbol);
		}
		if( Result >= 0 )
		{
			// 入力値内での最後の配列*pValを見つける
			for( I = 1; I < Symbols.Length && Symbols[I] != 0; I++);
			Resbuf = new short[I];
			for( int l_Idx = 0; l_Idx < I; l_Idx++){
				Resbuf[l_Idx] = Symbols[l_Idx];
			}
		}
		_LastError = Result;
		return Resbuf;
	}
	
	public unsafe short[] GetDisplaySupportedMaxListElementsPerPage(short DevIdx)
	{
		int Result;
		// This list also has twenty slots; the copy keeps entries up to, not including, the first
		// zero after the first entry.
		short[] MaxListElements = new short[20];
		short[] Resbuf = new short[0];
		int I;
		
		fixed(short* pListElement = MaxListElements)
		{
			Result = HT_DeviceLib_GetDisplaySupportedMaxListElementsPerPage(DevIdx, pListElement);
		}
		if( Result >= 0 )
		{
			// 入力値内での最後の配列*pValを見つける
			for( I = 1; I < MaxListElements.Length && MaxListElements[I] != 0; I++);
			Resbuf = new short[I];
			for( int l_Idx = 0; l_Idx < I; l_Idx++){
				Resbuf[l_Idx] = MaxListElements[l_Idx];
			}
		}
		_LastError = Result;
		return Resbuf;
	}
	
	public unsafe short[] GetDisplaySupportedColors(short DevIdx)
	{
		int Result;
		// This list also has twenty slots. When no zero appears, all twenty are returned.
		short[] Colors = new short[20];
		short[] Resbuf = new short[0];
		int I;
		
		fixed(short* pSupportedColors = Colors)
		{
			Result = HT_DeviceLib_GetDisplaySupportedColors(DevIdx, pSupportedColors);
		}
		if( Result >= 0 )
		{
			// 入力値内での最後の配列*pValを見つける
			for( I = 1; I < Colors.Length && Colors[I] != 0; I++);
			Resbuf = new short[I];
			for( int l_Idx = 0; l_Idx < I; l_Idx++){
				Resbuf[l_Idx] = Colors[l_Idx];
			}
		}
		_LastError = Result;
		return Resbuf;
	}
	
	public unsafe short[] GetDisplaySupportedPanels(short DevIdx)
	{
		int Result;
		// This list also has twenty slots and uses the same Result >= 0 test and trimming as the
		// lists above.
		short[] Panels = new short[20];
		short[] Resbuf = new short[0];
		int I;
		
		fixed(short* pPannel = Panels)
		{
			Result = HT_DeviceLib_GetDisplaySupportedPanels(DevIdx, pPannel);
		}
		if( Result >= 0 )
		{
			// 入力値内での最後の配列*pValを見つける
			for( I = 1; I < Panels.Length && Panels[I] != 0; I++);
			Resbuf = new short[I];
			for( int l_Idx = 0; l_Idx < I; l_Idx++){
				Resbuf[l_Idx] = Panels[l_Idx];
			}
		}
		_LastError = Result;
		return Resbuf;
	}
	
	public int IfDisplaySupportPanels(short DevIdx)
	{
		// The call goes straight to the library, with no validation and no _LastError update, so
		// the return value is the only result.
		return HT_DeviceLib_IfDisplaySupportPanels(DevIdx);
	}
	
	public int IfDisplaySupportMaxListElementsPerPage(short DevIdx)
	{
		return HT_DeviceLib_IfDisplaySupportMaxListElementsPerPage(DevIdx);
	}
	
	public int IfDisplaySupportSetPosition(short DevIdx)
	{
		// Same pass-through: _LastError is left as the previous call set it.
		return HT_DeviceLib_IfDisplaySupportSetPosition(DevIdx);
	}
	
	public int IfDisplaySupportRotation(short DevIdx)
	{
		// This is the last of the capability queries, and it too leaves _LastError untouched.
		return HT_DeviceLib_IfDisplaySupportRotation(DevIdx);
	}
}

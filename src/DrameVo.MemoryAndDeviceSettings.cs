/*
 * Wraps the HT_DeviceLib_ driver calls for a device's memory settings, its capability queries and
 * its stored device parameters, with devices chosen by DevIdx. Most methods make one driver call
 * and return its Int32 result, where a negative value is an error code; many also store the result
 * in the shared _LastError field, and some store 0 there in place of a non-negative result. Lists,
 * strings and floats come back through pinned buffers that the driver fills and the wrapper then
 * trims or copies out. The DEVICE_PAR overload of ReadDeviceParameter calls
 * FillDeviceStructWithParameter only after the driver read returns 0, while ResetDeviceStruct
 * writes fixed defaults into the same slots. The read, write and date/time calls choose between
 * the cTcp object and the driver according to _InterfaceType.
 */
using System;
using System.Net.Sockets;
using System.Text;

public partial class DrameVo {
    /// <summary>
    /// Each memory accessor rejects DevIdx at or above _DeviceCounter before calling the driver.
    /// The return value then holds HT_ERR_DevIdx_OUT_OF_RANGE cast to Int32, which is negative, so
    /// callers can tell it apart from a non-negative setting. The driver is not called in that
    /// case.
    /// </summary>
    public Int32 GetMemoryTime(short DevIdx) {
        Int32 error = 0;
        if (DevIdx >= _DeviceCounter) {
            _LastError = error = unchecked((Int32)HT_ERR_DevIdx_OUT_OF_RANGE);
            return error;
        }
        // The driver result goes straight back to the caller and is not copied to _LastError, so
        // after a driver failure _LastError still holds whatever an earlier call left there.
        error = HT_DeviceLib_GetMemoryTime(DevIdx);
        return error;
    }

    /// <summary>
    /// No range check on Time is made in this wrapper; only DevIdx is tested before the value is
    /// handed to the driver.
    /// </summary>
    public Int32 SetMemoryTime(short DevIdx, Int32 Time) {
        Int32 error = 0;
        if (DevIdx >= _DeviceCounter) {
            _LastError = error = unchecked((Int32)HT_ERR_DevIdx_OUT_OF_RANGE);
            return error;
        }
        error = HT_DeviceLib_SetMemoryTime(DevIdx, Time);
        return error;
    }

    public Int32 GetMemoryScanRate(short DevIdx) {
        Int32 error = 0;
        if (DevIdx >= _DeviceCounter) {
            _LastError = error = unchecked((Int32)HT_ERR_DevIdx_OUT_OF_RANGE);
            return error;
        }
        // As with the other getters in this group, the setting is the driver's return value
        // itself, so a negative number is an error code and anything else is the setting.
        error = HT_DeviceLib_GetMemoryScanRate(DevIdx);
        return error;
    }

    public Int32 SetMemoryScanRate(short DevIdx, Int32 Rate) {
        Int32 error = 0;
        if (DevIdx >= _DeviceCounter) {
            _LastError = error = unchecked((Int32)HT_ERR_DevIdx_OUT_OF_RANGE);
            return error;
        }
        error = HT_DeviceLib_SetMemoryScanRate(DevIdx, Rate);
        return error;
    }

    public Int32 GetMemoryScanRate2Factor(short DevIdx) {
        Int32 error = 0;
        if (DevIdx >= _DeviceCounter) {
            _LastError = error = unchecked((Int32)HT_ERR_DevIdx_OUT_OF_RANGE);
            return error;
        }
        error = HT_DeviceLib_GetMemoryScanRate2Factor(DevIdx);
        return error;
    }

    public Int32 SetMemoryScanRate2Factor(short DevIdx, ushort Factor) {
        Int32 error = 0;
        if (DevIdx >= _DeviceCounter) {
            _LastError = error = unchecked((Int32)HT_ERR_DevIdx_OUT_OF_RANGE);
            return error;
        }
        error = HT_DeviceLib_SetMemoryScanRate2Factor(DevIdx, Factor);
        return error;
    }

    /// <summary>
    /// The mask is 64 bits wide, so it cannot share the Int32 return value with the status and
    /// comes back through a pointer instead.
    /// </summary>
    public unsafe Int32 GetMemoryChannelsRate2(short DevIdx, ref UInt64 ChnMask) {
        Int32 error = 0;
        if (DevIdx >= _DeviceCounter) {
            _LastError = error = unchecked((Int32)HT_ERR_DevIdx_OUT_OF_RANGE);
            return error;
        }
        UInt64[] chnMask = { 0 };
        // The one-element array is pinned with fixed so the garbage collector cannot move it while
        // the driver writes through the pointer.
        fixed (UInt64* point = chnMask) {
            error = HT_DeviceLib_GetMemoryChannelsRate2(DevIdx, point);
        }
        // The copy-out happens after the fixed block and also on a driver error, when ChnMask
        // receives the slot's contents, which stay 0 unless the driver wrote to them.
        ChnMask = chnMask[0];
        return error;
    }

    public Int32 SetMemoryChannelsRate2(short DevIdx, UInt64 ChnMask) {
        Int32 error = 0;
        if (DevIdx >= _DeviceCounter) {
            _LastError = error = unchecked((Int32)HT_ERR_DevIdx_OUT_OF_RANGE);
            return error;
        }
        error = HT_DeviceLib_SetMemoryChannelsRate2(DevIdx, ChnMask);
        return error;
    }

    public Int32 GetMemoryTriggerLink(short DevIdx) {
        Int32 error = 0;
        if (DevIdx >= _DeviceCounter) {
            _LastError = error = unchecked((Int32)HT_ERR_DevIdx_OUT_OF_RANGE);
            return error;
        }
        error = HT_DeviceLib_GetMemoryTriggerLink(DevIdx);
        return error;
    }

    /// <summary>
    /// Set accessors return only the driver status; the new value is not read back for
    /// confirmation.
    /// </summary>
    public Int32 SetMemoryTriggerLink(short DevIdx, short Link) {
        Int32 error = 0;
        if (DevIdx >= _DeviceCounter) {
            _LastError = error = unchecked((Int32)HT_ERR_DevIdx_OUT_OF_RANGE);
            return error;
        }
        error = HT_DeviceLib_SetMemoryTriggerLink(DevIdx, Link);
        return error;
    }

    public Int32 GetMemoryPretrigger(short DevIdx) {
        Int32 error = 0;
        if (DevIdx >= _DeviceCounter) {
            _LastError = error = unchecked((Int32)HT_ERR_DevIdx_OUT_OF_RANGE);
            return error;
        }
        error = HT_DeviceLib_GetMemoryPretrigger(DevIdx);
        return error;
    }

    public Int32 SetMemoryPretrigger(short DevIdx, short Pretrigger) {
        Int32 error = 0;
        if (DevIdx >= _DeviceCounter) {
            _LastError = error = unchecked((Int32)HT_ERR_DevIdx_OUT_OF_RANGE);
            return error;
        }
        error = HT_DeviceLib_SetMemoryPretrigger(DevIdx, Pretrigger);
        return error;
    }

    /// <summary>
    /// TrigIdx is passed through without a check; this wrapper tests only DevIdx.
    /// </summary>
    public Int32 GetMemoryTriggerMode(short DevIdx, short TrigIdx) {
        Int32 error = 0;
        if (DevIdx >= _DeviceCounter) {
            _LastError = error = unchecked((Int32)HT_ERR_DevIdx_OUT_OF_RANGE);
            return error;
        }
        error = HT_DeviceLib_GetMemoryTriggerMode(DevIdx, TrigIdx);
        return error;
    }

    public Int32 SetMemoryTriggerMode(short DevIdx, short TrigIdx, short Mode) {
        Int32 error = 0;
        if (DevIdx >= _DeviceCounter) {
            _LastError = error = unchecked((Int32)HT_ERR_DevIdx_OUT_OF_RANGE);
            return error;
        }
        error = HT_DeviceLib_SetMemoryTriggerMode(DevIdx, TrigIdx, Mode);
        return error;
    }

    public Int32 GetMemoryTriggerChannel(short DevIdx, short TrigIdx) {
        Int32 error = 0;
        if (DevIdx >= _DeviceCounter) {
            _LastError = error = unchecked((Int32)HT_ERR_DevIdx_OUT_OF_RANGE);
            return error;
        }
        error = HT_DeviceLib_GetMemoryTriggerChannel(DevIdx, TrigIdx);
        return error;
    }

    public Int32 SetMemoryTriggerChannel(short DevIdx, short TrigIdx, short TrigChannelIdx) {
        Int32 error = 0;
        if (DevIdx >= _DeviceCounter) {
            _LastError = error = unchecked((Int32)HT_ERR_DevIdx_OUT_OF_RANGE);
            return error;
        }
        error = HT_DeviceLib_SetMemoryTriggerChannel(DevIdx, TrigIdx, TrigChannelIdx);
        return error;
    }

    public Int32 GetMemoryTriggerCondition(short DevIdx, short TrigIdx) {
        Int32 error = 0;
        if (DevIdx >= _DeviceCounter) {
            _LastError = error = unchecked((Int32)HT_ERR_DevIdx_OUT_OF_RANGE);
            return error;
        }
        error = HT_DeviceLib_GetMemoryTriggerCondition(DevIdx, TrigIdx);
        return error;
    }

    public Int32 SetMemoryTriggerCondition(short DevIdx, short TrigIdx, short Condition) {
        Int32 error = 0;
        if (DevIdx >= _DeviceCounter) {
            _LastError = error = unchecked((Int32)HT_ERR_DevIdx_OUT_OF_RANGE);
            return error;
        }
        error = HT_DeviceLib_SetMemoryTriggerCondition(DevIdx, TrigIdx, Condition);
        return error;
    }

    public unsafe float GetMemoryTriggerValue(short DevIdx, short TrigIdx) {
        Int32 error = 0;
        if (DevIdx >= _DeviceCounter) {
            _LastError = error = unchecked((Int32)HT_ERR_DevIdx_OUT_OF_RANGE);
            // The out-of-range code is an Int32 and is implicitly converted to float here, so the
            // returned number is not a trigger value; callers tell the cases apart through
            // _LastError.
            return error;
        }
        float[] value = { 0 };
        fixed (float* point = value) {
            error = HT_DeviceLib_GetMemoryTriggerValue(DevIdx, TrigIdx, point);
        }
        // Because the return slot carries the float, the driver status is kept in _LastError, and
        // the value returned is 0 if the driver did not write it.
        _LastError = error;
        return value[0];
    }

    public Int32 SetMemoryTriggerValue(short DevIdx, short TrigIdx, float Value) {
        Int32 error = 0;
        if (DevIdx >= _DeviceCounter) {
            _LastError = error = unchecked((Int32)HT_ERR_DevIdx_OUT_OF_RANGE);
            return error;
        }
        // Value is passed by value, while the getter needs a pinned buffer to receive one.
        error = HT_DeviceLib_SetMemoryTriggerValue(DevIdx, TrigIdx, Value);
        return error;
    }

    public unsafe Int32 GetMemoryTriggerTime(short DevIdx, short TrigIdx, ref ushort Day, ref ushort Month, ref ushort Year,
                                                    ref ushort Hour, ref ushort Minute) {
        Int32 error = 0;
        if (DevIdx >= _DeviceCounter) {
            _LastError = error = unchecked((Int32)HT_ERR_DevIdx_OUT_OF_RANGE);
            return error;
        }
        // fixed takes the addresses of the caller's ref variables directly and pins them, so the
        // driver writes the five date fields straight into them and no copy-back step is needed.
        fixed (ushort* pDay = &Day, pMonth = &Month, pYear = &Year, pHour = &Hour, pMinute = &Minute) {
            error = HT_DeviceLib_GetMemoryTriggerTime(DevIdx, TrigIdx, pDay, pMonth, pYear, pHour, pMinute);
        }
        // On a driver error the ref fields hold whatever the driver wrote, or their incoming
        // values if it wrote nothing.
        return error;
    }

    public Int32 SetMemoryTriggerTime(short DevIdx, short TrigIdx, ushort Day, ushort Month, ushort Year,
                                                    ushort Hour, ushort Minute) {
        Int32 error = 0;
        if (DevIdx >= _DeviceCounter) {
            _LastError = error = unchecked((Int32)HT_ERR_DevIdx_OUT_OF_RANGE);
            return error;
        }
        // All five date fields are passed on as given; no calendar check is made here.
        error = HT_DeviceLib_SetMemoryTriggerTime(DevIdx, TrigIdx, Day, Month, Year, Hour, Minute);
        return error;
    }

    public Int32 GetMemoryMode(short DevIdx) {
        Int32 error = 0;
        if (DevIdx >= _DeviceCounter) {
            _LastError = error = unchecked((Int32)HT_ERR_DevIdx_OUT_OF_RANGE);
            return error;
        }
        error = HT_DeviceLib_GetMemoryMode(DevIdx);
        return error;
    }

    public Int32 SetMemoryMode(short DevIdx, ushort Mode) {
        Int32 error = 0;
        if (DevIdx >= _DeviceCounter) {
            _LastError = error = unchecked((Int32)HT_ERR_DevIdx_OUT_OF_RANGE);
            return error;
        }
        error = HT_DeviceLib_SetMemoryMode(DevIdx, Mode);
        return error;
    }

    public Int32 GetMemoryCycleDelay(short DevIdx) {
        Int32 error = 0;
        if (DevIdx >= _DeviceCounter) {
            _LastError = error = unchecked((Int32)HT_ERR_DevIdx_OUT_OF_RANGE);
            return error;
        }
        error = HT_DeviceLib_GetMemoryCycleDelay(DevIdx);
        return error;
    }

    public Int32 SetMemoryCycleDelay(short DevIdx, ushort Delay) {
        Int32 error = 0;
        if (DevIdx >= _DeviceCounter) {
            _LastError = error = unchecked((Int32)HT_ERR_DevIdx_OUT_OF_RANGE);
            return error;
        }
        error = HT_DeviceLib_SetMemoryCycleDelay(DevIdx, Delay);
        return error;
    }

    public unsafe String GetMemoryNote(short DevIdx) {
        Int32 error = 0;
        if (DevIdx >= _DeviceCounter) {
            _LastError = error = unchecked((Int32)HT_ERR_DevIdx_OUT_OF_RANGE);
            // A string result cannot carry the code, so an empty string is returned and the code
            // is left in _LastError.
            return "";
        }
        // The 288-byte buffer is zeroed by the runtime, so if the driver writes fewer bytes the
        // tail is NUL and TextUpToNul stops at the first of them.
        byte[] note = new byte[288];
        fixed (byte* point = note) {
            error = HT_DeviceLib_GetMemoryNote(DevIdx, point);
        }
        {
            String Note2;
            // The text is returned even when the driver reported an error; it is empty if the
            // driver wrote nothing.
            Note2 = TextUpToNul(note);
            _LastError = error;
            return Note2;
        }
    }

    public unsafe String GetMemoryFilename(short DevIdx) {
        Int32 error = 0;
        if (DevIdx >= _DeviceCounter) {
            _LastError = error = unchecked((Int32)HT_ERR_DevIdx_OUT_OF_RANGE);
            return "";
        }
        // The driver gets 52 bytes here; the decoding below is the same as TextUpToNul, cutting at
        // the first '\0' or keeping the whole decoded buffer when there is none.
        byte[] filename = new byte[52];
        fixed (byte* point = filename) {
            error = HT_DeviceLib_GetMemoryFilename(DevIdx, point);
        }
        String filename2;
        {
            // Encoding.GetEncoding(0) selects the platform's default encoding, the same one
            // TextUpToNul uses.
            Encoding enc = Encoding.GetEncoding(0);
            int nulPos;
            filename2 = enc.GetString(filename);
            nulPos = filename2.IndexOf('\0');
            if (nulPos >= 0) { filename2 = filename2.Substring(0, nulPos); }
            _LastError = error;
            return filename2;
        }
    }

    public unsafe short[] GetDeviceSupportedLanguages(short DevIdx) {
        Int32 error = 0;
        // 40 shorts are pinned for the driver to fill; no DevIdx range check is made in this
        // method or the other list methods below.
        short[] list = new short[40];
        short[] OutPut = new short[0];
        fixed (short* point = list) {
            error = HT_DeviceLib_GetDeviceSupportedLanguages(DevIdx, point);
        }
        if (error >= 0) {
            int n;
            // The count starts at 1, so element 0 is always kept even when it is 0; the scan stops
            // at the first zero from index 1 onward or at the buffer end. For example, {3, 1, 7,
            // 0, ...} gives n = 3 and the result {3, 1, 7}, while a buffer with no zero yields all
            // 40 entries.
            for (n = 1; n < list.Length && list[n] != 0; n++) { }
            OutPut = new short[n];
            for (int i = 0; i < n; i++) { OutPut[i] = list[i]; }
            // On success _LastError is cleared to 0 rather than holding the driver's non-negative
            // result.
            _LastError = 0;
        } else {
            _LastError = error;
        }
        // A negative driver result leaves OutPut as the empty array created at the start.
        return OutPut;
    }

    public unsafe short[] GetDeviceSupportedAD_HW_Filter(short DevIdx) {
        Int32 error = 0;
        // The count-and-copy is the same as for the language list, but over 20 shorts.
        short[] list = new short[20];
        short[] OutPut = new short[0];
        fixed (short* point = list) {
            error = HT_DeviceLib_GetDeviceSupportedAD_HW_Filter(DevIdx, point);
        }
        if (error >= 0) {
            int n;
            // A buffer of {0, 0, ...} still yields a one-element array {0}, because n begins at 1.
            for (n = 1; n < list.Length && list[n] != 0; n++) { }
            OutPut = new short[n];
            for (int i = 0; i < n; i++) { OutPut[i] = list[i]; }
            _LastError = 0;
        } else {
            _LastError = error;
        }
        return OutPut;
    }

    public unsafe short[] GetDeviceChannelSupportedAD_HW_Filter(short DevIdx, short ChnIdx) {
        Int32 error = 0;
        short[] list = new short[20];
        short[] OutPut = new short[0];
        fixed (short* point = list) {
            // This differs from GetDeviceSupportedAD_HW_Filter only in passing ChnIdx to the
            // driver.
            error = HT_DeviceLib_GetDeviceChannelSupportedAD_HW_Filter(DevIdx, ChnIdx, point);
        }
        if (error >= 0) {
            int n;
            for (n = 1; n < list.Length && list[n] != 0; n++) { }
            OutPut = new short[n];
            for (int i = 0; i < n; i++) { OutPut[i] = list[i]; }
            _LastError = 0;
        } else {
            _LastError = error;
        }
        return OutPut;
    }

    public unsafe short[] GetDeviceSupportedAD_SW_Filter(short DevIdx) {
        Int32 error = 0;
        short[] list = new short[20];
        short[] OutPut = new short[0];
        fixed (short* point = list) {
            // This overload asks the driver about channel 0; the two-argument overload passes the
            // caller's channel to the same call.
            error = HT_DeviceLib_GetDeviceSupportedAD_SW_Filter(DevIdx, 0, point);
        }
        if (error >= 0) {
            int n;
            for (n = 1; n < list.Length && list[n] != 0; n++) { }
            OutPut = new short[n];
            for (int i = 0; i < n; i++) { OutPut[i] = list[i]; }
            _LastError = 0;
        } else {
            _LastError = error;
        }
        return OutPut;
    }

    public unsafe short[] GetDeviceSupportedAD_SW_Filter(short DevIdx, short ChnIdx) {
        Int32 error = 0;
        short[] list = new short[20];
        short[] OutPut = new short[0];
        fixed (short* point = list) {
            error = HT_DeviceLib_GetDeviceSupportedAD_SW_Filter(DevIdx, ChnIdx, point);
        }
        if (error >= 0) {
            int n;
            for (n = 1; n < list.Length && list[n] != 0; n++) { }
            OutPut = new short[n];
            for (int i = 0; i < n; i++) { OutPut[i] = list[i]; }
            _LastError = 0;
        } else {
            _LastError = error;
        }
        return OutPut;
    }

    public float GetChannelAD_SW_FilterConstant(short DevIdx, short ChnIdx) {
        // Neither DevIdx nor _LastError is handled here; the driver's float is the whole result.
        return HT_DeviceLib_GetChannelAD_SW_FilterConstant(DevIdx, ChnIdx);
    }

    public unsafe short[] GetDeviceSupportedFRQ_Min_Filter(short DevIdx) {
        Int32 error = 0;
        short[] list = new short[20];
        short[] OutPut = new short[0];
        fixed (short* point = list) {
            error = HT_DeviceLib_GetDeviceSupportedFRQ_Min_Filter(DevIdx, point);
        }
        if (error >= 0) {
            int n;
            for (n = 1; n < list.Length && list[n] != 0; n++) { }
            OutPut = new short[n];
            for (int i = 0; i < n; i++) { OutPut[i] = list[i]; }
        }
        // Here _LastError receives the driver result unchanged, not 0 on success as in the
        // language and AD filter lists.
        _LastError = error;
        return OutPut;
    }

    public unsafe float GetDeviceFRQ_MinGateTime(short DevIdx) {
        Int32 error = 0;
        float[] value = { 0 };
        fixed (float* point = value) {
            // The float is read through a pinned one-element array and is returned even on error,
            // so callers check _LastError.
            error = HT_DeviceLib_GetDeviceFRQ_MinGateTime(DevIdx, point);
        }
        // _LastError keeps only negative codes; any non-negative status is stored as 0.
        if (error < 0) {
            _LastError = error;
        } else {
            _LastError = 0;
        }
        return value[0];
    }

    public Int32 GetDeviceFRQ_MaxGateTimeFactor(short DevIdx) {
        Int32 error = 0;
        // The driver's return value is the factor itself, so it is returned unchanged and only a
        // negative result stays in _LastError.
        error = HT_DeviceLib_GetDeviceFRQ_MaxGateTimeFactor(DevIdx);

        if (error < 0) {
            _LastError = error;
        } else {
            _LastError = 0;
        }

        return error;
    }

    public unsafe short[] GetDeviceSupportedCanBaudrates(short DevIdx) {
        Int32 error = 0;
        short[] list = new short[20];
        short[] OutPut = new short[0];
        fixed (short* point = list) {
            error = HT_DeviceLib_GetDeviceSupportedCanBaudrates(DevIdx, point);
        }
        if (error >= 0) {
            int n;
            for (n = 1; n < list.Length && list[n] != 0; n++) { }
            OutPut = new short[n];
            for (int i = 0; i < n; i++) { OutPut[i] = list[i]; }
        }
        // As with the FRQ filter list, the raw driver result is stored in _LastError.
        _LastError = error;
        return OutPut;
    }

    public unsafe short[] GetDeviceSupportedRS232Baudrates(short DevIdx) {
        Int32 error = 0;
        short[] list = new short[20];
        short[] OutPut = new short[0];
        fixed (short* point = list) {
            error = HT_DeviceLib_GetDeviceSupportedRS232Baudrates(DevIdx, point);
        }
        if (error >= 0) {
            int n;
            for (n = 1; n < list.Length && list[n] != 0; n++) { }
            OutPut = new short[n];
            for (int i = 0; i < n; i++) { OutPut[i] = list[i]; }
        }
        _LastError = error;
        return OutPut;
    }

    public Int32 IfDeviceSupportAD_HW_Filter(short DevIdx) {
        Int32 error = 0;
        // The driver's answer is returned as is; _LastError is 0 unless the answer is negative.
        error = HT_DeviceLib_IfDeviceSupportAD_HW_Filter(DevIdx);

        if (error < 0) {
            _LastError = error;
        } else {
            _LastError = 0;
        }

        return error;
    }

    public Int32 IfFilterSettingsViaDeviceParameter(short DevIdx) {
        Int32 error = 0;
        error = HT_DeviceLib_IfFilterSettingViaDeviceParameter(DevIdx);

        if (error < 0) {
            _LastError = error;
        } else {
            _LastError = 0;
        }

        return error;
    }

    public Int32 IfDeviceSupport_SW_Filter(short DevIdx) {
        Int32 error = 0;
        error = HT_DeviceLib_IfDeviceSupport_SW_Filter(DevIdx);

        if (error < 0) {
            _LastError = error;
        } else {
            _LastError = 0;
        }

        return error;
    }

    public Int32 IfDeviceSupportLan(short DevIdx) {
        Int32 error = 0;
        error = HT_DeviceLib_IfDeviceSupportLan(DevIdx);

        if (error < 0) {
            _LastError = error;
        } else {
            _LastError = 0;
        }

        return error;
    }

    public Int32 IfDeviceSupportsDHCP(short DevIdx) {
        Int32 error = 0;
        error = HT_DeviceLib_IfDeviceSupportsDHCP(DevIdx);

        if (error < 0) {
            _LastError = error;
        } else {
            _LastError = 0;
        }

        return error;
    }

    public Int32 IfDeviceSupportCanPower(short DevIdx) {
        Int32 error = 0;
        error = HT_DeviceLib_IfDeviceSupportCanPower(DevIdx);

        if (error < 0) {
            _LastError = error;
        } else {
            _LastError = 0;
        }

        return error;
    }

    public Int32 IfDeviceSupportStartCanOpen(short DevIdx) {
        Int32 error = 0;
        error = HT_DeviceLib_IfDeviceSupportStartCanOpen(DevIdx);
        // This query stores the raw result in _LastError, so a positive answer is left there too,
        // unlike the other If queries here.
        _LastError = error;
        return error;
    }

    public Int32 IfDeviceSupportLogger(short DevIdx) {
        Int32 error = 0;
        error = HT_DeviceLib_IfDeviceSupportLogger(DevIdx);

        if (error < 0) {
            _LastError = error;
        } else {
            _LastError = 0;
        }

        return error;
    }

    public Int32 IfDeviceSupportPrinterSetting(short DevIdx) {
        Int32 error = 0;
        error = HT_DeviceLib_IfDeviceSupportPrinterSetting(DevIdx);

        if (error < 0) {
            _LastError = error;
        } else {
            _LastError = 0;
        }

        return error;
    }

    public Int32 IfDeviceSupportBlackboxMode(short DevIdx) {
        Int32 error = 0;
        error = HT_DeviceLib_IfDeviceSupportBlackboxMode(DevIdx);

        if (error < 0) {
            _LastError = error;
        } else {
            _LastError = 0;
        }

        return error;
    }

    public unsafe short[] GetDeviceSupportedPrinterControl(short DevIdx) {
        Int32 error = 0;
        short[] list = new short[20];
        short[] OutPut = new short[0];
        fixed (short* point = list) {
            error = HT_DeviceLib_GetDeviceSupportedPrinterControl(DevIdx, point);
        }
        if (error >= 0) {
            int n;
            for (n = 1; n < list.Length && list[n] != 0; n++) { }
            OutPut = new short[n];
            for (int i = 0; i < n; i++) { OutPut[i] = list[i]; }
        }
        // The printer control and printer type lists store the raw driver result in _LastError,
        // like the CAN and RS232 baud rate lists.
        _LastError = error;
        return OutPut;
    }

    public unsafe short[] GetDeviceSupportedPrinterTypes(short DevIdx) {
        Int32 error = 0;
        short[] list = new short[20];
        short[] OutPut = new short[0];
        fixed (short* point = list) {
            error = HT_DeviceLib_GetDeviceSupportedPrinterTypes(DevIdx, point);
        }
        if (error >= 0) {
            int n;
            for (n = 1; n < list.Length && list[n] != 0; n++) { }
            OutPut = new short[n];
            for (int i = 0; i < n; i++) { OutPut[i] = list[i]; }
        }
        _LastError = error;
        return OutPut;
    }

    public Int32 IfDeviceSupportHydrorunAuto(short DevIdx) {
        Int32 error = 0;
        error = HT_DeviceLib_IfDeviceSupportHydrorunAuto(DevIdx);

        if (error < 0) {
            _LastError = error;
        } else {
            _LastError = 0;
        }

        return error;
    }

    public Int32 IfDeviceSupportManualLinearisation(short DevIdx) {
        Int32 error = 0;
        error = HT_DeviceLib_IfDeviceSupportManualLinearisation(DevIdx);

        if (error < 0) {
            _LastError = error;
        } else {
            _LastError = 0;
        }

        return error;
    }

    public Int32 IfDeviceSupportDxDtParameter(short DevIdx) {
        Int32 error = 0;
        error = HT_DeviceLib_IfDeviceSupportDxDtParameter(DevIdx);

        if (error < 0) {
            _LastError = error;
        } else {
            _LastError = 0;
        }

        return error;
    }

    public Int32 IfDeviceSupportCan(short DevIdx) {
        Int32 error = 0;
        error = HT_DeviceLib_IfDeviceSupportCan(DevIdx);

        if (error < 0) {
            _LastError = error;
        } else {
            _LastError = 0;
        }

        return error;
    }

    public Int32 IfDeviceSupportsCanBusTermination(short DevIdx) {
        Int32 error = 0;
        error = HT_DeviceLib_IfDeviceSupportsCanBusTermination(DevIdx);

        if (error < 0) {
            _LastError = error;
        } else {
            _LastError = 0;
        }

        return error;
    }

    /// <summary>
    /// The bus count is returned. FillDeviceStructWithParameter reads the second CAN baud rate only
    /// when this is at least 2.
    /// </summary>
    public Int32 GetDeviceSupportedCanBusNumber(short DevIdx) {
        Int32 error = 0;
        error = HT_DeviceLib_GetDeviceSupportedCanBusNumber(DevIdx);

        // A negative result is both returned and stored, so the >= 2 test in
        // FillDeviceStructWithParameter treats it like a single bus and skips bus 1.
        if (error < 0) {
            _LastError = error;
        } else {
            _LastError = 0;
        }

        return error;
    }

    public Int32 ResetDeviceStruct(short DevIdx, ref DEVICE_PAR Dev) {
        Int32 error = 0;
        // The bound here is MAX_DEVICES rather than _DeviceCounter as in the memory accessors, so
        // this check does not depend on how many devices have been counted.
        if (DevIdx >= MAX_DEVICES) {
            _LastError = error = unchecked((Int32)HT_ERR_DevIdx_OUT_OF_RANGE);
            return error;
        }
        // Only the DevIdx slot of each array is written, and the entries for other devices are
        // left alone. LoggerFlag, HYDROrunFlag and the TCP fields are not reset here.
        Dev.Language[DevIdx] = 1;
        Dev.IsdsFlag[DevIdx] = true;
        Dev.IsdsUnit[DevIdx] = 0;
        Dev.HWFilterMode[DevIdx] = 2;
        Dev.CanActivFlag[DevIdx, 0] = false;
        Dev.CanActivFlag[DevIdx, 1] = false;
        Dev.CanTerminationFlag[DevIdx, 0] = false;
        Dev.CanTerminationFlag[DevIdx, 1] = false;
        Dev.CanPowerFlag[DevIdx] = false;
        Dev.CanBaudRate[DevIdx, 0] = 7;
        Dev.CanBaudRate[DevIdx, 1] = 7;
        Dev.RS232BaudRate[DevIdx] = 5;

        // GetDeviceAD sits in the loop condition and so is called on every pass; only the first
        // GetDeviceAD(DevIdx) channel slots are reset, and a count of 0 or less resets none.
        for (short i = 0; i < GetDeviceAD(DevIdx); i++) {
            Dev.AD_HW_Filter[DevIdx, i] = 2;
            Dev.AD_SW_Filter[DevIdx, i] = 0;
        }
        // The frequency slots are indexed from 0 here, while FillDeviceStructWithParameter reads
        // their values from driver channels numbered after the AD channels.
        for (short i = 0; i < GetDeviceFRQ(DevIdx); i++) {
            Dev.FRQ_MinFilter[DevIdx, i] = 2;
            Dev.FRQ_GateTime[DevIdx, i] = 1;
        }
        Dev.Company[DevIdx] = "Sample Metering Ltd 12345 Sampletown    Main Street";
        Dev.PaperFormat[DevIdx] = 0;
        Dev.PrinterControl[DevIdx] = 4;
        Dev.PrinterType[DevIdx] = 7;
        // error is still 0 here, so success returns 0 without touching _LastError.
        return error;
    }

    public Int32 ReadDeviceParameter(short DevIdx) {
        Int32 error = 0;
        if (!_LicenseFlag) {
            uint HT_ERR_NO_LICENSE = 0xE0000303;
            // The uint local is cast in the default unchecked context, and because its top bit is
            // set it becomes a negative Int32, matching the sign rule of the other error codes.
            _LastError = error = (Int32)HT_ERR_NO_LICENSE;
            return error;
        }
        // For TCP the cTcp object does the read and its result is cast to Int32; every other
        // interface type goes to the driver.
        if (_InterfaceType == HTCL_TYP_INTERFACE.TCP) {
            error = (Int32)cTcp.ReadDeviceParameter(DevIdx);
        } else {
            error = HT_DeviceLib_ReadDeviceParameter(DevIdx);
        }
        _LastError = error;
        return error;
    }

    public Int32 ReadDeviceParameter(short DevIdx, ref DEVICE_PAR Dev) {
        Int32 error = 0;
        if (!_LicenseFlag) {
            uint HT_ERR_NO_LICENSE = 0xE0000303;
            _LastError = error = (Int32)HT_ERR_NO_LICENSE;
            return error;
        }
        // This overload calls the driver directly, whatever _InterfaceType is.
        error = HT_DeviceLib_ReadDeviceParameter(DevIdx);
        _LastError = error;
        // The struct is filled only when the read returns exactly 0; a positive result is returned
        // but the fill is skipped.
        if (error == 0) {
            // The fill's result replaces the read's, and the fill also rewrites _LastError.
            error = FillDeviceStructWithParameter(DevIdx, ref Dev);
        }
        return error;
    }

    public Int32 FillDeviceStructWithParameter(short DevIdx, ref DEVICE_PAR Dev) {
        // No DevIdx check is made, and each getter's value goes into the DevIdx slot of Dev. The
        // language result is cast to byte with no sign test, so only its low 8 bits are kept.
        Dev.Language[DevIdx] = (byte)GetDeviceLanguage(DevIdx);
        Int32 error = GetDeviceLoggerMode(DevIdx);
        // A flag becomes true only for a result of exactly 1; 0, any other value and any negative
        // error all give false, so the flag reads never stop the fill.
        if (error == 1) { Dev.LoggerFlag[DevIdx] = true; }
        else { Dev.LoggerFlag[DevIdx] = false; }
        error = GetDeviceHYDROrunMode(DevIdx);
        if (error == 1) { Dev.HYDROrunFlag[DevIdx] = true; }
        else { Dev.HYDROrunFlag[DevIdx] = false; }
        if (GetDeviceISDSFlag(DevIdx) == 1) { Dev.IsdsFlag[DevIdx] = true; }
        else { Dev.IsdsFlag[DevIdx] = false; }
        error = GetDeviceISDSUnit(DevIdx);
        // Here and for most later reads, a negative result returns at once and leaves Dev partly
        // updated: slots already written keep their new values and the rest keep their old ones.
        if (error < 0) { return error; }
        Dev.IsdsUnit[DevIdx] = (byte)error;
        error = GetDeviceAD_HW_FilterMode(DevIdx);
        if (error < 0) { return error; }
        Dev.HWFilterMode[DevIdx] = (ushort)error;
        // The flags of both CAN buses are read with BusIdx 0 and 1, whatever number of buses the
        // device reports.
        for (short i = 0; i < 2; i++) {
            if (GetDeviceCanFlag(DevIdx, i) == 1) { Dev.CanActivFlag[DevIdx, i] = true; }
            else { Dev.CanActivFlag[DevIdx, i] = false; }
            if (GetDeviceCanBusTerminationFlag(DevIdx, i) == 1) { Dev.CanTerminationFlag[DevIdx, i] = true; }
            else { Dev.CanTerminationFlag[DevIdx, i] = false; }
        }
        if (GetDeviceCanPowerFlag(DevIdx) == 1) { Dev.CanPowerFlag[DevIdx] = true; }
        else { Dev.CanPowerFlag[DevIdx] = false; }
        // Bus 0's baud rate is always read. Bus 1 is read only when the device reports at least
        // two supported buses, and otherwise its slot keeps its earlier value.
        error = GetDeviceCanBaudrateEx(DevIdx, 0);
        if (error < 0) { return error; }
        Dev.CanBaudRate[DevIdx, 0] = (ushort)error;
        if (GetDeviceSupportedCanBusNumber(DevIdx) >= 2) {
            error = GetDeviceCanBaudrateEx(DevIdx, 1);
            if (error < 0) { return error; }
            Dev.CanBaudRate[DevIdx, 1] = (ushort)error;
        }
        error = GetDeviceRS232Baudrate(DevIdx);
        if (error < 0) { return error; }
        Dev.RS232BaudRate[DevIdx] = (ushort)error;

        // Each AD channel supplies one hardware and one software filter value, and the channel
        // count comes from GetDeviceAD, which is called again on every pass.
        for (short i = 0; i < GetDeviceAD(DevIdx); i++) {
            error = GetDeviceAD_HW_Filter(DevIdx, i);
            if (error < 0) { return error; }
            Dev.AD_HW_Filter[DevIdx, i] = (ushort)error;
            error = GetDeviceAD_SW_Filter(DevIdx, i);
            if (error < 0) { return error; }
            Dev.AD_SW_Filter[DevIdx, i] = (ushort)error;
        }
        for (short i = 0; i < GetDeviceFRQ(DevIdx); i++) {
            // Frequency channels follow the AD channels in the driver's numbering, so with 4 AD
            // channels the first FRQ slot (i = 0) reads driver channel 4 and the second reads
            // channel 5.
            error = GetDeviceFRQ_MinFilter(DevIdx, (short)(GetDeviceAD(DevIdx) + i));
            if (error < 0) { return error; }
            Dev.FRQ_MinFilter[DevIdx, i] = (ushort)error;
            error = GetDeviceFRQ_GateTime(DevIdx, (short)(GetDeviceAD(DevIdx) + i));
            // A negative gate time does not stop the fill; that slot just keeps its earlier value.
            if (error >= 0) { Dev.FRQ_GateTime[DevIdx, i] = (ushort)error; }
        }
        // The company name is not checked for errors; it is empty if the driver wrote nothing into
        // the zeroed buffer.
        Dev.Company[DevIdx] = GetDeviceCompanyName(DevIdx);
        error = GetDevicePaperFormat(DevIdx);
        if (error < 0) { return error; }
        Dev.PaperFormat[DevIdx] = (byte)error;
        error = GetDevicePrinterControl(DevIdx);
        if (error < 0) { return error; }
        Dev.PrinterControl[DevIdx] = (byte)error;
        error = GetDevicePrinterType(DevIdx);
        if (error < 0) { return error; }
        Dev.PrinterType[DevIdx] = (byte)error;

        // The network fields are not checked: each Int32 result is cast to UInt32 in the unchecked
        // context, so its 32 bits are kept as they are.
        error = GetDeviceTcpAddress(DevIdx);
        Dev.TcpAddress[DevIdx] = (UInt32)error;
        Dev.TcpPassword[DevIdx] = GetDeviceTcpPassword(DevIdx);
        Dev.GatewayAddress[DevIdx] = (UInt32)GetDeviceGatewayAddress(DevIdx);
        Dev.SubnetMask[DevIdx] = (UInt32)GetDeviceSubnetMask(DevIdx);
        Dev.TcpStationName[DevIdx] = GetDeviceTcpStationName(DevIdx);
        // _LastError is set to 0 at the end, replacing whatever status the getters above left in
        // it, and 0 is returned.
        error = 0;
        _LastError = error;
        return error;
    }

    public Int32 WriteDeviceParameter(short DevIdx) {
        Int32 error = 0;
        if (!_LicenseFlag) {
            uint HT_ERR_NO_LICENSE = 0xE0000303;
            _LastError = error = (Int32)HT_ERR_NO_LICENSE;
            return error;
        }
        // The license gate and the TCP or driver choice are the same as in the single-argument
        // ReadDeviceParameter.
        if (_InterfaceType == HTCL_TYP_INTERFACE.TCP) {
            error = (Int32)cTcp.WriteDeviceParameter(DevIdx);
        } else {
            error = HT_DeviceLib_WriteDeviceParameter(DevIdx);
        }
        _LastError = error;
        return error;
    }

    public Int32 WriteDeviceDateAndTime() {
        Int32 error = 0;
        if (_InterfaceType == HTCL_TYP_INTERFACE.TCP) {
            // Over TCP the call goes to cTcp with device index 0; otherwise
            // HT_DeviceLib_WriteAllDevicesDateAndTime is called, which takes no device index.
            error = (Int32)cTcp.WriteDeviceDateAndTime(0);
        } else {
            error = HT_DeviceLib_WriteAllDevicesDateAndTime();
        }
        _LastError = error;
        return error;
    }

    public Int32 WriteDeviceDateAndTime(short DevIdx) {
        Int32 error = 0;
        if (_InterfaceType == HTCL_TYP_INTERFACE.TCP) {
            error = (Int32)cTcp.WriteDeviceDateAndTime(DevIdx);
        } else {
            error = HT_DeviceLib_WriteDeviceDateAndTime(DevIdx);
        }
        _LastError = error;
        return error;
    }

    public Int32 GetDeviceLanguage(short DevIdx) {
        Int32 error = 0;
        // Each Int32 getter and setter from here through GetDeviceSubnetMask stores the driver's
        // raw result in _LastError, so after a successful read _LastError holds the value itself
        // rather than 0.
        error = HT_DeviceLib_GetDeviceLanguage(DevIdx);
        _LastError = error;
        return error;
    }

    public Int32 SetDeviceLanguage(short DevIdx, short Language) {
        Int32 error = 0;
        error = HT_DeviceLib_SetDeviceLanguage(DevIdx, Language);
        _LastError = error;
        return error;
    }

    public Int32 GetDeviceISDSFlag(short DevIdx) {
        Int32 error = 0;
        error = HT_DeviceLib_GetDeviceISDSFlag(DevIdx);
        _LastError = error;
        return error;
    }

    public Int32 SetDeviceISDSFlag(short DevIdx, short Flag) {
        Int32 error = 0;
        error = HT_DeviceLib_SetDeviceISDSFlag(DevIdx, Flag);
        _LastError = error;
        return error;
    }

    public Int32 GetDeviceLoggerMode(short DevIdx) {
        Int32 error = 0;
        error = HT_DeviceLib_GetDeviceLoggerMode(DevIdx);
        _LastError = error;
        return error;
    }

    public Int32 GetDeviceHYDROrunMode(short DevIdx) {
        Int32 error = 0;
        error = HT_DeviceLib_GetDeviceHYDROrunMode(DevIdx);
        _LastError = error;
        return error;
    }

    public Int32 GetDeviceISDSUnit(short DevIdx) {
        Int32 error = 0;
        error = HT_DeviceLib_GetDeviceISDSUnit(DevIdx);
        _LastError = error;
        return error;
    }

    public Int32 GetDeviceAD_HW_FilterMode(short DevIdx) {
        Int32 error = 0;
        error = HT_DeviceLib_GetDeviceAD_HW_FilterMode(DevIdx);
        _LastError = error;
        return error;
    }

    /// <summary>
    /// BusIdx selects the CAN bus, and FillDeviceStructWithParameter asks for buses 0 and 1.
    /// </summary>
    public Int32 GetDeviceCanFlag(short DevIdx, short BusIdx) {
        Int32 error = 0;
        error = HT_DeviceLib_GetDeviceCanFlag(DevIdx, BusIdx);
        _LastError = error;
        return error;
    }

    public Int32 GetDeviceCanBusTerminationFlag(short DevIdx, short BusIdx) {
        Int32 error = 0;
        error = HT_DeviceLib_GetDeviceCanBusTerminationFlag(DevIdx, BusIdx);
        _LastError = error;
        return error;
    }

    public Int32 GetDeviceCanPowerFlag(short DevIdx) {
        Int32 error = 0;
        error = HT_DeviceLib_GetDeviceCanPowerFlag(DevIdx);
        _LastError = error;
        return error;
    }

    public Int32 GetDeviceCanBaudrateEx(short DevIdx, short BusIdx) {
        Int32 error = 0;
        // A non-negative result is the baud rate setting itself, which
        // FillDeviceStructWithParameter stores as ushort.
        error = HT_DeviceLib_GetDeviceCanBaudrate(DevIdx, BusIdx);
        _LastError = error;
        return error;
    }

    public Int32 GetDeviceRS232Baudrate(short DevIdx) {
        Int32 error = 0;
        error = HT_DeviceLib_GetDeviceRS232Baudrate(DevIdx);
        _LastError = error;
        return error;
    }

    public Int32 GetDeviceAD_HW_Filter(short DevIdx, short ChnIdx) {
        Int32 error = 0;
        error = HT_DeviceLib_GetDeviceAD_HW_Filter(DevIdx, ChnIdx);
        _LastError = error;
        return error;
    }

    public Int32 GetDeviceAD_SW_Filter(short DevIdx, short ChnIdx) {
        Int32 error = 0;
        error = HT_DeviceLib_GetDeviceAD_SW_Filter(DevIdx, ChnIdx);
        _LastError = error;
        return error;
    }

    public Int32 GetDeviceFRQ_MinFilter(short DevIdx, short ChnIdx) {
        Int32 error = 0;
        // ChnIdx is the driver's channel number, which FillDeviceStructWithParameter computes for
        // frequency channels as the AD count plus the frequency index.
        error = HT_DeviceLib_GetDeviceFRQ_MinFilter(DevIdx, ChnIdx);
        _LastError = error;
        return error;
    }

    public Int32 GetDeviceFRQ_GateTime(short DevIdx, short ChnIdx) {
        Int32 error = 0;
        error = HT_DeviceLib_GetDeviceFRQ_GateTime(DevIdx, ChnIdx);
        _LastError = error;
        return error;
    }

    public Int32 GetDevicePaperFormat(short DevIdx) {
        Int32 error = 0;
        // Paper format, printer control and printer type each come back as the return value and
        // are narrowed to byte by FillDeviceStructWithParameter.
        error = HT_DeviceLib_GetDevicePaperFormat(DevIdx);
        _LastError = error;
        return error;
    }

    public Int32 GetDevicePrinterControl(short DevIdx) {
        Int32 error = 0;
        error = HT_DeviceLib_GetDevicePrinterControl(DevIdx);
        _LastError = error;
        return error;
    }

    public Int32 GetDevicePrinterType(short DevIdx) {
        Int32 error = 0;
        error = HT_DeviceLib_GetDevicePrinterType(DevIdx);
        _LastError = error;
        return error;
    }

    public Int32 GetDeviceTcpAddress(short DevIdx) {
        Int32 error = 0;
        // The address comes back as an Int32, which FillDeviceStructWithParameter reinterprets as
        // UInt32.
        error = HT_DeviceLib_GetDeviceTcpAddress(DevIdx);
        _LastError = error;
        return error;
    }

    public Int32 GetDeviceGatewayAddress(short DevIdx) {
        Int32 error = 0;
        error = HT_DeviceLib_GetDeviceGatewayAddress(DevIdx);
        _LastError = error;
        return error;
    }

    public Int32 GetDeviceSubnetMask(short DevIdx) {
        Int32 error = 0;
        error = HT_DeviceLib_GetDeviceSubnetMask(DevIdx);
        _LastError = error;
        return error;
    }

    public unsafe String GetDeviceCompanyName(short DevIdx) {
        Int32 error = 0;
        // A zeroed 52-byte buffer is pinned for the name; the driver status goes to _LastError and
        // the text up to the first NUL is returned either way.
        byte[] text = new byte[52];
        fixed (byte* point = text) {
            error = HT_DeviceLib_GetDeviceCompanyName(DevIdx, point);
        }
        _LastError = error;
        return TextUpToNul(text);
    }

    public unsafe String GetDeviceTcpPassword(short DevIdx) {
        Int32 error = 0;
        // The password and station name use 16-byte buffers, so at most 16 bytes of text come
        // back, all of them when no NUL is present.
        byte[] text = new byte[16];
        fixed (byte* point = text) {
            error = HT_DeviceLib_GetDeviceTcpPassword(DevIdx, point);
        }
        _LastError = error;
        return TextUpToNul(text);
    }

    public unsafe String GetDeviceTcpStationName(short DevIdx) {
        Int32 error = 0;
        byte[] text = new byte[16];
        fixed (byte* point = text) {
            error = HT_DeviceLib_GetDeviceTcpStationName(DevIdx, point);
        }
        _LastError = error;
        return TextUpToNul(text);
    }

    // Returns the text of a driver buffer up to the first '\0'
    private static String TextUpToNul(byte[] text) {
        // Decoding uses the platform default encoding from Encoding.GetEncoding(0), and when no
        // '\0' is found the whole decoded buffer is returned.
        String s = Encoding.GetEncoding(0).GetString(text);
        int nulPos = s.IndexOf('\0');
        return nulPos >= 0 ? s.Substring(0, nulPos) : s;
    }

    // Converts "dd.MM.yyyy HH:mm" into the instrument's second counter
    public unsafe UInt32 TimeToSecCounter(string Time) {
        // A '\0' is appended before the copy to a char array so the driver sees a terminated
        // string; .NET chars are UTF-16, so the pointer addresses 16-bit code units.
        char[] cTime = (Time + '\0').ToCharArray();
        fixed (char* p = cTime) {
            // Returning inside fixed is allowed: the array stays pinned for the driver call and is
            // released when the block exits.
            return HT_DeviceLib_TimeToSecCounter(p);
        }
    }
}

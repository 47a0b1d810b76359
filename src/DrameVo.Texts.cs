/*
 * Turns numeric device settings and status codes into display text. The public methods with
 * language-specific wording read the static _Language field and hand off to a private EN or DE
 * variant: 1 picks DE, 2 picks EN, and any other value returns an empty string. Other methods map
 * codes straight to fixed text whatever the language, such as baud rates, panel sizes, paper
 * format and language names. The switch-based lookups return an empty string for any code they
 * don't list. A few helpers build text from numbers instead: a bit mask as a list of names, time
 * lists in the largest unit that divides evenly, a packed IPv4 address, and a measured value with
 * its status.
 */
using System;

public partial class DrameVo
{
    /// <summary>
    /// If _Language is unset or unsupported, the caller gets "" rather than an exception. The other
    /// public dispatchers below that switch on _Language follow this same pattern.
    /// </summary>
    public static string FunctionBlockMaskToString(uint BlockMask)
    {
        switch (_Language) {
            case 1: // _Language = de
                return FunctionBlockMaskToStringDE(BlockMask);
            case 2: // _Language = en
                return FunctionBlockMaskToStringEN(BlockMask);
            default:
                return "";
        }
    }

    /// <summary>
    /// Builds a comma-separated list of function block names from the low bits of BlockMask,
    /// starting with bit 0. Example: 5 (binary 101) gives "Channel,Memory", and 0 gives "". Bits 6
    /// and above are never examined because the loop runs only as many times as name_list has
    /// entries.
    /// </summary>
    private static string FunctionBlockMaskToStringEN(uint BlockMask)
    {
        // The last entry is empty, so when bit 5 is set it adds nothing.
        string[] name_list = { "Channel", "Display", "Memory", "Device", "Project", "" };
        // Mask stays at 1. BlockMask is shifted right on each pass instead, so the bit under test
        // is always in position 0.
        uint Mask = 1;
        string text = "";
        for (int ii = 0; ii < name_list.Length; ii++)
        {
            // The length check skips empty names. The comma is added only before the second and
            // later names, so the result has no leading or trailing separator.
            if ((BlockMask & Mask) == Mask && name_list[ii].Length > 0)
            {
                if (text.Length > 0)
                {
                    text += ",";
                }
                text += name_list[ii];
            }
            // BlockMask is a uint parameter passed by value, so shifting it here does not change
            // the caller's variable.
            BlockMask >>= 1;
        }
        return text;
    }

    /// <summary>
    /// Maps trigger mode codes 0 to 5 to English labels. Any other code, including negative ones,
    /// returns "".
    /// </summary>
    private static string TriggerModeToStringEN(int Source)
    {
        switch (Source) {
            case 0: // TORREROConstDefs.Triggermode.NO:
                return "NO";
            case 1: // TORREROConstDefs.Triggermode.CHANNEL:
                return "CHANNEL";
            case 2: // TORREROConstDefs.Triggermode.MEMORY:
                return "MEMORY";
            case 3: // TORREROConstDefs.Triggermode.KEY:
                return "KEY";
            case 4: // TORREROConstDefs.Triggermode.MANUAL:
                return "MANUAL";
            case 5: // TORREROConstDefs.Triggermode.TIMER:
                return "TIMER";
        }
        return "";
    }

    /// <summary>
    /// Dispatches the external power state on _Language, in the same way as the other dispatchers.
    /// </summary>
    public static string ExternalPowerStateToString(int State)
    {
        switch (_Language) {
            case 1:
                return ExternalPowerStateToStringDE(State);
            case 2:
                return ExternalPowerStateToStringEN(State);
            default:
                return "";
        }
    }

    /// <summary>
    /// Unknown states give "".
    /// </summary>
    private static string ExternalPowerStateToStringEN(int State)
    {
        // Codes 0 to 3 return full sentences rather than the short uppercase labels used by most
        // other EN lookups.
        switch (State) {
            case 0: // TORREROProtoConst.EXTERNAL_POWER_NONE:
                return "No external power supply is connected";
            case 1: // TORREROProtoConst.EXTERNAL_POWER_MIN_FOR_INSTR:
                return "External power supply with minimum power for instrument operation";
            case 2: // TORREROProtoConst.EXTERNAL_POWER_MIN_FOR_SENSOR:
                return "External power supply with minimum power for sensor power supply";
            case 3: // TORREROProtoConst.EXTERNAL_POWER_MAX:
                return "External power supply with maximum power for providing battery charging";
        }
        return "";
    }

    /// <summary>
    /// Dispatches trigger conditions on _Language. The two-argument overload below falls back to
    /// this method.
    /// </summary>
    public static string TriggerConditionToString(int Condition)
    {
        switch (_Language) {
            case 1:
                return TriggerConditionToStringDE(Condition);
            case 2:
                return TriggerConditionToStringEN(Condition);
            default:
                return "";
        }
    }

    /// <summary>
    /// For Type 6 or 7 the condition is shown as a switch state: condition 0 gives "OFF" and 1
    /// gives "ON", in fixed English whatever _Language is. Any other Type, or a Type 6/7 condition
    /// such as 2 or 3, goes to the single-argument overload and gets the language-specific text.
    /// </summary>
    public static string TriggerConditionToString(int Condition, int Type)
    {
        switch (Type)
        {
            case 6:
            case 7:
                switch (Condition)
                {
                    case 0: // TORREROConstDefs.Conditions.GREATER:
                        return "OFF";
                    case 1: // TORREROConstDefs.Conditions.LOWER:
                        return "ON";
                }
                // This break leaves only the outer switch. Unmatched conditions therefore reach
                // the fallback call below instead of returning "".
                break;
        }
        return TriggerConditionToString(Condition);
    }

    /// <summary>
    /// Dispatches calculation method codes on _Language.
    /// </summary>
    public static string CalcMethodToString(int Method)
    {
        switch (_Language) {
            case 1:
                return CalcMethodToStringDE(Method);
            case 2:
                return CalcMethodToStringEN(Method);
            default:
                return "";
        }
    }

    /// <summary>
    /// Maps calculation method codes 0 to 29 to labels. The channel-arithmetic methods use
    /// mixed-case labels such as "Ch1-Ch2", while most others are uppercase words. Codes outside 0
    /// to 29 return "".
    /// </summary>
    private static string CalcMethodToStringEN(int Method)
    {
        switch (Method) {
            case 0: // TORREROConstDefs.CalcMethods.UNDEFINED:
                return "UNDEFINED";
            case 1: // TORREROConstDefs.CalcMethods.CALIB:
                return "CALIB";
            case 2: // TORREROConstDefs.CalcMethods.LINEARISATION:
                return "LINEARISATION";
            case 3: // TORREROConstDefs.CalcMethods.CH1_CH2:
                return "Ch1-Ch2";
            case 4: // TORREROConstDefs.CalcMethods.CH3_CH4:
                return "Ch3-Ch4";
            case 5: // TORREROConstDefs.CalcMethods.CH5_CH6:
                return "Ch5-Ch6";
            case 6: // TORREROConstDefs.CalcMethods.CH7_CH8:
                return "Ch7-Ch8";
            case 7: // TORREROConstDefs.CalcMethods.AD1_DT:
                return "AD1/dt";
            case 8: // TORREROConstDefs.CalcMethods.FRQ1_DT:
                return "FRQ1/dt";
            case 9: // TORREROConstDefs.CalcMethods.POWER:
                return "POWER";
            case 10: // TORREROConstDefs.CalcMethods.FORMULA:
                return "FORMULA";
            case 11: // TORREROConstDefs.CalcMethods.CAN:
                return "CAN";
            case 12: // TORREROConstDefs.CalcMethods.MULTIMETER:
                return "MULTIMETER";
            case 13: // TORREROConstDefs.CalcMethods.CALC1_DT:
                return "CALC1/dt";
            case 14: // TORREROConstDefs.CalcMethods.VISCOSITY:
                return "VISCOSITY";
            case 15: // TORREROConstDefs.CalcMethods.FRQ1_FRQ2:
                return "FRQ1-FRQ2";
            case 16: // TORREROConstDefs.CalcMethods.ADD:
                return "ADD";
            case 17: // TORREROConstDefs.CalcMethods.SUB:
                return "SUB";
            case 18: // TORREROConstDefs.CalcMethods.MUL:
                return "MUL";
            case 19: // TORREROConstDefs.CalcMethods.DIV:
                return "DIV";
            case 20: // TORREROConstDefs.CalcMethods.DIFF:
                return "DIFF";
            case 21: // TORREROConstDefs.CalcMethods.CH1_PLUS_CH2:
                return "Ch1+Ch2";
            case 22: // TORREROConstDefs.CalcMethods.CH5_PLUS_CH6:
                return "Ch5+Ch6";
            case 23: // TORREROConstDefs.CalcMethods.POWER_Dp:
                return "POWER dp";
            case 24: // TORREROConstDefs.CalcMethods.CH3_CH1:
                return "Ch1-Ch3";
            case 25: // TORREROConstDefs.CalcMethods.CH4_CH1:
                return "Ch1-Ch4";
            case 26: // TORREROConstDefs.CalcMethods.CH3_CH2:
                return "Ch2-Ch3";
            case 27: // TORREROConstDefs.CalcMethods.CH4_CH5:
                return "Ch4-Ch5";
            case 28: // TORREROConstDefs.CalcMethods.FRQ2_DT:
                return "FRQ2/dt";
            case 29: // TORREROConstDefs.CalcMethods.CH2_PLUS_CH3:
                return "Ch2+Ch3";
        }
        return "";
    }

    /// <summary>
    /// Dispatches CAN data format codes on _Language.
    /// </summary>
    public static string CanFormatToString(int Format)
    {
        switch (_Language) {
            case 1:
                return CanFormatToStringDE(Format);
            case 2:
                return CanFormatToStringEN(Format);
            default:
                return "";
        }
    }

    /// <summary>
    /// Format codes start at 1. Code 0 is not listed, so it returns "" like any other unknown code.
    /// </summary>
    private static string CanFormatToStringEN(int Format)
    {
        switch (Format) {
            case 1: // TORREROProtoConst.CANFORMAT.TEXT:
                return "TEXT";
            case 2: // TORREROProtoConst.CANFORMAT.BINARY:
                return "BINARY (BYTE)";
            case 3: // TORREROProtoConst.CANFORMAT.BIT:
                return "BINARY (BIT)";
            case 4: // TORREROProtoConst.CANFORMAT.PDO:
                return "PDO";
            case 5: // TORREROProtoConst.CANFORMAT.FLOAT:
                return "FLOAT";
            case 6: // TORREROProtoConst.CANFORMAT.ORG:
                return "ORIGINAL";
            case 7: // TORREROProtoConst.CANFORMAT.CanOpen:
                return "CanOpen";
        }
        return "";
    }

    /// <summary>
    /// Dispatches CAN filter types on _Language.
    /// </summary>
    public static string CanFilterToString(int Type)
    {
        switch (_Language) {
            case 1:
                return CanFilterToStringDE(Type);
            case 2:
                return CanFilterToStringEN(Type);
            default:
                return "";
        }
    }

    /// <summary>
    /// Codes 0 to 3. Code 3 joins the two single filters into the label "CMD+IDX".
    /// </summary>
    private static string CanFilterToStringEN(int Type)
    {
        switch (Type) {
            case 0: // TORREROProtoConst.CAN_FILTER.NO:
                return "NO";
            case 1: // TORREROProtoConst.CAN_FILTER.CMD:
                return "CMD";
            case 2: // TORREROProtoConst.CAN_FILTER.IDX:
                return "IDX";
            case 3: // TORREROProtoConst.CAN_FILTER.CMD_IDX:
                return "CMD+IDX";
        }
        return "";
    }

    /// <summary>
    /// Dispatches CAN calculation types on _Language.
    /// </summary>
    public static string CanCalculationToString(int Type)
    {
        switch (_Language) {
            case 1:
                return CanCalculationToStringDE(Type);
            case 2:
                return CanCalculationToStringEN(Type);
            default:
                return "";
        }
    }

    /// <summary>
    /// Only codes 0 and 1 have labels. Any other value returns "".
    /// </summary>
    private static string CanCalculationToStringEN(int Type)
    {
        switch (Type) {
            case 0: // TORREROProtoConst.CAN_CALCULATION.REFERENCE_LIST:
                return "REF.-LIST";
            case 1: // TORREROProtoConst.CAN_CALCULATION.OFS_FACTOR:
                return "OFS./FACTOR";
        }
        return "";
    }

    /// <summary>
    /// Dispatches digital output modes on _Language.
    /// </summary>
    public static string DioOutModeToString(int Mode)
    {
        switch (_Language) {
            case 1:
                return DioOutModeToStringDE(Mode);
            case 2:
                return DioOutModeToStringEN(Mode);
            default:
                return "";
        }
    }

    /// <summary>
    /// Codes 0 to 4. The labels are shorter than the names in the inline comments; for example,
    /// code 2 shows as "MEM-TRIG".
    /// </summary>
    private static string DioOutModeToStringEN(int Mode)
    {
        switch (Mode) {
            case 0: // TORREROProtoConst.DIO_OUT_MODE_INACTIVE:
                return "INACTIVE";
            case 1: // TORREROProtoConst.DIO_OUT_MODE_CD_LEVEL:
                return "CHANNEL";
            case 2: // TORREROProtoConst.DIO_OUT_MODE_CD_LEVEL_MEM_TRIG:
                return "MEM-TRIG";
            case 3: // TORREROProtoConst.DIO_OUT_MODE_KEY:
                return "KEY";
            case 4: // TORREROProtoConst.DIO_OUT_MODE_MANUAL:
                return "MANUAL";
        }
        return "";
    }

    /// <summary>
    /// Codes 0 to 3. When this is reached through the two-argument overload with Type 6 or 7, codes
    /// 0 and 1 never arrive here, because they have already been replaced by "OFF" and "ON".
    /// </summary>
    private static string TriggerConditionToStringEN(int Condition)
    {
        switch (Condition) {
            case 0: // TORREROConstDefs.Conditions.GREATER:
                return "GREATER";
            case 1: // TORREROConstDefs.Conditions.LOWER:
                return "LOWER";
            case 2: // TORREROConstDefs.Conditions.RISING:
                return "RISING";
            case 3: // TORREROConstDefs.Conditions.FALLING:
                return "FALLING";
        }
        return "";
    }

    /// <summary>
    /// A two-state lookup for the analog output, reached through AnalogOutStateToString.
    /// </summary>
    private static string AnalogOutStateToStringEN(int State)
    {
        switch (State) {
            case 0: // TORREROProtoConst.ANALOG_OUT_STATE_INACTIVE:
                return "INACTIVE";
            case 1: // TORREROProtoConst.ANALOG_OUT_STATE_ACTIVE:
                return "ACTIVE";
        }
        return "";
    }

    /// <summary>
    /// Dispatches the analog output source on _Language.
    /// </summary>
    public static string AnalogOutSourceToString(int Source)
    {
        switch (_Language) {
            case 1:
                return AnalogOutSourceToStringDE(Source);
            case 2:
                return AnalogOutSourceToStringEN(Source);
            default:
                return "";
        }
    }

    /// <summary>
    /// Only source codes 0 and 1 have labels. Any other value returns "".
    /// </summary>
    private static string AnalogOutSourceToStringEN(int Source)
    {
        switch (Source) {
            case 0: // TORREROProtoConst.ANALOG_OUT_CH_1:
                return "CHANNEL";
            case 1: // TORREROProtoConst.ANALOG_OUT_VOLT:
                return "GENERATOR";
        }
        return "";
    }

    /// <summary>
    /// Dispatches the analog output state on _Language. Its EN lookup is defined above
    /// AnalogOutSourceToString.
    /// </summary>
    public static string AnalogOutStateToString(int State)
    {
        switch (_Language) {
            case 1:
                return AnalogOutStateToStringDE(State);
            case 2:
                return AnalogOutStateToStringEN(State);
            default:
                return "";
        }
    }

	/// <summary>
	/// Returns each language's own name for its code, independent of _Language, so the list reads
	/// the same in any UI language. Codes run from 1 to 22, plus 99 for a user-defined language.
	/// The chain is not in numeric order (8 is tested before 7), but each code appears once, so the
	/// order does not change the result. Unlisted codes such as 0 or 23 return "".
	/// </summary>
	public static string LanguageTypeToString(int Type)
	{
        if (Type == 1) {
            return "Deutsch";
        } else if (Type == 2) {
            return "English";
        } else if (Type == 3) {
            return "Francais";
        } else if (Type == 4) {
            return "Italiano";
        } else if (Type == 5) {
            return "Espanol";
        } else if (Type == 6) {
            return "Dutch";
        } else if (Type == 8) {
            return "Norsk";
        } else if (Type == 7) {
            return "Svenska";
        } else if (Type == 21) {
            return "Suomi";
        } else if (Type == 14) {
            return "Dansk";
        } else if (Type == 19) {
            return "ČEŠTINA";
        } else if (Type == 15) {
            return "БЪЛГАРСКИ";
        } else if (Type == 16) {
            return "ROMÂNĂ";
        } else if (Type == 20) {
            return "ελληνική";
        } else if (Type == 17) {
            return "Magyar";
        } else if (Type == 18) {
            return "HRVATSKI";
        } else if (Type == 9) {
            return "Polski";
        } else if (Type == 10) {
            return "Türkçe";
        } else if (Type == 11) {
            return "РУССКИЙ";
        } else if (Type == 12) {
            return "中国话(Chinese)";
        } else if (Type == 13) {
            return "한글(Korean)";
        } else if (Type == 22) {
            return "Portuguese";
        } else if (Type == 99) { // TORREROProtoConst.USER_DEFINED
            return "User defined";
        } else {
            return "";
        }
	}

    /// <summary>
    /// Hardware filter codes run from 0 to 3, while the software filter codes in
    /// AD_SW_FilterToStringEN use 1000 to 1002. The two sets never overlap, so passing one kind to
    /// the other lookup returns "".
    /// </summary>
    private static string AD_HW_FilterToStringEN(int Type)
    {
        switch (Type) {
            case 0: // TORREROProtoConst.OPT_AD_INDIVIDUAL:
                return "INDIVIDUAL";
            case 1: // TORREROProtoConst.OPT_AD_DYNAMIC:
                return "DYNAMIC";
            case 2: // TORREROProtoConst.OPT_AD_STANDARD:
                return "STANDARD";
            case 3: // TORREROProtoConst.OPT_AD_DAMPED:
                return "DAMPED";
        }
        return "";
    }

    /// <summary>
    /// Dispatches A/D hardware filter codes on _Language.
    /// </summary>
    public static string AD_HW_FilterToString(int Type)
    {
        switch (_Language) {
            case 1:
                return AD_HW_FilterToStringDE(Type);
            case 2:
                return AD_HW_FilterToStringEN(Type);
            default:
                return "";
        }
    }

    /// <summary>
    /// Labels include the filter frequency in parentheses; for example, 1001 gives "STANDARD
    /// (5kHz)". Codes below 1000 return "".
    /// </summary>
    private static string AD_SW_FilterToStringEN(int Type)
    {
        switch (Type) {
            case 1000: // TORREROProtoConst.AD_DYNAMIC:
                return "DYNAMIC (50kHz)";
            case 1001: // TORREROProtoConst.AD_STANDARD:
                return "STANDARD (5kHz)";
            case 1002: // TORREROProtoConst.AD_DAMPED:
                return "DAMPED (50Hz)";
        }
        return "";
    }

    /// <summary>
    /// Dispatches A/D software filter codes on _Language.
    /// </summary>
    public static string AD_SW_FilterToString(int Type)
    {
        switch (_Language) {
            case 1:
                return AD_SW_FilterToStringDE(Type);
            case 2:
                return AD_SW_FilterToStringEN(Type);
            default:
                return "";
        }
    }

    /// <summary>
    /// Not language-dependent. The labels use a comma as the decimal separator whatever the current
    /// culture; for example, code 0 gives "0,05Hz".
    /// </summary>
    public static string FRQ_MIN_FilterToString(int Type)
    {
        switch (Type) {
            case 0: // TORREROProtoConst.FRQ_MIN_FILTER_0_05_HZ:
                return "0,05Hz";
            case 1: // TORREROProtoConst.FRQ_MIN_FILTER_0_25_HZ:
                return "0,25Hz";
            case 2: // TORREROProtoConst.FRQ_MIN_FILTER_1_HZ:
                return "1Hz";
            case 3: // TORREROProtoConst.FRQ_MIN_FILTER_10_HZ:
                return "10Hz";
            case 4: // TORREROProtoConst.FRQ_MIN_FILTER_100_HZ:
                return "100Hz";
        }
        return "";
    }

    /// <summary>
    /// Maps CAN bit-timing indexes 0 to 11 to rates from 10 kBd to 1 MBd, whatever the language.
    /// The argument is an index, not the rate itself; for example, 9 gives "250kBd".
    /// </summary>
    public static string CanBaudRatesToString(int Type)
    {
        switch (Type) {
            case 0: // TORREROProtoConst.CAN_TIMING_10KBIT:
                return "10kBd";
            case 1: // TORREROProtoConst.CAN_TIMING_20KBIT:
                return "20kBd";
            case 2: // TORREROProtoConst.CAN_TIMING_AT91_25KBIT:
                return "25kBd";
            case 3: // TORREROProtoConst.CAN_TIMING_50KBIT:
                return "50kBd";
            case 4: // TORREROProtoConst.CAN_TIMING_75KBIT:
                return "75kBd";
            case 5: // TORREROProtoConst.CAN_TIMING_100KBIT:
                return "100kBd";
            case 6: // TORREROProtoConst.CAN_TIMING_AT91_111KBIT:
                return "111kBd";
            case 7: // TORREROProtoConst.CAN_TIMING_125KBIT:
                return "125kBd";
            case 8: // TORREROProtoConst.CAN_TIMING_200KBIT:
                return "200kBd";
            case 9: // TORREROProtoConst.CAN_TIMING_250KBIT:
                return "250kBd";
            case 10: // TORREROProtoConst.CAN_TIMING_500KBIT:
                return "500kBd";
            case 11: // TORREROProtoConst.CAN_TIMING_1MBIT:
                return "1MBd";
        }
        return "";
    }

    /// <summary>
    /// Maps serial rate indexes 0 to 7 to rates from 1200 to 115200 Bd; for example, index 3 gives
    /// "9600Bd". Any other index returns "".
    /// </summary>
    public static string RS232BaudRatesToString(int Type)
    {
        switch (Type) {
            case 0: // TORREROProtoConst.RS232_BAUD_1200:
                return "1200Bd";
            case 1: // TORREROProtoConst.RS232_BAUD_2400:
                return "2400Bd";
            case 2: // TORREROProtoConst.RS232_BAUD_4800:
                return "4800Bd";
            case 3: // TORREROProtoConst.RS232_BAUD_9600:
                return "9600Bd";
            case 4: // TORREROProtoConst.RS232_BAUD_19200:
                return "19200Bd";
            case 5: // TORREROProtoConst.RS232_BAUD_38400:
                return "38400Bd";
            case 6: // TORREROProtoConst.RS232_BAUD_57600:
                return "57600Bd";
            case 7: // TORREROProtoConst.RS232_BAUD_115200:
                return "115200Bd";
        }
        return "";
    }

    /// <summary>
    /// Turns a panel layout index into its segment count as a bare number with no unit; for
    /// example, 3 gives "12".
    /// </summary>
    public static string PanelsToString(int Panel)
    {
        switch (Panel) {
            case 0: // TORREROProtoConst.PAN_4SEG:
                return "4";
            case 1: // TORREROProtoConst.PAN_8SEG:
                return "8";
            case 2: // TORREROProtoConst.PAN_9SEG:
                return "9";
            case 3: // TORREROProtoConst.PAN_12SEG:
                return "12";
            case 4: // TORREROProtoConst.PAN_16SEG:
                return "16";
            case 5: // TORREROProtoConst.PAN_24SEG:
                return "24";
            case 6: // TORREROProtoConst.PAN_30SEG:
                return "30";
        }
        return "";
    }

    /// <summary>
    /// Turns a list layout index into the number of measurements shown, despite the parameter name
    /// Panel; for example, 4 gives "8".
    /// </summary>
    public static string ListElementsToString(int Panel)
    {
        switch (Panel) {
            case 0: // TORREROProtoConst.LI_1MEASURE:
                return "1";
            case 1: // TORREROProtoConst.LI_2MEASURE:
                return "2";
            case 2: // TORREROProtoConst.LI_4MEASURE:
                return "4";
            case 3: // TORREROProtoConst.LI_6MEASURE:
                return "6";
            case 4: // TORREROProtoConst.LI_8MEASURE:
                return "8";
            case 5: // TORREROProtoConst.LI_16MEASURE:
                return "16";
        }
        return "";
    }

    /// <summary>
    /// Printer control codes start at 1. Code 0, and any code above 6, returns "".
    /// </summary>
    private static string PrinterControlToStringEN(int Type)
    {
        switch (Type) {
            case 1: // TORREROProtoConst.PRINT_4709:
                return "9pin";
            case 2: // TORREROProtoConst.PRINT_4700:
                return "24pin";
            case 3: // TORREROProtoConst.PRINT_4730:
                return "EPSON color";
            case 4: // TORREROProtoConst.PRINT_4740:
                return "HP mono";
            case 5: // TORREROProtoConst.PRINT_4730_HP:
                return "HP color";
            case 6: // TORREROProtoConst.PRINT_4720:
                return "CANON";
        }
        return "";
    }

	/// <summary>
	/// Dispatches printer control types on _Language.
	/// </summary>
	public static string PrinterControlToString(int Type)
	{
		switch (_Language) {
            case 1:
                return PrinterControlToStringDE(Type);
            case 2:
                return PrinterControlToStringEN(Type);
            default:
                return "";
        }
	}

    /// <summary>
    /// The cases are not in numeric order. Switch matching does not depend on order, so each code
    /// from 1 to 10 maps to exactly one model name.
    /// </summary>
    private static string PrinterTypeToStringEN(int Type)
    {
        switch (Type) {
            case 1: // TORREROProtoConst.PRINTER_OTHER:
                return "other printer";
            case 10: // TORREROProtoConst.PRINTER_CANON_S450:
                return "Canon S450";
            case 4: // TORREROProtoConst.PRINTER_DPU_414:
                return "DPU_414";
            case 3: // TORREROProtoConst.PRINTER_EPSON_LQ500:
                return "EPSON LQ500";
            case 7: // TORREROProtoConst.PRINTER_HP_350C:
                return "HP 350C";
            case 8: // TORREROProtoConst.PRINTER_HP_890C:
                return "HP 890c";
            case 9: // TORREROProtoConst.PRINTER_HP_990CXI:
                return "HP 990Cxi";
            case 6: // TORREROProtoConst.PRINTER_HP_LJ1100:
                return "HP LJ1100";
            case 2: // TORREROProtoConst.PRINTER_NEC_P2X:
                return "NEC P2x";
            case 5: // TORREROProtoConst.PRINTER_STYLUS_C880:
                return "Stylus C880";
        }
        return "";
    }

	/// <summary>
	/// Dispatches printer models on _Language.
	/// </summary>
	public static string PrinterTypeToString(int Type)
	{
		switch (_Language) {
            case 1:
                return PrinterTypeToStringDE(Type);
            case 2:
                return PrinterTypeToStringEN(Type);
            default:
                return "";
        }
	}

	/// <summary>
	/// Not language-dependent. Only codes 0 and 1 have labels; any other value gives "".
	/// </summary>
	public static string PaperFormatToString(int Type)
	{
		if (Type == 0) { // TORREROProtoConst.PAPER_A4
			return "A4";
		} else if (Type == 1) { // TORREROProtoConst.PAPER_US_LETTER
			return "US-LETTER";
		} else {
			return "";
		}
	}

    /// <summary>
    /// Codes 1 and 2 are both graphics, told apart by the x axis shown in the label: y=f(t) against
    /// y=f(x).
    /// </summary>
    private static string PresentationToStringEN(int Type)
    {
        switch (Type) {
            case 0: // TORREROProtoConst.TEXT:
                return "TEXT";
            case 1: // TORREROProtoConst.GRAPHIC:
                return "GRAPHIC y=f(t)";
            case 2: // TORREROProtoConst.CHARACTER:
                return "GRAPHIC y=f(x)";
            case 3: // TORREROProtoConst.PANEL:
                return "PANELS";
            case 4: // TORREROProtoConst.LIST:
                return "LIST";
        }
        return "";
    }

    /// <summary>
    /// Dispatches presentation modes on _Language.
    /// </summary>
    public static string PresentationToString(int Type)
    {
        switch (_Language) {
            case 1:
                return PresentationToStringDE(Type);
            case 2:
                return PresentationToStringEN(Type);
            default:
                return "";
        }
    }

    /// <summary>
    /// Maps color codes 0 to 8 to uppercase names. Any other code returns "".
    /// </summary>
    private static string ColorToStringEN(int Color)
    {
        switch (Color) {
            case 0: // TORREROProtoConst.COL_BLACK:
                return "BLACK";
            case 1: // TORREROProtoConst.COL_BLUE:
                return "BLUE";
            case 2: // TORREROProtoConst.COL_GREEN:
                return "GREEN";
            case 3: // TORREROProtoConst.COL_CYAN:
                return "CYAN";
            case 4: // TORREROProtoConst.COL_RED:
                return "RED";
            case 5: // TORREROProtoConst.COL_MAGENTA:
                return "MAGENTA";
            case 6: // TORREROProtoConst.COL_BROWN:
                return "BROWN";
            case 7: // TORREROProtoConst.COL_GRAY:
                return "GRAY";
            case 8: // TORREROProtoConst.COL_YELLOW:
                return "YELLOW";
        }
        return "";
    }

	/// <summary>
	/// Dispatches color codes on _Language.
	/// </summary>
	public static string ColorToString(int Color)
	{
		switch (_Language) {
            case 1:
                return ColorToStringDE(Color);
            case 2:
                return ColorToStringEN(Color);
            default:
                return "";
        }
	}

    /// <summary>
    /// Codes 7 to 9 are the filled forms of codes 2 to 4 (circle, rectangle and rhombus).
    /// </summary>
    private static string SymbolToStringEN(int Symbol)
    {
        switch (Symbol) {
            case 0: // TORREROProtoConst.SYM_NO:
                return "NO";
            case 1: // TORREROProtoConst.SYM_CROSS:
                return "CROSS";
            case 2: // TORREROProtoConst.SYM_CIRCLE:
                return "CIRCLE";
            case 3: // TORREROProtoConst.SYM_RECTANGLE:
                return "RECTANGLE";
            case 4: // TORREROProtoConst.SYM_RHOMBUS:
                return "RHOMBUS";
            case 5: // TORREROProtoConst.SYM_STAR:
                return "STAR";
            case 6: // TORREROProtoConst.SYM_TRIANGLE:
                return "TRIANGLE";
            case 7: // TORREROProtoConst.SYM_CIRCLE_FILL:
                return "CIRCLE_FILLED";
            case 8: // TORREROProtoConst.SYM_RECTANGLE_FILL:
                return "RECTANGLE_FILLED";
            case 9: // TORREROProtoConst.SYM_RHOMBUS_FILL:
                return "RHOMBUS_FILLED";
        }
        return "";
    }

	/// <summary>
	/// Dispatches symbol codes on _Language.
	/// </summary>
	public static string SymbolToString(int Symbol)
	{
		switch (_Language) {
            case 1:
                return SymbolToStringDE(Symbol);
            case 2:
                return SymbolToStringEN(Symbol);
            default:
                return "";
        }
	}

    /// <summary>
    /// Only codes 0 and 1 are known. Code 0 is shown as "AUTO".
    /// </summary>
    private static string PositionModeToStringEN(int Mode)
    {
        switch (Mode) {
            case 0: // TORREROProtoConst.POSITIONMODE_AIO:
                return "AUTO";
            case 1: // TORREROProtoConst.POSITIONMODE_MAN:
                return "MANUAL";
        }
        return "";
    }

	/// <summary>
	/// Dispatches position modes on _Language.
	/// </summary>
	public static string PositionModeToString(int Mode)
	{
        switch (_Language) {
            case 1:
                return PositionModeToStringDE(Mode);
            case 2:
                return PositionModeToStringEN(Mode);
            default:
                return "";
        }
	}

	/// <summary>
	/// Dispatches trigger modes on _Language. Its EN lookup is near the top of this class part.
	/// </summary>
	public static string TriggerModeToString(int Mode)
	{
		switch (_Language) {
			case 1:
				return TriggerModeToStringDE(Mode);
			case 2:
				return TriggerModeToStringEN(Mode);
			default:
				return "";
		}
	}

    /// <summary>
    /// Code 0 is shown as "NO", and codes 1 to 3 give the link names. Any other code returns "".
    /// </summary>
    private static string TriggerLinkToStringEN(int Link)
    {
        switch (Link) {
            case 0: // TORREROProtoConst.TR_LINK_UNDEF:
                return "NO";
            case 1: // TORREROProtoConst.TR_LINK_AND:
                return "AND";
            case 2: // TORREROProtoConst.TR_LINK_OR:
                return "OR";
            case 3: // TORREROProtoConst.TR_LINK_START_STOP:
                return "START/STOP";
        }
        return "";
    }

	/// <summary>
	/// Dispatches trigger links on _Language.
	/// </summary>
	public static string TriggerLinkToString(int Link)
	{
		switch (_Language) {
            case 1:
                return TriggerLinkToStringDE(Link);
            case 2:
                return TriggerLinkToStringEN(Link);
            default:
                return "";
        }
	}

    /// <summary>
    /// Code 0 is shown as "STANDARD" rather than as the NORMAL of its constant name.
    /// </summary>
    private static string MemoryModeToStringEN(int Mode)
    {
        switch (Mode) {
            case 0: // TORREROProtoConst.MEMORYMODE_NORMAL:
                return "STANDARD";
            case 1: // TORREROProtoConst.MEMORYMODE_CYCLIC:
                return "CYCLIC";
            case 2: // TORREROProtoConst.MEMORYMODE_SINGLEVALUE:
                return "SINGLE VALUE";
        }
        return "";
    }

	/// <summary>
	/// Dispatches memory modes on _Language.
	/// </summary>
	public static string MemoryModeToString(int Mode)
	{
		switch (_Language) {
            case 1:
                return MemoryModeToStringDE(Mode);
            case 2:
                return MemoryModeToStringEN(Mode);
            default:
                return "";
        }
	}

    /// <summary>
    /// Maps firmware update progress codes 0 to 15 to status text. Codes 13 and 15 share the label
    /// "WAIT_ON_DEVICE", so the returned text alone cannot tell those two states apart.
    /// </summary>
    private static string UpdateStateToStringEN(int State)
    {
        switch (State) {
            case 0: // TORREROProtoConst.UPDATE_INACTIVE:
                return "INACTIVE";
            case 1: // TORREROProtoConst.UPDATE_TRANSFER_CODE:
                return "TRANSFER FIRMWARE-FILE";
            case 2: // TORREROProtoConst.UPDATE_DELETE_FLASH:
                return "DELETE FLASH";
            case 3: // TORREROProtoConst.UPDATE_PROGRAM_FLASH:
                return "PROGRAM FLASH";
            case 4: // TORREROProtoConst.UPDATE_FINISHED:
                return "FINISHED";
            case 5: // TORREROProtoConst.UPDATE_RESET:
                return "RESET";
            case 6: // TORREROProtoConst.UPDATE_CANCEL_USER:
                return "CANCELED BY USER";
            case 7: // TORREROProtoConst.UPDATE_CANCEL_ERROR:
                return "CANCELED BY ERROR";
            case 8: // TORREROProtoConst.UPDATE_VERIFY_FLASH:
                return "VERIFY FLASH";
            case 9: // TORREROProtoConst.UPDATE_TRANSFER_PRELOAD:
                return "TRANSFER PRELOAD-FILE";
            case 10: // TORREROProtoConst.UPDATE_TRANSFER_MONITOR:
                return "TRANSFER MONITOR-FILE";
            case 11: // TORREROProtoConst.UPDATE_WAIT_ON_RESET:
                return "WAIT ON AUTORESET DEVICE";
            case 12: // TORREROProtoConst.UPDATE_TRANSFER_ARM_CODE:
                return "TRANSFER ARM-CODE";
            case 13: //TORREROProtoConst.UPDATE_WAIT_ON_DEVICE:
            case 15: //TORREROProtoConst.UPDATE_WAIT_BOOTLOADER:
                return "WAIT_ON_DEVICE";
            case 14: // TORREROProtoConst.UPDATE_TRANSFER_BOOTLOADER:
                return "TRANSFER BOOTLOADER-FILE";
        }
        return "";
    }

	/// <summary>
	/// Dispatches update states on _Language.
	/// </summary>
	public static string UpdateStateToString(int State)
	{
		switch (_Language) {
			case 1:
				return UpdateStateToStringDE(State);
			case 2:
				return UpdateStateToStringEN(State);
			default:
				return "";
		}
	}

    /// <summary>
    /// Codes 0 to 8. Codes 3 to 6 differ only in the IRQ number shown in the label.
    /// </summary>
    private static string PadTransferStateToStringEN(int State)
    {
        switch (State) {
            case 0: // TORREROProtoConst.PAD_INACTIVE:
                return "INACTIVE";
            case 1: // TORREROProtoConst.PAD_PREPARED:
                return "TRANSFER IS PREPARED";
            case 2: // TORREROProtoConst.PAD_PAM:
                return "TRANSFER TESTPROCEDURE (PAD+PAM)";
            case 3: // TORREROProtoConst.PAD_IRQ1:
                return "TRANSFER TESTPROCEDURE (IRQ1)";
            case 4: // TORREROProtoConst.PAD_IRQ2:
                return "TRANSFER TESTPROCEDURE (IRQ2)";
            case 5: // TORREROProtoConst.PAD_IRQ3:
                return "TRANSFER TESTPROCEDURE (IRQ3)";
            case 6: // TORREROProtoConst.PAD_IRQ4:
                return "TRANSFER TESTPROCEDURE (IRQ4)";
            case 7: // TORREROProtoConst.PAD_F0:
                return "TRANSFER PICTURES (BMP)";
            case 8: // TORREROProtoConst.PAD_FINISHED:
                return "FINISHED";
        }
        return "";
    }

	/// <summary>
	/// Dispatches transfer states on _Language.
	/// </summary>
	public static string PadTransferStateToString(int State)
	{
		switch (_Language) {
			case 1:
				return PadTransferStateToStringDE(State);
			case 2:
				return PadTransferStateToStringEN(State);
			default:
				return "";
		}
	}

	/// <summary>
	/// Formats scan rates given in milliseconds, using the largest unit that divides each value
	/// evenly, tried in the order ms, seconds, minutes, hours. It returns a new array of the same
	/// length. A null Liste throws when its Length is read.
	/// </summary>
	public static string[] ScanRateListToString(uint[] Liste)
	{
		string[] text = new string[Liste.Length];
		for (int ii = 0; ii < Liste.Length; ii++) {
			uint value = Liste[ii];
			// Examples: 1500 gives "1500 ms". 90000 becomes 90 s, which 60 does not divide, so it
			// gives "90 sec". 120000 becomes 120 s and then 2 min, giving "2 min". 7200000 becomes
			// 7200 s, then 120 min, then "2 h".
			if ((value % 1000) != 0) {
				text[ii] = value.ToString() + " ms";
			} else {
				value /= 1000;
				if ((value % 60) != 0) {
					text[ii] = value.ToString() + " sec";
				} else {
					value /= 60;
					if ((value % 60) != 0) {
						text[ii] = value.ToString() + " min";
					} else {
						// Hours are the largest unit, so 172800000 ms gives "48 h". Zero passes
						// every divisibility test and ends up as "0 h".
						value /= 60;
						text[ii] = value.ToString() + " h";
					}
				}
			}
		}
		return text;
	}

	/// <summary>
	/// Uses the same cascade as ScanRateListToString, but the input is in seconds, so it starts at
	/// seconds. Examples: 90 gives "90 sec", 5400 gives "90 min", 7200 gives "2 h", and 0 gives "0
	/// h".
	/// </summary>
	public static string[] TimeListToString(uint[] Liste)
	{
		string[] text = new string[Liste.Length];
		for (int ii = 0; ii < Liste.Length; ii++) {
			uint value = Liste[ii];
			if ((value % 60) != 0) {
				text[ii] = value.ToString() + " sec";
			} else {
				value /= 60;
				if ((value % 60) != 0) {
					text[ii] = value.ToString() + " min";
				} else {
					value /= 60;
					text[ii] = value.ToString() + " h";
				}
			}
		}
		return text;
	}

	public static string IpAddressToString(uint IPAddress)
	{
		// 8 bit + 8 bit + 8 bit + 8 bit
		ushort byte0 = (ushort)IPAddress;
		// Each byte needs this mask after its shift, because the cast to ushort alone would keep
		// 16 bits.
		byte0 = (ushort)(byte0 & 0xFF);
		ushort byte1 = (ushort)(IPAddress >> 8);
		byte1 = (ushort)(byte1 & 0xFF);
		ushort byte2 = (ushort)(IPAddress >> 16);
		byte2 = (ushort)(byte2 & 0xFF);
		ushort byte3 = (ushort)(IPAddress >> 24);
		byte3 = (ushort)(byte3 & 0xFF);

		// Each part is plain decimal without leading zeros, so each part has 1 to 3 digits.
		return byte0.ToString() + "." + byte1.ToString() + "." + byte2.ToString() + "." + byte3.ToString();
	}

	/// <summary>
	/// Dispatches error codes on _Language.
	/// </summary>
	public static string ErrorCodeToString(int lrc)
	{
		switch (_Language) {
			case 1:
				return ErrorCodeToStringDE(lrc);
			case 2:
				return ErrorCodeToStringEN(lrc);
			default:
				return "";
		}
	}

	/// <summary>
	/// Turns a measured value and its status code into display text. Most results are right-aligned
	/// to 7 characters so that they line up in columns.
	/// </summary>
	public static string ValueToText(float Value, short Status)
	{
		string s_ret = "";

		if (Status == 0) {
			// Status 0 is a plain reading, shown with three decimals. Because "0.000" is used
			// without a culture, the current culture's decimal separator applies, so 1.5 gives
			// "1.500" or "1,500".
			string str_Val = Value.ToString("0.000");
			// Left-pads with spaces to 7 characters, so "1.500" becomes "  1.500". Longer text
			// such as "1234.500" is kept whole and not truncated.
			while (str_Val.Length < 7) {
				str_Val = " " + str_Val;
			}
			s_ret += str_Val;
		} else if (Status == 1) {
			// Statuses 1 and 2 return fixed labels that are already padded to the 7-character
			// width.
			s_ret += "     ON";
		} else if (Status == 2) {
			s_ret += "    OFF";
		} else if (Status == 3) {
			// Status 3 shows the value truncated to int, in uppercase hexadecimal after "~"; for
			// example, 255.9 gives "~FF". This result is not padded. A negative value gives eight
			// hex digits through two's complement, so -1 gives "~FFFFFFFF".
			s_ret = s_ret + "~" + ((int)Value).ToString("X");
		} else if (Status == -1) {
			// The negative statuses return fixed 7-character labels. Statuses -1, -2 and -13 all
			// give the same dashes, so the text cannot tell them apart.
			s_ret += "   ----";
		} else if (Status == -2) {
			s_ret += "   ----";
		} else if (Status == -3) {
			s_ret += "  NoCAN";
		} else if (Status == -4) {
			s_ret += "   DIV0";
		} else if (Status == -5) {
			s_ret += "  NoDVM";
		} else if (Status == -6) {
			s_ret += "   OVER";
		} else if (Status == -7) {
			s_ret += "  UNDER";
		} else if (Status == -12) {
			s_ret += "  UNDEF";
		} else if (Status == -13) {
			s_ret += "   ----";
		} else {
			// Any status not listed above, such as 4 or -8, falls through to this fixed label.
			s_ret += "  FIXME";
		}
		return s_ret;
	}
}

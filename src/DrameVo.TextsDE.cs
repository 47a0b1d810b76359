/*
 * Turns numeric setting and status codes of a device into German display labels for the partial
 * class DrameVo. Each method is a private static lookup with no shared state, so they can be
 * called in any order. Most of them switch on an integer code and return a fixed label, and any
 * code they do not list comes back as an empty string. FunctionBlockMaskToStringDE instead reads a
 * bitmask and joins the names of the set bits with commas.
 */
using System;

public partial class DrameVo
{


    #region Translation

    /// <summary>
    /// Builds a comma-separated list of block names from the low bits of BlockMask, where bit i
    /// selects Blocks[i]. For example, a mask of 5 (binary 101) gives "Kanal" for bit 0, skips bit
    /// 1 and adds "Speicher" for bit 2, so the result is "Kanal,Speicher". A mask of 0 returns "".
    /// </summary>
    private static String FunctionBlockMaskToStringDE(uint BlockMask)
    {
        // The position in this array is the bit number. The loop runs once per entry, so only bits
        // 0 to 5 are read, and bit 5 never adds anything because its name is empty. Bits above 5
        // are ignored.
        String[] Blocks = { "Kanal", "Anzeige", "Speicher", "Gerät", "Projekt", "" };
        String str = "";
        for (int i = 0; i < Blocks.Length; i++)
        {
            // Only the lowest bit is tested, so each pass looks at the bit that the shift below
            // has just moved into position 0.
            if ((BlockMask & 1) == 1 && Blocks[i].Length > 0) // Suche Bit
            {
                // A comma is added only before the second and later names, so the result never
                // starts or ends with a comma.
                if (str.Length > 0)
                    str += ",";
                str += Blocks[i]; // Bit gesetzt
            }
            // BlockMask is a uint, so this right shift fills the top with zeros and the loop never
            // reads sign bits.
            BlockMask >>= 1;
        }
        return str;
    }

    /// <summary>
    /// Covers trigger source codes 0 to 5. Any other code, negative ones included, returns "".
    /// </summary>
    private static String TriggerModeToStringDE(int Source)
    {
        switch (Source)
        {
            case 0: return "KEINER";
            case 1: return "KANAL";
            case 2: return "SP-TRIG";
            case 3: return "TASTE";
            case 4: return "MANUELL";
            case 5: return "TIMER";
        }
        return ("");
    }

    /// <summary>
    /// Codes 0 to 3 go from no external supply up to the level that allows battery charging.
    /// </summary>
    private static String ExternalPowerStateToStringDE(int State)
    {
        switch (State)
        {
            case 0: return "Kein externes Netzteil angeschlossen";
            case 1: return "Externes Netzteil liefert Minimalspannung für Gerätebetrieb";
            case 2: return "Externes Netzteil liefert Minimalspannung für alle Sensoren";
            case 3: return "Externes Netzteil liefert Maximalspanung für Gewährleistung Akkuladen";
        }
        return ("");
    }

    /// <summary>
    /// Covers calculation method codes 0 to 29 with no gaps. The labels are listed by code, not
    /// grouped by kind, so a new method needs the next free number.
    /// </summary>
    private static String CalcMethodToStringDE(int Method)
    {
        switch (Method)
        {
            case 0: return "UNDEFINED";
            case 1: return "CALIB";
            case 2: return "LINEARISIERUNG";
            case 3: return "K1-K2";
            case 4: return "K3-K4";
            case 5: return "K5-K6";
            case 6: return "K7-K8";
            case 7: return "AD1/dt";
            case 8: return "FRQ1/dt";
            case 9: return "LEISTUNG";
            case 10: return "FORMEL";
            case 11: return "CAN";
            case 12: return "MULTIMETER";
            case 13: return "CALC1/dt";
            case 14: return "VISKOSITÄT";
            case 15: return "FRQ1-FRQ2";
            case 16: return "ADD";
            case 17: return "SUB";
            case 18: return "MUL";
            case 19: return "DIV";
            case 20: return "DIFF";
            case 21: return "K1+K2";
            case 22: return "K5+K6";
            case 23: return "LEISTUNG dp";
            case 24: return "K1-K3";
            case 25: return "K1-K4";
            case 26: return "K2-K3";
            case 27: return "K4-K5";
            case 28: return "FRQ2/dt";
            case 29: return "K2+K3";
        }
        return ("");
    }

    /// <summary>
    /// Codes start at 1 and go up to 7. A format code of 0 gets no label and returns "".
    /// </summary>
    private static String CanFormatToStringDE(int Format)
    {
        switch (Format)
        {
            case 1: return "TEXT";
            case 2: return "BINÄR (BYTE)";
            case 3: return "BINÄR (BIT)";
            case 4: return "PDO";
            case 5: return "FLOAT";
            case 6: return "ORIGINAL";
            case 7: return "CanOpen";
        }
        return ("");
    }

    private static String CanFilterToStringDE(int Type)
    {
        switch (Type)
        {
            case 0: return "NEIN";
            case 1: return "CMD";
            case 2: return "IDX";
            case 3: return "CMD+IDX";
        }
        return ("");
    }

    private static String CanCalculationToStringDE(int Type)
    {
        switch (Type)
        {
            case 0: return "REF.-LISTE";
            case 1: return "OFS./FAKTOR";
        }
        return ("");
    }

    /// <summary>
    /// Codes 1 to 4 give the same labels as TriggerModeToStringDE. Code 0 reads "INAKTIV" here, and
    /// code 5 has no entry.
    /// </summary>
    private static String DioOutModeToStringDE(int Mode)
    {
        switch (Mode)
        {
            case 0: return "INAKTIV";
            case 1: return "KANAL";
            case 2: return "SP-TRIG";
            case 3: return "TASTE";
            case 4: return "MANUELL";
        }
        return ("");
    }

    private static String TriggerConditionToStringDE(int Condition)
    {
        switch (Condition)
        {
            case 0: return "GRÖßER";
            case 1: return "KLEINER";
            case 2: return "STEIGEND";
            case 3: return "FALLEND";
        }
        return ("");
    }

    private static String AnalogOutStateToStringDE(int State)
    {
        switch (State)
        {
            case 0: return "INAKTIV";
            case 1: return "AKTIV";
        }
        return ("");
    }

    private static String AnalogOutSourceToStringDE(int Source)
    {
        switch (Source)
        {
            case 0: return "KANAL";
            case 1: return "GENERATOR";
        }
        return ("");
    }

    /// <summary>
    /// Covers hardware filter codes 0 to 3.
    /// </summary>
    private static String AD_HW_FilterToStringDE(int Type)
    {
        switch (Type)
        {
            case 0: return "INDIVIDUELL";
            case 1: return "DYNAMISCH";
            case 2: return "STANDARD";
            case 3: return "GEDÄMPFT";
        }
        return ("");
    }

    /// <summary>
    /// Software filter codes run from 1000 to 1002 and do not overlap the hardware codes 0 to 3. A
    /// hardware filter code passed here therefore returns "".
    /// </summary>
    private static String AD_SW_FilterToStringDE(int Type)
    {
        switch (Type)
        {
            case 1000: return "DYNAMISCH (50kHz)";
            case 1001: return "STANDARD (5kHz)";
            case 1002: return "GEDÄMPFT (50Hz)";
        }
        return ("");
    }

    /// <summary>
    /// Printer control codes start at 1, so 0 returns "".
    /// </summary>
    private static String PrinterControlToStringDE(int Type)
    {
        switch (Type)
        {
            case 1: return "9-Nadel";
            case 2: return "24-Nadel";
            case 3: return "EPSON Farbe";
            case 4: return "HP S/W";
            case 5: return "HP Farbe";
            case 6: return "CANON";
        }
        return ("");
    }

    /// <summary>
    /// The cases are not in numeric order, but a switch matches by value, so order does not matter.
    /// Each code from 1 to 10 appears once.
    /// </summary>
    private static String PrinterTypeToStringDE(int Type)
    {
        switch (Type)
        {
            case 1: return "anderer Drucker";
            case 10: return "Canon S450";
            case 4: return "DPU_414";
            case 3: return "EPSON LQ500";
            case 7: return "HP 350C";
            case 8: return "HP 890c";
            case 9: return "HP 990Cxi";
            case 6: return "HP LJ1100";
            case 2: return "NEC P2x";
            case 5: return "Stylus C880";
        }
        return ("");
    }

    /// <summary>
    /// Covers presentation codes 0 to 4. Codes 1 and 2 are the two graph kinds, plotted against
    /// time or against another value.
    /// </summary>
    private static String PresentationToStringDE(int Type)
    {
        switch (Type)
        {
            case 0: return "TEXT";
            case 1: return "Grafik y=f(t)";
            case 2: return "Grafik y=f(x)";
            case 3: return "ANZEIGEN";
            case 4: return "LISTE";
        }
        return ("");
    }

    /// <summary>
    /// Covers color codes 0 to 8. Any other value, such as 9, returns "".
    /// </summary>
    private static String ColorToStringDE(int Color)
    {
        switch (Color)
        {
            case 0: return "SCHWARZ";
            case 1: return "BLAU";
            case 2: return "GRÜN";
            case 3: return "ZYAN";
            case 4: return "ROT";
            case 5: return "MAGENTA";
            case 6: return "BRAUN";
            case 7: return "GRAU";
            case 8: return "GELB";
        }
        return ("");
    }

    /// <summary>
    /// Codes 7 to 9 are the filled forms of the outline symbols 2 to 4.
    /// </summary>
    private static String SymbolToStringDE(int Symbol)
    {
        switch (Symbol)
        {
            case 0: return "KEIN";
            case 1: return "KREUZ";
            case 2: return "KREIS";
            case 3: return "RECHTECK";
            case 4: return "RHOMBUS";
            case 5: return "STERN";
            case 6: return "DREIECK";
            case 7: return "KREIS GEFÜLLT";
            case 8: return "RECHTECK GEFÜLLT";
            case 9: return "RHOMBUS GEFÜLLT";
        }
        return ("");
    }

    private static String PositionModeToStringDE(int Mode)
    {
        switch (Mode)
        {
            case 0: return "AUTO";
            case 1: return "MANUELL";
        }
        return ("");
    }

    /// <summary>
    /// Covers trigger link codes 0 to 3. Code 3 pairs a start condition with a stop condition
    /// instead of a logical operator.
    /// </summary>
    private static String TriggerLinkToStringDE(int Link)
    {
        switch (Link)
        {
            case 0: return "KEINE";
            case 1: return "UND";
            case 2: return "ODER";
            case 3: return "START/STOP";
        }
        return ("");
    }

    /// <summary>
    /// Covers memory mode codes 0 to 2.
    /// </summary>
    private static String MemoryModeToStringDE(int Mode)
    {
        switch (Mode)
        {
            case 0: return "STANDARD";
            case 1: return "ZYKLISCH";
            case 2: return "EINZELWERT";
        }
        return ("");
    }

    /// <summary>
    /// Covers update states 0 to 15. Codes 13 and 15 return the same text, and code 14 is listed
    /// after 15, which does not affect matching.
    /// </summary>
    private static String UpdateStateToStringDE(int State)
    {
        switch (State)
        {
            case 0: return "NICHT AKTIV";
            case 1: return "ÜBERTRAGUNG FIRMWARE-DATEI";
            case 2: return "LÖSCHEN FLASH";
            case 3: return "PROGRAMMIERE FLASH";
            case 4: return "BEENDET";
            case 5: return "RESET";
            case 6: return "ABBRUCH DURCH NUTZER";
            case 7: return "ABBRUCH DURCH FEHLER";
            case 8: return "PRÜFUNG FLASH";
            case 9: return "ÜBERTRAGUNG PRELOAD-DATEI";
            case 10: return "ÜBERTRAGUNG MONITOR-DATEI";
            case 11: return "WARTEN AUF AUTO-RESET GERÄT";
            case 12: return "ÜBERTRAGUNG ARM-CODE";
            case 13: return "WARTEN AUF GERAET";
            case 15: return "WARTEN AUF GERAET";
            case 14: return "UEBERTRAGUNG BOOTLOADER-DATEI";
        }
        return ("");
    }

    /// <summary>
    /// Covers transfer states 0 to 8. Codes 2 to 6 each name the part of the test sequence being
    /// sent, and code 8 marks the end.
    /// </summary>
    private static String PadTransferStateToStringDE(int State)
    {
        switch (State)
        {
            case 0: return "NICHT AKTIV";
            case 1: return "ÜBERTRAGUNG VORBEREITET";
            case 2: return "ÜBERTAGUNG PRÜFABLAUF (PAD+PAM)";
            case 3: return "ÜBERTAGUNG PRÜFABLAUF (IRQ1)";
            case 4: return "ÜBERTAGUNG PRÜFABLAUF (IRQ2)";
            case 5: return "ÜBERTAGUNG PRÜFABLAUF (IRQ3)";
            case 6: return "ÜBERTAGUNG PRÜFABLAUF ((RQ4)";
            case 7: return "ÜBERTRAGUNG BILDER (BMP)";
            case 8: return "BEENDET";
        }
        return ("");
    }


    #endregion
}

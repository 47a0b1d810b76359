/*
 * Adds a private static lookup to the partial class DrameVo that turns an integer result code into
 * a fixed German sentence. The int argument is reinterpreted as uint and matched in one switch.
 * Each listed code returns its own literal, and any other value falls to the default and yields an
 * empty string. Nothing besides the argument is read or written, so calls need no order and don't
 * affect each other. Codes 0 to 4 carry status and instruction texts, codes beginning 0xE0
 * describe device, communication, storage and configuration faults, and codes beginning 0xE1
 * describe problems with MWF files.
 */
using System;

    public partial class DrameVo
    {
        /// <summary>
        /// Convert LongReturnCode to  String
        /// </summary>
        private static string ErrorCodeToStringDE(int lrc)
        {
            // Returns the German user text for a result code, or an empty string for any code not
            // listed below. Callers must treat an empty result as "no text known".
            // Casting a negative int to uint keeps its bits in the default unchecked context. For
            // example, 0xE0000001 arrives as int -536870911 and becomes 0xE0000001 again, so every
            // code with the top bit set reaches its label. Codes 0 to 4 pass through unchanged. In
            // a checked context the same cast of a negative int throws OverflowException instead.
            uint Lrc = (uint)lrc;
            // The switch runs on uint because labels such as 0xE0000001 are above int.MaxValue
            // and can't be int constants. Label order has no effect on the result, and a value
            // listed twice fails to compile. Search the whole switch before adding a code, since
            // the groups are not kept in numeric order.
            switch (Lrc)
            {
                // Zero is the only code whose text reports success ("function carried out
                // successfully"). A caller that passes zero gets a non-empty string back, so an
                // empty result can't be read as success.
                case 0:
                    return "Funktion erfolgreich durchgeführt";
                // Codes 1 and 2 both concern a selected measurement series. Code 1 says the
                // transfer hasn't started yet or is still running, and code 2 says the user
                // cancelled it.
                case 1:
                    return "Die Messreihe wurde ausgewählt, ader die Üertragung noch nicht gestartet oder läuft noch";
                case 2:
                    return "Eine Messreihe wurde ausgewählt, aber die Übertragung wurde durch den Nutzer abgebrochen";
                // Codes 3 and 4 read as instructions rather than faults: switch the instrument
                // off, and restart (switch on) the instrument.
                case 3:
                    return "Messgerät auschalten";
                case 4:
                    return "Messgerät neu starten (einschalten)";
                case 0xE0000001:
                    return "Puffergröße";
                // For example, the int -536870910 becomes 0xE0000002 after the cast and matches
                // this label, which gives the text about an invalid device index.
                case 0xE0000002:
                    return "Ungültiger Parameter: Geräteindex";
                // 0xE0000003 to 0xE0000006 cover opening and initialising the communication
                // library and its USB and COM interfaces. 0xE0000007 has no label, so that value
                // returns the empty default.
                case 0xE0000003:
                    return "Kommunikationsbibliothek wurde bereits geöffnet oder ist nicht initialisiert";
                case 0xE0000004:
                    return "Kommunkationsbibliothek ist nicht geöffnet";
                case 0xE0000005:
                    return "Fehler beim Initialsisieren der USB-Schnittstelle";
                case 0xE0000006:
                    return "Fehler beim Initialsieren der COM-Schnittstelle";
                // Reading the labels as hex matters here. After 0xE0000009, the values 0xE000000A
                // to 0xE000000F have no label, and 0xE0000010 is sixteen above 0xE0000000, not
                // ten.
                case 0xE0000009:
                    return "Fehler: IP-Adresse ist nicht verfügbar";
                case 0xE0000010:
                    return "Ungültiges Passwort";
                // 0xE0000008 sits out of numeric place, between 0xE0000010 and 0xE0000011. Its
                // position has no effect on matching.
                case 0xE0000008:
                    return "fehler: ungültiger Parameter";
                // 0xE0000011 to 0xE0000016 describe connection state: already connected, none
                // connected, no device at the given index, automatic disconnect, busy, and
                // unsupported device.
                case 0xE0000011:
                    return "Gerät ist bereits verbunden";
                case 0xE0000012:
                    return "Es ist kein Gerät verbunden";
                case 0xE0000013:
                    return "Es ist kein Gerät mit dem Index verfügbar";
                case 0xE0000014:
                    return "Die Verbindung zu den Geräten wurde automatisch getrennt";
                case 0xE0000015:
                    return "Gerät ist beschäftigt";
                case 0xE0000016:
                    return "Das verbundene Gerät wird nicht unterstützt";
                // The text for 0xE0000017 names DetectInstrument() as the call to make first, so
                // it states a required call order inside a message. Nothing ties this literal to
                // that method, so a rename means editing the text by hand.
                case 0xE0000017:
                    return "Die Geräteparameter sind nicht bekannt. Nutze zuerst die Funktion DetectInstrument()!";
                // 0xE0000018 and 0xE0000019 report failed switches into blackbox mode and back to
                // standard mode. 0xE000004C further down covers a failure to set either mode.
                case 0xE0000018:
                    return "Gerät kann nicht in den Blackboxmodus umgeschaltet werden";
                case 0xE0000019:
                    return "Gerät kann nicht in den Standardmodus umgeschaltet werden";
                
                // The 0xE000002x block covers the online mode: rate, channel, empty buffer, still
                // active, event parameters, high-speed start, record count, stop and overflow.
                // 0xE000001A to 0xE0000020 have no label and return the empty default.
                case 0xE0000021:
                    return "Ungültige Rate für den Online-Modus";
                case 0xE0000022:
                    return "Ungültiger Messkanal für den Online-Modus";
                case 0xE0000023:
                    return "Im Puffer sind keine Online-Messwerte vorhanden";
                case 0xE0000024:
                    return "Der Online-Modus ist noch aktiv";
                case 0xE0000025:
                    return "Ungültiger Parameter: Eventflag und Eventhandler";
                case 0xE0000026:
                    return "Ungültiger Parameter oder fehler beim Start des Highspeed Online-Modus";
                case 0xE0000027:
                    return "Ungültige Anzahl von Sätzen oder ein unendlicher Modus ist nicht möglich";  
                case 0xE0000028:
                    return "Online-Mouds wurde gestoppt - keine weiteren Messwerte im Puffer";
                // 0xE0000029 and 0xE000002A both report an internal buffer overflow but differ in
                // consequence. The first says values are lost, and the second says values in the
                // record are invalid. In hex order, 2A comes right after 29.
                case 0xE0000029:
                    return "Überlauf im internen Puffer - Werte gehen verloren";
                case 0xE000002A:
                    return "Überlauf im internen Puffer - Werte im Satz sind ungültig";
                case 0xE000002B:
                    return "Der Messmodus ist bereits aktiv (wurde gestartet)";
                // 0xE000002B to 0xE000002D cover a measuring mode that is already active, and
                // online streaming that can't be started or stopped.
                case 0xE000002C:
                    return "Online-streaming kann nicht gestartet werden";
                case 0xE000002D:
                    return "Online-streaming kann nicht gestoppt werden";
                // The 0xE000003x block covers stored measurement series. It spans series number,
                // empty series, record number and count, storage support, unknown parameters,
                // block size, loading from SD card into DRAM, and series that are damaged or can't
                // be analysed.
                case 0xE0000031:
                    return "Ungültige Messreihennummer (Messung gibt es nicht)";
                case 0xE0000032:
                    return "Messreihe enthält keine Datensätze";
                case 0xE0000033:
                    return "Ungültige Satznummer";
                case 0xE0000034:
                    return "Ungültige Satzanzahl";
                case 0xE0000035:
                    return "Gerät unterstützt keine Speicherung von Messreihen";
                case 0xE0000036:
                    return "Unbekannte Parameter der Messreihe";
                case 0xE0000037:
                    return "Ungültige Blockgröße. Beachte Größe des Sendepuffers des Gerätes";
                case 0xE0000038:
                    return "Prozess des Ladens der Messreihe von der SD-Karte in das DRAM ist noch aktiv";
                case 0xE0000039:
                    return "Prozess des Ladens von mindestens einer Messreihe wurde abgebrochen durch einen Fehler";
                case 0xE000003A:
                    return "Messreihe ist zerstört";
                // 0xE000003B and 0xE000003C reject the format used to build a directory name and a
                // file name, in that order.
                case 0xE000003B:
                    return "Format für Bilden Verzeichnis ist ungültig";
                case 0xE000003C:
                    return "Format für Bilden Dateiname ist ungültig";
                // When a series can't be analysed because of differing data structures, the text
                // for 0xE000003D names a firmware update as the likely remedy.
                case 0xE000003D:
                    return "Messreihe ist ungültig und kann nicht durch HYDROcom analysiert (Unterschiede in Datenstrukturen?). Vermutlich ist ein Firmwareupdate notwendig";
                // Communication codes start at 0xE0000040, but the labels run 40, 41, 47, 48, 49
                // and then 42 to 46. Searching by value finds a code more reliably than scanning
                // by position.
                case 0xE0000040:
                    return "Kommunikationskanal ist nicht geöffnet";
                case 0xE0000041:
                    return "Allgemeiner Kommunikationsfehler";
                // 0xE0000047 to 0xE0000049 are variants of a lost link: device removed, link
                // blocked while the instrument stores data, and a device that stops answering.
                case 0xE0000047:
                    return "Kommunikationsfehler (Gerät wurde entfernt)";
                case 0xE0000048:
                    return "Kommunikationsfehler (blockiert da Speicherung im Messgerät läuft)";
                case 0xE0000049:
                    return "Ein Gerät antwortet nicht mehr";
                case 0xE0000042:
                    return "Allgemeiner Parameterfehler";
                case 0xE0000043:
                    return "Ungültige Funktion. Diese Funktion wird vom Gerät nicht unterstützt";
                case 0xE0000044:
                    return "Funktion wurde vom Gerät abgewiesen";
                // The timeout text for 0xE0000045 says another function of the communication
                // library is still active, which points to calls that must not overlap.
                case 0xE0000045:
                    return "Timeout (Es ist noch eine andere Funktion der Kommunikationsbibliothek aktiv)";
                case 0xE0000046:
                    return "TCP/IP Kommunikationsfehler";
                // 0xE000004A to 0xE000004F cover device rejections and protocol problems.
                // 0xE000004E describes a reply with an invalid data format and suggests it may be
                // an unhandled reply to an earlier command.
                case 0xE000004A:
                    return "Funktion wurde vom Gerät abgewiesen (ISDS-Kanal blockiert die Änderung einiger Parameter)";
                case 0xE000004B:
                    return "Funktion wird vom gewählten Kanal nicht unterstützt";
                case 0xE000004C:
                    return "Gerät kann nicht in den Blackboxmodus oder Standardmodus gesetzt werden";
                case 0xE000004D:
                    return "Programmmfehler in Firmware des Instruments (reagiert undefiniert)";
                case 0xE000004E:
                    return "Antwort vom Messgerät hat ein ungültiges Datenformat (nicht behandelte Antwort eines vorherigen Kommandos?)";
                // Only the returned literal reaches the caller, and the trailing comment after it
                // has no effect at run time. For example, the int -536870833 casts to 0xE000004F
                // and lands here.
                case 0xE000004F:
                    return "Messgerät befindet sich nicht im Grundzustand um es in den Blacboxmodus zu setzen (z.B. Speicherung aktiv, Instrument befindet sich nicht im Messwertanzeigemenu, Speicherplatz 200 ist nicht leer)";   // z.B. Speicherung aktiv, Instrument befindet sich nicht im Messwertanzeigemenu, Speicherplatz 200 ist nicht leer
                // The 0xE000005x block covers channel definitions: channel type, variable, unit,
                // sensor type, signal type, measuring method, calibration values and linearisation
                // table. As in the 0x40 row, 5C to 5E are listed before 58 to 5B, and 5F closes
                // the block.
                case 0xE0000050:
                    return "Kanaltyp passt nicht zum Gerät";
                case 0xE0000051:
                    return "Ungültige Definition der Variable oder diese wird nicht vom Gerät unterstützt";
                case 0xE0000052:
                    return "Ungülige Definition der Maßeinheit oder diese wird nicht vom Gerät unterstützt";
                case 0xE0000053:
                    return "Der definierte Sensortype ist nicht gültig für den gewählten Kanal";
                case 0xE0000054:
                    return "Der definierte Signaltyp ist nicht gültig für den gewählten Kanal";
                case 0xE0000055:
                    return "Die definierte Messmethode ist nicht gültig für den gewählten Kanal";
                case 0xE0000056:
                    return "Ungültige oder fehlende Kalirierwerte";
                case 0xE0000057:
                    return "Ungültige oder fehlende Linearisierungstabelle für die Messmethode Linearisierung";
                case 0xE000005C:
                    return "Fehler Kombination Variable/Maßeinheit: wird vom Gerät nicht unterstützt";
                // The range 0...999 in the 0xE000005D text is part of the message only. This
                // method checks no value against it.
                case 0xE000005D:
                    return "Parameterfehler: Timeout für Berechnung dk/dt (0...999)";
                case 0xE000005E:
                    return "Fehler in Formul (ungültig oder zu lang)";
                case 0xE0000058:
                    return "Unbekannte Kanalparameter";
                case 0xE0000059:
                    return "Kanal ist als CAN-Kanal definiert - aber die Parameter für CAN fehlen";
                case 0xE000005A:
                    return "Kanal ist nicht als CAN-Kanal definiert. Die Paranmeter für CAN werden ignoriert";
                case 0xE000005B:
                    return "Fehler Linearisierungstabelle: Name fehlt oder ist zu lang/unterschiedliche Maßeinheiten/ungültige Werte";
                // 0xE000005F is the general failure when programming a channel. Its CAN
                // counterpart is 0xE000006F.
                case 0xE000005F:
                    return "Beim Programmieren des Kanals trat ein Fehler auf";
                // 0xE0000060 to 0xE0000068 each name one CAN parameter in angle brackets, and
                // 0xE0000069 and 0xE000006A cover measured values and sensor name. 0xE000006B to
                // 0xE000006E have no label.
                case 0xE0000060:
                    return "Parameter <CAN-Identifier> ist ungültig";
                case 0xE0000061:
                    return "Parameter <CAN-Berechnung> ist ungültig";
                case 0xE0000062:
                    return "Parameter <CAN-Spezifikation> ist ungültig";
                case 0xE0000063:
                    return "Parameter <CAN-Format> ist ungültig";
                // 0xE0000064 combines two rules in one text. Either the data size is invalid, or
                // data size and data offset together exceed 8 bytes (64 bits).
                case 0xE0000064:
                    return "Parameter <CAN-Datengröße> ist ungültig oder überschreitet mit <CAN-Datenoffset> 8 Bytes/64 Bits";
                case 0xE0000065:
                    return "Parameter <CAN-Datenoffset> ist ungültig";
                case 0xE0000066:
                    return "Parameter <CAN-Reihenfolge> ist ungültig";
                case 0xE0000067:
                    return "Parameter <CAN-Filter> ist ungültig";
                case 0xE0000068:
                    return "Parameter <CAN-Werte> ist ungültig";
                case 0xE0000069:
                    return "Parameter <Messwerte> ist ungültig";
                case 0xE000006A:
                    return "Parameter <Sensorname> ist zu lang";
                case 0xE000006F:
                    return "Beim Programmieren des CAN-Kanals trat ein Fehler auf";
                // The 0xE000007x block covers storage settings: channel, sample rate, storage
                // time, memory size, pretrigger, and trigger link, channel, condition, value,
                // state and time. It also covers a channel the device lacks (7F) and a failure to
                // program the storage parameters (7E). 0x70, 7C and 7D are absent, and 7F is
                // listed before 7E.
                case 0xE0000071:
                    return "Ungültiger Kanal für die Speicherung";
                case 0xE0000072:
                    return "Ungültige Abtastrate für die Speicherung";
                case 0xE0000073:
                    return "Ungültige Speicherzeit";
                case 0xE0000074:
                    return "Speichergröße zu klein";
                case 0xE0000075:
                    return "Ungültiger Wert für Pretrigger";
                case 0xE0000076:
                    return "Ungültiger Parameterwert für Triggerverknüpfung";
                case 0xE0000077:
                    return "Ungültiger Triggerkanal";
                case 0xE0000078:
                    return "Ungültige Triggeredingung";
                case 0xE0000079:
                    return "Ungültiger Triggerwert";
                case 0xE000007A:
                    return "Ungültiger Triggerstatsu";
                case 0xE000007B:
                    return "Ungültiger Parameter Triggerzeit";
                case 0xE000007F:
                    return "Kanal ist nicht im Gerät verfügbar";
                case 0xE000007E:
                    return "Fehler beim Programmieren der Speicherparameter im Gerät";
                // 0xE0000081 to 0xE0000084 reject frequency, gate time, averaging filter and
                // hardware filter settings. 0xE000008F reports that programming the filters into
                // the device failed.
                case 0xE0000081:
                    return "Ungültiger Parameter für Frequenz oder Gerät unterstützt diese Einstellung nicht";
                case 0xE0000082:
                    return "Ungültiger Parameter für Torzeit";
                case 0xE0000083:
                    return "Ungültiger Parameter für Mittelwertfilter";
                case 0xE0000084:
                    return "Ungültiger Parameter für Hardwarefilter";
                case 0xE000008F:
                    return "Fehler beim Programmieren der Filter im Gerät";
                // 0xE0000091 to 0xE0000095 concern starting storage, the trigger key and deleting
                // stored series. 0xE0000095 covers selecting more storage channels than the
                // instrument supports, and 0xE0000121 later gives a similar text for one
                // particular device.
                case 0xE0000091:
                    return "Fehler beim Start der Speicherung";
                case 0xE0000092:
                    return "Trigger Taste hat keine Funktion";
                case 0xE0000093:
                    return "Fehler beim Löschen von messreihen im Messgerät";
                case 0xE0000094:
                    return "Fehler beim Start einer Speicherung verursacht durch unbekannte Speicherparameter";
                case 0xE0000095:
                    return "Es wurden mehr Speicherkanäle ausgewählt als das Messgerät unterstützt";
                // 0xE00000A0 to 0xE00000A2 apply only to the digital output channel: its mode,
                // channel index and condition operator.
                case 0xE00000A0:
                    return "Ungültiger Modus für den digitalen Ausgangskanal (DIO-OUT)";
                case 0xE00000A1:
                    return "Ungültiger Kanalindes für den digitalen Ausgangskanal (DIO-OUT)";
                case 0xE00000A2:
                    return "Ungültige Bedingung (Operator) für den digitalen Ausgangskanal (DIO-OUT)";
                // The 0xE00000Bx block covers display settings. The 0xE00000B4 text says the
                // channel count is shortened automatically, so it reads as a notice rather than a
                // refusal.
                case 0xE00000B0:
                    return "Ungültiger Parameterwert für Anzeigerate";
                case 0xE00000B1:
                    return "Ungültige Werte für Skalierung";
                case 0xE00000B2:
                    return "Für die Anzeige muss mindestens 1 Messkanal im Gerät ausgewählt werden";
                case 0xE00000B3:
                    return "Instrument verwaltet keine Parameter für die Einstellung Anzeige";
                case 0xE00000B4:
                    return "Messgerät unterstützt nicht die Anzahl der ausgewählten Anzeigekanäle. Die Anzahl wird automatisch gekürzt.";
                // After 0xE00000C0 the list places 0xE0000208 and 0xE0000209 and only then returns
                // to 0xE00000C1. Those two belong numerically to the 0x200 group further down.
                case 0xE00000C0:
                    return "Ungültige Sprache. Gewählte Sprache wird vom Messgerät nicht unterstützt";
                // 0xE0000208 carries the same idea as 0xE0000037, a block size measured against
                // the device's send buffer, so both values yield a send-buffer text.
                case 0xE0000208:
                    return "Angeforderte Blockgröße überschreitet die Größe des Sendepuffers im Messgerät";
                case 0xE0000209:
                    return "Ungültiger Parameter für Partikelgröße";
                // The limits in the texts for 0xE00000C1, 0xE00000C2 and 0xE00000C6 are message
                // text only: 51 characters for the company name, 15 for the password and 15 for
                // the station name. Nothing in this method measures a length.
                case 0xE00000C1:
                    return "Name für Firma ist zu lang (max. 51 Zeichen)";
                case 0xE00000C2:
                    return "Passwort ist zu lang (max. 15 Zeichen)";
                case 0xE00000C3:
                    return "Geräteparameter sind ungültig oder nicht bekannt";
                case 0xE00000C4:
                    return "Setzen des Datums und der Uhrzeit im Gerät schlug fehl";
                case 0xE00000C5:
                    return "Druckeransteuerung und Druckertyp passen nicht zusammen";
                case 0xE00000C6:
                    return "Stationsname ist zu lang (max. 15 Zeichen)";
                case 0xE00000C7:
                    return "Struktur Geräteparameter kann nicht genutzt werden (erstellt mit alter Firmware)";
                // 0xE00000D0 to 0xE00000E5 cover firmware updates. They include update, preload,
                // monitor and boot files that are missing or unreadable, a file that doesn't match
                // the device or is too old, and update processes that are or aren't active.
                case 0xE00000D0:
                    return "Datei für Firmwareupdate wurde nicht gefunden oder kein Zugriff möglich";
                case 0xE00000D1:
                    return "Es konnte kein PC-Speicher zur Aufnahme der Firmwaredatei gebunden werden.";
                case 0xE00000D2:
                    return "Lesefehler beim Zugriff auf Update-Datei";
                case 0xE00000D3:
                    return "Die Firmwaredatei passt nicht zum Gerät";
                case 0xE00000D4:
                    return "Ein Firmwareupdate des Gerätes wird nicht von der Software unterstützt";
                case 0xE00000D5:
                    return "Die Firmwaredatei istz zu alt. nach dem Update ist nicht mehr die volle Funktionalität der PC- Software verfügbar";
                case 0xE00000D6:
                    return "Im Moment ist kein Firmwareupdate-Prozess aktiv";
                case 0xE00000D7:
                    return "Beim Abbruch des Firmwareupdate-Prozesses trat ein Fehler auf";
                case 0xE00000D8:
                    return "Es ist bereits ein Firmwareupdateprozess aktiv";
                case 0xE00000D9:
                    return "Beim Firmwareupdate trat bei der anschliessenden Überprüfung ein Fehler auf";
                case 0xE00000DA:
                    return "Firmware/Hardware passen nicht zusammen";
                case 0xE00000DB:
                    return "Preload-Datei für Update nicht gefunden oder kein Zugriff möglich";
                case 0xE00000DC:
                    return "Monitor-Datei für Update nnicht gefunden oder kein Zugriff möglich";
                case 0xE00000DD:
                    return "Lesefehler bei Zugriff auf Preload-Datei";
                case 0xE00000DE:
                    return "Lesefehler bei Zugriff auf Monitor-Datei";
                case 0xE00000DF:
                    return "Verzeichnis für die Preload-Datei ist nicht verfügbar";
                case 0xE00000E0:
                    return "Messgerät reagiert nicht";
                // The text for 0xE00000E1 names PrepareFirmwareUpdateRS232() as the call that must
                // come first. This is another call order stated only inside a message.
                case 0xE00000E1:
                    return "Die Funktion PrepareFirmwareUpdateRS232() muss zuerst aufgerufen werden";
                case 0xE00000E2:
                    return "ARM-Prozessor stoppt nicht";
                case 0xE00000E3:
                    return "Boot-Datei für Update nicht gefunden oder kein Zugriff möglich";
                case 0xE00000E4:
                    return "Schlüsselwort <SubType> ist in der Firmwaredatei nicht vorhanden";
                case 0xE00000E5:
                    return "Ein Update-Prozess ist noch aktiv";
                // 0xE00000E6 to 0xE00000EE have no label and return the empty default.
                case 0xE00000EF:
                    return "Fehler bei der Formatierung der Speicherkarte";
                // The 0xE00000Fx codes cover running measurements where only one box may take
                // part, a measurement that isn't active, lost connection to the instrument during
                // acquisition, and binding or releasing a partition.
                case 0xE00000F0:
                    return "Bei einer Messung darf nur eine(!) Multibox beteiligt sein";
                case 0xE00000F1:
                    return "Die Multibox hat das Starten des Messenas aufgrund ungültiger Paraneter verweigert";
                case 0xE00000F2:
                    return "Die Messung kann nicht unterbrochen werden, da gerade eine Speicherung mit der Multibox 306x aktiv ist";
                case 0xE00000F3:
                    return "Die Messung kann nicht beendet werden, da gerade eine Speicherung mit der Multibox 306x aktiv ist";
                case 0xE00000F4:
                    return "Es ist keine Messung aktiv";
                case 0xE00000F5:
                    return "Keine Messwerte, da der Messwerterfassungsprozess die Verbindung zum Messgerät verloren hat (z.B. Kabel abgezogen oder Messgerät wurde ausgeschaltet)";
                case 0xE00000F6:
                    return "Fehler Binden Partition";
                case 0xE00000F7:
                    return "Fehler freigeben Partition";
                // 0xE0000100 to 0xE0000104 check channel index, name, filter, reference and
                // parameter structure. As the reference channel, 0xE0000103 allows only analog and
                // f channels.
                case 0xE0000100:
                    return "Ungültiger Kanalindex";
                case 0xE0000101:
                    return "Ungültiger Kanalname (zu lang)";
                case 0xE0000102:
                    return "Ungültiger Filterparameter für den Typ des gewählten Kanals";
                case 0xE0000103:
                    return "Ungültiger Kanal als Referenz (nur Analog- und f- Kanäle sind möglich)";
                case 0xE0000104:
                    return "Struktur für Kanalparameter kann nicht genutzt werden (erstellt mit alter Firmware)";
                // The 0xE000011x codes and 0xE0000120 and 0xE0000121 concern starting and stopping
                // storage in the instrument and transferring its series. They include the limit of
                // 48 storage channels in 0xE0000115 and the trigger rule for two to six
                // instruments in 0xE0000117.
                case 0xE0000110:
                    return "Die Speicherung konnte nicht im Messgerät gestartet werden";
                case 0xE0000111:
                    return "Die laufende Speicherung im Messgerät konnte nicht gestoppt werden";
                case 0xE0000112:
                    return "Die Messreihe im Gerät konnte nicht gelöscht werden";
                case 0xE0000113:
                    return "Die Speicherung läuft noch im Messgerät, so dass die Übertragung dieser nicht gesatrtet werden kann";
                case 0xE0000114:
                    return "Die Übertragung der Messreihe wurde bereits gestartet";
                case 0xE0000115:
                    return "Die Speicherung konnte nicht gestartet werden, da die maximale Anzahl von Speicherkanälen überschritten wurde (max. 48)";
                case 0xE0000116:
                    return "Der Speicher im Gerät ist voll. Lösche mindestens eine Messreihe im Gerät";
                case 0xE0000117:
                    return "Der Start einer Speicherung in 2-6 Messgeräten ohne Nutzung eines Triggerkabels ist nur möglich mit Triggereinstellung KEINER oder Triggerung auf TASTE";
                case 0xE0000118:
                    return "Eine manuelle Triggerubng für dieses Instrument ist nicht möglich. (Speicherung läuft in einem anderen Triggermodus)";
                // 0xE0000119 names PrepareStartMemory() as the call needed before a new storage
                // run. 0xE0000305 later reports a programming error with an invalid master
                // instrument in the preparation call.
                case 0xE0000119:
                    return "Es wird die Funktion PrepareStartMemory() vermisst bevor eine neue Speicherung gestartet werden kann";
                case 0xE000011A:
                    return "Es darf nur eine Multibox an einer Speicherung beteiligt sein";
                case 0xE000011B:
                    return "Vor dem Start einer Speicherung mit der Multibox muss die Messung aktiviert werden";
                case 0xE000011C:
                    return "Es ist kein Kanal für die Speicherung ausgewählt";
                case 0xE000011D:
                    return "Die Speicherung konnte nicht gestartet werden, da sie bereits gestartet ist";
                case 0xE000011E:
                    return "Speicherung ist nicht verfügbar für den Transfer";
                case 0xE000011F:
                    return "Funktion ist blockiert da eine Speicherung noch aktiv ist";
                case 0xE0000120:
                    return "Ein Trigger muss im Mastergerät genutzt werden um Synchronisationsfehler zu vermeiden";
                case 0xE0000121:
                    return "Die Anzahl der gewählten Speicherkanäle ist zu groß für ein bestimmtes Gerät";
                // The 0xE000013x codes cover projects and their files: name, index, availability,
                // file name, creation, reading, format, writing, and size against the file buffer.
                case 0xE0000130:
                    return "Projekt kann nicht gespeichert/umgenannt werden da der Projektname noch nicht definiert ist";
                case 0xE0000131:
                    return "Projektindex ist ungültig. Das Messgerät unterstützt nicht diesen Index";
                case 0xE0000132:
                    return "Ungültiger Projektname (zu lang oder fehlt)";
                case 0xE0000133:
                    return "Projekt ist nicht verfügbar";
                // The 0xE0000134 text limits the file name to 8 characters with the extension PRJ.
                // As elsewhere, that rule lives only in the text.
                case 0xE0000134:
                    return "Projekt Dateiname is ungültig (max. 8 Zeichen und Erweiterung'PRJ'";
                case 0xE0000135:
                    return "Projektdatei kann nicht erstellt werden (Zugriff gesperrt oder Dateiname falsch)";
                case 0xE0000136:
                    return "Projektdatei Lesefehler";
                case 0xE0000137:
                    return "Projektdatei hat ein ungültiges Format oder fehlerhafte Parameter";
                case 0xE0000138:
                    return "Projektdatei Schreibfehler";
                case 0xE0000139:
                    return "Größe der Projektdatei überschreitet die Größe des Dateipuffers";
                // 0xE0000140 and 0xE0000141 belong to locking device functions with a password and
                // a mask. 0xE0000150 to 0xE0000152 are rejections caused by a sample rate that
                // conflicts with a software or hardware filter, or by storage that is still
                // running.
                case 0xE0000140:
                    return "Passwort für erlauben/blockieren von Funktionen ist falsch";
                case 0xE0000141:
                    return "Maske ungültig (blockiert Funktionen, die nicht blockiert werden können)";
                case 0xE0000150:
                    return "Funktion wurde vom Messgerät abgewiesen wegen Konflikt Abtastrate und SW-Filter";
                case 0xE0000151:
                    return "Funktion wurde vom Messgerät abgewiesen wegen Konflikt Abtastrate und HW-filter";
                case 0xE0000152:
                    return "Funktion wurde vom Messgerät abgewiesen, da im Gerät noch eine Speicherung aktiv ist";
                // The 0xE000016x codes cover CAN. They span receive channels, identifier versus
                // specification, node ID 0 to 127, trace files with at most 100 messages, pending
                // and unexpected messages, a bus that isn't enabled, and a receive timeout.
                case 0xE0000160:
                    return "Funktion wurde zurückgewiesen da die CAN- Empfangskanäle noch definiert wurden";
                case 0xE0000161:
                    return "Identifier passt nicht zur CAN Spezifikation";
                case 0xE0000162:
                    return "Ungültige Node ID (0-127)";
                case 0xE0000163:
                    return "Trace-Datei nicht gefunden oder kein Zugriff darauf";
                case 0xE0000164:
                    return "Ungültig Struktur der Trace- Datei";
                case 0xE0000165:
                    return "Ungültige Datenlänge in einer CAN-Nachrichtenzeile in der Trace-Datei";
                case 0xE0000166:
                    return "Ungülige Anzahl von Can-Nachrichten in Trace-Datei (max. 100)";
                case 0xE0000167:
                    return "CAN-Nachricht wurde bis jetzt noch nicht abgearbeitet";
                case 0xE0000168:
                    return "CAN-Prozess für Senden eines Blockes von Daten ist noch aktiv";
                case 0xE0000169:
                    return "Empfangene CAN-Nachricht ist nicht die erwartete CAN-Nachricht";
                // The text for 0xE000016A calls itself a debug message for waiting on a continue
                // command, not a fault.
                case 0xE000016A:
                    return "Debug-Nachricht für warten auf Fortsetzungskommando";
                case 0xE000016B:
                    return "Funktion konnte nicht ausgeführt werden, da CAN-Bus im Gerät nicht aktiviert ist";
                case 0xE000016C:
                    return "Wartezeit ist abgelaufen und keine CAN-Nachricht wurde empfangen";
                // 0xE0000170, 0xE0000171 and 0xE0000180 are single codes: a LAN module start
                // error, a CANopen start command that failed, and LAN (TCP/IP) communication
                // failure or loss.
                case 0xE0000170:
                    return "Fehler Starten LAN-Modul";
                case 0xE0000171:
                    return "Kommando Start CANopen konnte nicht ausgeführt werden";
                case 0xE0000180:
                    return "Fehler Kommunkation über LAN (TCP/IP) oder Verbindung verloren";
                // Each 0xE000019x code reports one formula rule: at most 40 characters, a missing
                // definition, brackets, channel letter and number, numbers of at most 15 digits,
                // operators, invalid characters, first derivative, at most 15 values or operators,
                // and channel order. 0xE000005E earlier gives a general formula error.
                case 0xE0000190:
                    return "Fehler in Formel: max. 40 Zeichen";
                case 0xE0000191:
                    return "Fehler in Formel: Definition fehlt";
                case 0xE0000192:
                    return "Fehler in Formel: Nutzung Klammerung";
                case 0xE0000193:
                    return "Fehler in Formel: Fehler in Kanalbuchstabe ('k' or 'K') und/oder Kanalnummer";
                case 0xE0000194:
                    return "Fehler in Formel: Zahlenwert zu lang, max.15 Ziffern";
                case 0xE0000195:
                    return "Fehler in Formel: Fehlerhafte Verwendung eines Operators";
                case 0xE0000196:
                    return "Fehler in Formel: ungültiges Zeichen";
                case 0xE0000197:
                    return "Fehler in Formel: Berechnung 1. Ableitung";
                case 0xE0000198:
                    return "Fehler in Formel: zu komplex, max. 15 Werte/Operatoren";
                // Under the 0xE0000199 rule a formula may not refer to a channel after its own.
                // For example, a formula on channel 3 may use channel 2 but not channel 4.
                case 0xE0000199:
                    return "Fehler in Formel: referenzierter Kanal darf nicht nach dem aktuellen Kanal liegen";
                case 0xE00001A0:
                    return "Fehler in Parameter Analogausgang: Referenzwerte";
                // The 0xE000020x codes are general library faults: unknown device, a background
                // process still active or not cancelled, empty buffer, misused function, PC memory
                // and language. 0xE0000208 and 0xE0000209 from this group sit earlier, next to
                // 0xE00000C0.
                case 0xE0000200:
                    return "Unbekanntes Gerät";
                case 0xE0000201:
                    return "Ein Hintergrundprozess ist noch aktiv (Prozess für Kanalerkennung oder Messreihentransfer)";
                case 0xE0000202:
                    return "Ein Hintergrundprozess konnte nicht abgebrochen werden";
                case 0xE0000203:
                    return "Puffer ist leer";
                case 0xE0000204:
                    return "Ungültige Nutzung einer Funktion";
                case 0xE0000205:
                    return "Ungültige Nutzung einer Funktion (passt nicht zum Kanaltyp)";
                case 0xE0000206:
                    return "PC konnte notwendigen Speicher nicht binden";
                case 0xE0000207:
                    return "Sprache wird von der Software nicht unterstützt";
                // 0xE0000210 to 0xE0000222 cover test sequence files and their module, interrupt
                // and bitmap files, format checks, and device memory for sequences, their
                // measurements and database records. The sequence name must have 1 to 20
                // characters.
                case 0xE0000210:
                    return "Fehler beim Öffnen einer Prüfablaufdatei (PAD)";
                case 0xE0000211:
                    return "Fehler beim Zugriff auf eine Prüfablaufdatei (PAD)";
                case 0xE0000212:
                    return "Prüfablaufdatei (PAD) ist im alten DOS-Format";
                case 0xE0000213:
                    return "Fehler beim Öffnen einer Prüfablaufmoduldatei (PAM)";
                case 0xE0000214:
                    return "Fehler beim Zugriff auf eine Prüfablaufmoduldatei (PAM)";
                case 0xE0000215:
                    return "Prüfablaufmoduldatei (PAM) ist im alten DOS-Format";
                case 0xE0000216:
                    return "Fehler beim Zugriff auf eine Prüfablaufinterruptdatei (IRQ)";
                case 0xE0000217:
                    return "Prüfablaufinterruptdatei (IRQ) im alten DOS-Format";
                case 0xE0000218:
                    return "Fehler Zugriff auf Bilddatei (BMP)";
                case 0xE0000219:
                    return "Die Farbtiefe einer Bilddatei wird nicht vom Messgerät unterstützt";
                case 0xE000021A:
                    return "Es gibt keinen Püfablauf, der für die Übertragung vorbereitet ist";
                case 0xE000021B:
                    return "Datei ist kein Prüfablauf (PAD- Datei";
                case 0xE000021C:
                    return "Datei besitzt nicht das Format einer Prüfablaufdatei (PAD-Format)";
                case 0xE000021D:
                    return "Speicher für Prüfabläufe ist voll";
                case 0xE000021E:
                    return "Fehler bei einer Dateioperation (Schreiben) einer Prüfablaufkomponente";
                case 0xE000021F:
                    return "Nicht genügend Speicher für den ausgewählten Prüfaböauf im Messgerät";
                case 0xE0000220:
                    return "Nicht genügend Speicher im Messgerät für Messungen, die durch den Prüfablauf erzeugt werden";
                case 0xE0000221:
                    return "Nicht genügend Speicher im Messgerät für Datenbanksätze, die durch den Prüfablauf erzeugt werden";
                case 0xE0000222:
                    return "Ungültiger Name für den Prüfabluaf (ist leer oder besteht aus mehr als 20 Zeichen)";
                // 0xE0000280 to 0xE0000283 report protocol mismatches between a sent command and
                // the reply, command length or structure size. 0xE0000290 reports a file that
                // could not be created.
                case 0xE0000280:
                    return "Antwort im Puffer passt nicht zum gesendeten Kommando";
                case 0xE0000281:
                    return "Unbekanntes Kommando (Messgerät unterstützt nicht das gesendete Kommando)";
                case 0xE0000282:
                    return "Kommandolänge ist ungültig";
                case 0xE0000283:
                    return "Gesendete Datenstruktur hat eine ungültige Größe";
                case 0xE0000290:
                    return "Die Datei konnte nicht erstellt werden";
                // The 0xE000030x and 0xE000031x codes report programming and setup errors. They
                // cover mismatched library DLL versions, licensing, functions unavailable over
                // TCP/IP, LAN changes during a connection, devices held by another application,
                // and firmware and software version mismatches.
                case 0xE0000300:
                    return "Programmierfehler";
                case 0xE0000301:
                    return "Unterschiedliche Versionen der Bibliotheks-DLL's";
                case 0xE0000302:
                    return "Ungültiger Lizenzcode";
                case 0xE0000303:
                    return "Lizenz ist notwendig für Nutzung dieser Funktion";
                case 0xE0000304:
                    return "Funktion wird über die TCP/IP-Schnittstelle nicht unterstützt";
                case 0xE0000305:
                    return "Programmierfehler bei Aufruf Funktion PrepareStartMemeory(): ungültiges Masterinstrument";
                case 0xE0000306:
                    return "LAN Parameter können nicht verändert werden während einer TCP/IP Verbindung";
                // The 0xE0000307 text tells the programmer to call ReadChannelParameter() before
                // StartMeasuring(), another call order stated only in a message.
                case 0xE0000307:
                    return "Programmierfehler für StartMeasuring() (Nutze vorher ReadChannelParameter())";
                case 0xE0000308:
                    return "Mindestens ein Gerät ist bereits mit einer anderen Applikation verbunden";
                case 0xE0000310:
                    return "Firmware Version (Messgerät) und Software Version (PC) passen nicht zusammen";
                case 0xE0000311:
                    return "Firmware Version im Messgerät muss geupdated werden";
                // The second prefix, 0xE1, starts the MWF file codes. For example, the int
                // -520093695 casts to 0xE1000001 and returns the text saying the file was written
                // by a newer library version.
                case 0xE1000001:
                    return "Fehler Öffnen Datei: MWF- Datei ist erstellt durch eine neuere Version der Bibliothek";
                case 0xE1000002:
                    return "Die Datei ist keine MWF- Datei oder der Dateikopf ist ungültig";
                case 0xE1000003:
                    return "Fehler Öffnen Datei: MWF- Datei ist noch geöffnet";
                // 0xE1000004 states a read order for MWF files: ReadFirst() must be called before
                // ReadNext().
                case 0xE1000004:
                    return "Fehler Lesen Datei: Vor Nutzung der Funktion ReadNext() ein Aufruf der Funktion ReadFirst() ist notwendig. (Programmierfehler) ";
                case 0xE1000005:
                    return "Fehler Lesen Datei: MWF- Datei muss davor geöffnet werden";
                case 0xE1000006:
                    return "Fehler Öffnen Datei: Datei kann nicht für das Lesen geöffnet werden";
                case 0xE1000007:
                    return "Fehler Kanalindex: Der Kanal ist nicht in der MWF- Datei vorhanden";
                case 0xE1000008:
                    return "Es existiert bereits eine MWF- Datei mit diesem Namen";
                case 0xE1000009:
                    return "Fehler beim Erstellen einer MWF- Datei";
                // 0xE1000008 to 0xE1000012 govern creating a file and adding channels. They cover
                // one file open for writing at a time, a channel limit, unique channel names, and
                // no new channels once the file holds a record.
                case 0xE100000A:
                    return "Eine neue MWF- Datei kann nicht erstellt werden, da bereits eine Datei zum Schreiben geöffnet ist";
                case 0xE100000B:
                    return "Fehler Schreiben Datei: Die MWF-datei wurde nicht für Schreibzugriff geöffnet";
                case 0xE100000C:
                    return "Fehler Hinzufügen eines Kanals: Die MWF- Datei beinhaltet bereits die maximal mögliche Kanalanzahl";
                case 0xE100000D:
                    return "Ungültige Bezeichnung der Messgröße";
                case 0xE100000E:
                    return "Ungülige Bezeichnung der Maßeinheit";
                case 0xE100000F:
                    return "Es existiert in der MWF- Datei bereits ein Kanal mit der Bezeichnung";
                case 0xE1000010:
                    return "Ein Anfügen eines Messkanals ist blockiert, da die Datei bereits einen Datensatz enthält";
                case 0xE1000011:
                    return "Ungültiger Parameter für Kanalbezeichnung";
                case 0xE1000012:
                    return "Ungültiger Parameter für Kanalnummer";
                case 0xE1000013:
                    return "Ungültiger Parameter für Signaltyp";
                case 0xE1000014:
                    return "Ungültiger Parameter für Nullpunktabgleich";
                case 0xE1000015:
                    return "Ungültiger Kanalparameter (Messbereich/Kalibrierwert/...)";
                case 0xE1000016:
                    return "Ungültiger Parameter für Kanalfilter";
                case 0xE1000017:
                    return "Ungültiger Parameter für Linearisierung";
                case 0xE1000018:
                    return "Ungültiger Parameter (Länge Text)";
                case 0xE1000019:
                    return "Ungültiges Format für Datum";
                case 0xE100001A:
                    return "Ungültiges Format für Zeit";
                // 0xE100001B to 0xE1000021 cover opening files for write or read-write access, old
                // formats that can't be modified, a file used by another process, and unsupported
                // development versions.
                case 0xE100001B:
                    return "Fehler Öffnen Datei für Schreiboperationen";
                case 0xE100001C:
                    return "Fehler Öffnen Datei für Schreib- und Lesefunktionen";
                case 0xE100001D:
                    return "Fehler Öffnen Datei für Schreib- und Lesefunktionen: Datei ist noch geöffnet";
                case 0xE100001E:
                    return "Datei kann nicht modifiziert werden (altes MWF- Format)";
                case 0xE100001F:
                    return "Es ist keine Datei für Schreib- und Lesefunktionen geöffnet";
                case 0xE1000020:
                    return "Datei wird von einem anderen Prozess genutzt (Zugriffsverletzung)";
                case 0xE1000021:
                    return "Version der MWF- Datei wird nicht unterstützt (Entwicklerversion)";
                // The text for 0xE1000022, "invalid error code", is returned only for that exact
                // value. An unlisted code such as 0xE1000027 still falls to the default and gets
                // an empty string.
                case 0xE1000022:
                    return "Ungültiger Fehlercode";
                case 0xE1000023:
                    return "Schnellzugriff zur MWF-Datei wird nicht unterstützt";
                // 0xE1000024 and 0xE1000025 refer to an MWI file whose name couldn't be built or
                // whose creation failed. 0xE1000026 rejects the number of sub-channels.
                case 0xE1000024:
                    return "Name für die MWI- Datei konnte nicht gebildet werden";
                case 0xE1000025:
                    return "Fehler beim Erstellen der MWI- Datei";
                case 0xE1000026:
                    return "Ungültiger Parameter für Anzahl Subkanäle";
                // Every value without a label ends here, including gaps inside the ranges such as
                // 0xE0000007 and any int whose bits match no label. For example, the int -1
                // becomes 0xFFFFFFFF and returns the empty string.
                default:
                    // The default returns an empty string rather than null, so the result can be
                    // concatenated without a null check. Callers must test its length to learn
                    // whether a text was found.
                    return "";
            }
        }
    }

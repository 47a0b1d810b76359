/*
 * Turns the numeric result codes of an instrument library into English message text. One private
 * static method takes the code as a signed int and reinterprets its 32 bits as uint, so it can be
 * compared against hexadecimal case labels that exceed int.MaxValue. It then returns the matching
 * string literal from a single large switch, and every code that has no label yields an empty
 * string. Codes 0 to 4 describe a status or ask the user to act, codes of the form 0xE0000xxx
 * cover library, instrument, channel, recording, firmware, project, CAN, formula and DLL errors,
 * and 0xE1000xxx codes cover measurement-file errors. The method keeps no state and has no side
 * effects, so any code in DrameVo can call it at any time and in any order.
 */
using System;

	public partial class DrameVo
    {

        /// <summary>
        /// Maps one result code to its English text. The value passed in is the raw signed code:
        /// for example, -536870910 has the bit pattern 0xE0000002, so it reaches the label
        /// 0xE0000002 and returns "Invalid parameter: Device index". The method never returns null:
        /// every path ends at a literal, and for an unlisted code that literal is the empty string.
        /// Because the method is private, only other members of the partial class DrameVo can call
        /// it.
        /// </summary>
        private static string ErrorCodeToStringEN(int lrc)
        {
            // The cast is needed because labels such as 0xE0000001 are uint constants that do not
            // fit in an int, so a switch on the int parameter could not use them. In the default
            // unchecked context the cast keeps all 32 bits. For example, -536870911 becomes
            // 0xE0000001, 3 stays 3, and -1 becomes 0xFFFFFFFF, which matches no label and falls
            // through to the empty-string default.
            uint rc = (uint)lrc;
            // Each label is a compile-time constant, and the match is made by value, not by the
            // order in which the labels are written. Several labels below are out of numeric order
            // and still resolve correctly. A duplicated value would stop compilation, so each code
            // maps to exactly one string, and a new code must use a value that is not already
            // present.
            switch (rc)
            {
                // Basic returncodes
                case 0:
                    // A zero result is the only code whose text reports plain success.
                    return ("The operation completed successfully");
                case 1:
                    // Codes 1 and 2 are not failures. They describe the transfer state of a
                    // selected series: still pending or running for 1, cancelled by the user for
                    // 2.
                    return ("Series is selected but the transfer is not started or still in progress");
                case 2:
                    return ("Series was selected but the transfer is canceled by the user");
                case 3:
                    return ("ToDo: Switch the instrument OFF");
                case 4:
                    return ("ToDo: Restart the instrument (switch OFF/ON)");
                // This is the first error label. Every error code in the 0xE0000xxx and 0xE1000xxx
                // ranges has its top bits set, so callers hand it over as a negative int. For
                // example, 0xE0000001 arrives as -536870911, and the cast above restores it to
                // 0xE0000001.
                case 0xE0000001:
                    return ("Buffer Size");
                case 0xE0000002:
                    return ("Invalid parameter: Device index");
                case 0xE0000003:
                    return ("Library is already open or is not initialized");
                case 0xE0000004:
                    return ("Library is not open");
                case 0xE0000005:
                    return ("Error initialize USB interface");
                case 0xE0000006:
                    return ("Error initialize COM interface");
                // Labels 0xE0000009, 0xE0000010 and 0xE0000008 are written out of numeric order,
                // which has no effect on the lookup. Values such as 0xE0000007 and 0xE000000A
                // through 0xE000000F have no label and return the empty string.
                case 0xE0000009:
                    return ("Error IP- adress is not available");
                case 0xE0000010:
                    return ("Invalid password");
                case 0xE0000008:
                    return ("Error invalid parameter");
                case 0xE0000011:
                    return ("Instrument is already connected");
                case 0xE0000012:
                    return ("No instrument is connected");
                case 0xE0000013:
                    return ("No Instrument with this index is available");
                case 0xE0000014:
                    return ("Automatic disconnect of instrument(s)");
                case 0xE0000015:
                    return ("Instrument is busy");
                case 0xE0000016:
                    return ("Connected instrument is not supported");
                case 0xE0000017:
                    // The text tells the caller to run DetectInstrument() before retrying. This
                    // method only returns that text; it does not call anything.
                    return ("Unknown instrument parameter. Use DetectInstrument()!");
                case 0xE0000018:
                    return ("Instrument can not be switched in blackbox mode");
                case 0xE0000019:
                    return ("Instrument can not be switched in normal mode");
                // This is the online-mode block, from 0xE0000021 to 0xE000002D. 0xE0000020 has no
                // label and falls to the default.
                case 0xE0000021:
                    return ("Invalid rate for online mode");
                case 0xE0000022:
                    return ("Invalid channel for online mode");
                case 0xE0000023:
                    return ("No online values in buffer");
                case 0xE0000024:
                    return ("Online mode is active");
                case 0xE0000025:
                    return ("Invalid parameter: Eventflag and Eventhandler");
                case 0xE0000026:
                    return ("Invalid parameter or error start highspeed online mode");
                case 0xE0000027:
                    return ("Invalid number of records or permanent operation is not possible");
                case 0xE0000028:
                    return ("Online mode is stopped - no further values in buffer");
                case 0xE0000029:
                    // Codes 0xE0000029 and 0xE000002A differ in effect: the first says values were
                    // lost when the internal buffer overflowed, while the second says the values
                    // inside a record are not valid.
                    return ("Overflow internal buffer. Values are missed");
                case 0xE000002A:
                    return ("Overflow buffer. Values in record are invalid");
                case 0xE000002B:
                    return ("Measuring is already active (started)");
                case 0xE000002C:
                    return ("Online streaming cannot be started");
                case 0xE000002D:
                    return ("Online streaming cannot be stopped");
                case 0xE0000031:
                    // This is the series-of-measurement block, from 0xE0000031 to 0xE000003D.
                    // 0xE0000030 is unlisted and returns the empty string.
                    return ("Invalid number for series of measurement (does not exist)");
                case 0xE0000032:
                    return ("Series of measurement is empty");
                case 0xE0000033:
                    return ("Invalid record number");
                case 0xE0000034:
                    return ("Invalid records");
                case 0xE0000035:
                    return ("Instrument does not support series of measurement");
                case 0xE0000036:
                    return ("Unknown parameter of series of measurement");
                case 0xE0000037:
                    return ("Invalid blocksize. See size send buffer of instrument");
                case 0xE0000038:
                    // 0xE0000038 reports a load from card to memory that is still running.
                    // 0xE0000039 reports that such a load ended with an error for at least one
                    // series.
                    return ("Process loading measuring series from SD- card to DRAM still active");
                case 0xE0000039:
                    return ("Process loading of at least one measuring series was cancelled by an error");
                case 0xE000003A:
                    return ("Series of measurement is damaged");
                case 0xE000003B:
                    return ("Format for building directory is invalid");
                case 0xE000003C:
                    return ("Format for building filename is invalid");
                case 0xE000003D:
                    return ("Serie is invalid and cannot be analyzed by HYDROcom (differences in data structures?). Perhaps a firmwareupdate is recommended");
                case 0xE0000040:
                    // This is the communication and instrument-response block, from 0xE0000040 to
                    // 0xE000004F. Labels 0xE0000047 to 0xE0000049 are written before 0xE0000042,
                    // but they are matched by value like all the others.
                    return ("Communication channel is not open");
                case 0xE0000041:
                    return ("communication error");
                case 0xE0000047:
                    return ("Communication error (device removed)");
                case 0xE0000048:
                    return ("Communication error (blocked by running memory)");
                case 0xE0000049:
                    return ("One instrument does not response any more");
                case 0xE0000042:
                    return ("Common error parameter");
                case 0xE0000043:
                    return ("Invalid function. Is not supported by the instrument");
                case 0xE0000044:
                    return ("Function is rejected by the instrument");
                case 0xE0000045:
                    return ("Timeout (A function is in use by other process)");
                case 0xE0000046:
                    // 0xE0000046 also reports a TCP/IP error. 0xE0000180 further down reports a
                    // separate LAN communication error, so two different codes lead to similar
                    // text.
                    return ("TCP/IP communication error");
                case 0xE000004A:
                    return ("Function is rejected by the instrument (ISDS- channel blocks modification of some parameter)");
                case 0xE000004B:
                    return ("Function is not supported by selected channel");
                case 0xE000004C:
                    return ("Device cannot be set to blackbox mode or reset from it");
                case 0xE000004D:
                    return ("Programming error in instrument firmware (reacts in undefined ways)");
                case 0xE000004E:
                    return ("Answer from instrument has wrong data format (pending message from old command?)");
                case 0xE000004F:
                    // The parenthesised list of preconditions is part of the returned string. A
                    // caller that shows this message gets all of the examples in one line of text.
                    return ("Instrument is not in the basic state to set in blackbox mode (e.g. recording is active, instrument not in the menu for show measuring values, series No. 200 is not empty)");

                // Error for channel parameter
                case 0xE0000050:
                    // This block covers channel-parameter errors, from 0xE0000050 to 0xE000005F.
                    // Labels 0xE000005C to 0xE000005E come before 0xE0000058 in the source, and
                    // that order has no effect.
                    return ("Channel type does not fit to the instrument");
                case 0xE0000051:
                    return ("Invalid variable or variable is not supported by instrument");
                case 0xE0000052:
                    return ("Invalid unit or unit is not supported by instrument");
                case 0xE0000053:
                    return ("Defined sensor type ist not valid for selected channel");
                case 0xE0000054:
                    return ("Defined signal type is not valid for selected channel");
                case 0xE0000055:
                    return ("Measuring method is not valid for selected channel");
                case 0xE0000056:
                    return ("Invalid or missing calibration values");
                case 0xE0000057:
                    return ("Invalid or missing linearisation table for measuring method linearisation");
                case 0xE000005C:
                    return ("Error combination variable/unit: is not supported by the instrument");
                case 0xE000005D:
                    return ("Error calculation timeout for dk/dt (0...999)");
                case 0xE000005E:
                    return ("Error formula (invalid or too long)");
                case 0xE0000058:
                    return ("Unknown channel parameter");
                case 0xE0000059:
                    return ("Channel is a Can- channel. Parameter for Can is missing");
                case 0xE000005A:
                    return ("Channel is not a Can- channel. Parameter for Can are ignored");
                case 0xE000005B:
                    return ("Error linearisation table: name is missing or too long/different unit/invalid values");

                case 0xE000005F:
                    // 0xE000005F ends the general channel block. The labels that follow,
                    // 0xE0000060 to 0xE000006A, name CAN channel fields in angle brackets. The
                    // brackets are plain characters in the returned string, not markup.
                    return ("Error during programm the channel");
                case 0xE0000060:
                    return ("Parameter <Identifier> is invalid");
                case 0xE0000061:
                    return ("Parameter <CanCalculation> is invalid");
                case 0xE0000062:
                    return ("Parameter <CanSpec> is invalid");
                case 0xE0000063:
                    return ("Parameter <DataType> is invalid");
                case 0xE0000064:
                    // The 8-byte (64-bit) limit for DataSize plus DataOfs exists only in this
                    // message. Nothing in this method checks it. For example, a size of 4 bytes at
                    // an offset of 6 would exceed 8, and the check that detects that is not shown
                    // here.
                    return ("Parameter <DataSize> is invalid or exceeds with <DataOfs> 8 bytes/64 bits");
                case 0xE0000065:
                    return ("Parameter <DataOfs> is invalid");
                case 0xE0000066:
                    return ("Parameter <DataOrder> is invalid");
                case 0xE0000067:
                    return ("Parameter <CanOpenmask> is invalid");
                case 0xE0000068:
                    return ("Parameter <CanValues> is invalid");
                case 0xE0000069:
                    return ("Parameter <Measvalues> is invalid");
                case 0xE000006A:
                    return ("Parameter <Sensorname> too long");
                case 0xE000006F:
                    // 0xE000006F ends the CAN-channel block. Values 0xE000006B to 0xE000006E have
                    // no label and return the empty string.
                    return ("Error during programm the can- channel");

// Error memory
                case 0xE0000071:
                    // This is the recording-memory block, from 0xE0000071 to 0xE000007F, followed
                    // by filter codes from 0xE0000081 to 0xE000008F, start and delete codes from
                    // 0xE0000091 to 0xE0000095, and digital-output codes from 0xE00000A0 to
                    // 0xE00000A2. 0xE000007F is listed before 0xE000007E.
                    return ("Invalid channel for memory");
                case 0xE0000072:
                    return ("Invalid scanning rate");
                case 0xE0000073:
                    return ("Invalid memory time");
                case 0xE0000074:
                    return ("Memory size is too small");
                case 0xE0000075:
                    return ("Invalid pretrigger value");
                case 0xE0000076:
                    return ("Invalid setting for trigger link");
                case 0xE0000077:
                    return ("Invalid trigger channel");
                case 0xE0000078:
                    return ("Invalid trigger condition");
                case 0xE0000079:
                    return ("Invalid trigger value");
                case 0xE000007A:
                    return ("Invalid trigger status");
                case 0xE000007B:
                    return ("Invalid parameter trigger time");
                case 0xE000007F:
                    return ("Channel is not available in the instrument");
                case 0xE000007E:
                    return ("Error during programm memory");
                case 0xE0000081:
                    return ("Invalid parameter for frequenz or instrument does not support this setting");
                case 0xE0000082:
                    return ("Invalid parameter for gate time");
                case 0xE0000083:
                    return ("Invalid parameter for average filter");
                case 0xE0000084:
                    return ("Invalid parameter for hardware  filter");
                case 0xE000008F:
                    return ("Error during programm filter");
                case 0xE0000091:
                    return ("Error during start memory");
                case 0xE0000092:
                    return ("Trigger key without function");
                case 0xE0000093:
                    return ("Error during delete memory");
                case 0xE0000094:
                    // 0xE0000091 and 0xE0000094 both report a failure to start recording. Only
                    // 0xE0000094 names unknown memory parameters as the cause.
                    return ("Error start memory (caused by unknown memory parameters)");
                case 0xE0000095:
                    return ("Number of memory channels is not supported by the instrument");
                case 0xE00000A0:
                    return ("Invalid mode for DIO_OUT channel");
                case 0xE00000A1:
                    return ("Invalid channel index for DIO-OUT channel");
                case 0xE00000A2:
                    return ("Invalid condition (operator) for DIO-OUT channel");

// Error display
                case 0xE00000B0:
                    // This is the display block, from 0xE00000B0 to 0xE00000B4. The text for
                    // 0xE00000B4 says the device corrects the channel count by itself, so that
                    // code reports an adjustment rather than a refused call.
                    return ("Invalid value for display rate");
                case 0xE00000B1:
                    return ("Invalid values for scaling");
                case 0xE00000B2:
                    return ("For the display at least one channel has to be selected in an instrument");
                case 0xE00000B3:
                    return ("Device does not manage any display parameter");
                case 0xE00000B4:
                    return ("Device does not support the quantity of selected channels. It will be corrected automatically.");

// Error flash
                case 0xE00000C0:
                    return ("Invalid language. Is not supported by the instrument");
                // 0xE0000208 and 0xE0000209 sit in this block but are numerically part of the DLL
                // range further down. Their position has no effect, because the switch matches by
                // value.
                case 0xE0000208:
                    return ("Requested block size exceeds size send buffer of instrument");
                case 0xE0000209:
                    return ("Invalid parameter for particle size");
                case 0xE00000C1:
                    // The character limits quoted in this group (51 for the company name, 15 for
                    // the password, 15 for the station name) appear only in the message text. This
                    // method does not enforce them.
                    return ("Company name is too long (max. 51 characters)");
                case 0xE00000C2:
                    return ("password is too long (max. 15 characters)");
                case 0xE00000C3:
                    return ("Device parameter are invalid or unknown");
                case 0xE00000C4:
                    return ("Set date and time in device failed");
                case 0xE00000C5:
                    return ("Printer control and printer type does not match");
                case 0xE00000C6:
                    return ("Station name is too long (max. 15 characters)");
                case 0xE00000C7:
                    return ("Device structure cannot be used (build with old firmware)");

// Error firmware update
                case 0xE00000D0:
                    // This is the firmware-update block, from 0xE00000D0 to 0xE00000DA.
                    // 0xE00000D6, 0xE00000D7, 0xE00000D8 and 0xE00000E5 describe the state of an
                    // update process that is running or absent, not a problem with the file.
                    return ("File for update not found or no access to it");
                case 0xE00000D1:
                    return ("Memory cannot be bound to load firmware file");
                case 0xE00000D2:
                    return ("File for update read error");
                case 0xE00000D3:
                    return ("File for update does not match the instrument");
                case 0xE00000D4:
                    return ("Firmware update of this instrument is not supported by the library");
                case 0xE00000D5:
                    return ("Firmware file too old. After an update you wouldn't have the whole functionality of this library");
                case 0xE00000D6:
                    return ("At the moment is no update process active");
                case 0xE00000D7:
                    return ("Error during cancel update process");
                case 0xE00000D8:
                    return ("An update process is already running");
                case 0xE00000D9:
                    return ("Update error detected during verify stage");
                case 0xE00000DA:
                    return ("Firmware/hardware mismatch");

// Error firmware update (Preload/Monitor file)
                case 0xE00000DB:
                    // Codes 0xE00000DB to 0xE00000E5 extend the update errors to preload, monitor
                    // and boot files and to the processor handshake.
                    return ("Preload-file for update not found or no access to it");
                case 0xE00000DC:
                    return ("Monitor-file for update not found or no access to it");
                case 0xE00000DD:
                    return ("Preload-File for update read error");
                case 0xE00000DE:
                    return ("Monitor-File for update read error");
                case 0xE00000DF:
                    return ("Preload file directory is not available");
                case 0xE00000E0:
                    return ("Instrument does not response");
                case 0xE00000E1:
                    // The text names PrepareFirmwareUpdateRS232() as a call that must come before
                    // the operation that failed. The order it describes is the caller's duty, not
                    // something enforced here.
                    return ("Call function PrepareFirmwareUpdateRS232() at first");
                case 0xE00000E2:
                    return ("ARM-processor does not stop");
                case 0xE00000E3:
                    return ("Boot-file for update not found or no access to it");
                case 0xE00000E4:
                    return ("Key <SubType> is not avaiable in the firmware file");
                case 0xE00000E5:
                    return ("Update process (thread) is still running");

// Error for Multibox 306x
                case 0xE00000EF:
                    // 0xE00000EF is placed in the block written after the firmware-update codes.
                    // Its value falls just below 0xE00000F0, and 0xE00000F0 to 0xE00000F7 report
                    // errors from measuring, recording and volume handling.
                    return ("Error during format memory card");
                case 0xE00000F0:
                    return ("For measuring only a single Multibox has to be involved");
                case 0xE00000F1:
                    return ("Multibox has rejected start measuring because of invalid parameter");
                case 0xE00000F2:
                    return ("Measuring cannot be suspended because of an activated recording with a Multibox 306x");
                case 0xE00000F3:
                    return ("Measuring cannot be cancelled because of an activated recording with a Multibox 306x");
                case 0xE00000F4:
                    return ("Measuring is not active");
                case 0xE00000F5:
                    // 0xE00000F5 means the measuring thread lost its link to the instrument, so no
                    // new values arrive. The examples given are a broken cable or a powered-off
                    // device.
                    return ("No values because measuring thread has lost connection to instrument (e.g. cable break or instrument switched OFF)");
                case 0xE00000F6:
                    return ("Error mount volume");
                case 0xE00000F7:
                    return ("Error expose volume");

// Error channel parameter
                case 0xE0000100:
                    // This is the second channel-parameter block, from 0xE0000100 to 0xE0000104.
                    // It is separate from the 0xE0000050 block above and has its own index and
                    // name errors.
                    return ("Invalid channel index");
                case 0xE0000101:
                    return ("Invalid channel name (too long)");
                case 0xE0000102:
                    return ("Invalid filter parameter for type of selected channel");
                case 0xE0000103:
                    return ("Invalid channel for reference (only analog and f- channels are possible)");
                case 0xE0000104:
                    return ("Channel structure cannot be used (build with old firmware)");

// Error memory (multiple instruments)
                case 0xE0000110:
                    // This is the recording block for several instruments, from 0xE0000110 to
                    // 0xE0000121.
                    return ("Memory couldn't be started in the instrument");
                case 0xE0000111:
                    return ("Memory couldn't be stopped in the instrument");
                case 0xE0000112:
                    return ("Memory couldn't be deleted in the instrument");
                case 0xE0000113:
                    return ("Memory is still active - transfer cannot be started");
                case 0xE0000114:
                    return ("Transfer of memory is already started");
                case 0xE0000115:
                    // The limit of 48 channels exists only in this text. This method does not
                    // count channels.
                    return ("Memory couldn't be started because of channel number (max. 48)");
                case 0xE0000116:
                    return ("Memory of instrument is full. Delete at least one measurement");
                case 0xE0000117:
                    return ("Start memory in 2-6 instruments without trigger cable is only possible with no trigger or trigger on KEY");
                case 0xE0000118:
                    return ("Manual trigger for this instrument is not possible (memory runs with another trigger mode)");
                case 0xE0000119:
                    // The text requires PrepareStartMemory() before recording starts. The related
                    // code 0xE0000305 further down covers a wrong master device chosen in that
                    // same call.
                    return ("Missing function PrepareStartMemory() before start memory");
                case 0xE000011A:
                    return ("Only one Multibox can be involved in a recording");
                case 0xE000011B:
                    return ("Before start recording with Multibox the measuring has to be activated");
                case 0xE000011C:
                    return ("There are no selected channels for recording");
                case 0xE000011D:
                    return ("Memory couldn't be started because it is already started");
                case 0xE000011E:
                    return ("Memory is not available for transfer");
                case 0xE000011F:
                    return ("Function is blocked because a recording is still active");
                case 0xE0000120:
                    return ("A trigger in the master instrument has to be used to avoid synchronisation error");
                case 0xE0000121:
                    return ("The number of selected recording channels are too big for a certain instrument");

// Error project
                case 0xE0000130:
                    // This is the project block, from 0xE0000130 to 0xE0000139, followed by
                    // password and mask codes at 0xE0000140 and 0xE0000141 and instrument
                    // rejections from 0xE0000150 to 0xE0000152. The texts for 0xE0000130 and
                    // 0xE0000131 end with a trailing space that is returned, so an exact string
                    // comparison must include it.
                    return ("Project cannot be saved/renamed because of missing project name ");
                case 0xE0000131:
                    return ("Project index is invalid. Instrument supports not this project index ");
                case 0xE0000132:
                    return ("Invalid project name (too long or missing)");
                case 0xE0000133:
                    return ("Project is not available");
                case 0xE0000134:
                    // The 8-character file-name limit and the 'PRJ' extension are stated only in
                    // the message. No file name is checked here.
                    return ("Project file name is invalid (max. 8 characters and extension 'PRJ'");
                case 0xE0000135:
                    return ("Project file cannot be created (no write access or invalid file name)");
                case 0xE0000136:
                    return ("Project file read error");
                case 0xE0000137:
                    return ("Project file has invalid format or parameter");
                case 0xE0000138:
                    return ("Project file write error");
                case 0xE0000139:
                    return ("Project file size exceeds the filebuffer");
                case 0xE0000140:
                    return ("Password for disable/enable functions is wrong");
                case 0xE0000141:
                    return ("Mask is invalid (disables functions which cannot be blocked)");
                case 0xE0000150:
                    return ("Function is rejected from the instrument because of conflict scanning rate and SW-filter");
                case 0xE0000151:
                    return ("Function is rejected from the instrument because of conflict scanning rate and HW-filter");
                case 0xE0000152:
                    return ("Function is rejected from the instrument because a recording is still active in the instrument");

// Error CAN commands
                case 0xE0000160:
                    // This is the CAN command block, from 0xE0000160 to 0xE000016C. The node-ID
                    // range 0 to 127 and the limit of 100 messages are text only.
                    return ("Function is rejected because the CAN-receive channels are not set");
                case 0xE0000161:
                    return ("Identifier does not match the CAN specification");
                case 0xE0000162:
                    return ("Invalid node ID (0-127)");
                case 0xE0000163:
                    return ("Trace File not found or no access to it");
                case 0xE0000164:
                    return ("Invalid Trace file structure");
                case 0xE0000165:
                    return ("Invalid data length in Trace file message line");
                case 0xE0000166:
                    return ("Invalid number of messages (max. 100)");
                case 0xE0000167:
                    return ("Can message wasn't handled until now");
                case 0xE0000168:
                    return ("CAN thread to handle send block of messages is still active");
                case 0xE0000169:
                    return ("Received message from CAN is not the expected message");
                case 0xE000016A:
                    // 0xE000016A is described as a debug message about waiting for a resume
                    // command. It is still returned like any error text.
                    return ("Debug-message for waiting on resume command");
                case 0xE000016B:
                    return ("Functions is rejected because the CAN bus is not active in instrument");
                case 0xE000016C:
                    return ("Timeout is expired and no CAN answer is received");

// Error Multibox32/33 und Compact Datalogger II
                case 0xE0000170:
                    // Codes 0xE0000170 and 0xE0000171 report start-up failures of the LAN and
                    // CANopen interfaces for the devices named in the group comment.
                    return ("Error Start LAN");
                case 0xE0000171:
                    return ("Error Start CANopen");

// Error LAN commands
                case 0xE0000180:
                    return ("Error communication LAN (TCP/IP) or connection is lost");

// Error formula parser
                case 0xE0000190:
                    // This is the formula-parser block, from 0xE0000190 to 0xE0000199. The limits
                    // of 40 characters, 15 digits and 15 operators or terms appear only in the
                    // texts, and no formula is parsed in this method.
                    return ("Error in formula: max. 40 characters");
                case 0xE0000191:
                    return ("Error in formula: definition is missing");
                case 0xE0000192:
                    return ("Error in formula: error  brackets");
                case 0xE0000193:
                    return ("Error in formula: error in channel name ('k' or 'K') and/or cannel number");
                case 0xE0000194:
                    return ("Error in formula: absolute term too long, max. 15 digits");
                case 0xE0000195:
                    return ("Error in formula: error operator");
                case 0xE0000196:
                    return ("Error in formula: invalid characters");
                case 0xE0000197:
                    return ("Error in formula: derivation");
                case 0xE0000198:
                    return ("Error in formula: too complex, max. 15 operators/absolute terms");
                case 0xE0000199:
                    // 0xE0000199 is an ordering rule: a formula may refer only to channels that
                    // come before the channel that holds the formula.
                    return ("Error in formula: referenced channel is after actual channel");

                // Errors in DLL
                case 0xE00001A0:
                    // 0xE00001A0 covers analog-output reference values and sits apart from the
                    // rest of the DLL group. The general library errors run from 0xE0000200 to
                    // 0xE0000207, and the test-procedure file errors start at 0xE0000210.
                    return ("Error parameter analog OUT: Reference values");
                case 0xE0000200:
                    return ("Unknown instrument");
                case 0xE0000201:
                    return ("A thread is still active (detect channel or memory transfer)");
                case 0xE0000202:
                    return ("A thread couldn't be cancelled");
                case 0xE0000203:
                    return ("Buffer is empty");
                case 0xE0000204:
                    return ("Invalid using of a function");
                case 0xE0000205:
                    return ("Invalid using of function (does not fit to channel type)");
                case 0xE0000206:
                    return ("Allocate memory failed");
                case 0xE0000207:
                    return ("Language is not supported by the library");
                case 0xE0000210:
                    // Codes 0xE0000210 to 0xE000021A report open, access and format problems with
                    // four file kinds, named by their extensions: PAD, PAM, IRQ and BMP.
                    return ("Error open test procedure file (PAD)");
                case 0xE0000211:
                    return ("Error access test procedure file (PAD)");
                case 0xE0000212:
                    return ("Test procedure file (PAD) in old DOS-format");
                case 0xE0000213:
                    return ("Error open test procedure module file (PAM)");
                case 0xE0000214:
                    return ("Error access test procedure module file (PAM)");
                case 0xE0000215:
                    return ("Test procedure module file (PAM) in old DOS-format");
                case 0xE0000216:
                    return ("Error access test procedure interrupt file (IRQ)");
                case 0xE0000217:
                    return ("Test procedure interrupt file (IRQ) in old DOS-format");
                case 0xE0000218:
                    return ("Error access picture file (BMP)");
                case 0xE0000219:
                    return ("The depth of color of a picture file (BMP) is not supported by the instrument");
                case 0xE000021A:
                    return ("There isn't any test procedure prepared for transfer");

                case 0xE000021B:
                    // Codes 0xE000021B to 0xE0000222 cover validating test-procedure files and the
                    // instrument running out of memory for them. The 20-character name limit in
                    // 0xE0000222 is text only.
                    return ("File is not a PAD- file");
                case 0xE000021C:
                    return ("File has not the PAD-format");
                case 0xE000021D:
                    return ("Memory for test procedures is full");
                case 0xE000021E:
                    return ("Error during file write operation of a test procedure element");
                case 0xE000021F:
                    return ("Not enough memory for selected PAD in the instrument");
                case 0xE0000220:
                    return ("Not enough memory for data created during run the test procedure in the instrument");
                case 0xE0000221:
                    return ("Not enough memory for data base records during run the test procedure in the instrument");
                case 0xE0000222:
                    return ("Invalid name of the test procedure (empty or has more than 20 characters)");

                case 0xE0000280:
                    // Codes 0xE0000280 to 0xE0000283 report a mismatch in the command and answer
                    // exchange with the instrument: a wrong answer, an unknown command, a bad
                    // length or a bad structure size.
                    return ("Answer in buffer does not fit to sended command");
                case 0xE0000281:
                    return ("Unknown command (instrument does not support the sended command)");
                case 0xE0000282:
                    return ("Command len is invalid");
                case 0xE0000283:
                    return ("Sended data structure has an invalid size");
                case 0xE0000290:
                    return ("The file couldn't be created");

                // system errors for debugging
                case 0xE0000300:
                    // This is the debugging block, from 0xE0000300 to 0xE0000311, with licence,
                    // interface and version-mismatch errors.
                    return ("Programming error");
                case 0xE0000301:
                    return ("Different versions of DLL's");
                case 0xE0000302:
                    return ("Invalid license code");
                case 0xE0000303:
                    return ("License is necessary for this function");
                case 0xE0000304:
                    return ("Function is not supported via TCP/IP interface");
                case 0xE0000305:
                    return ("Programming error by using function PrepareStartMemory(): wrong master device for recording");
                case 0xE0000306:
                    return ("LAN parameter cannot be modified via TCP/IP connection");
                case 0xE0000307:
                    // The text requires ReadChannelParameter() before StartMeasuring(), which is
                    // another call order stated only in the message.
                    return ("Programming Error (call ReadChannelParameter() before using StartMeasuring())");
                case 0xE0000308:
                    return ("At least one instrument is already bound to another application");
                case 0xE0000310:
                    return ("Firmware version (instrument) and software version (PC) do not match");
                case 0xE0000311:
                    return ("Firmware version in the instrument has to be updated");

                // Error MWF file
                case 0xE1000001:
                    // The 0xE1000xxx codes form a separate group for measurement files. As an int,
                    // 0xE1000001 arrives as -520093695, and after the cast it matches here, not in
                    // the 0xE0000xxx blocks.
                    return ("Error open file: MWF- file is created by a newer version of library");
                case 0xE1000002:
                    return ("The file is not a MWF- file or the file header is invalid");
                case 0xE1000003:
                    return ("Error open file: MWF- file is still opened");
                case 0xE1000004:
                    // The text requires ReadFirst() before ReadNext(). Reading a file is an
                    // ordered sequence that this message reports but does not enforce.
                    return ("Error read file: Before using the function ReadNext() a call of function ReadFirst() is neccesary. (programmiing error) ");
                case 0xE1000005:
                    return ("Error read file: MWF- file has to be opened before");
                case 0xE1000006:
                    return ("Error open file: The file cannot be opened for read operation");
                case 0xE1000007:
                    return ("Error channel index: The channel is not available in the MWF- file");
                case 0xE1000008:
                    return ("A MWF- file with this name already exists");
                case 0xE1000009:
                    return ("Error create MWF- file");
                case 0xE100000A:
                    return ("A new MWF- file cannot be created because a file is already opened for write operations");
                case 0xE100000B:
                    return ("Error write file: The MWF- file was not opened for write operations");
                case 0xE100000C:
                    return ("Error add a channel to the file: The MWF- file contains already the maximum number of supported channels");
                case 0xE100000D:
                    return ("Invalid parameter for variable");
                case 0xE100000E:
                    return ("Invalid parameter for unit");
                case 0xE100000F:
                    return ("In the MWF- file a channel with the same identification already exists");
                case 0xE1000010:
                    return ("Error add a channel to the file: The file contains already a data record");
                case 0xE1000011:
                    return ("Invalid parameter for channel description");
                case 0xE1000012:
                    return ("Invalid parameter for channel number");
                case 0xE1000013:
                    return ("Invalid parameter for signal type");
                case 0xE1000014:
                    return ("Invalid parameter for zero alignment");
                case 0xE1000015:
                    return ("Invalid channel parameter (Measuring range, calibration value,...)");
                case 0xE1000016:
                    return ("Invalid parameter for channel filter");
                case 0xE1000017:
                    return ("Invalid parameter for linearisation");
                case 0xE1000018:
                    return ("Invalid parameter (length of string)");
                case 0xE1000019:
                    return ("Invalid format for date");
                case 0xE100001A:
                    return ("Invalid format for time");
                case 0xE100001B:
                    return ("Error open file for write operations");
                case 0xE100001C:
                    return ("Error open file for read/write operations (modify)");
                case 0xE100001D:
                    return ("Error open file for read/write operations (file is still open)");
                case 0xE100001E:
                    return ("File caanot by modified (old MF format)");
                case 0xE100001F:
                    return ("There is no file opened for write and read operations");
                case 0xE1000020:
                    return ("File is in use by other process (sharing violation)");
                case 0xE1000021:
                    return ("Version of MWF- file is not supported (developer version)");
                case 0xE1000022:
                    // 0xE1000022 is an ordinary listed code that returns real text. It is
                    // different from the default case, which gives an empty string for values with
                    // no label.
                    return ("Invalid error code");
                case 0xE1000023:
                    return ("Fast access to the MWF- file is not supported");
                case 0xE1000024:
                    return ("Name for MWI- file cannot be created");
                case 0xE1000025:
                    return ("Error create MWI- file");
                case 0xE1000026:
                    return ("Invalid parameter for number of sub channels");

                // Any value without a label ends here. That includes 5, gaps such as 0xE0000007,
                // and a -1 that was cast to 0xFFFFFFFF. The result is an empty string, never null.
                default:
                     return ("");
            }
        }

    }

using System;

	public partial class DrameVo
	{

		/// <summary>
		/// Resets one device's slot in the display structure to fixed defaults and returns 0.
		/// DevIdx is not checked against the device count, so it must be a valid index into the
		/// per-device arrays. The shared fields (contrast, mode, rate, flags) are overwritten for
		/// every device.
		/// </summary>
		public int ResetDisplayStruct(short DevIdx, ref DISPLAY_PAR Display)
		{
			short cIdx;
			// Mask 3 sets bits 0 and 1, so only the first two channels are shown by default.
			Display.ChannelBitsDev[DevIdx] = 3;
			Display.Contrast = 50;
			// This true is overwritten by the false assignment below, so rotation always ends up
			// off.
			Display.kzRotation = true;
			Display.kzUseColors = true;
			Display.kzUseSymbols = false;
			Display.kzRotation = false;
			Display.Mode = 0;
			Display.NumberDisplays = 12;
			Display.PositionMode = 0;
			Display.Rate = 1000;
			// All 64 channel entries of this device are filled, even when fewer channels are
			// selected in the mask.
			for (cIdx = 0; cIdx < MAX_CHN_PER_DEV; cIdx++) {
				// The positions cycle 1..30. Channel 0 gets 1, channel 29 gets 30 and channel 30
				// wraps back to 1, so positions repeat after 30 channels.
				Display.ChannelPosition[DevIdx, cIdx] = Convert.ToByte((cIdx % 30) + 1);
				// The colours cycle 0..6, so channel 7 gets the same colour as channel 0.
				Display.Color[DevIdx, cIdx] = Convert.ToByte(cIdx % 7);
				// The symbols cycle 0..9, so channel 10 gets the same symbol as channel 0.
				Display.Symbols[DevIdx, cIdx] = Convert.ToByte(cIdx % 10);
				Display.ScalingMinDev[DevIdx, cIdx] = 0;
				Display.ScalingMaxDev[DevIdx, cIdx] = 100;
			}
			Display.xChannel[DevIdx] = 1;
			return 0;
		}

		/// <summary>
		///  Liest die Darstellungsparameter aus dem entsprechenden Gerät heraus und speichert sie intern im DLL ab.
		///  </summary>
		///  <returns>Gibt einen vorzeichenlosen Integer-Wert zurück, der je nach Ausgang den entsprechenden Rückgabewert enthält.
		///  </returns>
		public unsafe int ReadDisplayParameter(short DevIdx)
		{
			// On TCP, a missing answer is reported as 0xE0000041 (communication error).
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			// Only the upper bound is checked. A negative DevIdx passes through to the indexing
			// and the native call.
			if (DevIdx >= _DeviceCounter) {
				_LastError = err = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
				return err;
			}

			if ((_LicenseFlag == false)) {
				ulong temp = HT_ERR_LICENCE_NOT_VALID;
				_LastError = err = (int)temp;
				return err;
			}

            // Over TCP, the "PAR" command is sent and the raw answer is handed to the native
            // library to parse. Otherwise the native driver reads the device directly.
            if (_InterfaceType == HTCL_TYP_INTERFACE.TCP) {
				// Szenario für TCP-Kommunikation

				if (_Device[DevIdx].Type >= 12384 && _Device[DevIdx].Type <= 12390) {
					_LastError = err = unchecked((int)HT_ERR_NOT_POSSIBLE);
					return err;
				}

				byte[] cAnswer = null;
				// The 5000 is passed as the timeout argument. The second argument, 3, matches the
				// length of the command text.
				long rcvLng = SendAndWaitOnAnswer("PAR", 3, 0, 5000);
				if (rcvLng > 0) {
					// The buffer is fixed at 4000 bytes whatever rcvLng is. The length passed on
					// is cast to short, so an answer above 32767 bytes would wrap.
					cAnswer = new byte[4000];
					cTcp.GetReceiveBuffer(ref cAnswer, (short)(rcvLng));
                    // The array is pinned so the native parser gets a stable pointer for the
                    // length of the call.
                    fixed (byte* cAnswer_Pointer = cAnswer)
                    {
                        err = HT_DeviceLib_AnalyzeAnswerOnCommand_PAR(DevIdx, cAnswer_Pointer);
                    }
				}else {
					err = unchecked((int)ErrorCode.Copro_Failed);
				}

			}else {
				err = HT_DeviceLib_ReadDisplayParameter(DevIdx);

			}
			_LastError = err;
			
			return err;
		}


		/// <summary>
		///  Liest die komplette Displaystruktur eines bestimmten Interfaces heraus und gibt diese in der Struktur zurück.
		///  </summary>
		///  <returns>Rückgabewerte:
		///  HT_ERR_LIB_HTComLib_NO_ERROR: Funktion wurde ohne Probleme ausgeführt.
		///  </returns>
		public int ReadDisplayParameter(short DevIdx, ref DISPLAY_PAR Display)
		{
			int err;

			// The license is checked here as well as inside the overload it calls, so this path
			// fails early without touching the device.
			if ((_LicenseFlag == false)) {
				ulong temp = HT_ERR_LICENCE_NOT_VALID;
				_LastError = err = (int)temp;
				return err;
			}

			err = ReadDisplayParameter(DevIdx);
			_LastError = err;


			// The structure is filled only after a successful read. On error, Display is left
			// exactly as the caller passed it.
			if (err == HT_ERR_LIB_HTComLib_NO_ERROR) {
				FillDisplayStructWithParameter(DevIdx, ref Display);
			}
			return err;
		}

		/// <summary>
		/// Füllt die Displaystruktur mit den im DLL gespeicherten Parametern.
		/// </summary>
		///  <returns>Rückgabewerte:
		///  HT_ERR_LIB_HTComLib_NO_ERROR: Funktion wurde ohne Probleme ausgeführt.
		///  </returns>
        public int FillDisplayStructWithParameter(short DevIdx, ref DISPLAY_PAR Display)
		{

			// Copies the values held by the native library into Display for one device, without
			// talking to the device. The getters return a value when it is 0 or more and an error
			// code when it is below 0. A negative result ends the method at once and leaves
			// Display partly filled.
			int err;
			ulong chnMask = 0;
			short idx;

			// Only a negative result is treated as an error, so a positive status from the mask
			// read is accepted.
			err = GetDisplayChannels(DevIdx, ref chnMask);

			if (err < 0) {
				return err;
			}

			Display.ChannelBitsDev[DevIdx] = chnMask;

			// Anything other than 1, including a negative error code, is stored as false, so an
			// error here is never reported.
			err = IfDisplayUsesSymbols(DevIdx);
			if (err == 1) {
				Display.kzUseSymbols = true;
			}else {
				Display.kzUseSymbols = false;
			}

			err = IfDisplayUsesColors(DevIdx);
			if (err == 1) {
				Display.kzUseColors = true;
			}else {
				Display.kzUseColors = false;
			}

			// Fixed at 64 channels, matching the second dimension the per-channel arrays are
			// indexed with.
			for (idx = 0; idx < MAX_CHN_PER_DEV; idx++) {

				// This array is discarded at once, because GetDisplayScaling returns a new array.
				float[] scaling = new float[2];
				// GetDisplayScaling reports errors only through _LastError and still returns an
				// array, so _LastError is what ends the fill on a failed read.
				scaling = GetDisplayScaling(DevIdx, idx);
				if (_LastError < 0)
					return _LastError;
				Display.ScalingMinDev[DevIdx, idx] = scaling[0];
				Display.ScalingMaxDev[DevIdx, idx] = scaling[1];

				err = GetDisplayChannelSymbol(DevIdx, idx);
				if (err < 0)
					return err;
				// The cast to byte keeps only the low 8 bits. The negative check above is what
				// keeps error codes out of this field.
				Display.Symbols[DevIdx, idx] = (byte)err;

				err = GetDisplayChannelColor(DevIdx, idx);
				if (err < 0)
					return err;
				Display.Color[DevIdx, idx] = (byte)err;

				err = GetDisplayChannelPosition(DevIdx, idx);
				if (err < 0) {
					return err;
				}
				Display.ChannelPosition[DevIdx, idx] = (byte)err;

			}

			err = GetDisplayXChannel(DevIdx);
			if (err < 0) {
				return err;
			}
			Display.xChannel[DevIdx] = (byte)err;

			err = GetDisplayRate(DevIdx);
			if (err < 0) {
				return err;
			}
			// The cast to short wraps any rate above 32767.
			Display.Rate = (short)err;

			err = GetDisplayContrast(DevIdx);
			if (err < 0) {
				return err;
			}
			Display.Contrast = (byte)err;

			err = GetDisplayPresentation(DevIdx);
			if (err < 0) {
				return err;
			}
			Display.Mode = err;

			//Anzahl der Darstellungs-Panel in einer Reihe
			err = GetDisplayPanelsPerPage(DevIdx);
			if (err < 0) {
				return err;
			}
			Display.NumberDisplays = (byte)err;

			//Anzahl der Anzeigeelemente in der Liste in einer Zeile
			err = GetDisplayListElementsPerPage(DevIdx);
			// Unlike the steps above, a failure here is ignored. NumberListElements then keeps its
			// previous value and the method still returns 0.
			if (err >= 0) {
				Display.NumberListElements = (byte)err;
			}

			// Returns 0 even when the final list-element read failed.
			return 0;
		}

		/// <summary>
		/// Beschreibt die kompletten Displayparameter des jeweiligen Interfaces anhand der Struktur.
		/// </summary>
		/// <returns>Gibt einen Integer-Wert zurück, der je nach Ausgang den entsprechenden Rückgabewert enthält.
		/// </returns>
		public unsafe int WriteDisplayParameter(short DevIdx)
		{
			// Sends the display parameters held by the native library to the device. Fields not
			// copied there from a DISPLAY_PAR structure are not sent.
			int err;
			if (DevIdx >= _DeviceCounter) {
				_LastError = err = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
				return err;
			}

			if ((_LicenseFlag == false)) {
				ulong temp = HT_ERR_LICENCE_NOT_VALID;
				_LastError = err = (int)temp;
				return err;
			}

            if (_InterfaceType == HTCL_TYP_INTERFACE.TCP) {

				if (_Device[DevIdx].Type >= 12384 && _Device[DevIdx].Type <= 12390) {
					_LastError = err = unchecked((int)HT_ERR_NOT_POSSIBLE);
					return err;
				}

				// Packet layout: the 3-byte "PAW" command, then the payload the native library
				// writes from offset 3. The whole packet must fit in 1000 bytes.
				byte[] cCommand = new byte[1000];
				cCommand[0] = (byte)'P';
				cCommand[1] = (byte)'A';
				cCommand[2] = (byte)'W';
                // Only the part of the array after the command bytes is pinned, so the native
                // builder cannot overwrite "PAW".
                fixed (byte* cCommand_Pointer = &cCommand[3])
				{
                    // A positive result is the payload length in bytes. The packet sent is that
                    // length plus the 3 command bytes.
                    err = HT_DeviceLib_BuildDisplayStructForInstrument(DevIdx, cCommand_Pointer);
				}
                    // If the builder returns 0 or a negative code, nothing is sent and that value
                    // is returned as it stands.
                    if (err > 0)
				{
					long rcvLng = cTcp.SendAndWaitOnAnswer(ref cCommand, err + 3, 5000);
					// If no answer comes back, the method returns 0xE0000041 (communication error).
					if (rcvLng > 0) {
						// One byte more than the answer length is allocated, so buf[1] exists even
						// for a 1-byte answer.
						byte[] buf = new byte[(rcvLng + 1)];
						cTcp.GetReceiveBuffer(ref buf, (short)(rcvLng));
						// The byte at index 1 of the answer carries the device's status. Any
						// nonzero value is reported as an invalid structure.
						if (buf[1] != 0) {
							err = unchecked((int)HT_ERR_COMMAND_STRUCT_INVALID);
						}else {
							err = HT_ERR_LIB_HTComLib_NO_ERROR;
						}
					}else {
						err = unchecked((int)ErrorCode.Copro_Failed);
					}
				}
			}else {
				err = HT_DeviceLib_WriteDisplayParameter(DevIdx);

			}
			_LastError = err;
            return err;
		}
        
		/// <summary>
		///  Funktion um die Anzeige im Gerät zu aktualisieren.
		///  </summary>
		///  <returns>Gibt einen vorzeichenlosen Integer-Wert zurück, der je nach Ausgang den entsprechenden Rückgabewert enthält.
		///  </returns>
		public int RefreshDisplay(short DevIdx)
		{

			int err = HT_ERR_LIB_HTComLib_NO_ERROR;
			if (DevIdx >= _DeviceCounter) {
				_LastError = err = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
				return err;
			}


            // Over TCP nothing is sent and the method returns no-error. The refresh only happens
            // through the native driver.
            if (_InterfaceType != HTCL_TYP_INTERFACE.TCP) {
                err = HT_DeviceLib_RefreshDisplay(DevIdx);
			}

			_LastError = err;
			return err;
		}


		/// <summary>
		///  Gibt die Kanalauswahl im Display zurück.
		///  </summary>
		///  <returns>Gibt einen vorzeichenlosen Integer-Wert zurück, der je nach Ausgang den entsprechenden Rückgabewert enthält.
		///  </returns>
		public unsafe int GetDisplayChannels(short DevIdx, ref ulong ChnMask)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			if (DevIdx >= _DeviceCounter) {
				_LastError = err = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
				return err;
			}

			// A one-element array gives the native call a pinnable 64-bit slot, and the value is
			// copied back to the ref parameter afterwards.
			ulong[] chnMask = new ulong[1];

			fixed (ulong* ChnMask_Ref = chnMask)
            {
                err = HT_DeviceLib_GetDisplayChannels(DevIdx, ChnMask_Ref);
            }
            // ChnMask is written even when the native call failed, so the caller gets whatever is
            // in the slot, which starts at 0.
            ChnMask = chnMask[0];
            return err;

		}

		/// <summary>
		///  Setzt die Kanalauswahl im Display
		///  </summary>
		///  <returns>Gibt einen vorzeichenlosen Integer-Wert zurück, der je nach Ausgang den entsprechenden Rückgabewert enthält.
		///  </returns>
		public int SetDisplayChannels(short DevIdx, ulong ChnMask)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			if (DevIdx >= _DeviceCounter) {

                _LastError = err = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
                return err;
            }

            // Unlike the getters above, this result is not stored in _LastError.
            err = HT_DeviceLib_SetDisplayChannels(DevIdx, ChnMask);
			return err;

		}

		/// <summary>
		///  Gibt den X-Kanal zurück.
		///  </summary>
		///  <returns>Gibt einen vorzeichenlosen Integer-Wert zurück, der je nach Ausgang den entsprechenden Rückgabewert enthält.
		///  </returns>
		public int GetDisplayXChannel(short DevIdx)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			if (DevIdx >= _DeviceCounter) {

                _LastError = err = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
                return err;
			}
			err = HT_DeviceLib_GetDisplayXChannel(DevIdx);
            return err;

		}

		/// <summary>
		///  Setzt den X-Kanal fest
		///  </summary>
		///  <returns>Gibt einen vorzeichenlosen Integer-Wert zurück, der je nach Ausgang den entsprechenden Rückgabewert enthält.
		///  </returns>
		public int SetDisplayXChannel(short DevIdx, short ChnIdx)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			if (DevIdx >= _DeviceCounter) {

                _LastError = err = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
                return err;
			}

            err = HT_DeviceLib_SetDisplayXChannel(DevIdx, ChnIdx);
            return err;

		}

		/// <summary>
		///  Gibt die Anzahl der Darstellungselemente pro Reihe zurück.
		///  </summary>
		///  <returns>Gibt einen vorzeichenlosen Integer-Wert zurück, der je nach Ausgang den entsprechenden Rückgabewert enthält.
		///  </returns>
		public int GetDisplayPanelsPerPage(short DevIdx)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			if (DevIdx >= _DeviceCounter) {
				_LastError = err = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
				return err;
			}

			err = HT_DeviceLib_GetDisplayPanelsPerPage(DevIdx);
			return err;

		}

		/// <summary>
		///  Setzt die Anzahl der Darstellungselemente fest
		///  </summary>
		///  <returns>Gibt einen vorzeichenlosen Integer-Wert zurück, der je nach Ausgang den entsprechenden Rückgabewert enthält.
		///  </returns>
		public int SetDisplayPanelsPerPage(short DevIdx, short Number)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			if (DevIdx >= _DeviceCounter) {
				_LastError = err = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
				return err;
			}

			err = HT_DeviceLib_SetDisplayPanelsPerPage(DevIdx, Number);
			return err;

		}

		/// <summary>
		///  Gibt die Anzahl der Anzeigeelemente der Liste in einer Zeile zurück.
		///  </summary>
		///  <returns>Gibt einen vorzeichenlosen Integer-Wert zurück, der je nach Ausgang den entsprechenden Rückgabewert enthält.
		///  </returns>
		public int GetDisplayListElementsPerPage(short DevIdx)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			if (DevIdx >= _DeviceCounter) {
				_LastError = err = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
				return err;
			}

			err = HT_DeviceLib_GetDisplayListElementsPerPage(DevIdx);
			return err;

		}

		/// <summary>
		///  Setzt die Anzahl der Anzeigeelemente der Liste in einer Zeile.
		///  </summary>
		///  <returns>Gibt einen vorzeichenlosen Integer-Wert zurück, der je nach Ausgang den entsprechenden Rückgabewert enthält.
		///  </returns>
		public int SetDisplayListElementsPerPage(short DevIdx, short Number)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			if (DevIdx >= _DeviceCounter) {
				_LastError = err = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
				return err;
			}

			err = HT_DeviceLib_SetDisplayListElementsPerPage(DevIdx, Number);
			return err;

		}

		/// <summary>
		///  Gibt die Abtastrate des Displays zurück.
		///  </summary>
		///  <returns>Gibt einen vorzeichenlosen Integer-Wert zurück, der je nach Ausgang den entsprechenden Rückgabewert enthält.
		///  </returns>
		public int GetDisplayRate(short DevIdx)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			if (DevIdx >= _DeviceCounter) {
				_LastError = err = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
				return err;
			}

            err = HT_DeviceLib_GetDisplayRate(DevIdx);
            return err;

		}

		/// <summary>
		///  Funktion zum Aktualisieren der Displayabtastrate.
		///  </summary>
		///  <returns>Gibt einen vorzeichenlosen Integer-Wert zurück, der je nach Ausgang den entsprechenden Rückgabewert enthält.
		///  </returns>
		public int SetDisplayRate(short DevIdx, short Rate)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			if (DevIdx >= _DeviceCounter) {
				_LastError = err = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
				return err;
			}

            err = HT_DeviceLib_SetDisplayRate(DevIdx, Rate);
            return err;

		}

		/// <summary>
		///  Funktion um den Kontrast des Displays zu bestimmen.
		///  </summary>
		///  <returns>Gibt einen vorzeichenlosen Integer-Wert zurück, der je nach Ausgang den entsprechenden Rückgabewert enthält.
		///  </returns>
		public int GetDisplayContrast(short DevIdx)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			if (DevIdx >= _DeviceCounter) {

				_LastError = err = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
				return err;
			}

            err = HT_DeviceLib_GetDisplayContrast(DevIdx);
            return err;

		}

		/// <summary>
		///  Funktion um den Kontrast des Displays zu setzen.
		///  </summary>
		///  <returns>Gibt einen vorzeichenlosen Integer-Wert zurück, der je nach Ausgang den entsprechenden Rückgabewert enthält.
		///  </returns>
		public int SetDisplayContrast(short DevIdx, short Contrast)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			if (DevIdx >= _DeviceCounter) {

				_LastError = err = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
				return err;
			}

            err = HT_DeviceLib_SetDisplayContrast(DevIdx, Contrast);
            return err;

		}

		/// <summary>
		///  Funktion um die Anzeigeart des Displays zu bestimmen.
		///  </summary>
		///  <returns>Gibt einen vorzeichenlosen Integer-Wert zurück, der je nach Ausgang den entsprechenden Rückgabewert enthält.
		///  </returns>
		public int GetDisplayPresentation(short DevIdx)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			if (DevIdx >= _DeviceCounter) {
				_LastError = err = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
				return err;
			}

            err = HT_DeviceLib_GetDisplayPresentation(DevIdx);
            return err;

		}

		/// <summary>
		///  Funktion um die Anzeigeart des Displays zu setzen.
		///  </summary>
		///  <returns>Gibt einen vorzeichenlosen Integer-Wert zurück, der je nach Ausgang den entsprechenden Rückgabewert enthält.
		///  </returns>
		public int SetDisplayPresentation(short DevIdx, short Mode)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			if (DevIdx >= _DeviceCounter) {
				_LastError = err = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
				return err;
			}

            err = HT_DeviceLib_SetDisplayPresentation(DevIdx, Mode);
            return err;
		}

		/// <summary>
		///  Funktion um die Skalierung im Display zurückzugeben.
		///  </summary>
		///  <returns>Gibt ein Array mit Minimum und Maximum der Skalierung zurück.
		///  </returns>
		public unsafe float[] GetDisplayScaling(short DevIdx, short ChnIdx)
		{
			// Element 0 receives the minimum and element 1 the maximum. On an out-of-range DevIdx,
			// both stay 0.
			float[] scaling = new float[2];

			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			// Errors can only be read from _LastError, because the return value is always an
			// array.
			if (DevIdx >= _DeviceCounter) {

				_LastError = err = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
				return scaling;
			}

			fixed (float* ScalingRef = scaling)
            {
                err = HT_DeviceLib_GetDisplayScaling(DevIdx, ChnIdx, ScalingRef);
            }
            _LastError = err;
            return scaling;
		}

		/// <summary>
		///  Funktion um die Skalierung im Display zu setzen.
		///  </summary>
		///  <returns>Gibt einen vorzeichenlosen Integer-Wert zurück, der je nach Ausgang den entsprechenden Rückgabewert enthält.
		///  </returns>
		public unsafe int SetDisplayScaling(short DevIdx, short ChnIdx, ref float[] Scal)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			if (DevIdx >= _DeviceCounter) {

				_LastError = err = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
				return err;
			}

			// Equal minimum and maximum would give a zero span, so they are rejected. A minimum
			// above the maximum is not checked here. Scal must have at least two elements.
			if ((Scal[0] == Scal[1])) {
				_LastError = err = unchecked((int)HT_ERR_DEV_PARREQ_VALUE_TOO_SMALL);
				return err;
			}

			// Scal is pinned for the call, so the native library reads both values in place.
			fixed (float* ScalRef = Scal)
            {
                err = HT_DeviceLib_SetDisplayScaling(DevIdx, ChnIdx, ScalRef);
            }
            _LastError = err;
            return err;

		}

		/// <summary>
		///  Funktion um abzufragen, ob die Symbole im Display verwendet werden.
		///  </summary>
		///  <returns>Gibt einen vorzeichenlosen Integer-Wert zurück, der je nach Ausgang den entsprechenden Rückgabewert enthält.
		///  </returns>
		public int IfDisplayUsesSymbols(short DevIdx)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			if (DevIdx >= _DeviceCounter) {
				_LastError = err = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
				return err;
			}

            err = HT_DeviceLib_IfDisplayUsesSymbols(DevIdx);
            return err;

		}

		/// <summary>
		///  Funktion um festzulegen, ob die Symbole im Display verwendet werden.
		///  </summary>
		///  <returns>Gibt einen vorzeichenlosen Integer-Wert zurück, der je nach Ausgang den entsprechenden Rückgabewert enthält.
		///  </returns>
		public int SetDisplayUseSymbols(short DevIdx, short Flag)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			if (DevIdx >= _DeviceCounter) {
				_LastError = err = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
				return err;
			}

            err = HT_DeviceLib_SetDisplayUseSymbols(DevIdx, Flag);
            return err;

		}

		/// <summary>
		///  Funktion um abzufragen, ob im Display Farben verwendet werden.
		///  </summary>
		///  <returns>Gibt einen vorzeichenlosen Integer-Wert zurück, der je nach Ausgang den entsprechenden Rückgabewert enthält.
		///  </returns>
		public int IfDisplayUsesColors(short DevIdx)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			if (DevIdx >= _DeviceCounter) {

				_LastError = err = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
				return err;
			}

            err = HT_DeviceLib_IfDisplayUsesColors(DevIdx);
            return err;

		}

		/// <summary>
		///  Funktion um im Display Farben zu verwenden.
		///  </summary>
		///  <returns>Gibt einen vorzeichenlosen Integer-Wert zurück, der je nach Ausgang den entsprechenden Rückgabewert enthält.
		///  </returns>
		public int SetDisplayUseColors(short DevIdx, short Flag)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			if (DevIdx >= _DeviceCounter) {

				_LastError = err = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
				return err;
			}

            err = HT_DeviceLib_SetDisplayUseColors(DevIdx, Flag);
            return err;

		}

		/// <summary>
		///  Funktion um das Symbol in der Darstellung zu bestimmen.
		///  </summary>
		///  <returns>Gibt einen vorzeichenlosen Integer-Wert zurück, der je nach Ausgang den entsprechenden Rückgabewert enthält.
		///  </returns>
		public int GetDisplayChannelSymbol(short DevIdx, short ChnIdx)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			if (DevIdx >= _DeviceCounter) {

				_LastError = err = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
				return err;
			}

            err = HT_DeviceLib_GetDisplayChannelSymbol(DevIdx, ChnIdx);
            return err;

		}

		/// <summary>
		///  Funktion um das Symbol in der Darstellung zu setzen.
		///  </summary>
		///  <returns>Gibt einen vorzeichenlosen Integer-Wert zurück, der je nach Ausgang den entsprechenden Rückgabewert enthält.
		///  </returns>
		public int SetDisplayChannelSymbol(short DevIdx, short ChnIdx, short Symbol)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			if (DevIdx >= _DeviceCounter) {
				_LastError = err = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
				return err;
			}

            err = HT_DeviceLib_SetDisplayChannelSymbol(DevIdx, ChnIdx, Symbol);
            return err;

		}

		/// <summary>
		///  Funktion um die Farbdarstellung zurückzugeben.
		///  </summary>
		///  <returns>Gibt einen vorzeichenlosen Integer-Wert zurück, der je nach Ausgang den entsprechenden Rückgabewert enthält.
		///  </returns>
		public int GetDisplayChannelColor(short DevIdx, short ChnIdx)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			if (DevIdx >= _DeviceCounter) {

				_LastError = err = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
				return err;
			}

            err = HT_DeviceLib_GetDisplayChannelColor(DevIdx, ChnIdx);
            return err;

		}

		/// <summary>
		///  Funktion um eine Kanalfarbe im Display zu setzen.
		///  </summary>
		///  <returns>Gibt einen vorzeichenlosen Integer-Wert zurück, der je nach Ausgang den entsprechenden Rückgabewert enthält.
		///  </returns>
		public int SetDisplayChannelColor(short DevIdx, short ChnIdx, short Color)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			if (DevIdx >= _DeviceCounter) {

				_LastError = err = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
				return err;
			}

            err = HT_DeviceLib_SetDisplayChannelColor(DevIdx, ChnIdx, Color);
            return err;

		}

		/// <summary>
		///  Gibt den Modus zur Anzeigenpositionierung im Display wieder.
		///  </summary>
		///  <returns>Gibt einen vorzeichenlosen Integer-Wert zurück, der je nach Ausgang den entsprechenden Rückgabewert enthält.
		///  </returns>
		public int GetDisplayPositionMode(short DevIdx)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			if (DevIdx >= _DeviceCounter) {

				_LastError = err = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
				return err;
			}

            err = HT_DeviceLib_GetDisplayPositionMode(DevIdx);
            return err;

		}

		/// <summary>
		///  Funktion um den Modus der Positionierung der Anzeigen im Display zu setzen.
		///  </summary>
		///  <returns>Gibt einen vorzeichenlosen Integer-Wert zurück, der je nach Ausgang den entsprechenden Rückgabewert enthält.
		///  </returns>
		public int SetDisplayPositionMode(short DevIdx, short Mode)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			if (DevIdx >= _DeviceCounter) {

				_LastError = err = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
				return err;
			}

            err = HT_DeviceLib_SetDisplayPositionMode(DevIdx, Mode);
            return err;

		}

		/// <summary>
		/// Funktion um die Position der Anzeige im Display zurückzuliefern.
		/// </summary>
		/// <param name="DevIdx">Handlenummer des Gerätes</param>
		/// <param name="ChnIdx">Kanalnummer</param>
		/// <returns>Gibt einen Integer-Wert zurück, der Fehler bzw. die Postion der Anzeige enthält.</returns>
		public int GetDisplayChannelPosition(short DevIdx, short ChnIdx)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			if (DevIdx >= _DeviceCounter) {
				_LastError = err = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
				return err;
			}

            err = HT_DeviceLib_GetDisplayChannelPosition(DevIdx, ChnIdx);
            return err;

		}

		/// <summary>
		/// Funktion um die Position der Anzeige im Display einzustellen.
		/// </summary>
		/// <param name="DevIdx">Handlenummer des Gerätes</param>
		/// <param name="ChnIdx">Kanalnummer</param>
		/// <param name="Position">Positionshex-Byte der Anzeige im Display</param>
		/// <returns>Gibt einen Integer-Wert zurück, der Fehler bzw. die Position der Anzeige enthält.</returns>
		public int SetDisplayChannelPosition(short DevIdx, short ChnIdx, short Position)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			if (DevIdx >= _DeviceCounter) {

				_LastError = err = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
				return err;
			}

            err = HT_DeviceLib_SetDisplayChannelPosition(DevIdx, ChnIdx, Position);
            return err;

		}

		/// <summary>
		///  Funktion zum Abfragen, ob das Display während einer Messung rotiert.
		///  </summary>
		///  <returns>Gibt einen vorzeichenlosen Integer-Wert zurück, der je nach Ausgang den entsprechenden Rückgabewert enthält.
		///  </returns>
		public int GetDisplayRotation(short DevIdx)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			if (DevIdx >= _DeviceCounter) {
				_LastError = err = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
				return err;
			}

            err = HT_DeviceLib_GetDisplayRotation(DevIdx);
            return err;

		}

		/// <summary>
		///  Funktion zum Aktivieren/Deaktivieren der Rotation
		///  </summary>
		///  <returns>Gibt einen vorzeichenlosen Integer-Wert zurück, der je nach Ausgang den entsprechenden Rückgabewert enthält.
		///  </returns>
		public int SetDisplayRotation(short DevIdx, short Flag)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			if (DevIdx >= _DeviceCounter) {
				_LastError = err = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
				return err;
			}

            err = HT_DeviceLib_SetDisplayRotation(DevIdx, Flag);
            return err;

		}
	}


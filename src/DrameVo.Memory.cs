using System;

	public partial class DrameVo
	{

		/// <summary>
		///  Auslesen, ob verschiedene Indivuduelle Abtastratenteiler unterstützt werden.
		///  </summary>
		///  <returns>Gibt einen vorzeichenlosen Integer-Wert zurück, der je nach Ausgang den entsprechenden Rückgabewert enthält.
		///  </returns>
		public int IfMemorySupportIndRaten(short DevIdx)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			if (DevIdx >= _DeviceCounter) {
				_LastError = err = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
				return err;
			}

            err = HT_DeviceLib_IfMemorySupportIndRaten(DevIdx);
            return err;

		}

		/// <summary>
		///  Auslesen, die maximale Anzahl der individuellen Abtastratenteiler.
		///  </summary>
		///  <returns>Gibt einen vorzeichenlosen Integer-Wert zurück, der je nach Ausgang den entsprechenden Rückgabewert enthält.
		///  </returns>
		public int GetMemorySupportedNumberIndRaten(short DevIdx)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			if (DevIdx >= _DeviceCounter) {
				_LastError = err = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
				return err;
			}

            err = HT_DeviceLib_GetMemorySupportedNumberIndRaten(DevIdx);
            return err;

		}

		/// <summary>
		///  Auslesen, der unterstützten Triggervorlaufwerte.
		///  </summary>
		///  <returns>Gibt einen vorzeichenlosen Integer-Array zurück, der die Werte enthält, bzw. bei 0 beginnend einen definierten Fehlerwert hat.
		///  </returns>
		public unsafe short[] GetMemorySupportedPretrigger(short DevIdx)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			short[] PreValue = new short[20];
			// On a negative native result, an empty array is returned and the error is left in
			// _LastError.
			short[] OutPut = new short[0];

			fixed (short* PreValue_Ref = PreValue)
            {
                err = HT_DeviceLib_GetMemorySupportedPretrigger(DevIdx, PreValue_Ref);
            }

            if (err >= 0)
            {
                // The native list is 0-terminated, and element 0 is copied even if it is 0. If no
                // 0 occurs before index 20, all 20 entries are taken. DevIdx is not range-checked
                // in this method.
                int len = 1;
                while ((len < PreValue.Length && PreValue[len] != 0))
                {
                    len += 1;
                }

                OutPut = new short[len];
                for (int i = 0; i < len; i++)
                {
                    OutPut[i] = PreValue[i];
                }
            }
            _LastError = err;
            return OutPut;

		}

		/// <summary>
		///  Auslesen, die Anzahl der unterstützten Trigger.
		///  </summary>
		///  <returns>Gibt einen vorzeichenlosen Integer-Wert zurück, der je nach Ausgang den entsprechenden Rückgabewert enthält.
		///  </returns>
		public int GetMemorySupportedNumberTrigger(short DevIdx)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			if (DevIdx >= _DeviceCounter) {
				_LastError = err = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
				return err;
			}

            err = HT_DeviceLib_GetMemorySupportedNumberTrigger(DevIdx);
            return err;

		}

		/// <summary>
		///  Auslesen, die unterstützten Triggermodi.
		///  </summary>
		///  <returns>Gibt einen vorzeichenlosen Integer-Array zurück, der die Werte enthält, bzw. bei 0 beginnend einen definierten Fehlerwert hat.
		///  </returns>
		public unsafe short[] GetMemorySupportedTriggerMode(short DevIdx)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			short[] TrgValue = new short[20];
			// Same scheme as the pretrigger list: a 20-slot buffer, a 0 terminator, and the first
			// element always kept.
			short[] OutPut = new short[0];

			fixed (short* TrgValue_Ref = TrgValue)
            {
                err = HT_DeviceLib_GetMemorySupportedTriggerMode(DevIdx, TrgValue_Ref);
            }

            if (err >= 0)
            {
                int len = 1;
                while ((len < TrgValue.Length && TrgValue[len] != 0))
                {
                    len += 1;
                }

                OutPut = new short[len];
                for (int i = 0; i < len; i++)
                {
                    OutPut[i] = TrgValue[i];
                }
            }
            _LastError = err;
            return OutPut;

		}

		/// <summary>
		///  Auslesen, die unterstützten Triggerbedienung.
		///  </summary>
		///  <returns>Gibt einen vorzeichenlosen Integer-Array zurück, der die Werte enthält, bzw. bei 0 beginnend einen definierten Fehlerwert hat.
		///  </returns>
		public unsafe short[] GetMemorySupportedTriggerCondition(short DevIdx)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			short[] TrgValue = new short[20];
			// Same scheme as the pretrigger list: a 20-slot buffer, a 0 terminator, and the first
			// element always kept.
			short[] OutPut = new short[0];

			fixed (short* TrgValue_Ref = TrgValue)
            {
                err = HT_DeviceLib_GetMemorySupportedTriggerCondition(DevIdx, TrgValue_Ref);
            }

            if (err >= 0)
            {
                int len = 1;
                while ((len < TrgValue.Length && TrgValue[len] != 0))
                {
                    len += 1;
                }

                OutPut = new short[len];
                for (int i = 0; i < len; i++)
                {
                    OutPut[i] = TrgValue[i];
                }
            }
            _LastError = err;
            return OutPut;

		}

		/// <summary>
		///  Auslesen, die unterstützten Triggerverknüpfungen.
		///  </summary>
		///  <returns>Gibt einen vorzeichenlosen Integer-Array zurück, der die Werte enthält, bzw. bei 0 beginnend einen definierten Fehlerwert hat.
		///  </returns>
		public unsafe short[] GetMemorySupportedTriggerLink(short DevIdx)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			short[] TrgValue = new short[20];
			// Same scheme as the pretrigger list: a 20-slot buffer, a 0 terminator, and the first
			// element always kept.
			short[] OutPut = new short[0];

			fixed (short* TrgValue_Ref = TrgValue)
            {
                err = HT_DeviceLib_GetMemorySupportedTriggerLink(DevIdx, TrgValue_Ref);
            }

            if (err >= 0)
            {
                int len = 1;
                while ((len < TrgValue.Length && TrgValue[len] != 0))
                {
                    len += 1;
                }

                OutPut = new short[len];
                for (int i = 0; i < len; i++)
                {
                    OutPut[i] = TrgValue[i];
                }
            }
            _LastError = err;
            return OutPut;

		}

		/// <summary>
		///  Auslesen die minimale einstellbare Abtastrate in µs. Wird je nach Device auf den wert des Abtastratenteilers = 1 zurückgeführt.
		///  </summary>
		///  <returns>Gibt einen vorzeichenlosen Integer-Wert zurück, der je nach Ausgang den entsprechenden Rückgabewert enthält.
		///  </returns>
		public int GetMemoryScanrateMinimum(short DevIdx)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			if (DevIdx >= _DeviceCounter) {
				_LastError = err = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
				return err;
			}

            err = HT_DeviceLib_GetMemoryScanrateMinimum(DevIdx);
            return err;

		}

		/// <summary>
		///  Auslesen, die individuell verfügbaren Kenngrößen des Speichers.
		///  </summary>
		///  <returns>Gibt einen vorzeichenlosen Integer-Array zurück, der die Werte enthält, bzw. bei 0 beginnend einen definierten Fehlerwert hat.
		///  </returns>
		public unsafe short[] GetMemorySupportedMode(short DevIdx)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			short[] ModeValue = new short[20];
			// Same scheme as the pretrigger list: a 20-slot buffer, a 0 terminator, and the first
			// element always kept.
			short[] OutPut = new short[0];

			fixed (short* ModeValue_Ref = ModeValue)
            {
                err = HT_DeviceLib_GetMemorySupportedMode(DevIdx, ModeValue_Ref);
            }

            if (err >= 0)
            {
                int len = 1;
                while ((len < ModeValue.Length && ModeValue[len] != 0))
                {
                    len += 1;
                }

                OutPut = new short[len];
                for (int i = 0; i < len; i++)
                {
                    OutPut[i] = ModeValue[i];
                }
            }
            _LastError = err;
            return OutPut;

		}

		/// <summary>
		///  Funktion um die Speichersupportstrukturen daraufhin zu prüfen, ob sie eine Verzögerung beim Zyklisch messen unterstützt.
		///  </summary>
		///  <returns>Gibt einen vorzeichenlosen Integer-Wert zurück, der je mit dem neu eingefügtem Wert 1 zurückgibt, bzw einen anderen Rückgabewert enthält.
		///  </returns>
		public int IfMemorySupportCycleDelay(short DevIdx)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			if (DevIdx >= _DeviceCounter) {
				_LastError = err = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
				return err;
			}

            err = HT_DeviceLib_IfMemorySupportCycleDelay(DevIdx);
            _LastError = err;
            return err;

		}

		/// <summary>
		///  Funktion um zu erfragen, ob eine einstellbare Abtastratenliste im Speicher zu verfügung steht.
		///  </summary>
		///  <returns>Gibt einen vorzeichenlosen Integer-Wert zurück, der je mit dem neu eingefügtem Wert 1 zurückgibt, bzw einen anderen Rückgabewert enthält.
		///  </returns>
		public int IfMemorySupportScanRateList(short DevIdx)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			if (DevIdx >= _DeviceCounter) {
				_LastError = err = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
				return err;
			}

            err = HT_DeviceLib_IfMemorySupportScanRateList(DevIdx);
            _LastError = err;
            return err;

		}

		/// <summary>
		///  Funktion um die Abtastratenliste auszulesen.
		///  </summary>
		///  <returns>Gibt einen Wert in einer Arrayvariable zurück, die je nach Ausgang entsprechende Werte enthält.
		///  </returns>
		public unsafe uint[] GetMemorySupportedScanRates(short DevIdx)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			// The uint lists use 30 slots. The scan starts at index 1, so one value plus a 0 gives
			// a length of 1.
			uint[] ScanRate = new uint[30];
			uint[] OutPut = new uint[0];

			fixed (uint* ScanRate_Ref = ScanRate)
            {
                err = HT_DeviceLib_GetMemorySupportedScanRates(DevIdx, ScanRate_Ref);
            }

            if (err >= 0)
            {
                int len = 1;
                while ((len < ScanRate.Length && ScanRate[len] != 0))
                {
                    len += 1;
                }

                OutPut = new uint[len];
                for (int i = 0; i < len; i++)
                {
                    OutPut[i] = ScanRate[i];
                }
            }
            _LastError = err;
            return OutPut;

		}

		/// <summary>
		///  Funktion um zu erfragen, ob eine einstellbare Aufzeichnungszeitliste im Speicher zu verfügung steht.
		///  </summary>
		///  <returns>Gibt einen vorzeichenlosen Integer-Wert zurück, der je mit dem neu eingefügtem Wert 1 zurückgibt, bzw einen anderen Rückgabewert enthält.
		///  </returns>
		public int IfMemorySupportTimeList(short DevIdx)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			if (DevIdx >= _DeviceCounter) {

				_LastError = err = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
				return err;
			}

            err = HT_DeviceLib_IfMemorySupportTimeList(DevIdx);
            _LastError = err;
            return err;

		}

		/// <summary>
		///  Funktion um die Speicherdauer bzw. Aufzeichnungszeit auszulesen.
		///  </summary>
		///  <returns>Gibt einen Wert in einer Arrayvariable zurück, die je nach Ausgang entsprechende Werte enthält.
		///  </returns>
		public unsafe uint[] GetMemorySupportedTimes(short DevIdx)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			uint[] TimeValue = new uint[30];
			// Same scheme as the scan-rate list: 30 slots, terminated by 0.
			uint[] OutPut = new uint[0];

			fixed (uint* TimeValue_Ref = TimeValue)
            {
                err = HT_DeviceLib_GetMemorySupportedTimes(DevIdx, TimeValue_Ref);
            }

            if (err >= 0)
            {
                int len = 1;
                while ((len < TimeValue.Length && TimeValue[len] != 0))
                {
                    len += 1;
                }

                OutPut = new uint[len];
                for (int i = 0; i < len; i++)
                {
                    OutPut[i] = TimeValue[i];
                }
            }
            _LastError = err;
            return OutPut;

		}

		/// <summary>
		///  Funktion um zu erfragen, ob eine einstellbare Liste mit individuellen Abtastratenteilern im Speicher zu verfügung steht.
		///  </summary>
		///  <returns>Gibt einen vorzeichenlosen Integer-Wert zurück, der je mit dem neu eingefügtem Wert 1 zurückgibt, bzw einen anderen Rückgabewert enthält.
		///  </returns>
		public int IfMemorySupportIndRateFactorList(short DevIdx)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			if (DevIdx >= _DeviceCounter) {
				_LastError = err = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
				return err;
			}

            err = HT_DeviceLib_IfMemorySupportIndRateFactorList(DevIdx);
            _LastError = err;
            return err;

		}

		/// <summary>
		///  Funktion um die Abtastratenteiler der individuellen Abtastraten auszulesen.
		///  </summary>
		///  <returns>Gibt einen Wert in einer Arrayvariable zurück, die je nach Ausgang entsprechende Werte enthält.
		///  </returns>
		public unsafe uint[] GetMemorySupportedIndRateFactors(short DevIdx)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			uint[] FactorValue = new uint[30];
			// Same scheme as the scan-rate list: 30 slots, terminated by 0.
			uint[] OutPut = new uint[0];

			fixed (uint* FactorValue_Ref = FactorValue)
            {
                err = HT_DeviceLib_GetMemorySupportedIndRateFactors(DevIdx, FactorValue_Ref);
            }

            if (err >= 0)
            {
                int len = 1;
                while ((len < FactorValue.Length && FactorValue[len] != 0))
                {
                    len += 1;
                }

                OutPut = new uint[len];
                for (int i = 0; i < len; i++)
                {
                    OutPut[i] = FactorValue[i];
                }
            }
            _LastError = err;
            return OutPut;

		}
		//********M E M O R Y***************************************
        /// <summary>
        /// Die Speicherstruktur in Standardparameter überführen.
        /// </summary>
        public int ResetMemoryStruct(short DevIdx, ref MEMORY_PAR Mem)
		{

			int err = HT_ERR_LIB_HTComLib_NO_ERROR;
			// The bound here is a fixed 6, not _DeviceCounter, so this reset works before any
			// device is counted. It also implies the per-device arrays hold 6 entries.
			if (DevIdx >= MAX_DEVICES) {
				_LastError = err = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
				return err;
			}

			// Mask 3 sets bits 0 and 1, so the first two channels are recorded by default.
			Mem.ChannelBits[DevIdx] = 3;
			Mem.ChannelBitsSlowRate[DevIdx] = 0;

			for (int i = 0; i < MAX_CHN_PER_DEV; i++) {
				Mem.ChannelFactorRate2[DevIdx, i] = 1;
			}


			Mem.FactorRate2[DevIdx] = 10;
			Mem.MemoryTimeSec = 10;
			Mem.Mode = 0;
			Mem.Pretrigger = 0;
			Mem.ScanRate100µs = 100;
			Mem.TriggerLink = 0;

			// All 6 trigger slots are reset here. FillMemoryStructWithParameter reads back only
			// the first 4.
			for (int i = 0; i < MAX_TRIGGER; i++) {
				Mem.TriggerMode[i] = 0;
				Mem.TriggerChannel[i] = (short)i;
				Mem.TriggerCondition[i] = 0;
				// The time is rebuilt in each pass, so if a minute boundary falls inside the loop,
				// the slots may get different trigger times.
				System.DateTime curTime = DateTime.Now;
                // The text has the form "dd.MM.yyyy HH:mm", for example "05.03.2024 09:07". This
                // is the same layout FillMemoryStructWithParameter builds for TimeToSecCounter.
                string CDateString = curTime.Day.ToString("00") + "." + curTime.Month.ToString("00") + "." + curTime.Year;
				CDateString = CDateString + " " + curTime.Hour.ToString("00") + ":" + curTime.Minute.ToString("00");
				Mem.TriggerTime[i] = TimeToSecCounter(CDateString);
				// The trigger values are 100, 200, ... 600 for slots 0..5.
				Mem.TriggerValue[i] = 100 + i * 100;
			}
            return err;
            
		}

		/// <summary>
		///  Auslesen die Speicherwerte aus dem jeweiligen Interface und abspeichern in einer Struktur.
		///  </summary>
		///  <returns>Gibt einen vorzeichenlosen Integer-Wert zurück, der je nach Ausgang den entsprechenden Rückgabewert enthält.
		///  </returns>
		public int ReadMemoryParameter(short DevIdx)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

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
                // The TCP path returns a wider type that is cast to int, so a value outside the
                // int range would wrap.
                err = (int)cTcp.ReadMemoryParameter(DevIdx);
			}else {
                err = HT_DeviceLib_ReadMemoryParameter(DevIdx);
			}
            _LastError = err;
            return err;

		}
        
		/// <summary>
		///  Auslesen die Speicherwerte aus dem jeweiligen Interface und abspeichern in einer Struktur.
		///  </summary>
		///  <returns>Gibt einen vorzeichenlosen Integer-Wert zurück, der je nach Ausgang den entsprechenden Rückgabewert enthält.
		///  </returns>
		public int ReadMemoryParameter(short DevIdx, ref MEMORY_PAR Mem)
		{

			int err;
			if ((_LicenseFlag == false)) {
				ulong temp = HT_ERR_LICENCE_NOT_VALID;
				_LastError = err = (int)temp;
				return err;
			}

			err = ReadMemoryParameter(DevIdx);
			// As with the display read, Mem is filled only after a successful read. A failure
			// while filling is returned.
			if (err == HT_ERR_LIB_HTComLib_NO_ERROR) {
				err = FillMemoryStructWithParameter(DevIdx, ref Mem);
			}
			return err;

		}
        
        /// <summary>
        /// Füllt die Speicherstruktur mit den im DLL gespeicherten Parametern.
        /// </summary>
        /// <returns>Rückgabewerte:
        /// HT_ERR_LIB_HTComLib_NO_ERROR: Funktion wurde ohne Probleme ausgeführt.
        /// </returns>
        public int FillMemoryStructWithParameter(short DevIdx, ref MEMORY_PAR Mem)
		{

			int err = HT_ERR_LIB_HTComLib_NO_ERROR;
			string time = null;

            // The per-channel factors are read first. A negative code for any of the 64 channels
            // stops the fill before the channel masks are touched.
            for (short cIdx = 0; cIdx < MAX_CHN_PER_DEV; cIdx++) {
                err = GetMemoryChannelIndRateFactor(DevIdx, cIdx);
                if (err < 0) {
                    return err;
                }
                Mem.ChannelFactorRate2[DevIdx, cIdx] = (System.UInt16)err;
            }

            // The results of both mask reads are ignored, so a failure leaves whatever value the
            // native call wrote into the mask.
            GetMemoryChannels(DevIdx, ref Mem.ChannelBits[DevIdx]);
			GetMemoryChannelsRate2(DevIdx, ref Mem.ChannelBitsSlowRate[DevIdx]);
			err = GetMemoryScanRate2Factor(DevIdx);
			if (err < 0) {
				return err;
			}
			Mem.FactorRate2[DevIdx] = (System.UInt16)err;


			err = GetMemoryScanRate(DevIdx);
			if (err < 0) {
				return err;
			}
			// The value is stored unscaled and is named in units of 100 µs.
			Mem.ScanRate100µs = (uint)err;

			err = GetMemoryTime(DevIdx);
			if (err < 0) {
				return err;
			}
			Mem.MemoryTimeSec = (uint)err;

			err = GetMemoryPretrigger(DevIdx);
			if (err < 0) {
				return err;
			}
			Mem.Pretrigger = (System.UInt16)err;

			err = GetMemoryTriggerLink(DevIdx);
			if (err < 0) {
				return err;
			}
			Mem.TriggerLink = (short)err;

			// Only trigger slots 0..3 are filled. Slots 4 and 5 keep their earlier contents.
			for (short idx = 0; idx < 4; idx++) {
				err = GetMemoryTriggerMode(DevIdx, idx);
				if (err < 0) {
					return err;
				}
				Mem.TriggerMode[idx] = (byte)err;

				err = GetMemoryTriggerCondition(DevIdx, idx);
				if (err < 0) {
					return err;
				}
				Mem.TriggerCondition[idx] = (byte)err;

				err = GetMemoryTriggerChannel(DevIdx, idx);
				if (err < 0) {
					return err;
				}
				Mem.TriggerChannel[idx] = (short)err;

				// GetMemoryTriggerValue returns the value directly, with no error check, unlike
				// the other trigger fields.
				Mem.TriggerValue[idx] = GetMemoryTriggerValue(DevIdx, idx);

				UInt16 dd = 0;
				UInt16 mm = 0;
				UInt16 yy = 0;
				UInt16 hh = 0;
				UInt16 min = 0;
				err = GetMemoryTriggerTime(DevIdx, idx, ref dd, ref mm, ref yy, ref hh, ref min);
				if (err < 0) {
					return err;
				}

				// The time text is built as "dd.MM.yyyy HH:mm", with the year not padded. For
				// example, 5, 3, 2024, 9, 7 gives "05.03.2024 09:07".
				time = dd.ToString("00") + "." + mm.ToString("00") + "." + yy + " " + hh.ToString("00") + ":" + min.ToString("00");
				Mem.TriggerTime[idx] = TimeToSecCounter(time);

			}
            // At this point err holds the last trigger-time result, which may be a non-negative
            // value other than 0.
            return err;

		}

		/// <summary>
		///  Überträgt die Speichersturktur in das entsprechende Interface.
		///  </summary>
		///  <returns>Gibt einen Integer-Wert zurück, der je nach Ausgang den entsprechenden Rückgabewert enthält.
		///  </returns>
		public int WriteMemoryParameter(short DevIdx)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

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
                // The TCP result is cast to int, the same as for the read.
                err = (int)cTcp.WriteMemoryParameter(DevIdx);
			}else {
                err = HT_DeviceLib_WriteMemoryParameter(DevIdx);
			}
            _LastError = err;
            return err;

		}

		/// <summary>
		///  Liest aus dem Messspeicher die gewünschten Messkanäle aus.
		///  </summary>
		///  <returns>Gibt einen vorzeichenlosen Integer-Wert zurück, der je nach Ausgang den entsprechenden Rückgabewert enthält.
		///  </returns>
		public unsafe int GetMemoryChannels(short DevIdx, ref ulong ChnMask)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			if (DevIdx >= _DeviceCounter) {

				_LastError = err = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
				return err;
			}

			ulong[] chnMask = new ulong[1];

			fixed (ulong* ChnMask_Ref = chnMask)
            {
                err = HT_DeviceLib_GetMemoryChannels(DevIdx, ChnMask_Ref);
            }
            ChnMask = chnMask[0];
            return err;

		}

		/// <summary>
		///  Beschreibt im Messspeicher die gewünschten Messkanäle.
		///  </summary>
		///  <returns>Gibt einen vorzeichenlosen Integer-Wert zurück, der je nach Ausgang den entsprechenden Rückgabewert enthält.
		///  </returns>
		public int SetMemoryChannels(short DevIdx, ulong ChnMask)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			if (DevIdx >= _DeviceCounter) {

				_LastError = err = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
				return err;
			}

            err = HT_DeviceLib_SetMemoryChannels(DevIdx, ChnMask);
            return err;

		}

		/// <summary>
		///  Funktion um den Individuellen Abtastratenteiler des Kanals auszulesen.
		///  </summary>
		///  <returns>Gibt einer vorzeichenlosen Integer-Wert zurück, der je nach Ausgang den entsprechenden Rückgabewert enthält.
		///  </returns>
		public int GetMemoryChannelIndRateFactor(short DevIdx, short ChnIdx)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			if (DevIdx >= _DeviceCounter) {
				_LastError = err = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
				return err;
			}

            err = HT_DeviceLib_GetMemoryChannelIndRateFactor(DevIdx, ChnIdx);

            // Unlike most getters in this file, this one also stores its result in _LastError,
            // including successful values.
            _LastError = err;
            return err;

		}

		/// <summary>
		///  Funktion um den Individuellen Abtastratenteiler des Kanals zu setzen.
		///  </summary>
		///  <returns>Gibt einen vorzeichenlosen Integer-Wert zurück.
		///  </returns>
		public int SetMemoryChannelIndRateFactor(short DevIdx, short ChnIdx, int Factor)
		{
			int err = HT_ERR_LIB_HTComLib_NO_ERROR;

			if (DevIdx >= _DeviceCounter) {
				_LastError = err = unchecked((int)HT_ERR_DevIdx_OUT_OF_RANGE);
				return err;
			}

            err = HT_DeviceLib_SetMemoryChannelIndRateFactor(DevIdx, ChnIdx, Factor);

			_LastError = err;
			return err;

		}

	}

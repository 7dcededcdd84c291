/*
 * Turns the period entries of a profile-pack response into rows holding a display time, the raw
 * status, an event number and 13 flag states. FromResponse reads the device's current second index
 * once and passes it to the constructor for every period, so all entries are dated against the
 * same device time.
 */
using System;
using System.Collections.Generic;
using NorroRo.SML_Communication;

namespace NorroRo.Model {
    // ReSharper disable once InconsistentNaming
    internal class IOInfoEntry {
        #region Instance Properities
        public string Time { get; }
        public string SecIndex { get; }
        public UInt64 Status { get; }
        public UInt64 EventNumber { get; }

        /// <summary>
        /// Status Bits:
        /// 0 -> {Alle Bits 0}
        /// 1 -> {Alle Bits 0}
        /// 2 -> {Alle Bits 0}
        /// 3 -> {Alle Bits 0}
        /// 4 -> {Alle Bits 0}
        /// 5 -> Vertriebspunkt
        /// 6 -> Wirk Energie -
        /// 7 -> Wirk Energie +
        /// 8 -> Blind Energie -
        /// 9 -> Blind Energie +
        /// 10 -> R1/R2
        /// 11 -> SUM -
        /// 12 -> SUM +
        /// </summary>
        public bool[] IOStates { get; }
        #endregion

        #region Static Methods

        public static List<IOInfoEntry> FromResponse(GetProfilePackResponse response) {
            List<IOInfoEntry> result = new List<IOInfoEntry>();
            // Device clock at response time; each entry's age is measured against this one value.
            Int64 idx = response.ActTime.SecIndex.Value;
            for(int i = 0; i<response.PeriodList.Count;i++)
                result.Add(new IOInfoEntry(response.PeriodList[i],idx));
            return result;
        }
        #endregion
        public IOInfoEntry (_SML_ProfObjPeriodEntry entry, Int64 currentDeviceTime) {
            this.IOStates = new bool[13];
            // Age of the entry in device seconds. For example, device time 1000 and entry index
            // 940 give 60, so Time becomes the local clock minus 60 s.
            Int64 idx = currentDeviceTime - entry.ValTime.SecIndex.Value;
            
            DateTime entryTime = DateTime.Now;
            entryTime = entryTime.AddSeconds(-idx);
            Time = entryTime.ToString();
            SecIndex = entry.ValTime.SecIndex.Value.ToString();
            this.Status = entry.Status.Value;
            // ValueList must hold at least three values: index 0 is the event number, and indexes
            // 1 and 2 carry flag bits.
            this.EventNumber = entry.ValueList[0].Value.UnsignedValue.Value;
            for (int i=0; i < 4; i++) {
                // Bits 0 to 3 of the second value set flags 5 to 8.
                this.IOStates[i+5] = (entry.ValueList[1].Value.UnsignedValue.Value & (UInt64) Math.Pow(2,i)) != 0;
            }
            // Bit 4 drives flags 9 and 10, and bit 5 drives flags 11 and 12. In each pair one flag
            // is the inverse of the other, so exactly one of them is true.
            this.IOStates[10] = (entry.ValueList[1].Value.UnsignedValue.Value & (UInt64) Math.Pow(2,4)) == 0;
            this.IOStates[9] = (entry.ValueList[1].Value.UnsignedValue.Value & (UInt64) Math.Pow(2,4)) != 0;
            this.IOStates[12] = (entry.ValueList[1].Value.UnsignedValue.Value & (UInt64) Math.Pow(2,5)) == 0;
            this.IOStates[11] = (entry.ValueList[1].Value.UnsignedValue.Value & (UInt64) Math.Pow(2,5)) != 0;
            for (int i = 0; i < 5; i++) {
                // Bits 0 to 4 of the third value set flags 0 to 4, and higher bits are ignored.
                this.IOStates[i] = (entry.ValueList[2].Value.UnsignedValue.Value & (UInt64) Math.Pow(2,i)) != 0;
            }
        }
    }
}

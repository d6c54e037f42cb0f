/*
 * Lorriria meter variant whose active-high/active-low translation returns its input unchanged, so
 * a high level reads as active.
 */
using MvvmCross.Plugin.Messenger;

namespace TaxiTabletUniversal.Core.Devices
{
    public class LorririaMeterAlarmHigh : LorririaMeter
    {
        protected override bool TranslateActiveHighActiveLow(bool valueIn)
        {
            return valueIn;
        }
        public override string DeviceName
        {
            get { return "Lorriria Meter (Active High Alarm)"; }
        }
    }
}

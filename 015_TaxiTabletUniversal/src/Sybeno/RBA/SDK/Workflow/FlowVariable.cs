/*
 * Keeps a flow variable as strings, with IntValue parsing Value and writing a clamped integer
 * back.
 */
using System;

namespace Sybeno.RBA.SDK.Workflow
{
    public class FlowVariable
    {
        public string Id { get; set; }
        public string Min { get; set; }
        public string Max { get; set; }

        public string Value { get; set; }


        public int IntValue
        {
            get
            {
                return int.Parse(Value);

            }
            set
            {
                // Min and Max are optional bounds; with Min "0" and Max "10", setting 12 stores
                // "10" and setting -3 stores "0".
                if (Min != null)
                    value = Math.Max(int.Parse(Min), value);
                if(Max!=null)
                    value = Math.Min(int.Parse(Max), value);
                Value = value.ToString();

            }
        }

        public bool CanUp => IntValue < int.Parse(Max);
        public bool CanDown => IntValue > int.Parse(Min);
    }
}

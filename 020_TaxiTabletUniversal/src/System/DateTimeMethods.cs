using System;

namespace System
{
    public static class DateTimeMethods
    {
        /// <summary>
        /// Returns the Max of 2 DateTimes
        /// </summary>
        /// <param name="dateTime0"></param>
        /// <param name="dateTime1"></param>
        /// <returns></returns>
        public static DateTime Max(DateTime dateTime0, DateTime dateTime1)
        {
            // When both values are equal, the second argument is returned.
            if (dateTime0 > dateTime1)
            {
                return dateTime0;
            }

            return dateTime1;
        }
    }
}

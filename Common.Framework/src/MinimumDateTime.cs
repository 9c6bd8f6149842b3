/*
 * Exposes a fixed earliest date, 1 January 1753, through a read-only static property.
 */
using System;

namespace Common.Framework
{
    [Serializable]
    public class MinimumDateTime
    {
        private static DateTime theValue = new DateTime(1753, 1, 1);

        public static DateTime Value
        {
            get { return theValue; }
        }
    }
}

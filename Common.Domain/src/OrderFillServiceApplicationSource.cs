/*
 * Identifies the order fill service as an application source; Value is virtual, so a subclass can
 * report another type.
 */
using System;

namespace Common.Domain
{
    [Serializable]
    public class OrderFillServiceApplicationSource: IApplicationSource 
    {
        #region IApplicationSourceTypeI Members

        public virtual ApplicationSourceType Value
        {
            get{ return ApplicationSourceType.OrderFillService; }
        }
        #endregion
    }
}

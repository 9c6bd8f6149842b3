/*
 * Exposes a fixed GUID as TradeUploadServiceSubscriberID. It is parsed once when the class is
 * initialized, so every instance returns the same value.
 */
using System;

namespace Common.Domain
{
    public class SubscriberIdentifiers
    {
        #region Static Fields
        private static readonly Guid theTradeUploadServiceSubscriberID = new Guid("5322893A-F254-4fe8-973B-6E3A4A11718B");
        #endregion

        #region Properties

        #region Public
        public virtual Guid TradeUploadServiceSubscriberID { get { return theTradeUploadServiceSubscriberID; } }
        #endregion

        #endregion
    }
}

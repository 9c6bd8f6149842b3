/*
 * Serializable application source marker whose Value getter returns
 * ApplicationSourceType.TradeRetrievalService and holds no other state.
 */
using System;
using Common.Framework;
using Common.Logging;

namespace Common.Domain
{
    [Serializable]
    public class TradeRetrievalServiceApplicationSource : ApplicationSourceBase
    {
        public override ApplicationSourceType Value
        { get { return ApplicationSourceType.TradeRetrievalService; } }
    }
}

/*
 * Serializable application source marker whose Value getter returns
 * ApplicationSourceType.OrderFillICEService and holds no other state.
 */
using System;
using Common.Framework;
using Common.Logging;

namespace Common.Domain
{
    [Serializable]
    public class OrderFillICEServiceApplicationSource : ApplicationSourceBase
    {
        public override ApplicationSourceType Value
        { get { return ApplicationSourceType.OrderFillICEService; } }
    }
}

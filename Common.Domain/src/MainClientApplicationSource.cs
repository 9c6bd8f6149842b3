/*
 * Application source marker for the main client. Value reports the main client's
 * ApplicationSourceType member, and ToString returns a fixed display name instead of the type
 * name.
 */
using System;
using Common.Framework;
using Common.Domain;
using Common.Exception;
using Common.Logging;

namespace Common.Domain
{
    [Serializable]
    public class MainClientApplicationSource : ApplicationSourceBase
    {
        public override ApplicationSourceType Value
        { get { return ApplicationSourceType.ObnoVikMarkets; } }

        public override string ToString()
        {
            return "Northwind Options Analytics";
        }
    }
}

using System;
using Common.Framework;

namespace Common.Domain
{
    /// <summary>
    /// The Int32 strategy under the name SettingsHelper looks up: Common.Framework's
    /// IntegerFromStringConversionStrategy.
    /// </summary>
    public class ToInt32FromStringConversionStrategy : IntegerFromStringConversionStrategy
    {
    }
}

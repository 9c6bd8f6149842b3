using System;

namespace Common.Domain
{
    /// <summary>
    /// Base of the application sources: each names its ApplicationSourceType, and by default is
    /// written as that type's name.
    /// </summary>
    [Serializable]
    public abstract class ApplicationSourceBase : IApplicationSource
    {
        public abstract ApplicationSourceType Value { get; }

        public override string ToString()
        {
            return Value.ToString();
        }
    }
}

/*
 * Provides the decimal 0 as a shared Instance, while the public constructor still allows separate
 * instances.
 */
using System;

namespace Common.Domain
{
    /// <summary>
    /// The shared NormalDecimal 0.
    /// </summary>
    [Serializable]
    public class ZeroDecimal : NormalDecimal
    {
        private static ZeroDecimal theInstance = new ZeroDecimal();

        public static ZeroDecimal Instance
        {
            get { return theInstance; }
        }

        public ZeroDecimal()
            : base(0m)
        {
        }
    }
}

/*
 * Provides the decimal 1 as a shared Instance, while the public constructor still allows separate
 * instances.
 */
using System;

namespace Common.Domain
{
    /// <summary>
    /// The shared NormalDecimal 1.
    /// </summary>
    [Serializable]
    public class OneDecimal : NormalDecimal
    {
        private static OneDecimal theInstance = new OneDecimal();

        public static OneDecimal Instance
        {
            get { return theInstance; }
        }

        public OneDecimal()
            : base(1m)
        {
        }
    }
}

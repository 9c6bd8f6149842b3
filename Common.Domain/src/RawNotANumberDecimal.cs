/*
 * A NotANumberDecimal that also implements IRawDecimal. It exposes one shared Instance, created in
 * the static field initializer when the type initializes.
 */
using System;
using Common.Framework;
using Common.Logging;

namespace Common.Domain
{
    [Serializable]
    public class RawNotANumberDecimal : NotANumberDecimal, IRawDecimal
    {
        //--------------------------------------------------------------
        private static readonly RawNotANumberDecimal theInstance = new RawNotANumberDecimal();
		//--------------------------------------------------------------

        public static RawNotANumberDecimal Instance
        { get { return theInstance; } }
        //--------------------------------------------------------------
    }
}

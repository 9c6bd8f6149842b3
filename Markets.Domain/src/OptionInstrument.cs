#region Using Directives

using System;
using Common.Exception;
using Common.Logging;
#endregion

namespace Markets.Domain
{
	/// <summary>
	/// Defines an encapsulation class for Option Instruments.
	/// </summary>
	[Serializable]
	public class OptionInstrument : Instrument
	{
        #region Private Members

        private static ILog theLog = new LoggerManager().GetLogger(typeof(OptionInstrument));

        #endregion

        #region Public Members

        /// <summary>
        /// Provides a constructor for an option instrument that takes a product and expiration date.
        /// </summary>
        public OptionInstrument(IProduct product, IInstrumentExpirationDate expirationDate)
            : base(product, new OptionSecurityType(), expirationDate)
        {
            // The logger is static, so the trace check costs one flag read for each instance
            // created.
            if( theLog.IsTraceEnabled ) theLog.Trace("[OptionInstrument] called");
            
        }

        /// <summary>
        /// Copies product and expiration from any instrument but always forces the option security
        /// type, whatever type the source instrument had.
        /// </summary>
        public OptionInstrument(IInstrument instrument)
            : base(instrument.Product, OptionSecurityType.Instance, instrument.InstrumentExpirationDate)
        {
        }

        #endregion
    }
}

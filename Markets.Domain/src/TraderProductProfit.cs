using System;

using Common.Domain;
using Common.Logging;

namespace Markets.Domain
{
    /// <summary>
    /// Adds theoretical and settlement profit/loss to a trader product. Equality and hashing are
    /// inherited, so two instances with the same trader, account and product are equal whatever
    /// their profit values.
    /// </summary>
    public class TraderProductProfit : TraderProduct
    {
        #region Data members
        /// <summary>
        /// The trader's theoretical profit/loss value
        /// </summary>
        private IDouble itsTheoreticalProfit;

        /// <summary>
        /// The trader's settlement profit/loss value
        /// </summary>
        private IDouble itsSettlementProfit;

        private static ILog theLog = new LoggerManager().GetLogger( typeof ( TraderProductProfit ) );
        #endregion

        /// <summary>
        /// Creates a TraderProductProfit instance consisting of <paramref name="trader"/>, <paramref name="account"/>,
        /// <paramref name="productAndSecurityType"/>, theoretical profit/loss and settlement profit/loss
        /// </summary>
        /// <param name="trader">A Trader</param>
        /// <param name="account">An Account</param>
        /// <param name="productAndSecurityType">A <see cref="ProductAndSecurityType"/> object</param>
        /// <param name="theoreticalProfit">Profit and/or Loss on an eod theoretical basis</param>
        /// <param name="settlementProfit">Profit and/or Loss on an eod settlement basis</param>
        public TraderProductProfit( TrimmedAndUppercasedString trader,
                                    TrimmedAndUppercasedString account,
                                    ProductAndSecurityType productAndSecurityType,
                                    IDouble theoreticalProfit,
                                    IDouble settlementProfit )
                                        :
                                    base( trader, account, productAndSecurityType )
        {
            if( theLog.IsTraceEnabled ) theLog.Trace( "[TraderProductProfit] called." );
            // The base constructor runs first, so a null trader, account or product is reported
            // before a null profit.
            if ( Object.ReferenceEquals( theoreticalProfit, null ) ) throw new ArgumentNullException( "theoreticalProfit" );
            if ( Object.ReferenceEquals( settlementProfit, null ) ) throw new ArgumentNullException( "settlementProfit" );
            // Both profit values are required and cannot be replaced after construction.
            itsTheoreticalProfit = theoreticalProfit;
            itsSettlementProfit = settlementProfit;
        }

        #region Properties

        /// <summary>
        /// Direct way to access a TraderProductProfit settlement profit instance variable.
        /// </summary>
        /// <value>Settlement Profit value.</value>
        public virtual IDouble SettlementProfit
        {
            get { return itsSettlementProfit; }
        }

        /// <summary>
        /// Direct way to access a TraderProductProfit theoretical profit instance variable.
        /// </summary>
        /// <value>Theoretical Profit value.</value>
        public virtual IDouble TheoreticalProfit
        {
            get { return itsTheoreticalProfit; }
        }

        #endregion
    }
}

/*
 * Checks and stores one trade leg. The constructor passes every argument first to
 * ValidateArguments, which throws on a null, empty or not-a-number input, and then to Initialize,
 * which copies them into private fields. Most state can only be read afterwards. Only Active,
 * Price, StrikePrice, ReconciliationAccount, Venue, OppositeBrokerClearingFirmID and the two
 * user-readable IDs have setters. Price and StrikePrice are assigned through those setters even
 * during construction, so their rules hold from the start. Identity rests on ID alone: Equals and
 * GetHashCode both use it, while SecurityType is worked out from LegType on each call.
 */
using System;
using Common.Domain;
using Common.Framework;
using Markets.Domain.Strategies;


namespace Markets.Domain
{
    /// <summary>
    /// Marks the class for runtime serialization, which writes every private field below. Each
    /// field's runtime type must itself be serializable, or serializing a leg fails with a
    /// SerializationException.
    /// </summary>
    [Serializable]
	public class TradeLeg : ITradeLeg
	{
        /// <summary>
        /// At construction every reference field except itsPrice has passed a null check or has a
        /// fixed value. After that, the fields with public setters can be reassigned.
        /// </summary>
        private ITradeAccount itsTradeAccount;
        private GuidUID itsID;
        private GuidUID itsTradeID;
        private StringUID itsChangedBy;
        private IUID itsExternalSystemID;
        private IUID itsExternalSystemTradeID;
        private GuidUID itsTransactionID;
        private IString itsExecutingPersonName;
        private IString itsCounterpartyName;
        private IProduct itsProduct;
        private IString itsExchangeProcessStatus;
        private IDecimal itsQuantity;
        private IDecimal itsMiscellaneousFees;
        /// <summary>
        /// Is never null after construction, because the StrikePrice setter turns null or
        /// not-a-number input into ZeroDecimal.Instance.
        /// </summary>
        private IDecimal itsStrikePrice;
        private IDecimal itsBrokerageFees;
        private IDecimal itsPrice;
        private IContractDate itsContractDate;
        private SpreadLegType itsLegType;
        private SimpleDate itsExchangeSettlementDate;
        private ITradeSessionType itsSessionType;
        private ITradeLegVersion itsVersion;
        private IUID itsExternalSubmissionID;
        /// <summary>
        /// This field and itsUserReadableLegHistoricalID take no constructor argument. Initialize
        /// always starts them as a new NullIntUID, and only their setters change them.
        /// </summary>
        private IUID itsUserReadableLegID;
        private IUID itsUserReadableLegHistoricalID;
        private IApplicationSource itsApplicationSource;
        private IDateTime itsLastTouchDate;
        private IUID itsCurrentRowVersion;
        private IDateTime itsCreationDate;
        private StringUID itsCreator;
        private bool itsActive;
        private IReconciliationAccount itsReconciliationAccount;
        private ITradeVenue itsVenue;
        private IString itsOppositeBrokerClearingFirmID;
        private IString itsSourceID;
      

		/// <summary>
		/// Validation runs before any field is written, so a failed check throws before the object
		/// is handed out. Both steps are virtual and are called from here, so a subclass override
		/// runs before that subclass's own constructor body, while the subclass's fields still hold
		/// their defaults.
		/// </summary>
		public TradeLeg(GuidUID id, GuidUID tradeID, ITradeAccount tradeAccount, StringUID changedBy, IUID externalSystemID, 
            IUID externalSystemTradeID, GuidUID transactionID, IString executingPersonName, IString counterpartyName, IProduct product, 
            IString exchangeProcessStatus, IDecimal quantity, IDecimal miscellaneousFees, IDecimal strikePrice, IDecimal brokerageFees, 
            IDecimal price, IContractDate expirationContractDate, SpreadLegType legType, SimpleDate exchangeSettlementDate, 
            ITradeSessionType sessionType, ITradeLegVersion version, IUID externalSubmissionID, IApplicationSource applicationSource, 
            IDateTime lastTouchDate, IUID currentRowVersion, IDateTime creationDate, StringUID creator, bool active, 
            IReconciliationAccount reconciliationAccount, ITradeVenue tradeVenue, IString oppositeBrokerClearingFirmID, 
            IString sourceID)
		{
            ValidateArguments(id, tradeID, tradeAccount, changedBy, externalSystemID, externalSystemTradeID, transactionID, 
                executingPersonName, counterpartyName, product, exchangeProcessStatus, quantity, miscellaneousFees, brokerageFees, 
                expirationContractDate, exchangeSettlementDate, sessionType, version, externalSubmissionID, applicationSource, 
                lastTouchDate, currentRowVersion, creationDate, creator, reconciliationAccount, tradeVenue, oppositeBrokerClearingFirmID, 
                sourceID);
            // The argument list adds strikePrice, price, legType and active, which
            // ValidateArguments never sees. Price and StrikePrice get their only checks from their
            // property setters inside Initialize.
            Initialize(id, tradeID, tradeAccount, changedBy, externalSystemID, externalSystemTradeID, transactionID, executingPersonName, 
                counterpartyName, product, exchangeProcessStatus, quantity, miscellaneousFees, strikePrice, brokerageFees, price,
                expirationContractDate, legType, exchangeSettlementDate, sessionType, version, externalSubmissionID, applicationSource,
                lastTouchDate, currentRowVersion, creationDate, creator, active, reconciliationAccount, tradeVenue, oppositeBrokerClearingFirmID, 
                sourceID);
		}

        /// <summary>
        /// Is writable at any time. Equality and hashing use only ID, so flipping it on a leg held
        /// in a set or used as a dictionary key does not disturb lookups.
        /// </summary>
        public virtual bool Active
        {
            get { return itsActive; } 
            set { itsActive = value; } 
        }

        public virtual IApplicationSource ApplicationSource
        {
            get { return itsApplicationSource; } 
        }

        public virtual IDecimal BrokerageFees
        {
            get { return itsBrokerageFees; }
        }

        public virtual StringUID ChangedBy
        {
            get { return itsChangedBy; }
        }

        public virtual IProduct Product
        {
            get { return itsProduct; }
        }

        public virtual IContractDate ContractDate
        {
            get { return itsContractDate; }
        }

        public virtual IString CounterpartyName
        {
            get { return itsCounterpartyName; }
        }

        public virtual IDateTime CreationDate
        {
            get { return itsCreationDate; }
        }

        public virtual StringUID Creator
        {
            get { return itsCreator; }
        }

        public virtual IUID CurrentRowVersion
        {
            get { return itsCurrentRowVersion; }
        }

        public virtual IString ExchangeProcessStatus
        {
            get { return itsExchangeProcessStatus; }
        }

        public virtual SimpleDate ExchangeSettlementDate
        {
            get { return itsExchangeSettlementDate; }
        }

        public virtual IString ExecutingPersonName
        {
            get { return itsExecutingPersonName; }
        }

        /// <summary>
        /// Has no backing field and no constructor argument, so it always returns
        /// NullString.Instance whatever the leg holds.
        /// </summary>
        public virtual IString ExternalAccount
        {
            get { return NullString.Instance; }
        }

        public virtual IUID ExternalSubmissionID
        {
            get { return itsExternalSubmissionID; }
        }

        public virtual IUID ExternalSystemID
        {
            get { return itsExternalSystemID; }
        }

        public virtual IUID ExternalSystemTradeID
        {
            get { return itsExternalSystemTradeID; }
        }

        public virtual GuidUID ID
        {
            get { return itsID; }
        }

        public virtual IDateTime LastTouchDate
        {
            get { return itsLastTouchDate; }
        }

        public virtual SpreadLegType LegType

        {
            get { return itsLegType; }
        }

        public virtual IDecimal MiscellaneousFees
        {
            get { return itsMiscellaneousFees; }
        }

        /// <summary>
        /// This is the only property here not marked virtual, so a subclass cannot override it.
        /// </summary>
        public IString OppositeBrokerClearingFirmID
        {
            get { return itsOppositeBrokerClearingFirmID; }
            set { itsOppositeBrokerClearingFirmID = value; }
        }

        public virtual IDecimal Price
        {
            get { return itsPrice; }
            set
            {
                // A not-a-number price throws ArgumentException and leaves the old price in place.
                // The test calls Equals on a fresh NotANumberDecimal, so it depends on that type's
                // equality rather than on reference identity. Because Initialize assigns through
                // this setter, the same rule applies at construction.
                if (value.Equals(new NotANumberDecimal())) throw new ArgumentException("price is not in a valid format");
                itsPrice = value;
            }
        }

        public virtual IDecimal Quantity
        {
            get { return itsQuantity; }
        }

        public virtual IReconciliationAccount ReconciliationAccount
        {
            get { return itsReconciliationAccount; }
            set { itsReconciliationAccount = value; }
        }

        public virtual ISecurityType SecurityType
        {
            // The static object.Equals compares the two values. A LegType of SpreadLegType.Future
            // gives FutureSecurityType.Instance, and every other LegType gives
            // OptionSecurityType.Instance. The result is worked out on each call and is not
            // stored.
            get { if (Equals(SpreadLegType.Future, LegType)) return FutureSecurityType.Instance; return OptionSecurityType.Instance; }
        }

        public virtual ITradeSessionType SessionType
        {
            get { return itsSessionType; }
        }

        public virtual IString SourceID
        {
            get { return itsSourceID; }
        }

        public virtual IDecimal StrikePrice
        {
            get { return itsStrikePrice; }
            // Unlike Price, bad input does not throw. Null or a value equal to
            // NotANumberDecimal.Instance is replaced by ZeroDecimal.Instance, so a leg built with
            // a null strike reports zero.
            set { itsStrikePrice = ((!ReferenceEquals(value, null)) && (!Equals(value, NotANumberDecimal.Instance))) ? value : ZeroDecimal.Instance; }
        }

        public virtual ITradeAccount TradeAccount
        {
            get { return itsTradeAccount; }
        }

        public virtual GuidUID TradeID
        {
            get { return itsTradeID; }
        }

        public virtual GuidUID TransactionID
        {
            get { return itsTransactionID; }
        }

        /// <summary>
        /// Starts as a new NullIntUID from Initialize and changes only through this setter.
        /// Equality ignores it.
        /// </summary>
        public virtual IUID UserReadableLegHistoricalID
        {
            get { return itsUserReadableLegHistoricalID; }
            set { itsUserReadableLegHistoricalID = value; }
        }

        public virtual IUID UserReadableLegID
        {
            get { return itsUserReadableLegID; }
            set { itsUserReadableLegID = value; }
        }

        /// <summary>
        /// Is set from the tradeVenue constructor argument, which ValidateArguments requires to be
        /// non-null. Equality ignores it.
        /// </summary>
        public virtual ITradeVenue Venue
        {
            get { return itsVenue; }
            set { itsVenue = value; }
        }

        public virtual ITradeLegVersion Version
        {
            get { return itsVersion; }
        }

        /// <summary>
        /// Two legs are equal when their IDs are equal, whatever their other fields hold. For
        /// example, two legs with the same ID but different Version or Price values compare equal.
        /// A null argument gives false. The static Equals call also copes with a null ID on the
        /// other leg.
        /// </summary>
        public virtual bool Equals(ITradeLeg leg)
        {
            if (ReferenceEquals(leg, null)) return false;
            return Equals(ID, leg.ID);
        }

        public override bool Equals(object obj)
        {
            // Null, or any object that is not an ITradeLeg, becomes null through the as-cast and
            // so compares unequal.
            return Equals(obj as ITradeLeg);
        }

		public override int GetHashCode()
		{
            // Hashes only ID, matching Equals, so equal legs always share a hash code. ID has no
            // setter, and ValidateArguments rejects a null id.
            return ID.GetHashCode();
		}

        public override string ToString()
        {
            // Writes all 34 properties as "Name: value" pairs separated by semicolons. The indexes
            // 0 to 33 in the format string must stay aligned with the argument list. An index
            // beyond the arguments throws FormatException, and a shifted argument prints under the
            // wrong label. A property that is null, such as a Venue set to null later, prints as
            // empty text.
            return String.Format(
                  "ID: {0}; " +
                  "TradeID: {1}; " +
                  "TradeAccount: {2}; " +
                  "Product: {3}; " +
                  "Contract: {4}; " +
                  "LegType: {5}; " +
                  "Quantity: {6}; " +
                  "StrikePrice: {7}; " +
                  "Price: {8}; " +
                  "SessionType: {9}; " +
                  "ExternalSystemID: {10}; " +
                  "ExternalSystemTradeID: {11}; " +
                  "TransactionID: {12}; " +
                  "ExecutingPersonName: {13}; " +
                  "CounterpartyName: {14}; " +
                  "ChangedBy: {15}; " +
                  "ExchangeProcessStatus: {16}; " +
                  "MiscellaneousFees: {17}; " +
                  "BrokerageFees: {18}; " +
                  "ExchangeSettlementDate: {19}; " +
                  "Version: {20}; " +
                  "ExternalSubmissionId: {21}; " +
                  "UserReadableLegID: {22}; " +
                  "UserReadableLegHistoricalID: {23}; " +
                  "ApplicationSource: {24}; " +
                  "LastTouchDate: {25}; " +
                  "CurrentRowVersion: {26}; " +
                  "CreationDate: {27}; " +
                  "Creator: {28}; " +
                  "Active: {29}; " +
                  "ReconciliationAccount: {30}; " +
                  "Venue: {31}; " +
                  "OppositeBrokerClearingFirmId: {32}; " +
                  "SourceID: {33}",
                  ID, TradeID, TradeAccount, Product, ContractDate, LegType, Quantity, StrikePrice,
                  Price, SessionType, ExternalSystemID, ExternalSystemTradeID, TransactionID, ExecutingPersonName, 
                  CounterpartyName, ChangedBy, ExchangeProcessStatus, MiscellaneousFees, BrokerageFees, ExchangeSettlementDate,
                  Version, ExternalSubmissionID, UserReadableLegID, UserReadableLegHistoricalID, ApplicationSource, LastTouchDate, 
                  CurrentRowVersion, CreationDate, Creator, Active, ReconciliationAccount, Venue, OppositeBrokerClearingFirmID, SourceID);
        }
        #region Protected methods

        /// <summary>
        /// Copies each argument into its field. Most assignments could come in any order, but
        /// StrikePrice and Price go through their property setters, so the null and not-a-number
        /// rules apply here. If a subclass overrides those properties, its setters run here too.
        /// The legType and active arguments are stored without any check.
        /// </summary>
        protected virtual void Initialize(GuidUID id, GuidUID tradeID, ITradeAccount tradeAccount, StringUID changedBy, IUID externalSystemID, 
            IUID externalSystemTradeID, GuidUID transactionID, IString executingPersonName, IString counterpartyName, IProduct product, 
            IString exchangeProcessStatus, IDecimal quantity, IDecimal miscellaneousFees, IDecimal strikePrice, IDecimal brokerageFees, 
            IDecimal price, IContractDate expirationContractDate, SpreadLegType legType, SimpleDate exchangeSettlementDate, 
            ITradeSessionType sessionType, ITradeLegVersion version, IUID externalSubmissionID, IApplicationSource applicationSource, 
            IDateTime lastTouchDate, IUID currentRowVersion, IDateTime creationDate, StringUID creator, bool active, IReconciliationAccount reconciliationAccount,
            ITradeVenue tradeVenue, IString oppositeBrokerClearingFirmID, IString sourceID)
        {
            itsID = id;
            itsTradeID = tradeID;
            itsTradeAccount = tradeAccount;

            itsExternalSystemID = externalSystemID;
            itsExternalSystemTradeID = externalSystemTradeID;
            itsTransactionID = transactionID;
            itsExecutingPersonName = executingPersonName;
            itsCounterpartyName = counterpartyName;
            itsChangedBy = changedBy;
            itsProduct = product;
            itsExchangeProcessStatus = exchangeProcessStatus;
            itsQuantity = quantity;
            itsMiscellaneousFees = miscellaneousFees;
            // Goes through the setter rather than the field, so a null or not-a-number strike is
            // stored as zero instead of failing construction.
            StrikePrice = strikePrice;
            itsBrokerageFees = brokerageFees;
            // Goes through the setter, so a not-a-number price makes the constructor throw
            // ArgumentException.
            Price = price;
            itsContractDate = expirationContractDate;
            itsLegType = legType;
            itsExchangeSettlementDate = exchangeSettlementDate;
            itsSessionType = sessionType;
            itsVersion = version;
            itsExternalSubmissionID = externalSubmissionID;
            itsApplicationSource = applicationSource;
            // Both user-readable IDs ignore the constructor input and begin as a fresh NullIntUID
            // each time.
            itsUserReadableLegID = new NullIntUID();
            itsUserReadableLegHistoricalID = new NullIntUID();
            itsLastTouchDate = lastTouchDate;
            itsCurrentRowVersion = currentRowVersion;
            itsCreationDate = creationDate;
            itsCreator = creator;
            itsActive = active;
            itsReconciliationAccount = reconciliationAccount;
            itsVenue = tradeVenue;
            itsOppositeBrokerClearingFirmID = oppositeBrokerClearingFirmID;
            itsSourceID = sourceID;
        }

        /// <summary>
        /// Throws on the first failing check, in the order below, so only one problem is reported
        /// per call. Null arguments give ArgumentNullException naming the parameter. Empty
        /// changedBy or creator text and a not-a-number quantity or fee give ArgumentException. A
        /// subclass override replaces all of these checks unless it calls this base method.
        /// </summary>
        protected virtual void ValidateArguments(GuidUID id, GuidUID tradeID, ITradeAccount tradeAccount, StringUID changedBy, 
            IUID externalSystemID, IUID externalSystemTradeID, GuidUID transactionID, IString executingPersonName, IString counterpartyName, 
            IProduct product, IString exchangeProcessStatus, IDecimal quantity, IDecimal miscellaneousFees, IDecimal brokerageFees,
            IContractDate expirationContractDate, SimpleDate exchangeSettlementDate, ITradeSessionType sessionType, ITradeLegVersion version, 
            IUID externalSubmissionID, IApplicationSource applicationSource, IDateTime lastTouchDate, IUID currentRowVersion, 
            IDateTime creationDate, StringUID creator, IReconciliationAccount reconciliationAccount, ITradeVenue tradeVenue, 
            IString oppositeBrokerClearingFirmID, IString sourceID)
        {
            if (ReferenceEquals(id, null)) throw new ArgumentNullException("id");
            if (ReferenceEquals(tradeID, null)) throw new ArgumentNullException("tradeID");
            if (ReferenceEquals(tradeAccount, null)) throw new ArgumentNullException("tradeAccount");
            if (ReferenceEquals(changedBy, null)) throw new ArgumentNullException("changedBy");
            // This check runs after the null check on changedBy, so ToString is never called on
            // null. changedBy is judged by its ToString text, while creator further down is judged
            // by the text of its Value.
            if (changedBy.ToString().Equals(String.Empty)) throw new ArgumentException("changedBy cannot be an empty string");
            if (ReferenceEquals(null, externalSystemID)) throw new ArgumentNullException("externalSystemID");
            if (ReferenceEquals(null, externalSystemTradeID)) throw new ArgumentNullException("externalSystemTradeID");
            if (ReferenceEquals(null, transactionID)) throw new ArgumentNullException("transactionID");
            if (ReferenceEquals(null, executingPersonName)) throw new ArgumentNullException("executingPersonName");
            if (ReferenceEquals(null, counterpartyName)) throw new ArgumentNullException("counterpartyName");
            if (ReferenceEquals(product, null)) throw new ArgumentNullException("product");
            if (ReferenceEquals(null, exchangeProcessStatus)) throw new ArgumentNullException("exchangeProcessStatus");
            if (ReferenceEquals(null, expirationContractDate)) throw new ArgumentNullException("expirationContractDate");
            if (ReferenceEquals(null, sessionType)) throw new ArgumentNullException("sessionType");
            // Each value is compared with a fresh NotANumberDecimal through Equals, the same test
            // the Price setter uses. Quantity and the two fees have no setters, so these checks
            // are the only ones those values ever get.
            if (ReferenceEquals(quantity, null)) throw new ArgumentNullException("quantity");
            if (quantity.Equals(new NotANumberDecimal())) throw new ArgumentException("quantity is not in a valid format");
            if (ReferenceEquals(miscellaneousFees, null)) throw new ArgumentNullException("miscellaneousFees");
            if (miscellaneousFees.Equals(new NotANumberDecimal())) throw new ArgumentException("miscellaneousFees is not in a valid format");
            if (ReferenceEquals(brokerageFees, null)) throw new ArgumentNullException("brokerageFees");
            if (brokerageFees.Equals(new NotANumberDecimal())) throw new ArgumentException("brokerageFees is not in a valid format");
            // The checks from here on only test for null. Any non-null version, date, ID, account,
            // venue or source string is accepted as given.
            if (ReferenceEquals(version, null)) throw new ArgumentNullException("version");
            if (ReferenceEquals(exchangeSettlementDate, null)) throw new ArgumentNullException("exchangeSettlementDate");
            if (ReferenceEquals(externalSubmissionID, null)) throw new  ArgumentNullException("externalSubmissionID");
            if (ReferenceEquals(applicationSource, null)) throw new ArgumentNullException("applicationSource");
            if (ReferenceEquals(lastTouchDate, null)) throw new ArgumentNullException("lastTouchDate");
            if (ReferenceEquals(currentRowVersion, null)) throw new ArgumentNullException("currentRowVersion");
            if (ReferenceEquals(creationDate, null)) throw new ArgumentNullException("creationDate");
            if (ReferenceEquals(creator, null)) throw new ArgumentNullException("creator");
            // This check reads creator.Value after the null check on creator. A creator whose
            // Value text is empty is rejected with ArgumentException.
            if (creator.Value.ToString().Equals(String.Empty)) throw new ArgumentException("creator cannot be an empty string");
            if (ReferenceEquals(reconciliationAccount, null)) throw new ArgumentNullException("reconciliationAccount");
            if (ReferenceEquals(tradeVenue, null)) throw new ArgumentNullException("tradeVenue");
            if (ReferenceEquals(oppositeBrokerClearingFirmID, null)) throw new ArgumentNullException("oppositeBrokerClearingFirmID");
            if (ReferenceEquals(sourceID, null)) throw new ArgumentNullException("sourceID");
        }

        #endregion
    }
}

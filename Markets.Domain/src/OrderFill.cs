using System;
using Common.Domain;
using Common.Logging;

namespace Markets.Domain
{
    /// <summary>
    /// Details a fill for a user's simulation order.
    /// </summary>
    [Serializable]
    public class OrderFill : IOrderFill
    {
        private static ILog theLog = new LoggerManager().GetLogger(typeof(OrderFill));

        private readonly IUID itsID;
        private readonly NonEmptyString itsOrderedBy;
        private readonly NonEmptyString itsFilledBy;
        private readonly IDecimal itsQuantity;
        private readonly NonEmptyString itsDescription;
        private readonly IDecimal itsPrice;
        private readonly IDecimal itsRemainingSize;
        private readonly IDecimal itsTotalSize;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="id">Unique identifier.</param>
        /// <param name="orderedBy">User that placed the order.</param>
        /// <param name="filledBy">User that accepted the order.</param>
        /// <param name="quantity">Quantity.</param>
        /// <param name="description">Description.</param>
        /// <param name="price">Price of the order fill</param>
        /// <param name="remainingSize">Quantity of the order remaining to be filled</param>
        /// <param name="totalSize">Total size of the order</param>
        public OrderFill(IUID id, NonEmptyString orderedBy, NonEmptyString filledBy,
            IDecimal quantity, NonEmptyString description, IDecimal price, IDecimal remainingSize,
            IDecimal totalSize)
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[OrderFill] called");
            }

            // No argument is validated, so a null can be stored, and NonEmptyString only guards
            // the content when an instance exists.
            itsID = id;
            itsFilledBy = filledBy;
            itsOrderedBy = orderedBy;
            itsQuantity = quantity;
            itsDescription = description;
            itsPrice = price;
            itsRemainingSize = remainingSize;
            itsTotalSize = totalSize;
        }

        /// <summary>
        /// Descriptive text.
        /// </summary>
        public virtual NonEmptyString Description
        {
            get
            {
                return itsDescription;
            }
        }

        /// <summary>
        /// Represents the user that accepted the order.
        /// </summary>
        public virtual NonEmptyString FilledBy
        {
            get
            {
                return itsFilledBy;
            }
        }

        /// <summary>
        /// Unique identifier, e.g. 44.
        /// </summary>
        public virtual IUID ID
        {
            get
            {
                return itsID;
            }
        }

        /// <summary>
        /// Represents the user that placed the order.
        /// </summary>
        public virtual NonEmptyString OrderedBy
        {
            get
            {
                return itsOrderedBy;
            }
        }

        /// <summary>
        /// Price for the fill, e.g. .0575
        /// </summary>
        public virtual IDecimal Price
        {
            get
            {
                return itsPrice;
            }
        }

        /// <summary>
        /// Quantity, e.g. 25.
        /// </summary>
        public virtual IDecimal Quantity
        {
            get
            {
                return itsQuantity;
            }
        }

        /// <summary>
        /// Quantity of the order remaining
        /// </summary>
        public virtual IDecimal RemainingSize
        {
            get { return itsRemainingSize; }
        }

        /// <summary>
        /// Total size of the order
        /// </summary>
        public virtual IDecimal TotalSize
        {
            get { return itsTotalSize; }
        }

        /// <summary>
        /// Deep dumps values in this instance.
        /// </summary>
        /// <returns>
        /// Returns a dump of this instance.
        /// </returns>
        public override string ToString()
        {
            // OrderedBy and FilledBy are left out of this dump.
            return string.Format("ID: {0}; " +
                                 "Description: {1}; Price: {2}; Quantity: {3}; RemainingSize: {4}; TotalSize: {5}",
                                 itsID, itsDescription, itsPrice, itsQuantity, itsRemainingSize, itsTotalSize);
        }
    }
}

namespace Markets.Domain
{
    /// <summary>
    /// helper type for manipulating transaction directions
    /// </summary>
    public class Direction
    {
        /// <summary>
        /// Buy is recognised by equality with this single instance, so IsBuy depends on how
        /// BuyTransactionDirection implements Equals.
        /// </summary>
        private static BuyTransactionDirection theBuyDirection = new BuyTransactionDirection();

        /// <summary>
        /// get the quantity (as a decimal) from a direction and an absolute quantity
        /// </summary>
        /// <param name="direction">the direction of the transaction - buy or sell</param>
        /// <param name="quantity">the unsigned quantity to be signed by the direction</param>
        /// <returns>a quantity with a negative sign if the transaction direction is sell</returns>
        public static Common.Domain.IDecimal GetQuantity(ITransactionDirection direction, int quantity)
        {
            // The int is widened to decimal with no loss, so both overloads sign identically.
            return GetQuantity(direction, (decimal)quantity);
        }

        /// <summary>
        /// get the quantity (as a decimal) from a direction and an absolute quantity
        /// </summary>
        /// <param name="direction">the direction of the transaction - buy or sell</param>
        /// <param name="quantity">the unsigned quantity to be signed by the direction</param>
        /// <returns>a quantity with a negative sign if the transaction direction is sell</returns>
        public static Common.Domain.IDecimal GetQuantity(ITransactionDirection direction, decimal quantity)
        {
            // The sign of the input is discarded first, so -5 with buy gives 5 and 5 with sell
            // gives -5.
            decimal unsignedQuantity = System.Math.Abs(quantity);
            return Common.Domain.DecimalFactory.Instance.Create(IsBuy(direction) ? unsignedQuantity : unsignedQuantity * -1);
        }

        /// <summary>
        /// tell whether a direction is buy
        /// </summary>
        /// <param name="direction">the direction of the transaction - buy or sell</param>
        /// <returns>true if the transaction direction is buy</returns>
        public static bool IsBuy(ITransactionDirection direction)
        {
            // A null direction is not equal to the buy instance, so null counts as not buy.
            return object.Equals(direction, theBuyDirection);
        }

        /// <summary>
        /// tell whether a direction is sell
        /// </summary>
        /// <param name="direction">the direction of the transaction - buy or sell</param>
        /// <returns>true if the transaction direction is sell</returns>
        public static bool IsSell(ITransactionDirection direction)
        {
            // Anything that is not buy counts as sell, including null or a direction of any other
            // type.
            return !object.Equals(direction, theBuyDirection);
        }
    }
}

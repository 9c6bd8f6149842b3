/*
 * Keeps instruments in the non-generic inner list of CollectionBase and answers queries by passing
 * a predicate to one of three protected helpers. One helper returns the first match or null, one
 * copies every match into a new collection, and one gathers the distinct products of matches in
 * first-seen order. The public finders only build the predicate and log a trace line, so all
 * search behaviour lives in the helpers. Every read and write goes through the Storage property,
 * and iteration uses an index-based enumerator over the live list, so the collection should not be
 * changed while it is being walked.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Common.Domain;
using Common.Exception;
using Common.Framework;
using Common.Logging;

namespace Markets.Domain
{
    /// <summary>
    /// A collection of financial instruments.
    /// </summary>
    [Serializable]
    public class InstrumentCollection : CollectionBase, IEnumerable<IInstrument>
    {
        /// <summary>
        /// Shared by all instances; every trace call is guarded by IsTraceEnabled, so nothing is
        /// logged when tracing is off.
        /// </summary>
        private static ILog theLog = new LoggerManager().GetLogger(typeof (InstrumentCollection));
        /// <summary>
        /// Gets the number of instruments this collection can contain.
        /// </summary>
        public virtual int Capacity
        {
            get
            {
                // Reports the current element count rather than any reserved space, so it always
                // equals Count.
                return Count;
            }
        }

        /// <summary>
        /// Gets the number of instruments in this collection.
        /// </summary>
        public virtual int Count
        {
            get
            {
                // Reads the count of the list behind Storage, so a subclass that overrides Storage
                // changes what is counted.
                return Storage.Count;
            }
        }

        /// <summary>
        /// Gets the <see cref="IInstrument"/> at the specified <paramref name="index"/>.
        /// </summary>
        /// <value>The <see cref="IInstrument"/> at the specified <paramref name="index"/>.</value>
        /// <param name="index">The index of the <see cref="IInstrument"/> to retrieve.</param>
        public virtual IInstrument this[int index]
        {
            get
            {
                // Casts the stored object back to IInstrument; with the default inner list, an
                // index outside 0 to Count - 1 throws ArgumentOutOfRangeException.
                return (IInstrument) Storage[index];
            }
        }

        /// <summary>
        /// Gets instruments that haven't expired. This is based on today's date.
        /// </summary>
        public virtual InstrumentCollection UnexpiredInstruments
        {
            get
            {
                if (theLog.IsTraceEnabled) theLog.Trace("[UnexpiredInstruments] called");
                // A new SimpleDate is built for each instrument tested, and the matches go into a
                // fresh collection, so this collection is left unchanged.
                return FindInstrumentsWithMatchingExpression(i => !i.IsExpired(new SimpleDate()));
            }
        }

        /// <summary>
        /// Adds the specified <see cref="IInstrument"/> to the collection.
        /// </summary>
        /// <param name="value">An <see cref="IInstrument"/> to add to the collection.</param>
        /// <exception cref="System.ArgumentException">Thrown if the specified instrument is null.</exception>
        public virtual void Add(IInstrument value)
        {
            // Null is rejected with ArgumentException, not ArgumentNullException; the value then
            // goes straight into the inner list, so CollectionBase's OnValidate and OnInsert hooks
            // do not run and duplicates are allowed.
            if (ReferenceEquals(value, null))
                throw new ArgumentException("Cannot add a null reference to the collection.");

            Storage.Add(value);
        }

        /// <summary>
        /// Determines whether the specified <see cref="IInstrument"/> is in this collection.
        /// </summary>
        /// <param name="value">The <see cref="IInstrument"/> to locate in the collection.</param>
        /// <returns><c>true</c> if the specified <paramref name="value"/> is found in the collection.</returns>
        public virtual bool Contains(IInstrument value)
        {
            // Relies on Equals, so an equal but distinct instrument object also counts as present.
            return Storage.Contains(value);
        }

        /// <summary>
        /// Finds instrument that matches the specified criteria.
        /// </summary>
        /// <param name="product">What product does this instrument belong to. Cannot be null or empty.</param>
        /// <param name="securityType">What type of security is this instrument. Cannot be null or empty.</param>
        /// <param name="expirationDate">True expiration date of the instrument.</param>
        /// <returns>Instrument that matches the specified criteria. Can be null.</returns>
        public virtual IInstrument FindWithMatchingExpirationDate(IProduct product, ISecurityType securityType,
                                                                  IDateTime expirationDate)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[FindWithMatchingExpirationDate] called");

            // Returns the first instrument in storage order whose product and security type equal
            // the arguments and whose expiration date matches on the Date of each Value only;
            // because the && chain reaches expirationDate only after product and type match, it
            // must not be null whenever such an instrument exists.
            return
                FindInstrumentWithMatchingExpression(
                    instrument => Equals(instrument.Product, product)  &&
                                  Equals(instrument.SecurityType, securityType) &&
                                  Equals(instrument.InstrumentExpirationDate.ExpirationDate.Value.Date, expirationDate.Value.Date));
        }

        /// <summary>
        /// Finds instrument that matches the specified criteria.
        /// </summary>
        /// <param name="product">What product does this instrument belong to. Cannot be null or empty.</param>
        /// <param name="securityType">What type of security is this instrument. Cannot be null or empty.</param>
        /// <param name="month">Month this product expires.</param>
        /// <param name="fourDigitYear">Year this product expires.</param>
        /// <returns>Instrument that matches the specified criteria. Can be null.</returns>
        public virtual IInstrument FindWithMatchingFrontMonthAndYear(IProduct product, ISecurityType securityType, Month month, int fourDigitYear)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[FindWithMatchingFrontMonthAndYear] called");

            // The month and year test is left to the contract date's MatchesFrontMonth and runs
            // only after product and security type match; the first such instrument in storage
            // order is returned, or null if none matches.
            return
                FindInstrumentWithMatchingExpression(
                instrument => Equals(instrument.Product, product) &&
					          Equals(instrument.SecurityType, securityType) &&
					          instrument.InstrumentExpirationDate.ContractDate.MatchesFrontMonth(month, fourDigitYear));
        }

        /// <summary>
        /// Finds instruments with the specified <see cref="IProduct"/>.
        /// </summary>
        /// <param name="product">The <see cref="IProduct"/> to match.</param>
        /// <returns>A sequence of <see cref="IInstrument"/>s that match the specified <see cref="IProduct"/>.</returns>
        public virtual InstrumentCollection FindWithMatchingProduct(IProduct product)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[FindWithMatchingProduct] called");

            // Static Equals treats two nulls as equal, so passing a null product selects
            // instruments whose Product is null.
            return FindInstrumentsWithMatchingExpression(instrument => Equals(instrument.Product, product));
        }

        /// <summary>
        /// Finds instruments with the specified <see cref="IProduct"/> as well as the specified
        /// <see cref="ISecurityType"/>.
        /// </summary>
        /// <returns>A list of <see cref="IInstrument"/>s that match the specified <see cref="IProduct"/> and  <see cref="ISecurityType"/>.</returns>
        public virtual InstrumentCollection FindWithMatchingProductAndSecurityType(IProduct product, ISecurityType securityType)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[FindWithMatchingProductAndSecurityType] called");

            // Both the product and the security type must match; the result is a new collection,
            // which is empty when nothing matches.
            return FindInstrumentsWithMatchingExpression(i => Equals(i.Product, product) && Equals(i.SecurityType, securityType));
        }

        /// <summary>
        /// Finds instruments with the specified <see cref="ISecurityType"/>.
        /// </summary>
        /// <param name="securityType">The <see cref="ISecurityType"/> to match.</param>
        /// <returns>A sequence of <see cref="IInstrument"/>s that match the specified <see cref="ISecurityType"/>.</returns>
        public virtual InstrumentCollection FindWithMatchingSecurityType(ISecurityType securityType)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[FindWithMatchingSecurityType] called");

            return FindInstrumentsWithMatchingExpression( instrument => Equals(instrument.SecurityType, securityType));
        }

        /// <summary>
        /// Returns an <see cref="IEnumerator"/> that can iterate the <see cref="IInstrument"/> collection.
        /// </summary>
        /// <returns>An <see cref="IEnumerator"/> that can iterate the <see cref="IInstrument"/> collection.</returns>
        public IEnumerator<IInstrument> GetEnumerator()
        {
            // Returns the index-based enumerator below, which reads this collection live rather
            // than from a snapshot.
            return new IInstrumentEnumerator(this);
        }

        /// <summary>
        /// Removes the instrument at the specified <paramref name="index"/>.
        /// </summary>
        /// <param name="index">The index of the instrument to remove.</param>
        public virtual void Remove(int index)
        {
            // Valid indexes run from 0 to Count - 1; on an empty collection every index fails this
            // check.
            if (index > Count - 1 || index < 0)
                throw new ArgumentOutOfRangeException("index", index, "The index parameter passed to the InstrumentCollection was outside of the bounds of the Collection");

            // Removing through the inner list skips CollectionBase's OnRemove hook, so the
            // OnRemove override below does not run on this path.
            Storage.RemoveAt(index);
        }

        /// <summary>
        /// Removes the specified instrument from this instrument collection.
        /// </summary>
        /// <param name="value">The instrument to remove.</param>
        public virtual void Remove(IInstrument value)
        {
            // Removes every element equal to value, not just the first; value.Equals is called on
            // each element, so a null value throws unless the collection is empty.
            for (int i = 0; i < Count; i++)
            {
                // Remove(i--) passes i and then steps back, so the element that slid into slot i
                // is tested next: removing B from [A, B, B, C] removes index 1 twice and leaves
                // [A, C].
                if (value.Equals(this[i]))
                    Remove(i--);
            }
        }

        /// <summary>
        /// Retrieves the unique <see cref="IProduct"/>s of future <see cref="IInstrument"/>s in this collection.
        /// </summary>
        /// <returns>A sequence containing the unique products of future instruments in this collection.
        /// Each product will have a supported future security type.</returns>
        public virtual IList<IProduct> RetrieveUniqueFutureProducts()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[RetrieveUniqueFutureProducts] called");
            // A fresh FutureSecurityType sits on the left of Equals, so that type's own Equals
            // decides which instruments count as futures; instruments with a null SecurityType
            // never match.
            return FindUniqueProductsWithMatchingExpression(instrument => Equals(new FutureSecurityType(), instrument.SecurityType));
        }

        /// <summary>
        /// Retrieves the unique <see cref="IProduct"/>s of option <see cref="IInstrument"/>s in this collection.
        /// </summary>
        /// <returns>A sequence containing the unique products of option instruments in this collection.
        /// Each product will have a supported option security type.</returns>
        public virtual IList<IProduct> RetrieveUniqueOptionProducts()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[RetrieveUniqueOptionProducts] called");
            // Works like the future case, with OptionSecurityType's Equals deciding which
            // instruments count as options.
            return FindUniqueProductsWithMatchingExpression(instrument => Equals(new OptionSecurityType(), instrument.SecurityType));
        }

        /// <summary>
        /// Retrieves the unique <see cref="IProduct"/>s of all <see cref="IInstrument"/>s in this collection.
        /// </summary>
        /// <returns>A sequence containing the unique products of all instruments in this collection.</returns>
        public virtual IList<IProduct> RetrieveUniqueProducts()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[RetrieveUniqueProducts] called");
            // AnySecurityType equals every non-null security type, so this collects the products
            // of all instruments except those whose SecurityType is null.
            return FindUniqueProductsWithMatchingExpression(instrument => Equals(new AnySecurityType(), instrument.SecurityType));
        }

        /// <summary>
        /// Wildcard security type with an empty code and description, used as a match-everything
        /// value in RetrieveUniqueProducts.
        /// </summary>
        private class AnySecurityType : ISecurityType
        {
            public string Code
            {
                get
                {
                    return string.Empty;
                }
            }

            public string Description
            {
                get
                {
                    return string.Empty;
                }
            }

            public virtual bool Equals(ISecurityType securityType)
            {
                // Any non-null security type counts as equal, whatever its code.
                if (ReferenceEquals(securityType, null)) return false;
                return true;
            }

            public override bool Equals(object obj)
            {
                // The as cast turns an argument that is not an ISecurityType into null, which
                // returns false.
                return Equals(obj as ISecurityType);
            }

            public virtual bool Equals(AnySecurityType other)
            {
                return !ReferenceEquals(null, other);
            }

            public override int GetHashCode()
            {
                // A constant hash keeps equal objects on the same hash, since every instance
                // equals every non-null security type.
                return 0;
            }
        }


        /// <summary>
        /// Gets the storage list of <see cref="IInstrument"/>s.
        /// </summary>
        protected virtual IList Storage
        {
            get 
            {
                // Every member of this class reads and writes through this property, so overriding
                // it redirects all storage; by default it is CollectionBase's inner list.
                return InnerList;
            } 
        }

        /// <summary>
        /// Finds the first <see cref="IInstrument"/> that matches the specified <paramref name="match"/> <see cref="Function{TArg,TResult}"/>.
        /// </summary>
        /// <param name="match">An expression function, specifying the terms that must be met by the <see cref="IInstrument"/> being searched for.</param>
        /// <returns>The first <see cref="IInstrument"/> that matches the specified <paramref name="match"/> <see cref="Function{TArg,TResult}"/>,
        /// or <c>null</c> if one is not found.</returns>
        protected virtual IInstrument FindInstrumentWithMatchingExpression(Function<IInstrument, bool> match)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[FindInstrumentWithMatchingExpression] called");

            // This foreach uses the enumerator below, so the scan runs in index order and stops at
            // the first match.
            foreach (var instrument in this)
            {
                if (match(instrument))
                    return instrument;
            }

            // Null means no match, which is also the result on an empty collection.
            return null;
        }

        /// <summary>
        /// Finds <see cref="IInstrument"/>s that match the specified <paramref name="match"/> <see cref="Function{TArg,TResult}"/>.
        /// </summary>
        /// <param name="match">An expression function, specifying the terms that must be met by the <see cref="IInstrument"/> being searched for.</param>
        /// <returns>A sequence of <see cref="IInstrument"/>s that meet the specified <paramref name="match"/> <see cref="Function{TArg,TResult}"/>.
        /// The sequence will be empty if such instruments are not found.</returns>
        protected virtual InstrumentCollection FindInstrumentsWithMatchingExpression(Function<IInstrument, bool> match)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[FindInstrumentsWithMatchingExpression] called");

            // A new, separate collection is filled, so later changes to it do not alter this one,
            // though the instrument objects are shared.
            var lst = new InstrumentCollection();

            foreach (IInstrument instrument in this)
            {
                if (match(instrument)) lst.Add(instrument);
            }

            return lst;
        }

        /// <summary>
        /// Retrieves a list of unique <see cref="IProduct"/>s of <see cref="IInstrument"/>s that
        /// match the specified <paramref name="match"/> function.
        /// </summary>
        /// <param name="match">An expression function, specifying the terms that must be met by the <see cref="IInstrument"/> being searched for.</param>
        /// <returns>A list of unique products for the instruments meeting the specified match criteria.</returns>
        protected virtual IList<IProduct> FindUniqueProductsWithMatchingExpression(
            Function<IInstrument, bool> match)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[FindUniqueProductsWithMatchingExpression] called");

            // An empty collection returns an empty list before any dictionary is built.
            if (Count <= 0) return new List<IProduct>(0);

            // The dictionary serves only as a seen-set keyed by each product's Equals and
            // GetHashCode; through the non-generic IDictionary interface a null key throws, so
            // matched instruments must have a non-null Product.
            IDictionary lookup = new Dictionary<IProduct, IProduct>();
            var list = new List<IProduct>();

            foreach (var instrument in this)
            {
                if (!match(instrument)) continue;
                if (lookup.Contains(instrument.Product)) continue;

                lookup[instrument.Product] = instrument.Product;
                // The list keeps first-seen order: matching instruments with products P1, P2, P1,
                // P3 give [P1, P2, P3].
                list.Add(instrument.Product);
            }

            return list;
        }

        /// <summary>
        /// Performs additional custom processes when clearing the contents of the <see cref="CollectionBase"/> instance.
        /// </summary>
        /// <remarks>The <see cref="OnClear"/> method functions as the default implementation; 
        /// however you are free to override <see cref="CollectionBase"/> and provide your 
        /// own implementation, which is automatically called by <see cref="Clear"/> at the appropriate time.
        /// <para>Any type that extends <see cref="CollectionBase"/> can override the <see cref="CollectionBase.OnClear"/> 
        /// method to ensure that all elements in the <see cref="CollectionBase"/> are processed at the
        /// time the collection is cleared.</para></remarks>
        protected override void OnClear()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[OnClear] called");
            // CollectionBase.Clear calls this hook and then clears its inner list itself, so the
            // list behind Storage is emptied here first; when Storage is overridden, this is the
            // step that clears the overriding list.
            base.OnClear();
            Storage.Clear();
        }

        /// <summary>
        /// Performs additional custom processes when removing a value from the <see cref="CollectionBase"/> instance.
        /// </summary>
        /// <param name="index">The zero-based index at which <paramref name="value"/> can be found.</param>
        /// <param name="value">The value of the element to remove from <paramref name="index"/>.</param>
        /// <remarks>The <see cref="OnRemove"/> method functions as the default implementation; 
        /// however you are free to override <see cref="CollectionBase"/> and provide your 
        /// own implementation, which is automatically called by <see cref="CollectionBase.RemoveAt"/> at the appropriate time.
        /// <para>Any type that extends <see cref="CollectionBase"/> can override the <see cref="CollectionBase.OnRemove"/> 
        /// method to ensure that all elements in the <see cref="CollectionBase"/> are processed 
        /// at the time they are removed.</para></remarks>
        protected override void OnRemove(int index, object value)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[OnRemove] called");
            // Runs only when a removal goes through CollectionBase, such as its RemoveAt or
            // IList.Remove; the Remove methods of this class bypass it.
            base.OnRemove(index, value);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic interface is mapped to the same typed enumerator, so both kinds of
            // foreach walk the list in the same way.
            return GetEnumerator();
        }

        #region Private Class: IInstrumentEnumerator

        /// <summary>
        /// Walks the owning collection by index with no version check, so adding or removing during
        /// a walk is not detected and can skip or repeat elements.
        /// </summary>
        private class IInstrumentEnumerator : IEnumerator<IInstrument>
        {
            /// <summary>
            /// Starts at -1, before the first element; reading Current there or past the end goes
            /// through the indexer and throws.
            /// </summary>
            private int itsIndex = -1;
            private InstrumentCollection itsCollection;

            public IInstrumentEnumerator(InstrumentCollection collection)
            {
                itsCollection = collection;
                itsIndex = -1;
            }

            #region IEnumerator Members
            /// <summary>
            /// Gets the current <see cref="IInstrument"/> in the <see cref="InstrumentCollection"/>.
            /// </summary>
            /// <returns>The current <see cref="IInstrument"/> in the <see cref="InstrumentCollection"/>.</returns>
            public IInstrument Current
            {
                get
                {
                    return itsCollection[itsIndex];
                }
            }

            public void Dispose()
            {
            } 
            #endregion

            /// <summary>
            /// Advances the enumerator to the next <see cref="IInstrument"/> of the <see cref="InstrumentCollection"/>.
            /// </summary>
            /// <returns><c>true</c> if the indexer is successfully moved to the next element; <c>false</c> if the indexer has moved past the end of the collection.</returns>
            public bool MoveNext()
            {
                itsIndex++;
                // Count is read again on every step; on an empty collection the first call already
                // returns false.
                return (itsIndex < itsCollection.Count);
            }
            /// <summary>
            /// Sets the enumerator to its initial position, which is before the first <see cref="IInstrument"/> in the <see cref="InstrumentCollection"/>.
            /// </summary>
            public void Reset()
            {
                // Puts the enumerator back before the first element, so the next MoveNext starts
                // again at index 0.
                itsIndex = -1;
            }
            object System.Collections.IEnumerator.Current
            {
                get
                {
                    return Current;
                }
            }
        }

        #endregion
    }
}

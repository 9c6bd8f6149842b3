using System;
using Common.Logging;
using Common.Framework;
using System.Collections.Generic;
using Common.Domain;

namespace Markets.Domain
{
	/// <summary>
	/// Class ProductAndSecurityTypes defines a container for containing instances of ProductAndSecurityType,
	/// and will guarantee that no two ProductAndSecurityType instances exist in the container.
	/// </summary>
	[Serializable]
	public class ProductAndSecurityTypes
	{
		public ProductAndSecurityTypes()
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace("[ProductAndSecurityTypes] called");
		}

		public ProductAndSecurityTypes(ProductAndSecurityType productAndSecurityType)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace("[ProductAndSecurityTypes] called");

			Add(productAndSecurityType);
		}

		public ProductAndSecurityTypes(IEnumerable<ProductAndSecurityType> productAndSecurityTypes)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace("[ProductAndSecurityTypes] called");

			foreach (ProductAndSecurityType productAndSecurityType in productAndSecurityTypes)
				Add(productAndSecurityType);
		}

		/// <summary>
		/// Property FutureCodes gets a comma-delimited string containing the codes of the future ProductAndSecurityTypes.
		/// </summary>
		public virtual string FutureCodes
		{
			get { return GetCodes(Futures); }
		}

		/// <summary>
		/// Property Futures gets a strongly-typed IList of ProductAndSecurityType.  If the container is populated with
		/// OptionSecurityTypes, Futures will return list of 0.
		/// </summary>
		public virtual IList<ProductAndSecurityType> Futures
		{
			get { return itsFutures; }
		}

		/// <summary>
		/// Property OptionCodes gets a comma-delimited string containing the codes of the option ProductAndSecurityTypes.
		/// </summary>
		public virtual string OptionCodes
		{
			get { return GetCodes(Options); }
		}

		/// <summary>
		/// Property Options gets a strongly-typed IList of ProductAndSecurityType.  If the container is populated with
		/// FutureSecurityTypes, Options will return list of 0.
		/// </summary>
		public virtual IList<ProductAndSecurityType> Options
		{
			get { return itsOptions; }
		}

		/// <summary>
		/// Method Add is called to add a ProductAndSecurityType to this container.  If the productAndSecurityType already
		/// exists in the container, it is not added.
		/// </summary>
		/// <param name="productAndSecurityType"></param>
		public virtual void Add(ProductAndSecurityType productAndSecurityType)
		{
			if (theLog.IsDebugEnabled)
				theLog.DebugFormat("[Add] passed productAndSecurityType of: {0}", productAndSecurityType);

			// Anything not equal to the future security type is stored as an option.
			if (object.Equals(theFutureSecurityType, productAndSecurityType.SecurityType))
				Add(productAndSecurityType, itsFuturesDictionary, itsFutures);
			else
				Add(productAndSecurityType, itsOptionsDictionary, itsOptions);
		}

		/// <summary>
		/// Method Contains returns true if a ProductAndSecurityType exists in this instance.
		/// </summary>
		/// <param name="productAndSecurityType"></param>
		/// <returns></returns>
		public virtual bool Contains(ProductAndSecurityType productAndSecurityType)
		{
			// Matching is by the ProductAndSecurityType equality and hash, since both dictionaries
			// are keyed on the instance itself.
			return itsFuturesDictionary.ContainsKey(productAndSecurityType) || 
				itsOptionsDictionary.ContainsKey(productAndSecurityType);			
		}

		/// <summary>
		/// Method ContainsFuture returns true if the Product instance exists in this container.
		/// </summary>
		/// <param name="product"></param>
		/// <returns></returns>
		public virtual bool ContainsFuture(IProduct product)
		{
			if (theLog.IsDebugEnabled)
				theLog.DebugFormat("[ContainsOption] called with product {0}", product);

			// Builds a probe key with the future type, so a product stored only as an option gives
			// false here.
			return itsFuturesDictionary.ContainsKey(new ProductAndSecurityType(product, theFutureSecurityType));
		}

		/// <summary>
		/// Method ContainsOption returns true if the Product instance exists in this container.
		/// </summary>
		/// <param name="product"></param>
		/// <returns></returns>
		public virtual bool ContainsOption(IProduct product)
		{
			if (theLog.IsDebugEnabled)
				theLog.DebugFormat("[ContainsOption] called with product {0}", product);
			
			return itsOptionsDictionary.ContainsKey(new ProductAndSecurityType(product, theOptionSecurityType));
		}

		/// <summary>
		/// Method ToString returns a string describing all of the containing ProductAndSecurityType instances.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return CollectionHelper.GetStringFromItemsInEnumerable(Futures) + Environment.NewLine +
			CollectionHelper.GetStringFromItemsInEnumerable(Options);		
		}

		/// <summary>
		/// Method Add is the common-handling method to that adds.
		/// </summary>
		/// <param name="productAndSecurityType"></param>
		/// <param name="dictionary"></param>
		/// <param name="list"></param>
		protected virtual void Add(ProductAndSecurityType productAndSecurityType, IDictionary<ProductAndSecurityType, ProductAndSecurityType> dictionary,
		                           IList<ProductAndSecurityType> list)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace("[Add] called");

			// The dictionary guards against duplicates while the list keeps insertion order; both
			// must be updated together so Futures and Options stay in step with the lookups.
			if (!dictionary.ContainsKey(productAndSecurityType))
			{
				if (theLog.IsDebugEnabled)
					theLog.DebugFormat("[Add] is adding productAndSecurityType");
				
				dictionary[productAndSecurityType] = productAndSecurityType;
				list.Add(productAndSecurityType);
			}			
		}

		/// <summary>
		/// Method GetCodes returns a comma-delimited string of codes from the passed sourceList.
		/// </summary>
		/// <param name="sourceList"></param>
		/// <returns></returns>
		protected virtual string GetCodes(IList<ProductAndSecurityType> sourceList)
		{
			// The list is presized to the source count because each entry gives exactly one code.
			IList<IString> codes = new List<IString>(sourceList.Count);

			foreach (ProductAndSecurityType productAndSecurityType in sourceList)
				codes.Add(productAndSecurityType.Product.Code);

			return CollectionHelper.GetStringFromItemsInEnumerable(codes, ',', true);
		}

		private static ILog theLog = new LoggerManager().GetLogger(typeof (ProductAndSecurityTypes));
		/// <summary>
		/// Shared instances used for routing in Add and for building probe keys, so equality with
		/// stored security types relies on ISecurityType.Equals.
		/// </summary>
		private static ISecurityType theFutureSecurityType = new FutureSecurityType();
		private static ISecurityType theOptionSecurityType = new OptionSecurityType();

		private IList<ProductAndSecurityType> itsFutures = new List<ProductAndSecurityType>();
		private IList<ProductAndSecurityType> itsOptions = new List<ProductAndSecurityType>();

		/// <summary>
		/// This dictionary is used to determine if a future ProductAndSecurityType exists.
		/// </summary>
		private IDictionary<ProductAndSecurityType, ProductAndSecurityType> itsFuturesDictionary =
			new Dictionary<ProductAndSecurityType, ProductAndSecurityType>();

		/// <summary>
		/// This Dictionary is used to determine if a option ProductAndSecurityType exists.
		/// </summary>
		private IDictionary<ProductAndSecurityType,ProductAndSecurityType> itsOptionsDictionary =
			new Dictionary<ProductAndSecurityType, ProductAndSecurityType>();
	}
}

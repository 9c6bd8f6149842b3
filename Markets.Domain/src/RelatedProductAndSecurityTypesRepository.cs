using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Common.Framework;
using Common.Logging;
using Common.Exception;
using Common.Domain;

namespace Markets.Domain
{
	/// <summary>
	/// A repository of RelatedProudctAndSecurityTypes
	/// </summary>
	[Serializable]
	public class RelatedProductAndSecurityTypesRepository
	{
		#region Private Static Fields

		/// <summary>
		/// The logger is shared by all instances and is only used when trace or debug is enabled.
		/// </summary>
		private static ILog theLog = new LoggerManager().GetLogger(typeof(RelatedProductAndSecurityTypesRepository));

		#endregion

		#region Private Fields

		private RelatedProductAndSecurityTypes[] itsRelatedProductAndSecurityStorage = new RelatedProductAndSecurityTypes[0];
		private IDictionary<ProductAndSecurityType, IList<ProductAndSecurityType>> itsBaseUnderlyerStorage = new Dictionary<ProductAndSecurityType, IList<ProductAndSecurityType>>();
		
		#endregion

		#region Instance Creation

		/// <summary>
		/// Creates a repository given a list of ProductAndUnderlyers
		/// </summary>
		/// <param name="productAndUnderlyers"></param>
		public RelatedProductAndSecurityTypesRepository(IList<ProductAndUnderlyer> productAndUnderlyers)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[RelatedProductAndSecurityTypesRepository] called");

			// An empty list is accepted and leaves both stores empty.
			if (object.ReferenceEquals(productAndUnderlyers, null))
			{
				throw new ArgumentNullException("productAndUnderlyers");
			}

			Initialize(productAndUnderlyers);
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// All RelatedProductAndSecurityTypes
		/// </summary>
		public virtual RelatedProductAndSecurityTypes[] DirectlyDescendentRelatedProducts
		{
			get
			{
				// This is the stored array itself, not a copy. Writing into its elements changes
				// what the repository holds.
				return itsRelatedProductAndSecurityStorage;
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Retrieves the base underlyers for a given product
		/// </summary>
		/// <param name="productAndSecurityType"></param>
		/// <returns></returns>
		public virtual IList<ProductAndSecurityType> RetrieveBaseUnderlyers(ProductAndSecurityType productAndSecurityType)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[RetrieveBaseUnderlyers] called");
		    // Asking for a type with no entry stores an empty list for it, so it also shows up in
		    // later debug output. The stored list is copied into a new list, so callers cannot
		    // change what the repository holds.
		    return CollectionHelper.Copy(CollectionHelper.GetValueAndSetIfNotYetExisting(productAndSecurityType, itsBaseUnderlyerStorage, () => new List<ProductAndSecurityType>()), new List<ProductAndSecurityType>());
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// Create the related product and sectypes
		/// </summary>
		/// <param name="parentDictionary"></param>
		/// <param name="relatedProductAndSecurityTypesList"></param>
		protected virtual void CreateRelatedProductAndSecurityTypes(IDictionary<ProductAndSecurityType, IList<ProductAndSecurityType>> parentDictionary, IList<RelatedProductAndSecurityTypes> relatedProductAndSecurityTypesList)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[CreateRelatedProductAndSecurityTypes] called");

			foreach (ProductAndSecurityType parent in parentDictionary.Keys)
			{
				// One RelatedProductAndSecurityTypes is made per dependent key, in the
				// dictionary's enumeration order. Types that only ever appear as underlyers get
				// none.
				relatedProductAndSecurityTypesList.Add(new RelatedProductAndSecurityTypes(parent, parentDictionary[parent]));
			}
		}

		/// <summary>
		/// Fill the children dictionary with children
		/// </summary>
		/// <param name="productAndUnderlyers"></param>
		/// <param name="parentDictionary"></param>
		protected virtual void FillChildrenLists(IList<ProductAndUnderlyer> productAndUnderlyers, IDictionary<ProductAndSecurityType, IList<ProductAndSecurityType>> parentDictionary)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[FillChildrenLists] called");

			foreach (ProductAndUnderlyer productAndUnderlyer in productAndUnderlyers)
			{
				// Every entry with the same dependent shares one list. A dependent listed with
				// several underlyers therefore gathers all of them, and the Contains check stops
				// an underlyer named twice from being added twice.
				IList<ProductAndSecurityType> underlyers = 
                    CollectionHelper.GetValueAndSetIfNotYetExisting(productAndUnderlyer.DependentProductAndSecurityType, parentDictionary, () => new List<ProductAndSecurityType>());

				if (!underlyers.Contains(productAndUnderlyer.Underlyer))
				{
					underlyers.Add(productAndUnderlyer.Underlyer);
				}

				// This extends the dependent's list with everything reachable through its
				// underlyer. Given A->B and B->C, A ends with [B, C] and B ends with [C].
				Initialize(productAndUnderlyers, productAndUnderlyer.DependentProductAndSecurityType, productAndUnderlyer.Underlyer, underlyers);
			}
		}

		/// <summary>
		/// Finds the most base underlyer for a given productandsectype and underlyers
		/// </summary>
		/// <param name="productAndSecurityType"></param>
		/// <param name="productAndUnderlyers"></param>
		/// <returns></returns>
		protected virtual ProductAndSecurityType FindMostBaseUnderlyer(ProductAndSecurityType productAndSecurityType, IList<ProductAndUnderlyer> productAndUnderlyers)
		{
			// Only the first entry whose dependent matches is followed at each step. If a type has
			// several underlyers, the result comes from the first listed chain only. Given A->B
			// and B->C, where C has no entry of its own, A resolves to C.
			if (theLog.IsTraceEnabled) theLog.Trace("[FindMostBaseUnderlyer] called");

			// look through all the productandunderlyers
			foreach (ProductAndUnderlyer productAndUnderlyer in productAndUnderlyers)
			{
				// if the one were looking at is equal...
				if (object.Equals(productAndSecurityType, productAndUnderlyer.DependentProductAndSecurityType))
				{
					// start at the underlyer from the productandunderlyer and work backwards
					return FindMostBaseUnderlyer(productAndUnderlyer.Underlyer, productAndUnderlyers);
				}
			}

			// if we can't find one
			// it's probably our leaf node, return it.
			return productAndSecurityType;
		}

		/// <summary>
		/// Initializes the repository
		/// </summary>
		/// <param name="productAndUnderlyers"></param>
		protected virtual void Initialize(IList<ProductAndUnderlyer> productAndUnderlyers)
		{
			// The order matters. InitializeBaseUnderlyerStorage reads
			// itsRelatedProductAndSecurityStorage, so InitializeStorage must run before it.
			if (theLog.IsTraceEnabled) theLog.Trace("[Initialize] called");

			// create the storage list
			IList<RelatedProductAndSecurityTypes> relatedProductAndSecurityTypesList
				= new List<RelatedProductAndSecurityTypes>();

			// create the dictionary
			IDictionary<ProductAndSecurityType, IList<ProductAndSecurityType>> childrenDictionary
			    = new Dictionary<ProductAndSecurityType, IList<ProductAndSecurityType>>();

			// fill the dictionary
			FillChildrenLists(productAndUnderlyers, childrenDictionary);

			// add them to the list as RelatedProductAndSecurityTypes
			CreateRelatedProductAndSecurityTypes(childrenDictionary, relatedProductAndSecurityTypesList);

			// actually put them somewhere concrete
			InitializeStorage(relatedProductAndSecurityTypesList, productAndUnderlyers);

			// work out the base underlyers
			InitializeBaseUnderlyerStorage(productAndUnderlyers, itsRelatedProductAndSecurityStorage);

			if (theLog.IsDebugEnabled)
			{
				theLog.DebugFormat("[Initialize] leaving with itsRelatedProductAndSecurityStorage of: {0}", CollectionHelper.GetStringFromItemsInEnumerable(itsRelatedProductAndSecurityStorage));

				theLog.DebugFormat("[Initialize] leaving with itsBaseUnderlyerStorage of: {0}", CollectionHelper.GetStringFromItemsInDictionaryWithEnumerable(itsBaseUnderlyerStorage, ',', true));
			}
		}

		/// <summary>
		/// Overloaded to initialize children
		/// </summary>
		/// <param name="all"></param>
		/// <param name="dependent"></param>
		/// <param name="underlyer"></param>
		/// <param name="childrenOfOriginalParent"></param>
		protected virtual void Initialize(IList<ProductAndUnderlyer> all, ProductAndSecurityType dependent, ProductAndSecurityType underlyer, IList<ProductAndSecurityType> childrenOfOriginalParent)
		{
			// The dependent is passed through unchanged and only the underlyer moves down the
			// chain. Everything found is added to the original dependent's list.
			if (theLog.IsTraceEnabled) theLog.Trace("[Initialize(IList<ProductAndUnderlyer> all, ProductAndSecurityType dependent, ProductAndSecurityType underlyer, IList<ProductAndSecurityType> childrenOfOriginalParent)] called");
			// walk all the productandunderlyers
			foreach (ProductAndUnderlyer productAndUnderlyer in all)
			{
				// if the underlyer were looking at is the same as the dependent from the productandunderlyer
				if (object.Equals(underlyer, productAndUnderlyer.DependentProductAndSecurityType))
				{
					// if the productandunderlyer underlyer is NOT already in our children list
					if (!childrenOfOriginalParent.Contains(productAndUnderlyer.Underlyer))
					{
						// add it
						childrenOfOriginalParent.Add(productAndUnderlyer.Underlyer);
					}

					// go again, with the childrenOfOriginalParent
					Initialize(all, dependent, productAndUnderlyer.Underlyer, childrenOfOriginalParent);
				}
			}
		}

		/// <summary>
		/// Initializes the base underlyer storage
		/// </summary>
		/// <param name="productAndUnderlyers"></param>
		/// <param name="relatedProductAndSecurityStorage"></param>
		protected virtual void InitializeBaseUnderlyerStorage(IList<ProductAndUnderlyer> productAndUnderlyers, RelatedProductAndSecurityTypes[] relatedProductAndSecurityStorage)
		{
			// Several related underlyers can share one base. With A:[B, C], both B and C resolve
			// to C, so A is stored with [C] once.
			if (theLog.IsTraceEnabled) theLog.Trace("[InitializeBaseUnderlyerStorage] called");

			// look throuogh all the RelatedProductAndSecurityTypes
			foreach (RelatedProductAndSecurityTypes relatedProductAndSecurityType in relatedProductAndSecurityStorage)
			{
				// look at the RelatedUnderlyers for each 
				foreach (ProductAndSecurityType underlyer in relatedProductAndSecurityType.RelatedUnderlyers)
				{
					// find the base underlyer
					ProductAndSecurityType baseUnderlyer = FindMostBaseUnderlyer(underlyer, productAndUnderlyers);

					// get list (if we don't yet have it, create it)
					IList<ProductAndSecurityType> productAndSecurityTypes = CollectionHelper.GetValueAndSetIfNotYetExisting(relatedProductAndSecurityType.DependentProductAndSecurityType, itsBaseUnderlyerStorage, () => new List<ProductAndSecurityType>());

					// if we don't yet have it
					if (!productAndSecurityTypes.Contains(baseUnderlyer))
					{
						// append it
						productAndSecurityTypes.Add(baseUnderlyer);
					}
				}
			}
		}

		/// <summary>
		/// Stores the related producs and security types in a concrete location
		/// </summary>
		/// <param name="relatedProductAndSecurityTypesList"></param>
		/// <param name="productAndUnderlyers"></param>
		protected virtual void InitializeStorage(IList<RelatedProductAndSecurityTypes> relatedProductAndSecurityTypesList, IList<ProductAndUnderlyer> productAndUnderlyers)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[InitializeStorage] called");

			// The array is replaced as a whole, sized to the list, so an empty input list gives an
			// empty array.
			itsRelatedProductAndSecurityStorage = new RelatedProductAndSecurityTypes[relatedProductAndSecurityTypesList.Count];
			relatedProductAndSecurityTypesList.CopyTo(itsRelatedProductAndSecurityStorage, 0);
		}

		#endregion
	}
}

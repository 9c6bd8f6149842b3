/*
 * Indexes a fixed list of instruments and their underlyers so that the base underlying instrument
 * of any instrument can be found. The constructor reads the repository's directly descendent
 * relations and records which dependent product and security types no other relation lists as an
 * underlyer. It then fills two lookups: entries by product and security type, and entries by
 * instrument, including instruments synthesized from a relation's types with the same expiration
 * date. FindBaseUnderlyingInstrument searches those lookups, first directly and then through a
 * dependent type, and caches each answer.
 */
using System;
using System.Collections.Generic;
using Common.Framework;
using Common.Domain;
using Common.Logging;


namespace Markets.Domain
{
	[Serializable]
   	public class InstrumentAndUnderlyersFinder : IUnderlyingInstrumentFinder
   	{
   		public InstrumentAndUnderlyersFinder(IEnumerable<InstrumentAndUnderlyers> instrumentAndUnderlyersList,
   		                                     RelatedProductAndSecurityTypesRepository relatedProductAndSecurityTypesRepository)
   		{
   			if (theLog.IsTraceEnabled)
   				theLog.Trace("[InstrumentAndUnderlyersFinder] called");
   			
   			itsRelatedProductAndSecurityTypesRepository = relatedProductAndSecurityTypesRepository;
   			
   			// Must run before the storage is built, because
   			// AssociateInstrumentAndRelatedInstrumentsWithInstrumentAndUnderlyers reads
   			// itsNotDependedUponProductAndSecurityTypeStorage while the second pass fills the
   			// instrument lookup.
   			InitializeNotDependedUponProductAndSecurityTypes(relatedProductAndSecurityTypesRepository);
   			InitializeProductAndSecurityTypeStorage(instrumentAndUnderlyersList, relatedProductAndSecurityTypesRepository);
   			if (theLog.IsDebugEnabled)
   			{
	   			theLog.DebugFormat("[InstrumentAndUnderlyersFinder] itsRelatedProductsStorage: {0}",
		   			               CollectionHelper.GetStringFromItemsInDictionaryWithEnumerable(itsRelatedProductsStorage, ',', true));
	   			theLog.DebugFormat("[InstrumentAndUnderlyersFinder] itsInstrumentRelatedProductsStorage: {0}",
		   			               CollectionHelper.GetStringFromItemsInDictionaryWithEnumerable(itsInstrumentRelatedProductsStorage, ',', true));
   			}
   		}
   		
   		public virtual IInstrument FindBaseUnderlyingInstrument(IInstrument instrument)
   		{
   			if (theLog.IsTraceEnabled)
   				theLog.Trace("[FindBaseUnderlyingInstrument] called");
   			
   			IInstrument baseUnderlyingInstrument;
   			
   			// A cached answer, which may be null, is returned without consulting the repository
   			// again.
   			if(itsUnderliers.TryGetValue(instrument, out baseUnderlyingInstrument))
   				return baseUnderlyingInstrument;

   			// When there are no base underlyer types, baseUnderlyingInstrument keeps the null set
   			// by TryGetValue, and that null is cached below.
   			IList<ProductAndSecurityType> baseUnderlyers = itsRelatedProductAndSecurityTypesRepository.RetrieveBaseUnderlyers(instrument.ProductAndSecurityType);
   			
   			if (baseUnderlyers.Count > 0)
   			{
   				IList<InstrumentAndUnderlyers> instrumentAndUnderlyersList = FindMatchingInstrumentAndUnderlyers(instrument);
   				// Only the first base type is searched for the dependent-instrument route, while
   				// the direct route below checks every base type.
   				IList<InstrumentAndUnderlyers> baseInstrumentAndUnderlyersList = FindMatchingInstrumentAndUnderlyers(baseUnderlyers[0]);
   				RelatedProductAndSecurityTypes[] relatedProductAndSecurityTypes = itsRelatedProductAndSecurityTypesRepository.DirectlyDescendentRelatedProducts;
   	   			
   	   			IInstrument instrumentWhenInstrumentAndUnderlyersContainBaseUnderlyingInstrument =
   					FindBaseUnderlyingInstrumentWhenInstrumentAndUnderlyersContainBaseUnderlyingInstrument(instrument,
	   		                                                                   										instrumentAndUnderlyersList,
	   		                                                                   										baseUnderlyers);

   				// A direct match takes priority; the dependent route runs only when the direct
   				// search returns null, and it may also return null.
   				baseUnderlyingInstrument = !ReferenceEquals(instrumentWhenInstrumentAndUnderlyersContainBaseUnderlyingInstrument, null) ? instrumentWhenInstrumentAndUnderlyersContainBaseUnderlyingInstrument :
   				FindBaseUnderlyingInstrumentWhenInstrumentAndUnderlyersContainDependentInstrument(instrument,
	   					instrumentAndUnderlyersList,
   	   					baseInstrumentAndUnderlyersList,
   	   					relatedProductAndSecurityTypes);
   			}
   			
   			// Stored even when null, so a repeat call with the same instrument returns from the
   			// cache above; the key relies on IInstrument equality and hashing.
   			itsUnderliers[instrument] = baseUnderlyingInstrument;
   			return baseUnderlyingInstrument;
   		}
   		
   		public virtual IList<InstrumentAndUnderlyers> FindMatchingInstrumentAndUnderlyers(ProductAndSecurityType productAndSecurityType)
   		{
   			if (theLog.IsDebugEnabled)
   				theLog.DebugFormat("[FindMatchingInstrumentAndUnderlyers(ProductAndSecurityType productAndSecurityType)] passed productAndSecurityType of {0}", productAndSecurityType);
   			IList<InstrumentAndUnderlyers> related;
   			
   			itsRelatedProductsStorage.TryGetValue(productAndSecurityType, out related);
   			// Returns the stored list itself, so a caller that changes it changes the finder's
   			// lookup. An unknown type gets a fresh empty list that is not stored.
   			return ReferenceEquals(related, null) ? new List<InstrumentAndUnderlyers>(0) : related;
   		}
   		
   	    public virtual IList<Markets.Domain.InstrumentAndUnderlyers> FindMatchingInstrumentAndUnderlyers(IInstrument instrument)
   	   	{
   	   		if (theLog.IsTraceEnabled)
   				theLog.Trace("[FindMatchingInstrumentAndUnderlyers(IInstrument instrument)] called");
   		   	IList<InstrumentAndUnderlyers> related;
   		   			
   			itsInstrumentRelatedProductsStorage.TryGetValue(instrument, out related);
   			// Works like the overload above, keyed by instrument instead of by product and
   			// security type.
   			return ReferenceEquals(related, null) ? new List<InstrumentAndUnderlyers>(0) : related;
   		}
   		
   		protected virtual void AssociateInstrumentAndRelatedInstrumentsWithInstrumentAndUnderlyers(IInstrument instrument,
				                                                                    				  InstrumentAndUnderlyers instrumentAndUnderlyers,
				                                                                    				  RelatedProductAndSecurityTypes relatedProductAndSecurityTypes)
   		{
   			if (theLog.IsTraceEnabled)
   				theLog.Trace("[AssociateInstrumentAndRelatedInstrumentsWithInstrumentAndUnderlyers] called");
   			
   			// The instrument is recorded before the relation check, so it is keyed in the
   			// instrument lookup even when the relation does not contain its type.
   			AssociateInstrumentWithInstrumentAndUnderlyers(instrument,
   					                                       instrumentAndUnderlyers);
			
	   		if (InstrumentIsNotRelatedToProductAndSecurityTypes(instrument, relatedProductAndSecurityTypes))
				return;
				
			IInstrumentExpirationDate expirationDate = instrument.InstrumentExpirationDate;
				
			// The dependent type gets a synthesized instrument only if no other relation lists it
			// as an underlyer; each related underlyer below gets one regardless. Example: an
			// instrument of type B in a relation with dependent A and underlyers [B] also keys an
			// instrument of type A with the same expiration date, provided A is in that storage.
			if (itsNotDependedUponProductAndSecurityTypeStorage.ContainsKey(relatedProductAndSecurityTypes.DependentProductAndSecurityType))
				AssociateInstrumentWithInstrumentAndUnderlyers(new Instrument(relatedProductAndSecurityTypes.DependentProductAndSecurityType.Product,
				                                                              relatedProductAndSecurityTypes.DependentProductAndSecurityType.SecurityType,
				                                                              expirationDate),
  			                                                   instrumentAndUnderlyers);
  			
			foreach (ProductAndSecurityType relatedUnderlyer in relatedProductAndSecurityTypes.RelatedUnderlyers)
				AssociateInstrumentWithInstrumentAndUnderlyers(new Instrument(relatedUnderlyer.Product,
				                                                              relatedUnderlyer.SecurityType,
				                                                              expirationDate),
			                                                 instrumentAndUnderlyers);
   		}
   		
   		protected virtual void AssociateInstrumentAndUnderlyersWithProductAndSecurityType(ProductAndSecurityType productAndSecurityType,
				                                                                  InstrumentAndUnderlyers instrumentAndUnderlyers)
   		{
   			if (theLog.IsTraceEnabled)
   				theLog.Trace("[AssociateInstrumentAndUnderlyersWithProductAndSecurityType] called");
   			
   			IList<Markets.Domain.InstrumentAndUnderlyers> instrumentAndUnderlyersList =
		   		CollectionHelper.GetValueAndSetIfNotYetExisting(productAndSecurityType,
				                                            	itsRelatedProductsStorage,
				                                            	delegate{ return new List<InstrumentAndUnderlyers>(); });
				
			// The Contains check stops this method from listing a given entry twice under one
			// type.
			if (!instrumentAndUnderlyersList.Contains(instrumentAndUnderlyers))
				instrumentAndUnderlyersList.Add(instrumentAndUnderlyers);
   		}
   		
   		protected virtual void AssociateInstrumentAndUnderlyersWithRelatedInstruments(InstrumentAndUnderlyers instrumentAndUnderlyers,
				                                                        			  IList<RelatedProductAndSecurityTypes> relatedProductAndSecurityTypesList)
   		{
   			if (theLog.IsTraceEnabled)
   				theLog.Trace("[AssociateInstrumentAndUnderlyersWithRelatedInstruments] called");
   			foreach (RelatedProductAndSecurityTypes relatedProductAndSecurityTypes in
   			         relatedProductAndSecurityTypesList)
   			{
	   			// The entry's instrument and each of its underlyers are offered to every relation.
	   			// The entry can therefore be found from any instrument it mentions, or from any
	   			// instrument a matching relation derives from them.
	   			AssociateInstrumentAndRelatedInstrumentsWithInstrumentAndUnderlyers(instrumentAndUnderlyers.Instrument,
			 		                                                                instrumentAndUnderlyers,
			 		                                                                relatedProductAndSecurityTypes);
	   			foreach (IInstrument underlyer in instrumentAndUnderlyers.Underlyers)
		   			AssociateInstrumentAndRelatedInstrumentsWithInstrumentAndUnderlyers(underlyer,
			 		                                                                    instrumentAndUnderlyers,
			 		                                                                    relatedProductAndSecurityTypes);
   			}
   		}
   		
   		
   		
   		protected virtual void AssociateInstrumentAndUnderlyersWithRelatedProductAndSecurityTypes(InstrumentAndUnderlyers instrumentAndUnderlyers, RelatedProductAndSecurityTypes relatedProductAndSecurityTypes)
   		{
   			if (theLog.IsTraceEnabled)
   				theLog.Trace("[AssociateInstrumentAndUnderlyersWithRelatedProductAndSecurityTypes] called");
   			
   			// Adds the entry under its own instrument's type, then under every underlyer type, the
   			// relation's dependent type and each related underlyer type, so a lookup by any of
   			// those types returns this entry.
   			CollectionHelper.GetValueAndSetIfNotYetExisting(instrumentAndUnderlyers.Instrument.ProductAndSecurityType,
   	            			                               	itsRelatedProductsStorage,
   			                                                delegate{ return new List<InstrumentAndUnderlyers>(); })
		           			.Add(instrumentAndUnderlyers);
   			
			foreach (IInstrument underlyer in instrumentAndUnderlyers.Underlyers)
				AssociateInstrumentAndUnderlyersWithProductAndSecurityType(new ProductAndSecurityType(underlyer.Product,
				                                                                                      underlyer.SecurityType),
			                                                             instrumentAndUnderlyers);
			
			AssociateInstrumentAndUnderlyersWithProductAndSecurityType(relatedProductAndSecurityTypes.DependentProductAndSecurityType,
			                                                           instrumentAndUnderlyers);
 
			foreach (ProductAndSecurityType relatedUnderlyer in relatedProductAndSecurityTypes.RelatedUnderlyers)
				AssociateInstrumentAndUnderlyersWithProductAndSecurityType(relatedUnderlyer,
			                                                             instrumentAndUnderlyers);
   		}
   		
   		protected virtual void AssociateInstrumentWithInstrumentAndUnderlyers(IInstrument instrument, InstrumentAndUnderlyers instrumentAndUnderlyers)
   		{
   			if (theLog.IsTraceEnabled)
   				theLog.Trace("[AssociateInstrumentWithInstrumentAndUnderlyers] called");
   			
			IList<InstrumentAndUnderlyers> instrumentAndUnderlyersList =
				CollectionHelper.GetValueAndSetIfNotYetExisting(instrument,
				                                                itsInstrumentRelatedProductsStorage,
				                                                delegate{ return new List<InstrumentAndUnderlyers>(); });
			// Keeps one copy of an entry per instrument key when several relations synthesize the
			// same instrument for it.
			if (!instrumentAndUnderlyersList.Contains(instrumentAndUnderlyers))
				instrumentAndUnderlyersList.Add(instrumentAndUnderlyers);
   		}
   		
   		protected virtual IInstrument FindBaseUnderlyingInstrumentWhenInstrumentAndUnderlyersContainBaseUnderlyingInstrument(IInstrument instrument, IList<InstrumentAndUnderlyers> instrumentAndUnderlyersList, IList<ProductAndSecurityType> baseUnderlyers)
   		{
   			if (theLog.IsTraceEnabled)
   				theLog.Trace("[FindBaseUnderlyingInstrumentWhenInstrumentAndUnderlyersContainBaseUnderlyingInstrument] called");
   			
   			foreach (InstrumentAndUnderlyers instrumentAndUnderlyers in instrumentAndUnderlyersList)
   			{
   				if (Equals(instrument, instrumentAndUnderlyers.Instrument))
   				{
   					// Only future-type underlyers are considered. The first one, in underlyer
   					// order, whose product and security type is in baseUnderlyers is returned.
   					InstrumentCollection underlyers = instrumentAndUnderlyers.Underlyers.FindWithMatchingSecurityType(new FutureSecurityType());
   					
   					
   					foreach (IInstrument underlyer in underlyers)
   						foreach (ProductAndSecurityType baseUnderlyer in baseUnderlyers)
   							if(Equals(baseUnderlyer, underlyer.ProductAndSecurityType))
				   				return underlyer;
   				}
   			}
   			
   			// Null tells FindBaseUnderlyingInstrument to try the dependent-instrument route.
   			return null;
   		}
   		
   		protected virtual IInstrument FindBaseUnderlyingInstrumentWhenInstrumentAndUnderlyersContainDependentInstrument(IInstrument instrument, IList<InstrumentAndUnderlyers> instrumentAndUnderlyersList, IList<InstrumentAndUnderlyers> baseInstrumentAndUnderlyersList, RelatedProductAndSecurityTypes[] relatedProductAndSecurityTypes)
   		{
   			if(theLog.IsTraceEnabled)
   				theLog.Trace("[FindBaseUnderlyingInstrumentWhenInstrumentAndUnderlyersContainDependentInstrument] called");
   			foreach (InstrumentAndUnderlyers instrumentAndUnderlyers in instrumentAndUnderlyersList)
   			{
   				if (Object.Equals(instrumentAndUnderlyers.Instrument, instrument))
   				{
   					foreach (IInstrument underlyer in instrumentAndUnderlyers.Underlyers)
   					{
   						// Trace: instrument O has underlyer U of type D, and relation R has
   						// dependent type D and related underlyers [B]. Among the entries indexed
   						// under the first base type, an entry whose instrument F has type B and
   						// U's contract date makes F the result.
   						foreach (RelatedProductAndSecurityTypes relatedProductAndSecurityType in relatedProductAndSecurityTypes)
   						{
   							if (Object.Equals(underlyer.ProductAndSecurityType,
   						   						relatedProductAndSecurityType.DependentProductAndSecurityType))
   							{
   								foreach (InstrumentAndUnderlyers baseInstrumentAndUnderlyers in baseInstrumentAndUnderlyersList)
   								{
   									foreach (ProductAndSecurityType baseUnderlyer in relatedProductAndSecurityType.RelatedUnderlyers)
   									{
   										// Type and contract date must both match, so an entry of
   										// the right type but another contract date is skipped.
   										if (Object.Equals(baseInstrumentAndUnderlyers.Instrument.ProductAndSecurityType, 
   										         baseUnderlyer) &&
   										    Object.Equals(baseInstrumentAndUnderlyers.Instrument.InstrumentExpirationDate.ContractDate,
   										         underlyer.InstrumentExpirationDate.ContractDate))
   										{
   											
   											return baseInstrumentAndUnderlyers.Instrument;
   										}
   									}
   								}
   								
   							}
   						}
   					}
   				}
   			}
   			// Null when neither route finds a base instrument; the caller caches that null.
   			return null;
   		}
   		
   		protected virtual void InitializeNotDependedUponProductAndSecurityTypes(RelatedProductAndSecurityTypesRepository relatedProductAndSecurityTypesRepository)
   		{
   			if (theLog.IsTraceEnabled)
   				theLog.Trace("[InitializeNotDependedUponProductAndSecurityTypes] called");
   			
   			foreach (RelatedProductAndSecurityTypes relatedProductAndSecurityTypes in relatedProductAndSecurityTypesRepository.DirectlyDescendentRelatedProducts)
   			{
   				// Example: with relations R1 (dependent A, underlyers [B]) and R2 (dependent C,
   				// underlyers [A]), A is left out because R2 lists it. C is stored because no other
   				// relation lists it.
   				bool isDependedUponByOthers = false;
   				
   				foreach (RelatedProductAndSecurityTypes otherRelatedProductAndSecurityTypes in relatedProductAndSecurityTypesRepository.DirectlyDescendentRelatedProducts)
   				{
   					// A relation that lists its own dependent type as an underlyer does not count
   					// as depending on it.
   					if (ReferenceEquals(relatedProductAndSecurityTypes, otherRelatedProductAndSecurityTypes))
   						continue;
   					
					foreach (ProductAndSecurityType relatedUnderlyer in otherRelatedProductAndSecurityTypes.RelatedUnderlyers)
					{
						if (relatedProductAndSecurityTypes.DependentProductAndSecurityType.Equals(relatedUnderlyer))
						{
							isDependedUponByOthers = true;
							break;
						}
					}
					
					if (isDependedUponByOthers)
						break;
   				}
   				
   				
   				if (!isDependedUponByOthers)
   					itsNotDependedUponProductAndSecurityTypeStorage[relatedProductAndSecurityTypes.DependentProductAndSecurityType] = relatedProductAndSecurityTypes.DependentProductAndSecurityType;
   			}
   		}
   		
   		protected virtual void InitializeProductAndSecurityTypeStorage(IEnumerable<InstrumentAndUnderlyers> instrumentAndUnderlyersList, RelatedProductAndSecurityTypesRepository relatedProductAndSecurityTypesRepository)
   		{
   			if (theLog.IsTraceEnabled)
   				theLog.Trace("[InitializeProductAndSecurityTypeStorage] called");
   			// The list is enumerated twice, so it must yield the same items on each pass. The
   			// first pass fills the type lookup and the second fills the instrument lookup.
   			foreach (InstrumentAndUnderlyers instrumentAndUnderlyers in instrumentAndUnderlyersList)
   			{
   				foreach (RelatedProductAndSecurityTypes relatedProductAndSecurityTypes in relatedProductAndSecurityTypesRepository.DirectlyDescendentRelatedProducts)
   					InitializeProductAndSecurityTypeStorage(instrumentAndUnderlyers, relatedProductAndSecurityTypes);
   			}
   			
   			foreach (InstrumentAndUnderlyers instrumentAndUnderlyers in instrumentAndUnderlyersList)
   			{
   				AssociateInstrumentAndUnderlyersWithRelatedInstruments(instrumentAndUnderlyers,
   			 		                                                   relatedProductAndSecurityTypesRepository.DirectlyDescendentRelatedProducts);
			}		
   		}
   		
   		protected virtual void InitializeProductAndSecurityTypeStorage(InstrumentAndUnderlyers instrumentAndUnderlyers, RelatedProductAndSecurityTypes relatedProductAndSecurityTypes)
   		{
   			if (theLog.IsTraceEnabled)
   				theLog.Trace("[InitializeProductAndSecurityTypeStorage] called");
   			
   			// If the entry's own instrument matches, its underlyers are not checked. Otherwise the
   			// first matching underlyer adds the entry once for this relation and stops the loop.
   			if (relatedProductAndSecurityTypes.Contains(instrumentAndUnderlyers.Instrument.ProductAndSecurityType))
   			{
	   			AssociateInstrumentAndUnderlyersWithRelatedProductAndSecurityTypes(instrumentAndUnderlyers, relatedProductAndSecurityTypes);
   			}
   			else
   			{
	   			foreach (IInstrument underlyer in instrumentAndUnderlyers.Underlyers)
	   			{
					if (relatedProductAndSecurityTypes.Contains(underlyer.ProductAndSecurityType))
					{
						AssociateInstrumentAndUnderlyersWithRelatedProductAndSecurityTypes(instrumentAndUnderlyers, relatedProductAndSecurityTypes);
						return;
					}
	   			}
   			}
   		}
   		
   		protected virtual bool InstrumentIsNotRelatedToProductAndSecurityTypes(IInstrument instrument, RelatedProductAndSecurityTypes relatedProductAndSecurityTypes)
   		{
			return !relatedProductAndSecurityTypes.Contains(instrument.ProductAndSecurityType);
   		}
   		

   		private static readonly ILog theLog = new LoggerManager().GetLogger(typeof(InstrumentAndUnderlyersFinder));
   		/// <summary>
   		/// Maps a product and security type to its entries; filled during construction and only
   		/// read by this class afterwards.
   		/// </summary>
   		private IDictionary<ProductAndSecurityType, IList<InstrumentAndUnderlyers>> itsRelatedProductsStorage = new Dictionary<ProductAndSecurityType, IList<InstrumentAndUnderlyers>>();
   		/// <summary>
   		/// Maps an instrument, real or synthesized, to the entries it relates to.
   		/// </summary>
   		private IDictionary<IInstrument, IList<InstrumentAndUnderlyers>> itsInstrumentRelatedProductsStorage = new Dictionary<IInstrument, IList<InstrumentAndUnderlyers>>();
   		/// <summary>
   		/// Dependent types that no other relation lists as an underlyer, used to decide whether a
   		/// dependent instrument is synthesized.
   		/// </summary>
   		private IDictionary<ProductAndSecurityType, ProductAndSecurityType> itsNotDependedUponProductAndSecurityTypeStorage = new Dictionary<ProductAndSecurityType, ProductAndSecurityType>();
		/// <summary>
		/// Cache of FindBaseUnderlyingInstrument answers and the only field the public methods
		/// write after construction; it is a ThreadSafeDictionary, while the other lookups are
		/// plain dictionaries.
		/// </summary>
		private ThreadSafeDictionary<IInstrument, IInstrument> itsUnderliers = new ThreadSafeDictionary<IInstrument, IInstrument>();
		private RelatedProductAndSecurityTypesRepository itsRelatedProductAndSecurityTypesRepository;
   	}
}

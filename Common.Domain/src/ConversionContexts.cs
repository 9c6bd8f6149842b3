/*
 * Declares fixed conversion contexts. Each class hands its base Context a constant description
 * string and a category, so every instance of one class describes the same context. The ICE and
 * WebICE classes also keep one shared instance built by a static initializer, while the CTS and
 * CQG classes are only created with new.
 */
using System;

using Common.Logging;
using Common.Framework;

namespace Common.Domain
{
	[Serializable]
	public class CtsProductContext : Context
	{
		public CtsProductContext() : base(theDescription, ContextCategories.ProductCodeAndPriceConversionCategory) { }
		
		/// <summary>
		/// Static, so all instances share one description object instead of allocating one per
		/// construction.
		/// </summary>
		private static IString theDescription = new NormalString("CTS:PRODUCT");
	}
	
	/// <summary>
	/// The only context here filed under TradeAccountConversion; the others use
	/// ProductCodeAndPriceConversionCategory.
	/// </summary>
	[Serializable]
	public class CtsTradeAccountForFillContext : Context
	{
		public CtsTradeAccountForFillContext() : base(theDescription, ContextCategories.TradeAccountConversion) { }
		
		private static IString theDescription = new NormalString("CTS:ACCOUNT:TRADE");
	}
	
	/// <summary>
	/// Shares the product category with the CTS product context and differs only in its
	/// description.
	/// </summary>
	[Serializable]
	public class CqgProductContext : Context
	{
		public CqgProductContext() : base(theDescription, ContextCategories.ProductCodeAndPriceConversionCategory) { }
		
		private static IString theDescription = new NormalString("CQG:PRODUCT");
	}
	
	[Serializable]
	public class WebIceContext : Context
	{
		public WebIceContext() : base(theDescription, ContextCategories.ProductCodeAndPriceConversionCategory) { }
		
		/// <summary>
		/// Returns the instance created by the static field initializer; the public constructor
		/// still permits additional, separate instances.
		/// </summary>
		public static WebIceContext Instance
		{
			get
			{
				return theInstance;
			}
		}
		
		private static IString theDescription = new NormalString("ICE:WEBICE");
		/// <summary>
		/// Must stay below theDescription. Static initializers run in textual order, so moving this
		/// line up would pass a null description to the base constructor.
		/// </summary>
		private static WebIceContext theInstance = new WebIceContext();
	}
	
	[Serializable]
	public class IceRFQContext : Context
	{
		public IceRFQContext() : base(theDescription, ContextCategories.ProductCodeAndPriceConversionCategory) { }
		
		public static IceRFQContext Instance
		{
			get
			{
				return theInstance;
			}
		}
		
		private static IString theDescription = new NormalString("ICE:RFQ");
		/// <summary>
		/// The same ordering rule holds for every Instance field in this file.
		/// </summary>
		private static IceRFQContext theInstance = new IceRFQContext();
	}
	
	[Serializable]
	public class IceProductsContext : Context
	{
		public IceProductsContext() : base(theDescription, ContextCategories.ProductCodeAndPriceConversionCategory) { }
		
		public static IceProductsContext Instance
		{
			get
			{
				return theInstance;
			}
		}
		
		private static IString theDescription = new NormalString("ICE:PRODUCTS");
		private static IceProductsContext theInstance = new IceProductsContext();
	}
	
	[Serializable]
	public class IceProductsReferenceContext : Context
	{
		public IceProductsReferenceContext() : base(theDescription, ContextCategories.ProductCodeAndPriceConversionCategory) { }
		
		public static IceProductsReferenceContext Instance
		{
			get
			{
				return theInstance;
			}
		}
		
		private static IString theDescription = new NormalString("ICE:PRODUCTREFERENCE");
		private static IceProductsReferenceContext theInstance = new IceProductsReferenceContext();
	}
	
	[Serializable]
	public class IceSymbolsContext : Context
	{
		public IceSymbolsContext() : base(theDescription, ContextCategories.ProductCodeAndPriceConversionCategory) { }
		
		public static IceSymbolsContext Instance
		{
			get
			{
				return theInstance;
			}
		}
		
		private static IString theDescription = new NormalString("ICE:SYMBOLS");
		private static IceSymbolsContext theInstance = new IceSymbolsContext();
	}
	
	[Serializable]
	public class IceMarketsContext : Context
	{
		public IceMarketsContext() : base(theDescription, ContextCategories.ProductCodeAndPriceConversionCategory) { }
		
		public static IceMarketsContext Instance
		{
			get
			{
				return theInstance;
			}
		}
		
		private static IString theDescription = new NormalString("ICE:MARKETS");
		private static IceMarketsContext theInstance = new IceMarketsContext();
	}
}

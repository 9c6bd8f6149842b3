/*
 * Pairs a product and security type with a non-empty list of its contract dates. The constructor
 * checks both and stores them, and virtual properties expose them read-only. The list reference is
 * stored as passed, so later changes the caller makes to that list show through Contracts.
 */
using System;
using System.Collections.Generic;
using Common.Exception;
using Common.Logging;
using Common.Framework;

namespace Markets.Domain
{
	[Serializable]
	public class ProductAndSecurityTypeContracts
	{
		/// <summary>
		/// A static logger shared by every instance, used only for the constructor's debug output.
		/// </summary>
		private static ILog theLog = new Common.Logging.LoggerManager().GetLogger(typeof(ProductAndSecurityTypeContracts));

		private ProductAndSecurityType itsProductAndSecurityType;
		private IList<IContractDate> itsContracts;

		public ProductAndSecurityTypeContracts(ProductAndSecurityType productAndSecurityType, IList<IContractDate> contracts)
		{
			// Logs the raw arguments before any check, and only when debug logging is enabled.
			if (theLog.IsDebugEnabled) theLog.DebugFormat("[ProductAndSecurityTypeContracts] passed productAndSecurityType: {0}; contracts:{1}", productAndSecurityType, CollectionHelper.GetStringFromItemsInEnumerable(contracts, ',', true));
			if (object.ReferenceEquals(productAndSecurityType, null)) throw new ArgumentNullException("productAndSecurityType");
			if (object.ReferenceEquals(contracts, null)) throw new ArgumentNullException("contracts");
			// Count cannot be negative, so this catches the empty list. It raises a business
			// exception naming the product and security type rather than an argument exception.
			if (contracts.Count <= 0) throw new ProductAndSecurityTypeContractsCannotHaveZeroContractsException(productAndSecurityType);
			itsProductAndSecurityType = productAndSecurityType;
			itsContracts = contracts;
		}

		public virtual IList<IContractDate> Contracts
		{
			get { return itsContracts; }
		}

		public virtual ProductAndSecurityType ProductAndSecurityType
		{
			get { return itsProductAndSecurityType; }
		}

		/// <summary>
		/// Lists the contracts comma-separated through CollectionHelper, the same formatting that
		/// the constructor's debug log uses.
		/// </summary>
		public override string ToString()
		{
			return string.Format("ProductAndSecurityType: {0}, Contracts: {1}", itsProductAndSecurityType, CollectionHelper.GetStringFromItemsInEnumerable(itsContracts, ',', true));
		}

		/// <summary>
		/// Business exception whose message appends the string form of the product and security
		/// type to a fixed text.
		/// </summary>
		public class ProductAndSecurityTypeContractsCannotHaveZeroContractsException : BusinessException
		{
			public ProductAndSecurityTypeContractsCannotHaveZeroContractsException(ProductAndSecurityType productAndSecurityType)
				: base(new BusinessError("Cannot have zero contracts for the product and security type of " + productAndSecurityType))
			{
			}
		}
	}
}

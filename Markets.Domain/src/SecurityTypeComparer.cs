/*
 * Classifies security types against the future security type, which is created through
 * SecurityTypeFactory and cached in a static field shared by every instance.
 */
namespace Markets.Domain {
	using System;

	using Common.Domain;
	using Common.Framework;
	using Common.Logging;

	[Serializable]
	public class SecurityTypeComparer {
		private static SecurityTypeFactory theSecurityTypeFactory;
		private static ISecurityType theFutureSecurityType;
		private static ILog theLog = new LoggerManager().GetLogger(typeof(SecurityTypeComparer));

		public SecurityTypeComparer() {
			if (theLog.IsTraceEnabled) theLog.Trace("[SecurityTypeComparer] called");
		}

		public virtual bool IsFuture(ISecurityType securityType) {
			if (theLog.IsTraceEnabled) theLog.Trace("[IsFuture] called");
			return object.Equals(FutureSecurityType, securityType);
		}

		public virtual bool IsOption(ISecurityType securityType) {
			if (theLog.IsTraceEnabled) theLog.Trace("[IsOption] called");
			// The exact negation of IsFuture: any type not equal to the future type is reported as
			// an option.
			return !object.Equals(FutureSecurityType, securityType);
		}

		protected virtual ISecurityType FutureSecurityType {
			// Both checks compare with object.Equals, so a match depends on how the cached type
			// defines equality.
			get { return LazyFactory.Get<ISecurityType>(ref theFutureSecurityType, () => SecurityTypeFactory.Create(SpreadLegType.Future)); }
		}

		protected virtual SecurityTypeFactory SecurityTypeFactory {
			get { return LazyFactory.Get<SecurityTypeFactory>(ref theSecurityTypeFactory); }
		}
	} // End Class
} // End Namespace

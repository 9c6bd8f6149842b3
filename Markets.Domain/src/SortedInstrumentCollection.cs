/*
 * Instrument collection that keeps its items ordered by the instruments' own comparison. It hands
 * its private List to the base class as Storage and re-sorts that list after each Add.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Common.Domain;
using Common.Logging;

namespace Markets.Domain
{
	[Serializable]
	public class SortedInstrumentCollection : InstrumentCollection
	{
		private static ILog theLog = new Common.Logging.LoggerManager().GetLogger(typeof(SortedInstrumentCollection));
		private List<IInstrument> itsStorage = new List<IInstrument>();

		public SortedInstrumentCollection()
			: base()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[SortedInstrumentCollection] called");
		}

		public SortedInstrumentCollection(InstrumentCollection instruments)
			: base()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[SortedInstrumentCollection(InstrumentCollection instruments)] called");
			for (int i = 0; i < instruments.Count; i++)
				itsStorage.Add(instruments[i]);
			// Copies the items by index and then sorts once, instead of sorting after every item.
			itsStorage.Sort();
		}

		public override void Add(IInstrument value)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Add] called");
			base.Add(value);
			// Re-sorts the whole storage after the base Add, so each single add costs a full sort.
			itsStorage.Sort();
		}

		protected override IList Storage
		{
			get
			{
				return itsStorage;
			}
		}
	}
}

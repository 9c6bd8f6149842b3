namespace Markets.Domain {
	using System;

	using Common.Domain;

	/// <summary>
	/// Convention ZERO behind a decimal place.
	/// </summary>
	[Serializable]
	public class EmptyPriceDisplay : IPriceDisplay, IComparable {
		/// <summary>
		/// Gets a 0.
		/// </summary>
		public IDecimal DisplayPrice {
			// Always zero; the setter discards any assigned value.
			get { return ZeroDecimal.Instance; }
			set { }
		}

		/// <summary>
		/// Returns an <see cref="IRawDecimal"/> with a <see cref="IDecimal.Value">value</see> of <see cref="ZeroDecimal.Instance"/>. (Convention 00 behind
		/// decimal.)
		/// </summary>
		public virtual IRawDecimal RawPrice {
			get { return RawDecimalFactory.Instance.Create(ZeroDecimal.Instance); }
		}
		/// <summary>
		/// <see cref="IComparable{T}.CompareTo(T)">Self documenting</see>.
		/// </summary>
		/// <param name="obj">The <see cref="Object"/> to compare.  Note that this will be cast as an <see cref="IPriceDisplay"/> object.</param>
		public virtual int CompareTo(object obj) {
			return CompareTo(obj as IPriceDisplay);
		}

		/// <summary>
		/// <see cref="IComparable{T}.CompareTo(T)">Self documenting</see>.
		/// </summary>
		public virtual int CompareTo(IPriceDisplay display) {
			// A null or non-IPriceDisplay argument sorts below this one, so the result is 1.
			if (object.ReferenceEquals(display, null))
				return 1;

			// Since this price is always zero, the sign comes entirely from the other display's
			// price.
			return DisplayPrice.CompareTo(display.DisplayPrice);
		}

		/// <summary>
		/// Returns <see cref="String.Empty"/>.
		/// </summary>
		public override string ToString() {
			// Every ToString overload returns an empty string, so an empty price shows nothing
			// rather than 0.
			return String.Empty;
		}

		int IComparable.CompareTo(object obj) {
			return CompareTo(obj as IPriceDisplay);
		}

		/// <summary>
		/// Returns <see cref="String.Empty"/>.
		/// </summary>
		public string ToString(int extraDecimalPlaces) {
			return String.Empty;
		}

		/// <summary>
		/// Returns <see cref="String.Empty"/>.
		/// </summary>
		public string ToString(bool ignoreDecimalFormatting) {
			return String.Empty;
		}
	}
}

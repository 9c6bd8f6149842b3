namespace Markets.Domain {
	using System;

	/// <summary>
	/// Factory methods return a new session object on every call, so callers should not rely on
	/// reference identity between results.
	/// </summary>
	[Serializable]
	public class TradeSessionTypeFactory {
		/// <summary>
		/// Marker property for a singleton class.
		/// </summary>
		public static TradeSessionTypeFactory Instance {
			get { return theInstance; } 
		}

		/// <summary>
		/// Creates an <see cref="ITradeSessionType">object</see> given a string argument.
		/// </summary>
		/// <param name="sessionType">
		/// A string argument indentifying the <see cref="ITradeSessionType">concrete
		/// 'session'</see> to create.
		/// </param>
		/// <returns>A unique <see cref="ITradeSessionType">object</see> (Flyweight).</returns>
		public virtual ITradeSessionType Create(string sessionType) {
			// Null and empty input fail here; whitespace-only input gets past this check and then
			// fails to match below.
			if (string.IsNullOrEmpty(sessionType))
				throw new ArgumentException("Cannot call TradeSessionTypeFactory.Create with a null or empty string");

			// Matching ignores case and surrounding spaces, so " regular " and "R" give the same
			// type. Each type accepts a single letter or a full name, and TRANSFER is F, not T.
			string actualCreate = sessionType.Trim().ToUpperInvariant();
			if (actualCreate.Equals("R") || actualCreate.Equals("REGULAR"))
				return new RegularSessionType();
				
			if (actualCreate.Equals("X") || actualCreate.Equals("EXERCISE"))			
				return new ExerciseSessionType();
				
			if (actualCreate.Equals("F") || actualCreate.Equals("TRANSFER"))
				return new TransferSessionType();
				
			if (actualCreate.Equals("S") || actualCreate.Equals("POST SETTLE"))
				return new PostSettleSessionType();
				
			if (actualCreate.Equals("P") || actualCreate.Equals("POST CLOSE"))
				return new PostCloseSessionType();

			if (actualCreate.Equals("O") || actualCreate.Equals("OPEN"))
				return new OpenSessionType();

			if (actualCreate.Equals("C") || actualCreate.Equals("CLOSE"))
				return new CloseSessionType();

			if (actualCreate.Equals("T") || actualCreate.Equals("TAS"))
				return new TASSessionType();

			// Reports the argument as it was passed in, before trimming or upper-casing.
			throw new ArgumentException("Cannot find an ITradeSessionType to create from the sessionType argument of " + sessionType);
		}

		// fields.
		private static TradeSessionTypeFactory theInstance = new TradeSessionTypeFactory();
	} // End Class
} // End Namespace

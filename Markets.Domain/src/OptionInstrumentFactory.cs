namespace Markets.Domain {
	using System;

	using Common.Domain;
	using Common.Logging;

	/// <summary>
	/// Factory to produce <see cref="IInstrument"/>s for option types. This is made distinct from the base <see cref="InstrumentFactory"/>
	/// because of the need to create an <see cref="IInstrument"/> using an <see cref="InstrumentExpirationDate"/> with an exact termination date.
	/// </summary>
	public class OptionInstrumentFactory {
		// fields
		private static ILog theLog = new LoggerManager().GetLogger(typeof(OptionInstrumentFactory));

		/// <summary>
		/// Creates an <see cref="IInstrument"/> object using the arguments.
		/// </summary>
		/// <param name="optionCode">A string value of the product code of the option.</param>
		/// <param name="contractCode">A string value of the contract date code, ie <see cref="IContractDate"/>.Code.</param>
		/// <param name="terminationDate">Termination date of the instrument, requiring translation to a <see cref="IDateTime"/> type.</param>
		/// <returns>An <see cref="IInstrument"/> for an option type.</returns>
		public virtual IInstrument Create(string optionCode, string contractCode, DateTime terminationDate) {
			// The same trimmed, upper-cased option code serves as both product arguments.
			IProduct product = new Product(new TrimmedAndUppercasedString(optionCode),
				new TrimmedAndUppercasedString(optionCode));

			// If the contract code cannot be turned into a contract date, the instrument still
			// gets built, keyed only by the contract code and without a termination date. The
			// failure is logged, not rethrown.
			try {
				ContractDateFactory factory = new ContractDateFactory();
				IContractDate code = factory.Create(contractCode);
				IInstrumentExpirationDate expirationDate = new InstrumentExpirationDate(new SimpleDateTime(terminationDate), code);

				return new OptionInstrument(product, expirationDate);
			} catch (Exception) {
				theLog.ErrorFormat("Error creating OptionInstrument in OptionInstrumentFactory for {0}:{1}:{2}", optionCode, contractCode, terminationDate);
				return new OptionInstrument(product, new ContractCodeInstrumentExpirationDate(new TrimmedAndUppercasedString(contractCode)));
			}
		}
	} // End Class
} // End Namespace

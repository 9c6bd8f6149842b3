/*
 * Parses a seven-character strip code into a contract date whose date and month-year label come
 * from the contract date that the shared factory builds from the code's first three characters.
 * The constructor normalizes and checks the code once. Equality, hashing, the string form and
 * front-month matching all work on that stored code. Ordering goes to a comparer that is created
 * lazily.
 */
using System;
using System.Collections.Generic;

using Common.Domain;
using Common.Exception;
using Common.Logging;

namespace Markets.Domain
{
    [Serializable]
    public class GenericStripContractDate : IContractDate, IComparable<IContractDate>, IEquatable<IContractDate>
    {
        private static ILog theLog = new LoggerManager().GetLogger(typeof(GenericStripContractDate));
        private static ContractDateFactory theContractDateFactory = new ContractDateFactory();
        private IContractDate itsFirstContractDate;
        private string itsContractDateCode;
        private ContractDateComparer itsComparer;
        
        public GenericStripContractDate(string contractDateCode)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GenericStripContractDate] called");
            if (string.IsNullOrEmpty(contractDateCode)) throw new System.ArgumentException("contractDateCode cannot be null or empty");
            // Trimming and upper-casing before the shape check lets " ab1-cd2 " and "AB1-CD2" both
            // pass and yield equal objects with the same hash.
            contractDateCode = contractDateCode.Trim().ToUpper();
            //DatesCode Length = 7; fourth char = '-'
            if (contractDateCode.Length.Equals(7) && contractDateCode[3].Equals('-')) 
            {
                // the first contract date of the strip is looked up in the factory
                itsFirstContractDate = theContractDateFactory.Create(contractDateCode.Substring(0, 3));
            }
            else
            {
                throw new System.ArgumentException("Cannot create a GenericStripContractDate from the code of " + contractDateCode);
            }
            // The code is stored only after the factory call returns, so a failing lookup creates
            // no object.
            itsContractDateCode = contractDateCode;
        }

        #region IContractDate Members

        public virtual string Code { get { return itsContractDateCode; } }

        public virtual IDateTime Date { get { return itsFirstContractDate.Date; } }

        public bool IsContractDatePriorToCutoff()
        {
            return ContractDateBase.IsContractDatePriorToCutoff(this);
        }
        public virtual bool IsCalendarStrip { get { return false; } }

        public virtual bool IsDaily { get { return false; } }

        public virtual bool IsDailyCalendarSpread { get { return false; } }

        public virtual bool IsGenericStrip { get { return true; } }

        public virtual bool IsIndex { get { return false; } }

        public virtual bool IsMonthly { get { return false; } }

        public virtual bool IsMonthlyCalendarSpread { get { return false; } }

        public virtual bool IsQuarterlyStrip { get { return false; } }

        public virtual bool IsWeekly { get { return false; } }

        public virtual string MMY { get { return itsFirstContractDate.MMY; } }

        public virtual bool Equals(IContractDate other)
        {
            if (ReferenceEquals(null, other)) return false;
            // Compares codes only, so any IContractDate whose Code equals this normalized code
            // counts as equal, whatever its type.
            return Equals(other.Code, Code);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as IContractDate);
        }

        public override int GetHashCode()
        {
            return itsContractDateCode.GetHashCode();
        }

        public virtual bool MatchesFrontMonth(Month frontMonth, int fourDigitFrontYear)
        {
            // For 2023 the year part is "23", appended to the month code, and the result must
            // equal the code's first three characters exactly.
            return Code.Substring(0, 3).Equals(string.Concat(frontMonth.MonthCode, fourDigitFrontYear.ToString().Substring(2)));
        }

        public virtual int CompareTo(IContractDate other)
        {
            return this.Comparer.Compare(this, other);
        }

        public override string ToString()
        {
            return itsContractDateCode;
        }

        protected virtual ContractDateComparer Comparer
        {
            get
            {
                // Each instance builds its comparer on its first comparison and reuses it
                // afterward.
                if (ReferenceEquals(itsComparer, null)) itsComparer = new ContractDateComparer();
                return itsComparer;
            }
        }
        #endregion
    }
}

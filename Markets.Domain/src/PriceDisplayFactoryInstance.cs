namespace Markets.Domain
{
    ///<summary>
    /// central repostiory of IPriceDisplayFactory instances
    /// note, this is quick-turnaround pattern suitable for 
    /// development/testing environs
    ///</summary>
    public class PriceDisplayFactoryInstance
    {
        /// <summary>
        /// Every slot starts null and stays null until assigned, so a read before setup returns
        /// null rather than failing.
        /// </summary>
        private static IPriceDisplayFactory theOptionsFactory;
        private static IPriceDisplayFactory theFuturesFactory;
        /// <summary>
        /// Each slot is static and shared process-wide; a set replaces the formatter for every
        /// caller at once, with no locking around it.
        /// </summary>
        private static IPriceDisplayFactory theStrikesFactory;
        private static IPriceDisplayFactory theUnderlyingFactory;
        private static IPriceDisplayFactory theOptionTheoreticalFactory;

        ///<summary>
        /// responsible for serializing theoretical options values
        ///</summary>
        public static IPriceDisplayFactory OptionTheoreticalInstance
        {
            get
            {
                // Returns whatever was last assigned, possibly null.
                return theOptionTheoreticalFactory;
            }
            set
            {
                theOptionTheoreticalFactory = value;
            }
        }

        ///<summary>
        /// responsible for serializing futures values
        ///</summary>
        public static IPriceDisplayFactory FuturesInstance
        {
            get
            {
                return theFuturesFactory;
            }
            set
            {
                theFuturesFactory = value;
            }
        }


        ///<summary>
        /// responsible for serializing options values
        ///</summary>
        public static IPriceDisplayFactory OptionsInstance
        {
            get
            {
                return theOptionsFactory;
            }

            set
            {
                theOptionsFactory = value;
            }
        }

        ///<summary>
        /// responsible for serializing strikes
        ///</summary>
        public static IPriceDisplayFactory StrikesInstance
        {
            get
            {
                return theStrikesFactory;
            }
            set
            {
                theStrikesFactory = value;
            }
        }

        ///<summary>
        /// responsible for serializing underlying prices
        ///</summary>
        public static IPriceDisplayFactory UnderlyingPriceInstance
        {
            get
            {
                return theUnderlyingFactory;
            }
            set
            {
                theUnderlyingFactory = value;
            }
        }
    }
}

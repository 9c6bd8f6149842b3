/*
 * Holds four broadcast switches, for futures prices, deltas, option risks and straddles. They are
 * set once in the constructor and read back through matching getters; nothing changes them
 * afterwards.
 */
using Markets.Domain;

namespace RTD.Remoting.WellKnown {
    [System.Serializable]
    public class RTDBroadcastPreferences : IRTDBroadcastPreferences{
        /// <summary>
        /// All four parameters are bool, so passing them in the wrong order still compiles; keep
        /// calls in the declared order.
        /// </summary>
        public RTDBroadcastPreferences(bool broadcastFuturesPrices, bool broadcastDeltas,
            bool broadcastOptionRisks, bool broadcastStraddles) {
            itsBroadcastFuturesPrices = broadcastFuturesPrices;
            itsBroadcastDeltas = broadcastDeltas;
            itsBroadcastOptionRisks = broadcastOptionRisks;
            itsBroadcastStraddles = broadcastStraddles;
        }

        public bool BroadcastFuturesPrices {
            get { return itsBroadcastFuturesPrices; }
        }

        public bool BroadcastDeltas {
            get { return itsBroadcastDeltas; }
        }

        public bool BroadcastOptionRisks {
            get { return itsBroadcastOptionRisks; }
        }

        public bool BroadcastStraddles {
            get { return itsBroadcastStraddles; }
        }

        private bool itsBroadcastFuturesPrices;
        private bool itsBroadcastDeltas;
        private bool itsBroadcastOptionRisks;
        private bool itsBroadcastStraddles;
    }
}

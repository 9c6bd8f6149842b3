/*
 * Default WTMInfo whose user, password and location are fixed placeholder strings marking that
 * none were set.
 */
using System;
using Common.Domain;

namespace RTD.Remoting.WellKnown {
    [Serializable]
    public class NullWTMInfo : WTMInfo {
        public NullWTMInfo() : base(
            new AuthenticationCredentials(
                new TrimmedAndUppercasedStringUID("USER-NOT-SET"),
                new NormalString("PASSWORD-NOT-SET")), "UNKNOWN-SRS-LOCATION") { }
    }
}

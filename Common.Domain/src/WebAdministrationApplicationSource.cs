namespace Common.Domain
{
    using System;

    /// <summary>
    /// WebAdministrationApplicationSource is a platform-independent representation of the notion
    /// that E.Rep. is being accessed from the web administration client.
    /// </summary>
    [Serializable]
    public class WebAdministrationApplicationSource : ApplicationSourceBase
    {
        /// <summary>
        ///   Implementers must provide the value for this.
        /// </summary>
        /// <value></value>
        public override ApplicationSourceType Value
        {
            // Fixed value: every instance of this type reports WebAdministration, so it carries no
            // state of its own.
            get { return ApplicationSourceType.WebAdministration; }
        }
    }
}

namespace Common.Logging
{
    #region Imports

    using System;
    using System.Collections.Generic;
    #endregion

    /// <summary>
    /// Determines if the event should be logged if the logging event exception contents contain
    /// a SQL error
    /// </summary>
    [Serializable]
    public class ShouldLogSqlExceptionLogFilterStrategy : ShouldLogIfExceptionContentsContainStringLogFilterStrategy
    {
        #region Constructor (s) / Destructor

        /// <summary>
        /// ShouldLogSqlExceptionLogFilterStrategy constructor
        /// </summary>
        public ShouldLogSqlExceptionLogFilterStrategy()
            : base(new List<string> { "System.Data.SqlClient.SqlException" })
        {
        }

        #endregion
    }
}

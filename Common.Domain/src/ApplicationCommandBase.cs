using System;
using Common.Framework;
using Common.Logging;

namespace Common.Domain
{
    /// <summary>
    /// Template for application commands: Execute stamps the execution time, raises PreExecute,
    /// runs ExecuteWork and then raises PostExecute. Until then ExecutionTime is NullDateTime.
    /// </summary>
    public abstract class ApplicationCommandBase : IApplicationCommand
    {
        #region Constructors
        protected ApplicationCommandBase(TrimmedAndUppercasedString name)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[ApplicationCommandBase] called");
            if (ReferenceEquals(name, null))
                throw new ArgumentNullException("name");

            itsName = name;
            itsID = new GuidUID();
            itsCreationTime = new SimpleDateTime();
            itsExecutionTime = NullDateTime.Instance;
        }
        #endregion

        #region Events
        public event GenericDelegate<IApplicationCommand> PreExecute;
        public event GenericDelegate<IApplicationCommand> PostExecute;
        public event GenericDelegate<IApplicationCommand, string> Frozen;
        #endregion

        #region Properties
        /// <summary>
        /// False by default: a long-running command is not reported as a freeze by the executor.
        /// </summary>
        public virtual bool IsLongRunningCommand
        {
            get { return false; }
        }

        public virtual IDateTime CreationTime
        {
            get { return itsCreationTime; }
        }

        public virtual IDateTime ExecutionTime
        {
            get { return itsExecutionTime; }
        }

        public virtual IUID ID
        {
            get { return itsID; }
        }

        public virtual TrimmedAndUppercasedString Name
        {
            get { return itsName; }
        }
        #endregion

        #region Methods
        public virtual void Execute()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Execute] called");
            itsExecutionTime = new SimpleDateTime();
            DelegateHelper.Raise(PreExecute, (IApplicationCommand)this);
            ExecuteWork();
            DelegateHelper.Raise(PostExecute, (IApplicationCommand)this);
        }

        /// <summary>
        /// The work of the command.
        /// </summary>
        public abstract void ExecuteWork();

        public override string ToString()
        {
            return string.Format("{0} ({1}), created {2}", itsName, itsID, itsCreationTime);
        }

        /// <summary>
        /// Reports that the command is holding up the application, with the reason.
        /// </summary>
        protected virtual void OnFrozen(string reason)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[OnFrozen] called");
            DelegateHelper.Raise(Frozen, (IApplicationCommand)this, reason);
        }
        #endregion

        #region Fields
        private static ILog theLog = new LoggerManager().GetLogger(typeof(ApplicationCommandBase));

        private TrimmedAndUppercasedString itsName;
        private IUID itsID;
        private IDateTime itsCreationTime;
        private IDateTime itsExecutionTime;
        #endregion
    }
}

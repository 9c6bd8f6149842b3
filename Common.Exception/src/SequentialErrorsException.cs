/*
 * Wraps a list of exceptions into one. The message is built once from the list at construction,
 * while ToString formats the list afresh on each call.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;

namespace Common.Exception
{
    [Serializable]
    public class SequentialErrorsException : System.Exception
    {
        #region Ctors

        public SequentialErrorsException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            errors = (IList<System.Exception>)info.GetValue("SequentialErrors", typeof(List<System.Exception>));
            message = info.GetString("SequentialMessage");
        }

        public SequentialErrorsException(IList<System.Exception> errors)
        {
            if (ReferenceEquals(errors, null))
                throw new ArgumentNullException("errors");

            this.errors = errors;
            // Message is fixed from here on, but the list is kept by reference. Items added to it
            // later appear in Errors and ToString but not in Message.
            message = AggregateMessages(errors);
        }

        #endregion Ctors

        #region Public Properties

        public virtual IList<System.Exception> Errors
        {
            get { return errors; }
        }

        public override string Message
        {
            get { return message; }
        }

        #endregion Public Properties

        #region Public Methods

        protected virtual string AggregateMessages(IList<System.Exception> errors)
        {
            StringBuilder msg = new StringBuilder();

            // Each message is followed by two line breaks, so errors "A" and "B" give "A", a blank
            // line, "B", a blank line. An empty list gives an empty string.
            foreach (var exception in errors)
                msg.AppendFormat("{0}{1}{1}", exception.Message, Environment.NewLine);

            return msg.ToString();
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // Uses each exception's full ToString, including its stack trace, in the same
            // doubled-line-break layout.
            foreach (var ex in errors)
                sb.AppendFormat("{0}{1}{1}", ex, Environment.NewLine);
            return sb.ToString();
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("SequentialErrors", new List<System.Exception>(errors));
            info.AddValue("SequentialMessage", message);
        }

        #endregion Public Methods

        private IList<System.Exception> errors;
        private String message;
    }
}

/*
 * Exception carrying a ValidationErrorCollection. Its Message is the collection's formatted text
 * rather than any text passed to the base class, and the shared handler logic shows each collected
 * error as a separate entry.
 */
using System;
using System.Runtime.Serialization;

namespace Common.Exception
{
    /// <summary>
    /// A ValidationException is an exception that contains a list of validation errors.
    /// </summary>
    [Serializable]
    public class ValidationException : System.Exception
    {
        #region Constructors

        /// <summary>
        /// Initialized here so that the parameterless and single-error constructors start with an
        /// empty collection to add to.
        /// </summary>
        private ValidationErrorCollection itsErrorCollection = new ValidationErrorCollection();


        public ValidationException() : base() {}

        public ValidationException(ValidationError error)
        {
            // Null is rejected with ArgumentNullException here, before the collection's Add would
            // reject it with ArgumentException.
            if (ReferenceEquals(error, null))
                throw new ArgumentNullException("error");
            AddValidationError(error);
        }

        public ValidationException(ValidationErrorCollection errors) : base()
        {
            // The given collection is kept by reference, so later changes the caller makes to it
            // show up in Message and ErrorCollection.
            itsErrorCollection = errors;
        }

        public ValidationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            itsErrorCollection = (ValidationErrorCollection)info.GetValue("ErrorCollection", typeof(ValidationErrorCollection));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("ErrorCollection", itsErrorCollection, typeof(ValidationErrorCollection));
        }

        #endregion

        #region Properties

        public virtual bool ContainsErrors
        {
            get { return (!(itsErrorCollection.Count == 0)); }
        }

        public virtual ValidationErrorCollection ErrorCollection
        {
            get { return itsErrorCollection; }
        }

        public virtual string LineSeparatedErrorMessages
        {
            get { return itsErrorCollection.ToString(); }
        }


        /// <summary>
        /// Computed on every read, so errors added after construction appear in the message.
        /// </summary>
        public override string Message
        {
            get { return LineSeparatedErrorMessages; }
        }

        #endregion

        #region method overrides and definitions

        public virtual void AddValidationError(ValidationError error)
        {
            itsErrorCollection.Add(error);
        }

        #endregion
    }
}

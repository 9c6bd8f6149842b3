/*
 * Creates IDateTime values from DateTime values. A nullable DateTime without a value maps to the
 * shared MinDateTime instance, and one factory object is reached through Instance.
 */
using System;

namespace Common.Domain
{
    [Serializable]
    public class DateTimeFactory
    {
        #region Static Fields
        private static DateTimeFactory theInstance;
        #endregion

        #region Static Properties

        #region Public
        public static DateTimeFactory Instance
        {
            // LazyFactory.Get takes the field by ref, so it can create the factory and store it in
            // theInstance on first access.
            get { return Common.Framework.LazyFactory.Get(ref theInstance); }
        }
        #endregion

        #endregion

        #region Methods
        #region Public
        public virtual IDateTime Create(DateTime value)
        {
            return new SimpleDateTime(value);
        }
        public virtual IDateTime Create(DateTime? value)
        {
            // Example: Create((DateTime?)null) returns MinDateTime.Instance itself, not a new
            // object.
            return value.HasValue ? Create(value.Value) : MinDateTime.Instance;
        } 
        #endregion

        #endregion
    }
}

/*
 * A single shared SimpleDateTime holding MinimumDateTime.Value. Its constructor is protected and
 * the instance is created when the class is initialized, so callers use Instance.
 */
using System;
using Common.Framework;

namespace Common.Domain
{
    [Serializable]
    public class MinDateTime : SimpleDateTime
    {
        #region Static Fields
        private static MinDateTime theInstance = new MinDateTime();
        #endregion

        #region Constructors
        protected MinDateTime() : base(MinimumDateTime.Value) { }
        #endregion
        
        #region Static Properties

        #region Public
        public static MinDateTime Instance
        {
            get { return theInstance; }
        }
        #endregion

        #endregion
    }
}

/*
 * Groups several IDisposable objects so that disposing the group disposes each of them through
 * Disposer, after which the list is dropped.
 */
namespace Common.Framework
{
    using System;
    using System.Collections.Generic;

    public class Disposables : DisposableBase
    {
        #region Constructors

        public Disposables(params IDisposable[] disposables)
        {
            itsDisposables = new List<IDisposable>(disposables);
        }
        #endregion

        #region Methods

        public virtual void Add(params IDisposable[] disposables)
        {
            itsDisposables.AddRange(disposables);
        }
        #endregion

        #region Dispose

        protected override void DisposeManagedResources()
        {
            if (ReferenceEquals(itsDisposables, null))
                return;
            Disposer.Dispose(itsDisposables);
            // Clearing the list makes a repeated dispose a no-op through the null check above, so
            // Add is only valid before disposal.
            itsDisposables = null;
        }
        #endregion

        #region Member Variables

        private List<IDisposable> itsDisposables;
        #endregion
    }
}

/*
 * Holds a native error-list pointer for the managed API; unlike the other wrappers, it creates no
 * Event and so receives no notifications.
 */
using System;

namespace Belrilor.BrickInterop.CanOpen
{
    /// <summary>
    /// Wrapper class for ICoBrErrorList interface of the Brick Interopability Toolkit.
    /// </summary>
    public partial class ErrorList : IDisposable
    {

        #region constructurs / destructor

        /// <summary>
        /// Only stores the pointer; no notification registration is made, so there is no event map
        /// to release later.
        /// </summary>
        internal unsafe ErrorList(ICoBrErrorList* errorList)
        {
            this.cErrorList = errorList;
        }
        #endregion

        #region predefined methods
        #endregion

        #region ErrorList entity specific methods
        #endregion

        #region CoBrErrorList entity specific members

        private unsafe ICoBrErrorList* cErrorList;//it is up to the project to dispose CoBrErrorList

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Drops the native error list when disposing; it is up to the project to dispose it.
        /// </summary>
        protected virtual unsafe void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                cErrorList = null;
            }
        }

        /// <summary>
        /// Disposes this instance.
        /// </summary>
        /// <see cref="IDisposable.Dispose">IDisposable.Dispose</see>
        public void Dispose()
        {
            Dispose(true);

            // This object will be cleaned up by the Dispose method. 
            // Therefore, you should call GC.SupressFinalize to 
            // take this object off the finalization queue
            // and prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}

/*
 * Declares the progress events for opening and cloning projects, and keeps the native
 * project-server pointer together with an Event for notification routing. Explicit disposal calls
 * Cleanup, while the path with disposing false does nothing.
 */
using System;

namespace Belrilor.BrickInterop.CanOpen
{
    #region predefined classes/structs
    #endregion

    /// <summary>
    /// Wrapper class for ICoBrProjectServer interface of the Brick Interopability Toolkit.
    /// </summary>
    public partial class ProjectServer : IDisposable
    {
        #region predefined methods
        #endregion

        #region ProjectServer entity specific methods
        /// <summary>
        /// Progress of methodOpenProject had been made.
        /// Get the progress in percent.
        /// </summary>
        public event EventHandler<ProgressEventArgs> OpenProjectProgress;
        /// <summary>
        /// Progress of methodCloneProject had been made.
        /// Get the progress in percent.
        /// </summary>
        public event EventHandler<ProgressEventArgs> CloneProjectProgress;
        #endregion

        #region CoBrProjectServer entity specific members
        private unsafe ICoBrProjectServer* cProjectServer;
        private Event mEventMap;
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Only explicit disposal reaches Cleanup; a call with false leaves the pointer and the
        /// Event untouched.
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                Cleanup();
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

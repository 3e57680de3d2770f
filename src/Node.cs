/*
 * Wraps a native node pointer and forwards its object-list progress notifications as the
 * GetObjectListProgress event. The constructor stores the pointer and creates an Event that
 * registers ProcessEvent in the shared notification map, with this node as owner. ProcessEvent
 * handles only nkGetObjectListProgress, the same kind ImportedDevice reacts to. Each wrapper
 * creates its own Event and so has its own registration.
 */
using System;

namespace Belrilor.BrickInterop.CanOpen
{
    #region predefined classes/structs
    #endregion

    /// <summary>
    /// Wrapper class for ICoBrNode interface of the Brick Interopability Toolkit.
    /// </summary>
    public partial class Node : IDisposable
    {
        /// <summary>
        /// Callback function for the events of CoBrNode.
        /// </summary>
        private void ProcessEvent(object sender, NotificationEventArgs e)
        {
            if (e.Kind == NotificationKind.nkGetObjectListProgress)
            {
                if (GetObjectListProgress != null)
                {
                    // Same conversion as in the other wrappers: the boxed UInt32 is narrowed to
                    // Byte, and the ProgressEventArgs constructor then rejects anything above 100.
                    ProgressEventArgs eProgressEvent = new ProgressEventArgs((Byte)(UInt32)e.Data);
                    GetObjectListProgress(this, eProgressEvent);
                }
            }
        }

        #region predefined methods
        #endregion

        #region constructurs / destructor

        internal unsafe Node(ICoBrNode* node)
        {
            this.cNode = node;
            // The callback is bound to this instance, so each node raises its own
            // GetObjectListProgress.
            this.mEventMap = new Event(new EventHandler<NotificationEventArgs>(this.ProcessEvent), this);
        }
        #endregion

        #region Node entity specific methods
        /// <summary>
        /// Progress of methodGetObjectList had been made.
        /// Get the progress in percent.
        /// </summary>
        public event EventHandler<ProgressEventArgs> GetObjectListProgress;

        /// <summary>
        /// Gets the node's objects in the areas that aKind selects.
        /// </summary>
        public unsafe ObjectIndex[] GetObjectList(ObjectKind aKind)
        {
            ObjectIndex[] objects;
            ErrorTranslator.HRESULTtoException(cNode->GetObjectList(aKind, mEventMap.GetNotification(), out objects));
            return objects;
        }
        #endregion

        #region CoBrNode entity specific members
        private unsafe ICoBrNode* cNode;//it is up to the project to dispose CoBrNode
        private Event mEventMap;
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Releases the node's Event; the native node stays, as it is up to the project to dispose it.
        /// </summary>
        private void Cleanup()
        {
            mEventMap.Dispose();
        }

        /// <summary>
        /// Nothing is done when disposing is false, so Cleanup runs only through Dispose().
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

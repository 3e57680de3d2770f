/*
 * Wraps a native imported-device pointer and turns its object-list progress notifications into a
 * public event. The constructor stores the pointer and creates an Event with ProcessEvent as
 * callback and this object as owner, which registers it in the shared notification map.
 * ProcessEvent reacts only to nkGetObjectListProgress and raises GetObjectListProgress with a
 * ProgressEventArgs, whose value must lie between 0 and 100. Dispose runs Cleanup only for
 * explicit disposal.
 */
using System;

namespace Belrilor.BrickInterop.CanOpen
{
    #region Progress

    /// <summary>
    /// Event Arguments for Progress events
    /// </summary>
    public class ProgressEventArgs : EventArgs
    {
        public ProgressEventArgs(Byte progress)
        {
            // Byte is never negative, so only values above 100 fail: 100 is accepted and 101
            // throws ArgumentOutOfRangeException.
            if (progress > 100)
            {
                throw new ArgumentOutOfRangeException("progress", "progress must be between 0 and 100.");
            }

            mProgress = progress;
        }

        /// <value>
        /// Current progress.
        /// </value>
        public Byte Progress
        {
            get
            {
                return mProgress;
            }
        }

        private Byte mProgress;
    }
    #endregion

    /// <summary>
    /// Wrapper class for ICoBrImportedDevice interface of the Brick Interopability Toolkit.
    /// Take care that ImportedDevice is the the correct toolkit entitiy only if it is connected to a project.
    /// This wrapper reflects only the CAL entities and does not transform connection states.
    /// So if ImportedDevice gets disposed you should detach the ImportedDevice from the project.
    /// </summary>
    public partial class ImportedDevice : IDisposable
    {
        /// <summary>
        /// Callback function for the events of CoBrImportedDevice.
        /// </summary>
        private void ProcessEvent(object sender, NotificationEventArgs e)
        {
            if (e.Kind == NotificationKind.nkGetObjectListProgress)
            {
                // With no subscribers, no argument object is built and nothing is raised.
                if (GetObjectListProgress != null)
                {
                    // e.Data must be a boxed UInt32, or unboxing throws InvalidCastException; the
                    // cast to Byte then keeps the low 8 bits in an unchecked context, so 42 stays
                    // 42 while 300 becomes 44 and passes the range check.
                    ProgressEventArgs eProgressEvent = new ProgressEventArgs((Byte)(UInt32)e.Data);
                    GetObjectListProgress(this, eProgressEvent);
                }
            }
        }

        #region constructurs / destructor

        /// <summary>
        /// Creating the Event registers ProcessEvent in the shared map with this object as owner,
        /// so notifications for it reach this instance.
        /// </summary>
        internal unsafe ImportedDevice(ICoBrImportedDevice* importedDevice)
        {
            this.cImportedDevice = importedDevice;
            this.mEventMap = new Event(new EventHandler<NotificationEventArgs>(this.ProcessEvent), this);
        }
        #endregion

        #region predefined methods
        #endregion

        #region ImportedDevice entity specific methods
        /// <summary>
        /// Progress of methodGetObjectList had been made.
        /// Get the progress in percent.
        /// </summary>
        public event EventHandler<ProgressEventArgs> GetObjectListProgress;

        /// <summary>
        /// Gets the device's objects in the areas that aKind selects.
        /// </summary>
        public unsafe ObjectIndex[] GetObjectList(ObjectKind aKind)
        {
            ObjectIndex[] objects;
            ErrorTranslator.HRESULTtoException(cImportedDevice->GetObjectList(aKind, mEventMap.GetNotification(), out objects));
            return objects;
        }
        #endregion

        #region CoBrImportedDevice entity specific members

        private unsafe ICoBrImportedDevice* cImportedDevice;//it is up to the project to dispose CoBrImportedDevice
        private Event mEventMap;

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Releases the device's Event; the native device stays, as it is up to the project to dispose it.
        /// </summary>
        private void Cleanup()
        {
            mEventMap.Dispose();
        }

        /// <summary>
        /// When disposing is false nothing happens, so Cleanup runs only through Dispose().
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

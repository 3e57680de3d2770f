/*
 * Relays the native catalog server's add-device progress notifications as the public
 * AddDeviceProgress event. Each value is wrapped in a ProgressEventArgs, which accepts only 0 to
 * 100. The class keeps the native pointer together with the Event that registers ProcessEvent in
 * the shared notification map, and explicit disposal calls Cleanup.
 */
using System;

namespace Belrilor.BrickInterop.CanOpen
{
    #region predefined classes/structs
    #endregion

    /// <summary>
    /// Wrapper class for ICoBrCatalogServer interface of the Brick Interopability Toolkit.
    /// </summary>
    public partial class CatalogServer : IDisposable
    {
        /// <summary>
        /// Callback function for the events of CoBrCatalogServer.
        /// </summary>
        private void ProcessEvent(object sender, NotificationEventArgs e)
        {
            // Every other notification kind is ignored here.
            if (e.Kind == NotificationKind.nkAddDeviceProgress)
            {
                if (AddDeviceProgress != null)
                {
                    // The payload is unboxed as UInt32 and narrowed to Byte before the range
                    // check, so a payload above 255 is first cut to its low 8 bits.
                    ProgressEventArgs eProgressEvent = new ProgressEventArgs((Byte)(UInt32)e.Data);
                    AddDeviceProgress(this, eProgressEvent);
                }
            }
        }

        #region predefined methods
        #endregion

        #region constructurs / destructor

        internal unsafe CatalogServer(ICoBrCatalogServer* catalogServer)
        {
            this.cCatalogServer = catalogServer;
            this.mEventMap = new Event(new EventHandler<NotificationEventArgs>(this.ProcessEvent), this);
        }
        #endregion

        #region CatalogServer entity specific methods
        /// <summary>
        /// Progress of methodAddDevice had been made.
        /// Get the progress in percent.
        /// </summary>
        public event EventHandler<ProgressEventArgs> AddDeviceProgress;

        /// <summary>
        /// Imports the device description (EDS) aFileName into the catalog.
        /// </summary>
        public unsafe ImportedDevice AddDevice(String aFileName)
        {
            ICoBrImportedDevice* device;
            ErrorTranslator.HRESULTtoException(cCatalogServer->AddDevice(aFileName, mEventMap.GetNotification(), out device));
            return new ImportedDevice(device);
        }
        #endregion

        #region CoBrCatalogServer entity specific members
        private unsafe ICoBrCatalogServer* cCatalogServer;//it is up to the project to dispose CoBrCatalogServer
        private Event mEventMap;
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Releases the catalog's Event; the native catalog stays, as it is up to the project to dispose it.
        /// </summary>
        private void Cleanup()
        {
            mEventMap.Dispose();
        }

        /// <summary>
        /// Nothing is done when disposing is false, so cleanup happens only through Dispose().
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

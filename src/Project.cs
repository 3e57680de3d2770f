/*
 * Wraps a native project pointer, exposes it to other wrapper classes, and declares progress
 * events for the calculate, generate, upload and clear-links operations. The constructor stores
 * the pointer and registers ProcessEvent through a new Event, with this project as owner.
 * SetDisposed clears the stored pointer without releasing anything, so WrappedProject returns null
 * from then on. The four-argument LinkObject forwards to the five-argument overload with a fixed
 * last argument.
 */
using System;

namespace Belrilor.BrickInterop.CanOpen
{
    #region predefined classes/structs
    #endregion

    /// <summary>
    /// Wrapper class for ICoBrProject interface of the Brick Interopability Toolkit.
    /// </summary>
    public partial class Project : IDisposable
    {
        /// <summary>
        /// Callback function for the events of CoBrProject.
        /// </summary>
        private void ProcessEvent(object sender, NotificationEventArgs e)
        {
            EventHandler<ProgressEventArgs> progress = null;
            switch (e.Kind)
            {
                case NotificationKind.nkCalculateProgress: progress = CalculateProgress; break;
                case NotificationKind.nkGenerateProgress: progress = GenerateProgress; break;
                case NotificationKind.nkUploadProgress: progress = UploadProgress; break;
                case NotificationKind.nkClearLinksProgress: progress = ClearLinksProgress; break;
            }

            if (progress != null)
            {
                ProgressEventArgs eProgressEvent = new ProgressEventArgs((Byte)(UInt32)e.Data);
                progress(this, eProgressEvent);
            }
        }

        #region constructurs / destructor

        internal unsafe Project(ICoBrProject* project)
        {
            this.cProject = project;
            this.mEventMap = new Event(new EventHandler<NotificationEventArgs>(this.ProcessEvent), this);
        }
        #endregion

        #region predefined methods
        /// <summary>
        /// The producer node and object come first, then the consumer node and object, matching the
        /// order of the ObjectLink fields; the fifth argument is always the byte 255.
        /// </summary>
        public void LinkObject(UInt32 aProdNodeID, ObjectIndex aProdObj, UInt32 aConsNodeID, ObjectIndex aConsObj)
        {
            LinkObject(aProdNodeID, aProdObj, aConsNodeID, aConsObj, 255);
        }

        /// <summary>
        /// Links the producer object of node aProdNodeID to the consumer object of node
        /// aConsNodeID, with the PDO transmission type aTransmissionType.
        /// </summary>
        public unsafe void LinkObject(UInt32 aProdNodeID, ObjectIndex aProdObj, UInt32 aConsNodeID, ObjectIndex aConsObj, Byte aTransmissionType)
        {
            ErrorTranslator.HRESULTtoException(cProject->LinkObject(aProdNodeID, aProdObj, aConsNodeID, aConsObj, aTransmissionType));
        }
        #endregion

        #region Project entity specific methods
        /// <summary>
        /// Progress of methodCalculate had been made.
        /// Get the progress in percent.
        /// </summary>
        public event EventHandler<ProgressEventArgs> CalculateProgress;
        /// <summary>
        /// Progress of methodGenerate had been made.
        /// Get the progress in percent.
        /// </summary>
        public event EventHandler<ProgressEventArgs> GenerateProgress;
        /// <summary>
        /// Progress of methodUpload had been made.
        /// Get the progress in percent.
        /// </summary>
        public event EventHandler<ProgressEventArgs> UploadProgress;
        /// <summary>
        /// Progress of methodClearLinks had been made.
        /// Get the progress in percent.
        /// </summary>
        public event EventHandler<ProgressEventArgs> ClearLinksProgress;

        /// <summary>
        /// Gets the project's device catalog.
        /// </summary>
        public unsafe CatalogServer GetCatalog(CatalogKind aKind)
        {
            ICoBrCatalogServer* catalog;
            ErrorTranslator.HRESULTtoException(cProject->GetCatalog(aKind, out catalog));
            return new CatalogServer(catalog);
        }

        /// <summary>
        /// Adds the node aNodeID to the project, made from the catalog device aDeviceCatalogKey.
        /// </summary>
        public unsafe Node AddNode(String aDeviceCatalogKey, UInt32 aNodeID, AddNodeRule aRule)
        {
            ICoBrNode* node;
            ErrorTranslator.HRESULTtoException(cProject->AddNode(aDeviceCatalogKey, aNodeID, aRule, out node));
            return new Node(node);
        }

        /// <summary>
        /// Calculates the project's links.
        /// </summary>
        public unsafe ErrorList Calculate(CalculateRule aRule)
        {
            ICoBrErrorList* errors;
            ErrorTranslator.HRESULTtoException(cProject->Calculate(aRule, mEventMap.GetNotification(), out errors));
            return new ErrorList(errors);
        }

        /// <summary>
        /// Generates the project's configuration; the project must be calculated first.
        /// </summary>
        public unsafe void Generate(GenerateRule aRule)
        {
            ErrorTranslator.HRESULTtoException(cProject->Generate(aRule, mEventMap.GetNotification()));
        }

        /// <summary>
        /// Uploads the configuration to the devices.
        /// </summary>
        public unsafe void Upload(UploadRule aRule)
        {
            ErrorTranslator.HRESULTtoException(cProject->Upload(aRule, mEventMap.GetNotification()));
        }

        /// <summary>
        /// Removes all links of the project.
        /// </summary>
        public unsafe void ClearLinks()
        {
            ErrorTranslator.HRESULTtoException(cProject->ClearLinks(mEventMap.GetNotification()));
        }

        /// <summary>
        /// Callers get the raw pointer and must handle null once SetDisposed has been called.
        /// </summary>
        internal unsafe ICoBrProject* WrappedProject
        {
            get
            {
                return cProject;
            }
        }

        /// <summary>
        /// Do not attempt to Dispose the cProject pointer as it is no longer valid.
        /// Just set the local pointer to NULL and let the using method handle the
        /// fatal consequences.
        /// </summary>
        internal unsafe void SetDisposed()
        {
            // Only the field is cleared; nothing is released, and later reads through
            // WrappedProject see null.
            cProject = null;
        }
        #endregion

        #region CoBrProject entity specific members
        private unsafe ICoBrProject* cProject;//it is up to the project to dispose CoBrProject
        private Event mEventMap;
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Releases the project's Event; the native project stays, as it goes with its server.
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

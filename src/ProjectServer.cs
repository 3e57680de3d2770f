/*
 * Declares the progress events for opening and cloning projects, and keeps the native
 * project-server pointer together with an Event for notification routing. Explicit disposal calls
 * Cleanup, while the path with disposing false does nothing.
 */
using System;
using System.Collections.Generic;

namespace Belrilor.BrickInterop.CanOpen
{
    #region predefined classes/structs
    #endregion

    /// <summary>
    /// Wrapper class for ICoBrProjectServer interface of the Brick Interopability Toolkit.
    /// </summary>
    public partial class ProjectServer : IDisposable
    {
        /// <summary>
        /// Callback function for the events of CoBrProjectServer.
        /// </summary>
        private void ProcessEvent(object sender, NotificationEventArgs e)
        {
            EventHandler<ProgressEventArgs> progress = null;
            switch (e.Kind)
            {
                case NotificationKind.nkOpenProjectProgress: progress = OpenProjectProgress; break;
                case NotificationKind.nkCloneProjectProgress: progress = CloneProjectProgress; break;
            }

            if (progress != null)
            {
                ProgressEventArgs eProgressEvent = new ProgressEventArgs((Byte)(UInt32)e.Data);
                progress(this, eProgressEvent);
            }
        }

        #region predefined methods
        #endregion

        #region constructurs / destructor

        /// <summary>
        /// Creates the toolkit's project server.
        /// </summary>
        public unsafe ProjectServer()
        {
            this.cProjectServer = ICoBrProjectServer.Create();
            this.mEventMap = new Event(new EventHandler<NotificationEventArgs>(this.ProcessEvent), this);
        }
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

        /// <summary>
        /// Opens the project file aFileName.
        /// </summary>
        public unsafe Project OpenProject(String aFileName)
        {
            ICoBrProject* project;
            ErrorTranslator.HRESULTtoException(cProjectServer->OpenProject(aFileName, mEventMap.GetNotification(), out project));
            Project result = new Project(project);
            mProjects.Add(result);
            return result;
        }

        /// <summary>
        /// Creates a copy of aProject with its catalog devices, nodes and links.
        /// </summary>
        public unsafe Project CloneProject(Project aProject)
        {
            ICoBrProject* clone;
            if (aProject.WrappedProject == null)
            {
                throw new ObjectDisposedException(aProject.ToString());
            }
            ErrorTranslator.HRESULTtoException(cProjectServer->CloneProject(aProject.WrappedProject, mEventMap.GetNotification(), out clone));
            Project result = new Project(clone);
            mProjects.Add(result);
            return result;
        }
        #endregion

        #region CoBrProjectServer entity specific members
        private unsafe ICoBrProjectServer* cProjectServer;
        private Event mEventMap;
        private List<Project> mProjects = new List<Project>();//its native projects go with the server
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Marks the projects handed out as disposed, releases the Event and then the native
        /// server, which takes the projects with it; runs once.
        /// </summary>
        private unsafe void Cleanup()
        {
            if (cProjectServer == null)
            {
                return;
            }

            foreach (Project project in mProjects)
            {
                project.SetDisposed();
            }
            mEventMap.Dispose();
            cProjectServer->Release();
            cProjectServer = null;
        }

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

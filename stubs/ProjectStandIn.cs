/*
 * Stand-in for the native toolkit's project server, projects and error lists, which these machines
 * lack. A project keeps its catalog, the IDs of its nodes, its links and whether it has been
 * calculated since its links last changed; the project database itself is not rebuilt, so a
 * project file need only exist.
 */
using System;
using System.Collections.Generic;
using System.IO;

// mState is written through the raw block by ToolkitState.Create.
#pragma warning disable CS0649

namespace Belrilor.BrickInterop.CanOpen
{
    /// <summary>
    /// Stand-in for the toolkit's project server.
    /// </summary>
    internal unsafe struct ICoBrProjectServer
    {
        /// <summary>
        /// Creates a project server: the stand-in's replacement of creating the toolkit's COM object.
        /// </summary>
        public static ICoBrProjectServer* Create()
        {
            return ToolkitState.Create<ICoBrProjectServer>(new ToolkitState(), null);
        }

        /// <summary>
        /// Frees the server together with the projects it opened or cloned.
        /// </summary>
        public Int32 Release()
        {
            ToolkitState.Of<ToolkitState>(mState).Release();
            return ToolkitState.S_OK;
        }

        /// <summary>
        /// Opens an existing project file as a new, empty project.
        /// </summary>
        public Int32 OpenProject(String aFileName, Notification* aNotifier, out ICoBrProject* aProject)
        {
            aProject = null;
            if (!File.Exists(aFileName))
            {
                return ToolkitState.STG_E_FILENOTFOUND;
            }

            ToolkitState server = ToolkitState.Of<ToolkitState>(mState);
            aProject = ToolkitState.Create<ICoBrProject>(new ProjectState(null), server);
            server.Progress(aNotifier, tagNotificationKind.nkOpenProjectProgress, 0);
            return ToolkitState.S_OK;
        }

        /// <summary>
        /// Creates a project with the catalog devices, nodes and links of aSource.
        /// </summary>
        public Int32 CloneProject(ICoBrProject* aSource, Notification* aNotifier, out ICoBrProject* aClone)
        {
            ToolkitState server = ToolkitState.Of<ToolkitState>(mState);
            ProjectState clone = new ProjectState(aSource->State);
            aClone = ToolkitState.Create<ICoBrProject>(clone, server);
            server.Progress(aNotifier, tagNotificationKind.nkCloneProjectProgress, clone.mNodes.Count);
            return ToolkitState.S_OK;
        }

        private IntPtr mState;
    }

    /// <summary>
    /// Stand-in for a toolkit project.
    /// </summary>
    internal unsafe struct ICoBrProject
    {
        /// <summary>
        /// The project's state.
        /// </summary>
        internal ProjectState State
        {
            get
            {
                return ToolkitState.Of<ProjectState>(mState);
            }
        }

        /// <summary>
        /// The project's one catalog, whatever the kind.
        /// </summary>
        public Int32 GetCatalog(CatalogKind aKind, out ICoBrCatalogServer* aCatalog)
        {
            aCatalog = State.cCatalog;
            return ToolkitState.S_OK;
        }

        /// <summary>
        /// Adds a node with the objects of the catalog device aDeviceCatalogKey.
        /// </summary>
        public Int32 AddNode(String aDeviceCatalogKey, UInt32 aNodeID, AddNodeRule aRule, out ICoBrNode* aNode)
        {
            ProjectState project = State;
            ObjectIndex[] objects;
            aNode = null;
            if (aNodeID < 1 || aNodeID > 127)
            {
                return ToolkitState.E_NODEID_OUT_OF_RANGE;
            }
            if (project.mNodes.Contains(aNodeID))
            {
                return ToolkitState.E_NODEID_PRESENT;
            }
            if (!project.mCatalog.mDevices.TryGetValue(aDeviceCatalogKey, out objects))
            {
                return ToolkitState.E_DEVICE_KEY_NOT_FOUND;
            }

            project.mNodes.Add(aNodeID);
            aNode = ToolkitState.Create<ICoBrNode>(new ObjectListState(objects), project);
            return ToolkitState.S_OK;
        }

        /// <summary>
        /// Keeps a link from a producer object to a consumer object.
        /// </summary>
        public Int32 LinkObject(UInt32 aProdNodeID, ObjectIndex aProdObj, UInt32 aConsNodeID, ObjectIndex aConsObj, Byte aTransmissionType)
        {
            ProjectState project = State;
            if (!project.mNodes.Contains(aProdNodeID) || !project.mNodes.Contains(aConsNodeID))
            {
                return ToolkitState.E_NODEID_NOT_FOUND;
            }
            if (!project.mLinks.TryAdd((aProdNodeID, aProdObj, aConsNodeID, aConsObj), aTransmissionType))
            {
                return ToolkitState.W_CONNECTION_EXISTS;
            }

            project.mCalculated = false;
            return ToolkitState.S_OK;
        }

        /// <summary>
        /// Calculates the links; the stand-in finds no errors.
        /// </summary>
        public Int32 Calculate(CalculateRule aRule, Notification* aNotifier, out ICoBrErrorList* aErrors)
        {
            ProjectState project = State;
            project.Progress(aNotifier, tagNotificationKind.nkCalculateProgress, project.mLinks.Count);
            project.mCalculated = true;
            aErrors = ToolkitState.Create<ICoBrErrorList>(new ToolkitState(), project);
            return ToolkitState.S_OK;
        }

        /// <summary>
        /// Generates the configuration of each node, once the links are calculated.
        /// </summary>
        public Int32 Generate(GenerateRule aRule, Notification* aNotifier)
        {
            ProjectState project = State;
            if (!project.mCalculated)
            {
                return ToolkitState.W_NOT_CALCULATED;
            }

            project.Progress(aNotifier, tagNotificationKind.nkGenerateProgress, project.mNodes.Count);
            return ToolkitState.S_OK;
        }

        /// <summary>
        /// Uploads the configuration to each node.
        /// </summary>
        public Int32 Upload(UploadRule aRule, Notification* aNotifier)
        {
            ProjectState project = State;
            project.Progress(aNotifier, tagNotificationKind.nkUploadProgress, project.mNodes.Count);
            return ToolkitState.S_OK;
        }

        /// <summary>
        /// Removes every link.
        /// </summary>
        public Int32 ClearLinks(Notification* aNotifier)
        {
            ProjectState project = State;
            Int32 count = project.mLinks.Count;
            project.mLinks.Clear();
            project.mCalculated = false;
            project.Progress(aNotifier, tagNotificationKind.nkClearLinksProgress, count);
            return ToolkitState.S_OK;
        }

        private IntPtr mState;
    }

    /// <summary>
    /// Stand-in for a toolkit error list; its state is a plain ToolkitState, as the stand-in
    /// finds no errors.
    /// </summary>
    internal struct ICoBrErrorList
    {
        internal IntPtr mState;
    }

    /// <summary>
    /// State of a project of the stand-in.
    /// </summary>
    internal unsafe sealed class ProjectState : ToolkitState
    {
        /// <summary>
        /// A new project with its own catalog; with aSource, a copy of its devices, nodes and links.
        /// </summary>
        internal ProjectState(ProjectState aSource)
        {
            cCatalog = Create<ICoBrCatalogServer>(mCatalog, this);
            if (aSource != null)
            {
                mCatalog.mDevices = new Dictionary<String, ObjectIndex[]>(aSource.mCatalog.mDevices);
                mNodes = new HashSet<UInt32>(aSource.mNodes);
                mLinks = new Dictionary<(UInt32, ObjectIndex, UInt32, ObjectIndex), Byte>(aSource.mLinks);
            }
        }

        internal readonly CatalogState mCatalog = new CatalogState();
        internal readonly ICoBrCatalogServer* cCatalog;
        internal HashSet<UInt32> mNodes = new HashSet<UInt32>();
        /// <summary>
        /// Producer node and object, consumer node and object, and the link's transmission type.
        /// </summary>
        internal Dictionary<(UInt32, ObjectIndex, UInt32, ObjectIndex), Byte> mLinks = new Dictionary<(UInt32, ObjectIndex, UInt32, ObjectIndex), Byte>();
        internal Boolean mCalculated;
    }
}

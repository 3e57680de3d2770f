/*
 * Stand-in for the native toolkit's catalog server, imported devices and nodes, which these
 * machines lack. A catalog device is read from an EDS file: each section named by an object index
 * ([1000]) or by an index and a subindex ([1018sub2]) is one object of the device.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

// mState is written through the raw block by ToolkitState.Create.
#pragma warning disable CS0649

namespace Belrilor.BrickInterop.CanOpen
{
    /// <summary>
    /// Stand-in for a project's catalog server.
    /// </summary>
    internal unsafe struct ICoBrCatalogServer
    {
        /// <summary>
        /// Reads the objects of an EDS file into the catalog, under the file name without folder
        /// and extension; a device with the same key is replaced.
        /// </summary>
        public Int32 AddDevice(String aFileName, Notification* aNotifier, out ICoBrImportedDevice* aDevice)
        {
            aDevice = null;
            if (!File.Exists(aFileName))
            {
                return ToolkitState.STG_E_FILENOTFOUND;
            }

            List<ObjectIndex> objects = new List<ObjectIndex>();
            foreach (String line in File.ReadLines(aFileName))
            {
                Match section = cObjectSection.Match(line.Trim());
                if (section.Success)
                {
                    ObjectIndex index = new ObjectIndex();
                    index.dwMainIndex = Convert.ToUInt16(section.Groups[1].Value, 16);
                    index.dwSubIndex = section.Groups[2].Success ? Convert.ToByte(section.Groups[2].Value, 16) : (Byte)0;
                    if (!objects.Contains(index))
                    {
                        objects.Add(index);
                    }
                }
            }

            CatalogState catalog = ToolkitState.Of<CatalogState>(mState);
            ObjectIndex[] device = objects.ToArray();
            catalog.mDevices[Path.GetFileNameWithoutExtension(aFileName)] = device;
            aDevice = ToolkitState.Create<ICoBrImportedDevice>(new ObjectListState(device), catalog);
            catalog.Progress(aNotifier, tagNotificationKind.nkAddDeviceProgress, device.Length);
            return ToolkitState.S_OK;
        }

        private static readonly Regex cObjectSection = new Regex(@"^\[([0-9A-F]{4})(?:sub([0-9A-F]{1,2}))?\]$", RegexOptions.IgnoreCase);
        private IntPtr mState;
    }

    /// <summary>
    /// Stand-in for a device imported into a catalog.
    /// </summary>
    internal unsafe struct ICoBrImportedDevice
    {
        /// <summary>
        /// The device's objects in the areas that aKind selects.
        /// </summary>
        public Int32 GetObjectList(ObjectKind aKind, Notification* aNotifier, out ObjectIndex[] aObjects)
        {
            return ToolkitState.Of<ObjectListState>(mState).GetObjectList(aKind, aNotifier, out aObjects);
        }

        private IntPtr mState;
    }

    /// <summary>
    /// Stand-in for a node of a project.
    /// </summary>
    internal unsafe struct ICoBrNode
    {
        /// <summary>
        /// The node's objects in the areas that aKind selects.
        /// </summary>
        public Int32 GetObjectList(ObjectKind aKind, Notification* aNotifier, out ObjectIndex[] aObjects)
        {
            return ToolkitState.Of<ObjectListState>(mState).GetObjectList(aKind, aNotifier, out aObjects);
        }

        private IntPtr mState;
    }

    /// <summary>
    /// State of a catalog of the stand-in: the objects of each device, by catalog key.
    /// </summary>
    internal sealed class CatalogState : ToolkitState
    {
        internal Dictionary<String, ObjectIndex[]> mDevices = new Dictionary<String, ObjectIndex[]>();
    }

    /// <summary>
    /// State of an imported device or a node of the stand-in: its objects, in EDS file order.
    /// </summary>
    internal unsafe sealed class ObjectListState : ToolkitState
    {
        internal ObjectListState(ObjectIndex[] aObjects)
        {
            mObjects = aObjects;
        }

        /// <summary>
        /// Lists the objects in the areas that aKind selects, with progress per listed object.
        /// </summary>
        internal Int32 GetObjectList(ObjectKind aKind, Notification* aNotifier, out ObjectIndex[] aObjects)
        {
            aObjects = Array.FindAll(mObjects, o => Array.Exists(cAreas, a => (aKind & a.Kind) == a.Kind && o.dwMainIndex >= a.First && o.dwMainIndex <= a.Last));
            Progress(aNotifier, tagNotificationKind.nkGetObjectListProgress, aObjects.Length);
            return S_OK;
        }

        /// <summary>
        /// The object areas of the ObjectKind values. An area is selected when aKind holds all the bits
        /// of its kind, so a combination of the four area kinds does not select okAll's 0000h..9FFFh.
        /// </summary>
        private static readonly (ObjectKind Kind, UInt16 First, UInt16 Last)[] cAreas =
        {
            (ObjectKind.okAll, 0x0000, 0x9FFF),
            (ObjectKind.okCommunicationArea, 0x1000, 0x1FFF),
            (ObjectKind.okProfileArea, 0x2000, 0x3FFF),
            (ObjectKind.okNetworkVariableArea, 0x4000, 0x4FFF),
            (ObjectKind.okManufacturerArea, 0x5000, 0x9FFF),
        };
        private readonly ObjectIndex[] mObjects;
    }
}

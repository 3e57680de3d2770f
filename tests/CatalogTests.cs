/*
 * Checks catalog import and node creation against the small EDS file that NetworkFixture writes.
 * It covers which objects each ObjectKind selects, the percent sequence each progress event
 * delivers, and the COMException messages for a missing file, bad node IDs and an unknown device
 * key. It also checks that a node's events and disposal affect only that node.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Belrilor.BrickInterop.CanOpen;
using Xunit;

namespace Belrilor.BrickInterop.CanOpen.Tests
{
    public class CatalogTests
    {
        /// <summary>
        /// The EDS sections in file order. [1018] and [1018sub0] both parse to 1018h/0 and the
        /// second is dropped, so nine matching sections give eight objects, with 0005h last.
        /// </summary>
        private static readonly ObjectIndex[] cAllObjects =
        {
            NetworkFixture.Object(0x1000), NetworkFixture.Object(0x1018, 0), NetworkFixture.Object(0x1018, 1),
            NetworkFixture.Object(0x1018, 2), NetworkFixture.Object(0x2000), NetworkFixture.Object(0x2001),
            NetworkFixture.Object(0x5000), NetworkFixture.Object(0x0005),
        };

        [Fact]
        public void AddDeviceImportsTheEdsObjectsByArea()
        {
            using (NetworkFixture network = new NetworkFixture())
            {
                CatalogServer catalog = network.Project.GetCatalog(CatalogKind.ckBothCoreAndUser);
                List<Byte> added = new List<Byte>();
                // AddDevice reports one event per imported object, at (i+1)*100/8 for eight
                // objects: 12, 25, 37, 50, 62, 75, 87, 100.
                catalog.AddDeviceProgress += (sender, e) => added.Add(e.Progress);

                ImportedDevice device = catalog.AddDevice(network.EdsFile);
                List<Byte> listed = new List<Byte>();
                // Attached after AddDevice, so this list holds only events from GetObjectList
                // calls.
                device.GetObjectListProgress += (sender, e) => listed.Add(e.Progress);

                Assert.Equal(8, added.Count);
                Assert.Equal(100, added[7]);
                Assert.Equal(new[] { cAllObjects[0], cAllObjects[1], cAllObjects[2], cAllObjects[3] }, device.GetObjectList(ObjectKind.okCommunicationArea));
                // Only the first listing has run at this point: four communication objects give
                // 25, 50, 75, 100.
                Assert.Equal(new Byte[] { 25, 50, 75, 100 }, listed);
                // okAll spans 0000h..9FFFh, so 0005h is included.
                Assert.Equal(cAllObjects, device.GetObjectList(ObjectKind.okAll));
                // The four area kinds together start at 1000h and skip 0005h, leaving the first
                // seven objects.
                Assert.Equal(cAllObjects[..7], device.GetObjectList(ObjectKind.okCommunicationArea | ObjectKind.okProfileArea | ObjectKind.okNetworkVariableArea | ObjectKind.okManufacturerArea));
                Assert.Equal(new[] { cAllObjects[6] }, device.GetObjectList(ObjectKind.okManufacturerArea));
                // A missing EDS file fails with STG_E_FILENOTFOUND, whose message is File not
                // found.
                COMException error = Assert.Throws<COMException>(() => catalog.AddDevice(network.EdsFile + ".missing"));
                Assert.Equal("File not found", error.Message);
            }
        }

        [Fact]
        public void AddNodeRejectsBadIDsAndUnknownDevices()
        {
            using (NetworkFixture network = new NetworkFixture())
            {
                // Imports the device under the key io and takes ID 5, for the duplicate check
                // below.
                network.AddNodes(5);

                // Valid IDs are 1..127, so 0 and 128 fail, while 127 is accepted at the end.
                Assert.Equal("NodeID is out of range", Assert.Throws<COMException>(() => network.Project.AddNode(NetworkFixture.DeviceKey, 0, AddNodeRule.arAllowEmptyDevice)).Message);
                Assert.Equal("NodeID is out of range", Assert.Throws<COMException>(() => network.Project.AddNode(NetworkFixture.DeviceKey, 128, AddNodeRule.arAllowEmptyDevice)).Message);
                Assert.Equal("NodeID already present", Assert.Throws<COMException>(() => network.Project.AddNode(NetworkFixture.DeviceKey, 5, AddNodeRule.arAllowEmptyDevice)).Message);
                // Only io was imported, so the key other is not in the catalog.
                Assert.Equal("given device key not found in catalog", Assert.Throws<COMException>(() => network.Project.AddNode("other", 6, AddNodeRule.arAllowEmptyDevice)).Message);
                network.Project.AddNode(NetworkFixture.DeviceKey, 127, AddNodeRule.arAllowEmptyDevice);
            }
        }

        [Fact]
        public void NodeListsItsObjectsAndOnlyItsOwnEventsFire()
        {
            using (NetworkFixture network = new NetworkFixture())
            {
                Node[] nodes = network.AddNodes(1, 2);
                List<Byte> first = new List<Byte>();
                List<Byte> second = new List<Byte>();
                nodes[0].GetObjectListProgress += (sender, e) => first.Add(e.Progress);
                nodes[1].GetObjectListProgress += (sender, e) => second.Add(e.Progress);

                // The profile area 2000h..3FFFh holds 2000h and 2001h, giving progress 50 and 100.
                Assert.Equal(new[] { cAllObjects[4], cAllObjects[5] }, nodes[0].GetObjectList(ObjectKind.okProfileArea));
                // An empty result still reports a single 100, which is the third entry expected
                // below.
                Assert.Empty(nodes[0].GetObjectList(ObjectKind.okNetworkVariableArea));

                Assert.Equal(new Byte[] { 50, 100, 100 }, first);
                // Node 2's handler saw nothing from node 1's listings.
                Assert.Empty(second);
                nodes[0].Dispose();
                Assert.Throws<ObjectDisposedException>(() => nodes[0].GetObjectList(ObjectKind.okAll));
                // Node 2 still works after node 1 is disposed, and its eight-object listing ends
                // at 100.
                Assert.Equal(cAllObjects, nodes[1].GetObjectList(ObjectKind.okAll));
                Assert.Equal(100, second[7]);
            }
        }
    }
}

/*
 * Tests the Project's link, calculate, generate, upload and clear-links calls on a NetworkFixture
 * network with added nodes. Each test subscribes to a progress event, collects every reported byte
 * into a list and compares the whole sequence, so a missing or extra step fails the test. Each
 * fixture is disposed by its using block.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Belrilor.BrickInterop.CanOpen;
using Xunit;

namespace Belrilor.BrickInterop.CanOpen.Tests
{
    public class ProjectTests
    {
        [Fact]
        public void LinkObjectKeepsLinksThatCalculateWorksThrough()
        {
            using (NetworkFixture network = new NetworkFixture())
            {
                network.AddNodes(1, 2);
                List<Byte> progress = new List<Byte>();
                // Calculate reports one step per link here, so two links give 50 and then 100.
                network.Project.CalculateProgress += (sender, e) => progress.Add(e.Progress);

                network.Project.LinkObject(1, NetworkFixture.Object(0x2000), 2, NetworkFixture.Object(0x2000));
                network.Project.LinkObject(1, NetworkFixture.Object(0x2001), 2, NetworkFixture.Object(0x2001));
                network.Project.Calculate(CalculateRule.crAutomatic);

                Assert.Equal(new Byte[] { 50, 100 }, progress);
                // The call to the unknown node 9 must throw and must add no link.
                COMException unknown = Assert.Throws<COMException>(() => network.Project.LinkObject(1, NetworkFixture.Object(0x2000), 9, NetworkFixture.Object(0x2000)));
                Assert.Equal("NodeID not found", unknown.Message);
                // Linking the same pair again must not add a third link: the second Calculate
                // still reports only 50 and 100, not thirds.
                network.Project.LinkObject(1, NetworkFixture.Object(0x2000), 2, NetworkFixture.Object(0x2000));
                network.Project.Calculate(CalculateRule.crAutomatic);
                Assert.Equal(new Byte[] { 50, 100, 50, 100 }, progress);
            }
        }

        [Fact]
        public void GenerateNeedsCalculateAndReportsProgressPerNode()
        {
            using (NetworkFixture network = new NetworkFixture())
            {
                network.AddNodes(1, 2, 3, 4);
                List<Byte> progress = new List<Byte>();
                network.Project.GenerateProgress += (sender, e) => progress.Add(e.Progress);

                // Generate before any Calculate must report no progress, so only the later call
                // adds entries.
                network.Project.Generate(GenerateRule.None);
                network.Project.Calculate(CalculateRule.crAutomatic);
                network.Project.Generate(GenerateRule.None);

                // Generate reports one step per node, so four nodes give 25, 50, 75 and 100.
                Assert.Equal(new Byte[] { 25, 50, 75, 100 }, progress);
            }
        }

        [Fact]
        public void UploadReportsProgress()
        {
            using (NetworkFixture network = new NetworkFixture())
            {
                network.AddNodes(1);
                List<Byte> progress = new List<Byte>();
                network.Project.UploadProgress += (sender, e) => progress.Add(e.Progress);

                network.Project.Upload(UploadRule.urIncludeAll);

                // With a single node, Upload reports just one step at 100.
                Assert.Equal(new Byte[] { 100 }, progress);
            }
        }

        [Fact]
        public void ClearLinksReportsProgressPerLinkAndUndoesCalculate()
        {
            using (NetworkFixture network = new NetworkFixture())
            {
                network.AddNodes(1, 2);
                network.Project.LinkObject(1, NetworkFixture.Object(0x2000), 2, NetworkFixture.Object(0x2000));
                network.Project.LinkObject(2, NetworkFixture.Object(0x2001), 1, NetworkFixture.Object(0x2001));
                network.Project.Calculate(CalculateRule.crAutomatic);
                List<Byte> progress = new List<Byte>();
                network.Project.ClearLinksProgress += (sender, e) => progress.Add(e.Progress);
                network.Project.GenerateProgress += (sender, e) => progress.Add(e.Progress);

                network.Project.ClearLinks();
                network.Project.Generate(GenerateRule.None);

                // Only ClearLinks reports here, once per link. The Generate after it adds nothing,
                // because clearing undoes the earlier Calculate.
                Assert.Equal(new Byte[] { 50, 100 }, progress);
                network.Project.Calculate(CalculateRule.crAutomatic);
                network.Project.Generate(GenerateRule.None);
                // After recalculating with no links, Generate reports once per node again, which
                // gives 50 and 100 for two nodes.
                Assert.Equal(new Byte[] { 50, 100, 50, 100 }, progress);
                // Linking must still succeed after ClearLinks.
                network.Project.LinkObject(1, NetworkFixture.Object(0x2000), 2, NetworkFixture.Object(0x2000));
            }
        }
    }
}

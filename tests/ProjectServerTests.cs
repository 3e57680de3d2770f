/*
 * Checks opening and cloning on the project server. It covers the progress each call reports, that
 * a clone keeps the source's node IDs, and that disposing a server leaves its projects unusable
 * from another server.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Belrilor.BrickInterop.CanOpen;
using Xunit;

namespace Belrilor.BrickInterop.CanOpen.Tests
{
    public class ProjectServerTests
    {
        [Fact]
        public void OpenProjectReportsProgressAndGivesAWorkingProject()
        {
            using (NetworkFixture network = new NetworkFixture())
            {
                List<Byte> progress = new List<Byte>();
                network.Server.OpenProjectProgress += (sender, e) => progress.Add(e.Progress);

                Project project = network.Server.OpenProject(network.ProjectFile);

                // Opening counts no work items, so it reports a single event at 100.
                Assert.Equal(new Byte[] { 100 }, progress);
                // A freshly opened project with no nodes can be calculated at once.
                Assert.NotNull(project.Calculate(CalculateRule.crAutomatic));
                COMException error = Assert.Throws<COMException>(() => network.Server.OpenProject(network.ProjectFile + ".missing"));
                Assert.Equal("File not found", error.Message);
            }
        }

        [Fact]
        public void CloneProjectReportsProgressPerNodeAndKeepsTheNodes()
        {
            using (NetworkFixture network = new NetworkFixture())
            {
                network.AddNodes(1, 2);
                List<Byte> progress = new List<Byte>();
                network.Server.CloneProjectProgress += (sender, e) => progress.Add(e.Progress);

                Project clone = network.Server.CloneProject(network.Project);

                // Cloning reports once per node: two nodes give 50 and 100.
                Assert.Equal(new Byte[] { 50, 100 }, progress);
                // The clone keeps IDs 1 and 2, so 2 is refused and 3 is accepted.
                COMException error = Assert.Throws<COMException>(() => clone.AddNode(NetworkFixture.DeviceKey, 2, AddNodeRule.arAllowEmptyDevice));
                Assert.Equal("NodeID already present", error.Message);
                clone.AddNode(NetworkFixture.DeviceKey, 3, AddNodeRule.arAllowEmptyDevice);
            }
        }

        [Fact]
        public void DisposedServerLeavesItsProjectsDisposed()
        {
            Project project;
            using (NetworkFixture network = new NetworkFixture())
            {
                // The project is kept past the fixture's Dispose, which disposes its server.
                project = network.Project;
            }

            using (ProjectServer other = new ProjectServer())
            {
                // A project of a disposed server cannot be cloned, even by a different server.
                Assert.Throws<ObjectDisposedException>(() => other.CloneProject(project));
            }
        }
    }
}

using System;
using System.IO;
using Belrilor.BrickInterop.CanOpen;
using Xunit;

// The notification map and its instance counter are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Belrilor.BrickInterop.CanOpen.Tests
{
    /// <summary>
    /// A project opened from a temporary project file, with a small EDS file beside it.
    /// </summary>
    internal sealed class NetworkFixture : IDisposable
    {
        public const String DeviceKey = "io";

        public NetworkFixture()
        {
            mFolder = Directory.CreateTempSubdirectory().FullName;
            ProjectFile = Path.Combine(mFolder, "net.cbp");
            EdsFile = Path.Combine(mFolder, DeviceKey + ".eds");
            File.WriteAllText(ProjectFile, "");
            File.WriteAllText(EdsFile, String.Join("\n",
                "[FileInfo]", "FileName=io.eds",
                "[1000]", "ParameterName=Device type",
                "[1018]", "SubNumber=3",
                "[1018sub0]", "[1018sub1]", "[1018sub2]",
                "[2000]", "[2001]", "[5000]", "[0005]"));
            Server = new ProjectServer();
            Project = Server.OpenProject(ProjectFile);
        }

        /// <summary>
        /// Imports the EDS file into the project's catalog and adds a node from it per ID.
        /// </summary>
        public Node[] AddNodes(params UInt32[] aNodeIDs)
        {
            Project.GetCatalog(CatalogKind.ckBothCoreAndUser).AddDevice(EdsFile);
            return Array.ConvertAll(aNodeIDs, id => Project.AddNode(DeviceKey, id, AddNodeRule.arAllowEmptyDevice));
        }

        public static ObjectIndex Object(UInt16 aMainIndex, Byte aSubIndex = 0)
        {
            return new ObjectIndex { dwMainIndex = aMainIndex, dwSubIndex = aSubIndex };
        }

        public void Dispose()
        {
            Server.Dispose();
            Directory.Delete(mFolder, true);
        }

        public readonly ProjectServer Server;
        public readonly Project Project;
        public readonly String ProjectFile;
        public readonly String EdsFile;
        private readonly String mFolder;
    }
}

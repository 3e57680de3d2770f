/*
 * Runs every job of the library once on a project file and an EDS file: imports the device, adds
 * nodes 1 and 2 from it, lists their objects, links them, calculates, generates, uploads and
 * clears the links, printing each progress event on the way.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Belrilor.BrickInterop.CanOpen;

namespace Belrilor.BrickInterop.CanOpen.Example
{
    public static class Program
    {
        /// <summary>
        /// Returns 1 when fewer than two arguments are given or any call throws a COMException, and
        /// 0 once every job has run.
        /// </summary>
        public static Int32 Main(String[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("usage: dotnet run --project example -- <project file> <EDS file>");
                return 1;
            }

            try
            {
                using (ProjectServer server = new ProjectServer())
                {
                    // Each handler is attached before the call it reports on; attached afterwards,
                    // it would miss the progress of that call.
                    server.OpenProjectProgress += Print("OpenProjectProgress");
                    using (Project project = server.OpenProject(args[0]))
                    using (CatalogServer catalog = project.GetCatalog(CatalogKind.ckBothCoreAndUser))
                    {
                        catalog.AddDeviceProgress += Print("AddDeviceProgress");
                        // The catalog files the device under the EDS file's name without folder
                        // and extension; the returned device is not used, so it is disposed at
                        // once.
                        catalog.AddDevice(args[1]).Dispose();

                        // This matches the catalog key, e.g. "/data/io.eds" gives "io".
                        String key = Path.GetFileNameWithoutExtension(args[1]);
                        // Both nodes come from one device, so they list the same objects; node IDs
                        // must lie in 1..127 and differ.
                        Node[] nodes = { project.AddNode(key, 1, AddNodeRule.arAllowEmptyDevice), project.AddNode(key, 2, AddNodeRule.arAllowEmptyDevice) };
                        for (Int32 i = 0; i < nodes.Length; i++)
                        {
                            nodes[i].GetObjectListProgress += Print("GetObjectListProgress");
                            ObjectIndex[] objects = nodes[i].GetObjectList(ObjectKind.okAll);
                            // Each object prints as a four-digit hex main index and a hex
                            // subindex, e.g. main 1018h with sub 2 as "1018h/2".
                            Console.WriteLine("node " + (i + 1) + ": " + String.Join(", ", Array.ConvertAll(objects, o => o.dwMainIndex.ToString("X4") + "h/" + o.dwSubIndex.ToString("X"))));
                        }

                        project.CalculateProgress += Print("CalculateProgress");
                        project.GenerateProgress += Print("GenerateProgress");
                        project.UploadProgress += Print("UploadProgress");
                        project.ClearLinksProgress += Print("ClearLinksProgress");
                        ObjectIndex[] producers = nodes[0].GetObjectList(ObjectKind.okProfileArea | ObjectKind.okManufacturerArea);
                        if (producers.Length == 0)
                        {
                            Console.WriteLine("no object in 2000h-9FFFh to link");
                        }
                        else
                        {
                            // Node 2 has the same objects as node 1, so its filtered list has an
                            // element 0 whenever producers does.
                            project.LinkObject(1, producers[0], 2, nodes[1].GetObjectList(ObjectKind.okProfileArea | ObjectKind.okManufacturerArea)[0]);
                        }
                        project.Calculate(CalculateRule.crAutomatic).Dispose();
                        project.Generate(GenerateRule.None);
                        project.Upload(UploadRule.urIncludeAll);
                        project.ClearLinks();
                        Array.ForEach(nodes, node => node.Dispose());
                    }
                }
                return 0;
            }
            catch (COMException e)
            {
                // The HRESULT prints as eight hex digits, e.g. 0x80030002 for a missing file.
                Console.WriteLine(e.Message + " (0x" + e.ErrorCode.ToString("X8") + ")");
                return 1;
            }
        }

        /// <summary>
        /// A handler that prints each progress of the event aEventName.
        /// </summary>
        private static EventHandler<ProgressEventArgs> Print(String aEventName)
        {
            // Each call returns a new handler that captures the event name and prints lines such
            // as "CalculateProgress: 50%".
            return (sender, e) => Console.WriteLine(aEventName + ": " + e.Progress + "%");
        }
    }
}

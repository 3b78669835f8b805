/*
 * Holds the fixed catalogue of gateway parts and motherboards and looks entries up by id. Every
 * lookup rebuilds the full list and searches it, so callers get fresh values and may change them
 * without touching the catalogue. Gateway.StarterGateway and SetBoardByID take boards and parts
 * from here, and InstallComponent reads the board's slot counts. DisplayCapacity turns a part's
 * one stat into a labelled string.
 */
using System.Collections.Generic;
using Structs;

namespace Models
{
    public class Hardware
    {
        /// <summary>
        /// List.Find returns default for a struct when nothing matches, so an unknown id yields a
        /// part with null id, Type CPU and no stats rather than an error; installing it uses the
        /// board's cpu slots.
        /// </summary>
        public static GatewayHardwareComponent GetComponentByID(string id)
        {
            return GetAllComponents().Find(x => x.id == id);
        }
        
        /// <summary>
        /// An unknown id likewise yields a default board whose slot counts are all 0, so every
        /// later InstallComponent on it throws; the board field is then non-null, so the
        /// missing-board check does not catch it.
        /// </summary>
        public static GatewayHardwareBoard GetBoardByID(string id)
        {
            return GetAllBoards().Find(x => x.id == id);
        }
        
        /// <summary>
        /// Each part sets only the stat for its Type and leaves the others null; cost is set for
        /// all. Ids must stay unique because lookup returns the first match.
        /// </summary>
        public static List<GatewayHardwareComponent> GetAllComponents()
        {
            List<GatewayHardwareComponent> components = new List<GatewayHardwareComponent>();
            // CPU tier, C1 to C4: cpu rises 19, 23, 27, 31 while cost climbs from 400 to 1200. C1
            // is the starter CPU.
            components.Add(new GatewayHardwareComponent()
            {
                Type = GatewayHardwareType.CPU,
                id = "C1",
                Vendor = "Opticorp",
                Name = "Phoenix 1800X",
                cpu = 19,
                cost = 400,
            });
            components.Add(new GatewayHardwareComponent()
            {
                Type = GatewayHardwareType.CPU,
                id = "C2",
                Vendor = "Opticorp",
                Name = "Phoenix 2800X",
                cpu = 23,
                cost = 650,
            });
            components.Add(new GatewayHardwareComponent()
            {
                Type = GatewayHardwareType.CPU,
                id = "C3",
                Vendor = "Opticorp",
                Name = "Phoenix 3800X",
                cpu = 27,
                cost = 850,
            });
            components.Add(new GatewayHardwareComponent()
            {
                Type = GatewayHardwareType.CPU,
                id = "C4",
                Vendor = "Opticorp",
                Name = "Phoenix 4800X-D",
                cpu = 31,
                cost = 1200,
            });
            // RAM tier, R1 to R4: ram doubles each step from 128 to 1024. R1 is the starter RAM;
            // B1 to B3 take two sticks, so B1 tops out at 2048 with two R4.
            components.Add(new GatewayHardwareComponent()
            {
                Type = GatewayHardwareType.RAM,
                id = "R1",
                Vendor = "Multicon",
                Name = "Anchor LT 128",
                ram = 128,
                cost = 60,
            });
            components.Add(new GatewayHardwareComponent()
            {
                Type = GatewayHardwareType.RAM,
                id = "R2",
                Vendor = "Multicon",
                Name = "Anchor LT 256",
                ram = 256,
                cost = 110,
                
            });
            components.Add(new GatewayHardwareComponent()
            {
                Type = GatewayHardwareType.RAM,
                id = "R3",
                Vendor = "Multicon",
                Name = "Anchor LT 512",
                ram = 512,
                cost = 200,
            });
            components.Add(new GatewayHardwareComponent()
            {
                Type = GatewayHardwareType.RAM,
                id = "R4",
                Vendor = "Multicon",
                Name = "Anchor LT 1024",
                ram = 1024,
                cost = 390,
            });
            // NPU tier, T1 to T3: only B3 and B5 have an npu slot, one each, so these parts fit on
            // no other board.
            components.Add(new GatewayHardwareComponent()
            {
                Type = GatewayHardwareType.NPU,
                id = "T1",
                Vendor = "Estivan",
                Name = "Socrates T1",
                npu = 1000,
                cost = 800,
            });
            components.Add(new GatewayHardwareComponent()
            {
                Type = GatewayHardwareType.NPU,
                id = "T2",
                Vendor = "Estivan",
                Name = "Socrates T2",
                npu = 2500,
                cost = 1500,
            });
            components.Add(new GatewayHardwareComponent()
            {
                Type = GatewayHardwareType.NPU,
                id = "T3",
                Vendor = "Estivan",
                Name = "Socrates T3",
                npu = 5000,
                cost = 2750,
            });
            // NET tier, N1 to N4, from 100 to 1000. Every board has one net slot, so a gateway
            // holds one of these; N1 is the starter.
            components.Add(new GatewayHardwareComponent()
            {
                Type = GatewayHardwareType.NET,
                id = "N1",
                Vendor = "Linecom",
                Name = "Highway 100M",
                net = 100,
                cost = 50,
            });
            components.Add(new GatewayHardwareComponent()
            {
                Type = GatewayHardwareType.NET,
                id = "N2",
                Vendor = "Linecom",
                Name = "Highway 200M",
                net = 200,
                cost = 100,
            });
            components.Add(new GatewayHardwareComponent()
            {
                Type = GatewayHardwareType.NET,
                id = "N3",
                Vendor = "Linecom",
                Name = "Highway 500M",
                net = 500,
                cost = 250,
            });
            components.Add(new GatewayHardwareComponent()
            {
                Type = GatewayHardwareType.NET,
                id = "N4",
                Vendor = "Linecom",
                Name = "Highway 1G",
                net = 1000,
                cost = 500,
            });
            // DISK tier, D1 to D4, from 1000 to 10000. D1 is the starter; B4 and B5 take two
            // disks, so two D4 give a total of 20000.
            components.Add(new GatewayHardwareComponent()
            {
                Type = GatewayHardwareType.DISK,
                id = "D1",
                Vendor = "Wuxi",
                Name = "230 EVO",
                disk = 1000,
                cost = 75,
            });
            components.Add(new GatewayHardwareComponent()
            {
                Type = GatewayHardwareType.DISK,
                id = "D2",
                Vendor = "Wuxi",
                Name = "270 EVO",
                disk = 2000,
                cost = 150,
            });
            components.Add(new GatewayHardwareComponent()
            {
                Type = GatewayHardwareType.DISK,
                id = "D3",
                Vendor = "Wuxi",
                Name = "330 EVO",
                disk = 5000,
                cost = 290,
            });
            components.Add(new GatewayHardwareComponent()
            {
                Type = GatewayHardwareType.DISK,
                id = "D4",
                Vendor = "Wuxi",
                Name = "370 EVO",
                disk = 10000,
                cost = 830,
            });
            return components;
        }

        /// <summary>
        /// Gateway.InstallComponent reads each slot count as the most parts of that type allowed; 0
        /// bars that type entirely.
        /// </summary>
        public static List<GatewayHardwareBoard> GetAllBoards()
        {
            List<GatewayHardwareBoard> boards = new List<GatewayHardwareBoard>();
            // B1 is the starter board used by StarterGateway; its counts fit the four starter
            // parts exactly, with room for one more RAM.
            boards.Add(new GatewayHardwareBoard()
            {
                id = "B1",
                Vendor = "Mahondex",
                Name = "APT Z560 DAGGER",
                cpu = 1,
                disk = 1,
                ram = 2,
                npu = 0,
                net = 1,
            });
            boards.Add(new GatewayHardwareBoard()
            {
                id="B2",
                Vendor = "Mahondex",
                Name = "APT Z660 PIKE",
                cpu = 2,
                disk = 1,
                ram = 2,
                npu = 0,
                net = 1,
            });
            boards.Add(new GatewayHardwareBoard()
            {
                id="B3",
                Vendor = "Mahondex",
                Name = "APT Z670 HALBERD",
                cpu = 2,
                disk = 1,
                ram = 2,
                npu = 1,
                net = 1,
            });
            // B4 and B5 double the CPU, RAM and disk slots of B2 and B3; four C4 on B4 give a CPU
            // total of 124.
            boards.Add(new GatewayHardwareBoard()
            {
                id="B4",
                Vendor = "Mahondex",
                Name = "APT Z760 MACE",
                cpu = 4,
                disk = 2,
                ram = 4,
                npu = 0,
                net = 1,
            });
            boards.Add(new GatewayHardwareBoard()
            {
                id="B5",
                Vendor = "Mahondex",
                Name = "APT Z770 ARBALEST",
                cpu = 4,
                disk = 2,
                ram = 4,
                npu = 1,
                net = 1,
            });
            return boards;
        }

        /// <summary>
        /// Formats only the stat that matches Type, with its unit text; R2, for example, gives 256
        /// GB. A null stat prints with an empty number, and a type outside the switch returns null.
        /// </summary>
        public static string DisplayCapacity(GatewayHardwareComponent component)
        {
            string val = null;
            switch (component.Type)
            {
                case GatewayHardwareType.CPU:
                    val = $"{component.cpu} Gq/s";
                    break;
                case GatewayHardwareType.RAM:
                    val = $"{component.ram} GB";
                    break;
                case GatewayHardwareType.NET:
                    val = $"{component.net} Mbps";
                    break;
                case GatewayHardwareType.NPU:
                    val = $"{component.npu} MT/s";
                    break;
                case GatewayHardwareType.DISK:
                    val = $"{component.disk} GB";
                    break;
                default: break;
            }

            return val;
        }
    }
}

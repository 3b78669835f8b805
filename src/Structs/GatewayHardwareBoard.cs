/*
 * Motherboard record; each int is how many parts of that type InstallComponent allows.
 */
using System;

namespace Structs
{
    [Serializable]
    public struct GatewayHardwareBoard
    {
        public string id;
        public string Vendor;
        public string Name;
        public int cpu;
        public int npu;
        public int net;
        public int ram;
        public int disk;
    }
}

/*
 * Hardware part types and the part record. A catalogue part sets only the stat matching its Type
 * and leaves the others null, which Gateway totals skip.
 */
using System;

namespace Structs
{
    public enum GatewayHardwareType
    {
        CPU,
        NPU,
        NET,
        RAM,
        DISK,
    }

    [Serializable]
    public struct GatewayHardwareComponent
    {
        public string id;
        public GatewayHardwareType Type;
        public string Vendor;
        public string Name;
        public float cost;
        public float? cpu;
        public float? npu;
        public float? net;
        public float? ram;
        public float? disk;
    }
}

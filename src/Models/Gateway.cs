/*
 * Models the player's gateway machine: a board whose slot counts cap how many parts of each type
 * fit, the installed parts, the installed programs and an address. StarterGateway fills a new
 * instance with board B1 and one each of C1, R1, D1 and N1. InstallComponent enforces the slot
 * limits, and the GetTotal methods sum the installed stats. A board must be set before any part
 * goes in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using JetBrains.Annotations;
using Structs;
using UnityEngine;

namespace Models
{
    [Serializable]
    public class Gateway
    {
        [CanBeNull] public string ipAddress;
        public GatewayHardwareBoard? board = null; 
        public List<GatewayHardwareComponent> components;
        public List<SoftwareProgram> programs;

        public Gateway()
        {
            components = new List<GatewayHardwareComponent>();
            programs = new List<SoftwareProgram>();
            ipAddress = null;
        }

        /// <summary>
        /// Returns this so it chains off new Gateway(). B1 allows cpu 1, ram 2, disk 1 and net 1,
        /// so each of the four installs fits; the components list is reset first so repeated calls
        /// do not hit the limits.
        /// </summary>
        public Gateway StarterGateway()
        {
            board = Hardware.GetBoardByID("B1");
            components = new List<GatewayHardwareComponent>();
            
            InstallComponent(Hardware.GetComponentByID("C1"));
            InstallComponent(Hardware.GetComponentByID("R1"));
            InstallComponent(Hardware.GetComponentByID("D1"));
            InstallComponent(Hardware.GetComponentByID("N1"));
            ipAddress = GenerateRandomIP();
            return this;
        }

        public void SetBoardByID(string id)
        {
            board = Hardware.GetBoardByID(id);
        }

        public void InstallComponent(GatewayHardwareComponent component)
        {
            if (board == null)
            {
                throw new Exception("Cannot add components without board initialized! Please SetBoardByID first");
            }

            // Slot check example on B1: ram is 2, so R1 and then a second RAM part install (counts
            // 0 and 1), and a third throws since 2 >= 2; any NPU part throws because B1's npu is
            // 0.
            var alreadyInstalled = components.Where(x => x.Type == component.Type).Count();
            var capacity = 0;
            switch (component.Type)
            {
                case GatewayHardwareType.CPU:
                    capacity = board.Value.cpu;
                    break;
                case GatewayHardwareType.NPU:
                    capacity = board.Value.npu;
                    break;
                case GatewayHardwareType.NET:
                    capacity = board.Value.net;
                    break;
                case GatewayHardwareType.RAM:
                    capacity = board.Value.ram;
                    break;
                case GatewayHardwareType.DISK:
                    capacity = board.Value.disk;
                    break;
                default: break;
            }

            if (alreadyInstalled >= capacity)
            {
                Debug.Log($"[Gateway.InstallComponent] Cannot install {component.Type} component. alreadyInstalled {alreadyInstalled} off {capacity} capacity");
                throw new Exception($"Cannot install {component.Type} component. Board capacity of {capacity} exceeded");
            }

            Debug.Log($"[Gateway.InstallComponents] Installing component {component.Type} {component.Vendor}, {component.Name}");
            components.Add(component);
            Debug.Log($"[Gateway.InstallComponent] Done! Total capacity: cpu={GetTotalCPU()} npu={GetTotalNPU()} ram={GetTotalRAM()} net={GetTotalNET()} disk={GetTotalDisk()}");
        }

        public void InstallComponents(List<GatewayHardwareComponent> addComponents)
        {
            // Parts go in one at a time; if one throws, those before it stay installed.
            foreach (var component in addComponents)
            {
                InstallComponent(component);
            }
        }

        public void InstallSoftwareProgram(SoftwareProgram program)
        {
            // Appends with no duplicate or resource check.
            programs.Add(program);
        }
        

        public float? GetTotalCPU()
        {
            // Sum over nullable floats skips nulls and gives 0 when no parts match; the starter
            // gateway gives cpu 19 and ram 128.
            return components.FindAll(x => x.Type == GatewayHardwareType.CPU).Sum(x => x.cpu);
        }

        public float? GetTotalNPU()
        {
            return components.FindAll(x => x.Type == GatewayHardwareType.NPU).Sum(x => x.npu);
        }

        public float? GetTotalRAM()
        {
            return components.FindAll(x => x.Type == GatewayHardwareType.RAM).Sum(x => x.ram);
        }

        public float? GetTotalNET()
        {
            return components.FindAll(x => x.Type == GatewayHardwareType.NET).Sum(x => x.net);
        }

        public float? GetTotalDisk()
        {
            return components.FindAll(x => x.Type == GatewayHardwareType.DISK).Sum(x => x.disk);
        }

        public string GenerateRandomIP()
        {
            // Sixteen random bytes form an IPv6 address, returned in its text form.
            var random = new System.Random();
            var bytes = new byte[16];
            random.NextBytes(bytes);
            return new IPAddress(bytes).ToString();
        }

        public List<SoftwareProgram> GetInstalledPrograms()
        {
            // Returns the live list, so edits by the caller change the gateway.
            return programs;
        }
    }
}

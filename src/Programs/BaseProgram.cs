/*
 * Abstract Unity component giving each program an externally set UUID, a stored CPU allocation, a
 * fixed title and usage getters that return 1.
 */
using UnityEngine;

namespace Programs
{
    public abstract class BaseProgram : MonoBehaviour, IProgram
    {
        private float _cpuAllocation = 0.0f;
        private string _uuid;
        public void setProgramUUID(string uuid)
        {
            _uuid = uuid;
        }
        public string getProgramUUID()
        {
            return _uuid;
        }

        public void QuitProgram()
        {
            // Invokes TerminateProgram on components of this GameObject and its ancestors with the
            // UUID, which is null until setProgramUUID runs.
            SendMessageUpwards("TerminateProgram", getProgramUUID());
        }

        public string getTitle()
        {
            return "Untitled Program";
        }

        public void setCPUAllocation(float percentage)
        {
            _cpuAllocation =  percentage;
        }
        public float getCPUUsage()
        {
            return 1f;
        }
        public float getNPUUsage()
        {
            return 1f;
        }
        public float getRAMUsage()
        {
            return 1f;
        }
    }
}

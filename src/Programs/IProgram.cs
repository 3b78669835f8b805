/*
 * Lets a running program be given an id and a CPU share, and be polled for its usage.
 */
namespace Programs
{
    public interface IProgram
    {
        public void setProgramUUID(string uuid);
        public void setCPUAllocation(float percentage);
        public float getCPUUsage();
        public float getNPUUsage();
        public float getRAMUsage();
    }
}

/*
 * Root of a saved game; the constructor sets up a new game with a default player, the starter
 * gateway and a fixed start time.
 */
using System;
using JetBrains.Annotations;

namespace Models.GameSaveData
{
    [Serializable]
    public class Version0
    {
        public int version;
        public DateTime CurrentTime;
        public Player player;
        public Gateway gateway;
        
        public Version0()
        {
            player = new Player();
            gateway = new Gateway().StarterGateway();
            CurrentTime = new DateTime(year: 2349, 4, 19, 6, 30, 0); 
        }
    }
}

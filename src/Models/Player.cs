/*
 * Player profile stored in the save; it holds only a display name.
 */
using System;
using JetBrains.Annotations;

namespace Models
{
    [Serializable]
    public class Player
    {
        public string playerName = "Untitled Player";
    }
}

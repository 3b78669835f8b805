/*
 * Catalogue entry for a program: its id, display name and icon key.
 */
using System;

namespace Structs
{
    [Serializable]
    public struct SoftwareProgram
    {
        public string id;
        public string name;
        public string icon;
    }
}

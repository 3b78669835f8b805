/*
 * Builds the catalogue of installable programs by id. Each call returns a new list, and
 * Gateway.InstallSoftwareProgram stores struct copies of the entries.
 */
using System.Collections.Generic;
using Structs;

namespace Models
{
    public class Software
    {
        public static List<SoftwareProgram> GetAllPrograms()
        {
            List<SoftwareProgram> programs = new List<SoftwareProgram>();
            programs.Add(new SoftwareProgram()
            {
                id = "P0",
                name = "Terminal",
                icon = "terminal"
            });
            programs.Add(new SoftwareProgram()
            {
                id = "P1",
                name = "Browser",
                icon = "browser"
            });
            return programs;
        }
    }
}

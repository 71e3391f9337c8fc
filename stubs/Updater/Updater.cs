// Stand-in for the device maker's flashing programs, TPMS_Updata_Tool_V200.B.exe and
// ObdUpdate.exe, which can't be had here; the build puts it under both names in bin/reference/.
// It flashes nothing: it reads the .hex file it is given, prints one line naming the program it
// stands in for, the file and the file's number of lines, and exits 0. It prints an error and
// exits 1 when the file can't be read.
using System;
using System.IO;
using System.Reflection;

namespace Updater
{
    static class Program
    {
        static int Main(string[] args)
        {
            string name = Path.GetFileName(Assembly.GetEntryAssembly().Location);
            try {
                string[] lines = File.ReadAllLines(args[0]);
                Console.WriteLine(name + ": " + args[0] + ", " + lines.Length + " lines");
                return 0;
            } catch (Exception ex) {
                Console.Error.WriteLine(name + ": can't read the update file: " + ex.Message);
                return 1;
            }
        }
    }
}

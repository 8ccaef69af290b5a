// Plain stand-in for the Configurator tool, which can't be had here. Its file version (6.1.0.0, set
// in Stubs.csproj) lies inside the range the merge assistant accepts. It merges nothing: it records
// the arguments it was started with as a line on standard output and in Configurator.log beside it.
using System;
using System.IO;

namespace Vector.DaVinci.Stubs
{
    static class Configurator
    {
        static void Main(string[] args)
        {
            // Options stay bare and their values are quoted, as the assistant writes them.
            string line = string.Join(" ", Array.ConvertAll(args, a => a.StartsWith("-") ? a : "\"" + a + "\""));
            Console.WriteLine(line);
            File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Configurator.log"), line + Environment.NewLine);
        }
    }
}

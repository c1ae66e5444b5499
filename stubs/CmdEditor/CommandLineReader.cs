// Stand-in for the editor command-line helper (CmdEditor): reads "-CustomArgs:Key=Value;Key2=Value2" from the process command line.
using System;

namespace CmdEditor
{
    public static class CommandLineReader
    {
        const string Prefix = "-CustomArgs:";

        public static string GetCommandLine() { return Environment.CommandLine; }

        public static string GetCustomArgument(string name)
        {
            foreach (string arg in Environment.GetCommandLineArgs())
            {
                if (!arg.StartsWith(Prefix)) continue;
                foreach (string kv in arg.Substring(Prefix.Length).Split(';'))
                {
                    int e = kv.IndexOf('=');
                    if (e > 0 && kv.Substring(0, e) == name) return kv.Substring(e + 1);
                }
            }
            return null;
        }
    }
}

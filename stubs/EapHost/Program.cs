// Stand-in for the EAP server host program (the real EAP server, its consoles and its server agent
// can't be had here): reads EapHost commands, one a line, from standard input.
using System;

namespace EapHost
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            using (var host = new Host(Console.Out))
            {
                Console.WriteLine("EapHost: control service at {0}", host.ServiceAddress);
                Console.WriteLine("commands: metadata FILE | profile NAME CODE=VALUE ... | issue TOKEN SID [FULLNAME] | read TOKEN | revoke TOKEN | action TEXT | custom NAME | agent | quit");
                string line;
                while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
                    host.Execute(line);
            }
            // the agent window's thread, if any, ends with the process
            Environment.Exit(0);
        }
    }
}

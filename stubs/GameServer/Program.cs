// Stand-in for the game's server: the console program. Usage:
//   GameServer [--port 9100] [--accounts FILE]
// Each line typed on the console is a command for the connected client (see Server.Execute).
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 9100;
            string accounts = Server.GetDefaultAccountsPath();
            for (int ii = 0; ii < args.Length; ii++)
            {
                if (args[ii] == "--port" && ii + 1 < args.Length && int.TryParse(args[ii + 1], out port))
                {
                    ii++;
                }
                else if (args[ii] == "--accounts" && ii + 1 < args.Length)
                {
                    accounts = args[++ii];
                }
                else
                {
                    Console.Error.WriteLine("usage: GameServer [--port 9100] [--accounts FILE]");
                    return 1;
                }
            }

            Server server = new Server(accounts);
            server.Start(port);
            Console.WriteLine("game server on 127.0.0.1:" + server.GetPort() + " with " + accounts);
            Console.WriteLine(Server.COMMANDS);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string reply = server.Execute(line);
                if (reply.Length > 0)
                {
                    Console.WriteLine(reply);
                }
            }
            // Without a console the server keeps serving until the process is stopped.
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}

// The start: dotnet run --project start [-- --server host:port] [--data dir]
// Opens the splash scene, runs the frame loop and reads one command a line on standard input
// (click <object path>, type <object path> <text>, key <KeyCode name>, wait <seconds>, pause <seconds>, screen, quit;
// a name in a path may end in #N, the Nth active object of that name).
using System;

namespace Start
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var start = new GameStart(Console.Out);
            start.Boot(GameStart.ServerSetting(args), GameStart.DataSetting(args));
            start.Run(Console.In);
            return 0;
        }
    }
}

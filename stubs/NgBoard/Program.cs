// Stand-in for the NG board (a device that is not here): see NgBoard.cs.
// dotnet run --project stubs/NgBoard -- [ethernetPort [rs232Port]]   (defaults 6000 and 6001, 127.0.0.1 only)
using System.Threading;

namespace NgBoard
{
    public class Program
    {
        public static void Main(string[] args)
        {
            new Board(args.Length > 0 ? int.Parse(args[0]) : 6000, args.Length > 1 ? int.Parse(args[1]) : 6001).Start();
            Thread.Sleep(Timeout.Infinite);
        }
    }
}

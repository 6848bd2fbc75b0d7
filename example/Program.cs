// Example: the LanneRa.test component used as a caller would, against an NG board or its stand-in (stubs/NgBoard).
using System;
using LanneRa;

namespace Example
{
    public class Program
    {
        public static void Main(string[] args)
        {
            // Requires a mode word plus an address argument; for example, "ethernet" alone gives
            // Length 1, prints the usage line and exits before any connection object exists.
            if (args.Length < 2 || (args[0] != "ethernet" && args[0] != "rs232"))
            {
                Console.WriteLine("usage: example ethernet <ip address> [port] | example rs232 <com port number>");
                return;
            }
            test ng = new test();
            if (args[0] == "ethernet")
            {
                ng.PortType = test.TpcCon.ETHERNET;
                ng.IpAddr = args[1];
                // A third argument sets the port; without it, IPPort keeps whatever value the
                // object already holds.
                if (args.Length > 2)
                    ng.IPPort = int.Parse(args[2]);
            }
            else
            {
                ng.PortType = test.TpcCon.RS232;
                ng.ComPort = int.Parse(args[1]);
            }
            // All settings are assigned before Connect, so the chosen port type and address are in
            // place when it runs.
            ng.Connect();
            // Writes 123456 to address 0x10000, and the next line reads that same address back, so
            // the printout shows whether the value round-trips.
            ng.WriteInt32(0x10000, 123456);
            Console.WriteLine("WriteInt32 123456, ReadInt32: " + ng.ReadInt32(0x10000));
            Console.WriteLine("SystemVar._SYSTEM_VER: " + ng.SystemVar._SYSTEM_VER);
            Console.WriteLine("BoardNg.Hardware.Ng_Adc(0): " + ng.BoardNg.Hardware.Ng_Adc(0));
            ng.Close();
        }
    }
}

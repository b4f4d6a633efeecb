// Runs the drive stand-in on a serial port until Enter is pressed:
//   socat pty,raw,echo=0,link=/tmp/drive pty,raw,echo=0,link=/tmp/athena &
//   dotnet run --project stubs/ModbusDrive -- /tmp/drive 9600
using System;

namespace ModbusDrive
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            using var drive = new Drive(args[0], args.Length > 1 ? int.Parse(args[1]) : 9600);
            drive.Start();
            Console.WriteLine($"Drive (slave {Drive.SlaveId}) on {args[0]}; Enter stops it.");
            Console.ReadLine();
        }
    }
}

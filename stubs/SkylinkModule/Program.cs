// Runs the Skylink module stand-in on a serial port until Enter is pressed:
//   socat pty,raw,echo=0,link=/tmp/skylink pty,raw,echo=0,link=/tmp/skyassistant &
//   mono stubs/SkylinkModule/bin/Debug/net48/SkylinkModule.exe /tmp/skylink radio 0x20
// The type is radio, rtk, range or flow; the model is the heartbeat's product_ver.
using System;

namespace SkylinkModule
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            byte type;
            switch (args[1])
            {
                case "radio": type = Module.TypeRadio; break;
                case "rtk": type = Module.TypeRtk; break;
                case "flow": type = Module.TypeOpticalFlow; break;
                default: type = Module.TypeRangeSensor; break;
            }
            using (var module = new Module(args[0], type, Convert.ToByte(args.Length > 2 ? args[2] : "1", 16)))
            {
                module.Start();
                Console.WriteLine("Skylink module (type {0}, model {1}) on {2}; Enter stops it.", type, module.Model, args[0]);
                Console.ReadLine();
            }
        }
    }
}

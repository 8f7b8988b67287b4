/*
 * Presets and inspects PLC devices held as device=value lines in a file named COM3 in the working
 * directory. Tests use it to seed values before connecting and to check what HostMain wrote.
 */
using System;
using System.IO;
using System.Linq;

namespace HostPC.Tests
{
    /// <summary>The PLC file of port COM3, as the DMT.dll stand-in keeps it in the working directory.</summary>
    public static class Plc
    {
        public static readonly string File = Path.Combine(Environment.CurrentDirectory, "COM3");

        public static void Clear()
        {
            System.IO.File.Delete(File);
        }

        public static void Set(string _sDevice, uint _uValue)
        {
            System.IO.File.AppendAllText(File, _sDevice + "=" + _uValue + "\n");
        }

        public static uint Get(string _sDevice)
        {
            // The last line for a device wins. Including the = in the prefix keeps M1 from
            // matching M10.
            string line = System.IO.File.ReadAllLines(File).LastOrDefault(l => l.StartsWith(_sDevice + "="));
            return line == null ? 0 : uint.Parse(line.Substring(_sDevice.Length + 1));
        }

        public static uint Get32(int _iRegister)
        {
            // Example: D2000=1500 and D2001=2 give 1500 | 2<<16 = 132572.
            return Get("D" + _iRegister) | Get("D" + (_iRegister + 1)) << 16;
        }
    }
}

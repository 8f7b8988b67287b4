// Stand-in for DHDLL, the maker's own logging library, which is served nowhere:
// only the call HostMain makes, writing the current time and the text on one line to the console.
using System;

namespace DHDLL
{
    public static class DH_Console
    {
        public static void DHWriteCurrentTime(string _sText)
        {
            Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + _sText);
        }
    }
}

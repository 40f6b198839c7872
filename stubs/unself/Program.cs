// Stand-in for kit\unself.exe, the PS3 executable decrypter that Form1 starts for an EBOOT.BIN as
// unself.exe "<input>" "<output>". It holds no keys and cannot decrypt: an input that starts with
// the SELF magic "SCE" and a NUL is written unchanged to the output; any other input writes
// nothing and exits 1.
using System;
using System.IO;

namespace Unself
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            byte[] data = File.ReadAllBytes(args[0]);
            if (data.Length < 4 || data[0] != 'S' || data[1] != 'C' || data[2] != 'E' || data[3] != 0)
            {
                Console.Error.WriteLine("unself: " + args[0] + " does not start with the SELF magic \"SCE\\0\"");
                return 1;
            }
            File.WriteAllBytes(args[1], data);
            return 0;
        }
    }
}

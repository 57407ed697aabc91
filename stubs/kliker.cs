// Stand-in for kliker.exe, the program that kliker.zip holds: it notes in its working folder that it started.
using System.IO;

class Kliker
{
    static void Main()
    {
        File.AppendAllText("kliker.log", "kliker started\n");
    }
}

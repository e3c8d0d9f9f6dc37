/*
 * Hands the three command-line arguments to DirectoryCopy, the third parsed as a bool.
 */
namespace CopyDirectory
{
    class Program
    {
        // CopyDirectory.exe "source" "target" true
        static void Main(string[] args)
        {
            DlaNexo.Pomocne.DirectoryCopy(args[0], args[1], bool.Parse(args[2]));
        }
    }
}

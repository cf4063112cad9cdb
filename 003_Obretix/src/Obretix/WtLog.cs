/*
 * Declares a log file name and a static Add method that takes text and a time flag.
 */
namespace Obretix
{
    public class WtLog
    {
        private const string LogFileName = "Log.txt";


        public static void Add(string text, bool isAddTime = false)
        {
        }
    }
}

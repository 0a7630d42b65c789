/*
 * Console entry point that runs one static call and ignores its arguments.
 */
using IGSymbolsAdder_SW;

namespace IGSymbolsAdder_SW_App
{
    class Program
    {
        static void Main(string[] args)
        {
            IGSymbolsAdder_SW.IGSymbolsAdder_SW.AppendIGSymbolTableToAllSWVersions();
        }
    }
}

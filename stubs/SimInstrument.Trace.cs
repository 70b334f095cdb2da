/*
 * STAND-IN: trace commands of the simulated scopes and analysers (what HMCSV writes).
 */
namespace Mivomex_IO_Functions
{
    internal partial class SimInstrument
    {
        bool ExecuteTrace(string cmd, string u)
        {
            return false;
        }
    }
}

/*
 * STAND-IN: screen copies of the simulated instruments (what HMScreenshot writes).
 */
namespace Mivomex_IO_Functions
{
    internal partial class SimInstrument
    {
        bool ExecuteHardcopy(string cmd, string u)
        {
            return false;
        }
    }
}

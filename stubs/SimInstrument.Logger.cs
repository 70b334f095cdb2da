/*
 * STAND-IN: the data logger of the simulated HMC8012 multimeter (stored .csv files).
 */
namespace Mivomex_IO_Functions
{
    internal partial class SimInstrument
    {
        bool ExecuteLogger(string cmd, string u)
        {
            return false;
        }
    }
}

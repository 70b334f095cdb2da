/*
 * Declares the DisplayState, OsziMode and FileState enums, each listing named states and ending
 * with a NONE member.
 */
namespace CalraLin
{
    internal enum DisplayState
    {
        RUN,
        STOP,
        COMP,
        BRE,
        NONE
    }

    internal enum OsziMode
    {
        AUTO,
        NORM,
        NONE
    }

    internal enum FileState
    {
        Loading,
        Saving,
        Ready,
        Error,
        Prepearing,
        NONE
    }
}

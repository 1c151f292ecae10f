/*
 * Four operation modes, each pinned to an explicit integer from 0 to 3.
 */
namespace FennoRix.Operation
{
    public enum OprMode
    {
        Conservative = 0,
        Aggressive = 1,
        ForceRefresh = 2,
        Advanced = 3
    }
}

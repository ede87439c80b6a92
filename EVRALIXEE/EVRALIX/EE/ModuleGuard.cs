namespace EVRALIX.EE
{
    /// <summary>
    /// Stand-in: the ship-track import dialog calls ModuleGuard.Initialize() first in its constructor,
    /// and nothing in the program says what it guards or holds, so it does nothing.
    /// </summary>
    internal static class ModuleGuard
    {
        internal static void Initialize()
        {
        }
    }
}

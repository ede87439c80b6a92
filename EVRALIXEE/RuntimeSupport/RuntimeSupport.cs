// Stand-in for the runtime start-up helper that the part's resource class calls (not in this code
// base): it has nothing to start.
namespace RuntimeSupport
{
    internal static class RuntimeInitializer
    {
        internal static void Initialize() { }
    }
}

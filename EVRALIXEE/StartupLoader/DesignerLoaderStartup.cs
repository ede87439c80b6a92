/*
 * An internal static Initialize method whose body is empty, so calling it has no effect.
 */
namespace StartupLoader
{
    internal class DesignerLoaderStartup
    {
        private static bool initialized;

        internal static void Initialize()
        {
        }
    }
}

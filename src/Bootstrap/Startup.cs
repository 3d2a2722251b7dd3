/*
 * Holds an internal class whose constructor and static Initialize method have empty bodies.
 */
namespace Bootstrap
{
    internal class Startup
    {
        public Startup()
        {
        }

        internal static void Initialize()
        {
        }
    }
}

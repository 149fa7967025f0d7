/*
 * Hands out sequential integer IDs from one process-wide static counter.
 */
namespace BribeVan.Presentation
{
    static class IDGenerator
    {
        private static int id=0;

        public static int NewID()
        {
            // Pre-increment means the first call returns 1, never 0.
            return ++id;
        }
    }
}

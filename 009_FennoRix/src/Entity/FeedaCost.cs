/*
 * Empty internal class: a parameterless constructor and no fields or behavior.
 */
namespace FennoRix.Entity

{
    class FeedaCost
    {
        public FeedaCost()
        {
        }
    }
}

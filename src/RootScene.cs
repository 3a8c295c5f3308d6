/*
 * Base for root scenes, whose creation and termination finish at once without doing anything.
 */
using System.Collections;

namespace DRADEVO
{
    public abstract class RootScene : AppScene
    {
        protected override IEnumerator OnCreate()
        {
            yield break;
        }

        protected override IEnumerator OnTerminate()
        {
            yield break;
        }

        private void OnTitle()
        {
        }
    }
}

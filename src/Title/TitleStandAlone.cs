/*
 * Boots TitleScene on its own with no extra setup, since Initializer is empty.
 */
using UnityEngine;

namespace DRADEVO.Title
{
    public class TitleStandAlone : Main.StandAlone<TitleScene>
    {
        public override void Initializer(TitleScene scene)
        {
        }
    }
}

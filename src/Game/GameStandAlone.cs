/*
 * Lets GameScene run on its own, giving it the title scene's default save-data id as its scene id.
 */
using UnityEngine;
using DRADEVO.Main;
using DRADEVO.Databases;

namespace DRADEVO.Game
{
    public class GameStandAlone : StandAlone<GameScene>
    {
        public override void Initializer(GameScene scene)
        {
            scene.Init(Title.TitleScene.DEFAULT_SAVE_DATA_ID);
        }
    }
}

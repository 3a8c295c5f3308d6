/*
 * Runs the title screen. On creation it loads the Title scene and the save data, makes sure a user
 * exists, grants the daily gacha points, then sets up UITitle and subscribes to its buttons. Play,
 * resume and scene-list choices all end in PlayGame, which changes to GameScene for a save slot.
 * The gacha button checks points before changing to GachaScene. OnTerminate detaches the handlers
 * and unloads the Title scene.
 */
using Lorvitix.SceneManagement;
using System.Collections;

namespace DRADEVO.Title
{
    public class TitleScene : RootScene
    {
        /// <summary>
        /// Carries the chosen slot id from PlayGame to InitializeGameScene, because the initializer
        /// passed to Change receives only the scene.
        /// </summary>
        private int m_EditSceneId;

        public const int DEFAULT_SAVE_DATA_ID = 1;

        private Game.ObjectEditors.SaveData m_SaveData;

        protected override IEnumerator OnCreate()
        {
            yield return base.OnCreate();
            yield return LoadSceneAsync("Title");

            // セーブデータ読み込み
            m_SaveData = Game.ObjectEditors.SaveData.Load();
            var sceneSaveData = m_SaveData.Find(DEFAULT_SAVE_DATA_ID);
            // Resume is offered only when slot 1 exists and holds non-default data; this value
            // sets whether the resume button is interactable.
            var canResume = sceneSaveData != null && !sceneSaveData.IsDefault();
            // ユーザー未作成なら作る
            if(AppManager.I.User == null)
            {
                UnityEngine.Debug.Log("[TitleScene] Userを作成します");
                // The user has to exist before the daily-grant check below, which reads
                // AppManager.I.User directly.
                yield return AppManager.I.CreateUser();
            }
            if (AppManager.I.User.CanGrantDailyGachaPoint())
            {
                // The grant happens before UITitle.Setup reads AppManager.I.GetGachaPoint for its
                // label.
                AppManager.I.User.GrantDailyGachaPoint(5);
                Databases.Database.I.userTable.Save();
                Push<AlertDialogScene>(scene =>
                {
                    var text = string.Format("ガチャポイントが付与されました");
                    scene.Init(text, null);
                });
            }
            yield return UITitle.I.Setup(canResume);

            // Handlers are attached only after Setup finishes, so button events raised earlier are
            // not handled here.
            UITitle.I.onPlay += OnPlay;
            UITitle.I.onResume += OnPlayFromContinued;
            UITitle.I.onGacha += OnGacha;
            UITitle.I.onHelp += OnHelp;
        }

        protected override IEnumerator OnTerminate()
        {
            UITitle.I.onPlay -= OnPlay;
            UITitle.I.onResume -= OnPlayFromContinued;
            UITitle.I.onGacha -= OnGacha;
            UITitle.I.onHelp -= OnHelp;

            yield return UnloadSceneAsync("Title");
            yield return base.OnTerminate();
        }

        private void OnPlay()
        {
            var sceneSaveData = m_SaveData.Find(DEFAULT_SAVE_DATA_ID);

            //セーブデータが無い場合 
            if (sceneSaveData == null || sceneSaveData.IsDefault())
            {
                // Slot 1 is missing or holds only default data, so the game starts at once;
                // otherwise a confirm dialog asks before its data is discarded.
                PlayGame(DEFAULT_SAVE_DATA_ID);
            } else {
                Push<ConfirmDialogScene>(
                    scene =>
                    {
                        var text = "前回の続きがあります\n削除して新規作成しますか？";
                        scene.Init(
                            text,
                            () =>
                            {
                                // On confirm, the slot is cleaned and saved before the game
                                // starts, so GameScene gets slot 1 in its emptied state; the null
                                // cancel callback leaves the slot as it was.
                                sceneSaveData.Clean();
                                m_SaveData.Save(sceneSaveData);
                                PlayGame(DEFAULT_SAVE_DATA_ID);
                            },
                            null
                        );
                    }
                );
            }
        }

        private void OnPlayFromContinued()
        {
            // Unlike OnPlay, the slot is not cleaned, so the existing save data is kept.
            PlayGame(DEFAULT_SAVE_DATA_ID);
        }

        private void InitializeSceneListDialogScene(SceneListDialogScene scene)
        {
            // An edit choice in the list starts the game on that save's id, and no close callback
            // is given.
            scene.Init(OnSelectedEditScene, null);
        }

        private void OnSelectedEditScene(Game.ObjectEditors.SceneSaveData sceneSaveData)
        {
            PlayGame(sceneSaveData.id);
        }

        private void PlayGame(int sceneId)
        {
            m_EditSceneId = sceneId;
            Change<Game.GameScene>(InitializeGameScene, transition: UIManager.I.Loading);
        }

        private void InitializeGameScene(Game.GameScene scene)
        {
            scene.Init(m_EditSceneId);
        }

        private void OnGacha()
        {
            var currentGachaPoint = AppManager.I.GetGachaPoint();
            // A gacha costs one point. For example, with 0 points the alert is shown; with 3
            // points the confirm lists 1 required and 3 held, and only confirming calls GoGacha.
            var requiredGachaPoint = 1;
            //ガチャポイントがたりない
            if (currentGachaPoint < requiredGachaPoint)
            {
                Push<AlertDialogScene>(scene =>
                {
                    // The 5 in this text is a separate literal from the amount granted in
                    // OnCreate, so the two must be changed together.
                    var text = string.Format(
                        "ガチャポイントが足りません\n\n[ガチャポイントの入手方法]\n" +
                        "毎日{0}ポイント付与\n" +
                        "SNSに投稿", 5);
                    scene.Init(text, null);
                });
            }
            //ガチャポイントがたりている
            else
            {
                Push<ConfirmDialogScene>(scene =>
                {
                    var text = string.Format(
                        "ガチャしますか？\n\n" +
                        "必要ガチャポイント: {0}\n" +
                        "所持ガチャポイント: {1}", requiredGachaPoint, currentGachaPoint);
                    scene.Init(text, GoGacha, null );
                });
            }
        }
        private void GoGacha()
        {
            Change<Gacha.GachaScene>(transition: UIManager.I.Loading);
        }

        private void OnHelp()
        {
            Push<HelpDialogScene>(scene =>
            {
                scene.Init(null);
            });
        }
    }
}

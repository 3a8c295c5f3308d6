/*
 * Runs the editing scene: OnCreate loads the "Game" scene, restores the save for m_SceneId into
 * the object editor, camera, telop and lighting, and then hooks autosave to command, camera and
 * telop changes. Init has to be called before OnCreate reads the id. The camera button starts
 * ScreenShot, which hides the editor UI, captures the screen to the gallery and to imagePath, and
 * then offers sharing. Share hands that file to a share chooser, and OnSuccessShare grants points
 * within a limit of three. The title button and Escape both open a confirmation before changing to
 * the title scene.
 */
using Lorvitix.SceneManagement;
using System.Collections;
using UnityEngine;

namespace DRADEVO.Game
{
    public class GameScene : RootScene, IInputHandler
    {
        /// <summary>
        /// Save-data id set by Init; it stays 0 if Init is never called.
        /// </summary>
        int  m_SceneId;
        /// <summary>
        /// PNG file that ScreenShot writes and Share passes to the chooser, so both must resolve to
        /// the same path.
        /// </summary>
        string imagePath => Application.persistentDataPath + "/image.png";

        public void Init(int sceneId)
        {
            m_SceneId = sceneId;
        }

        protected override IEnumerator OnCreate()
        {
            yield return base.OnCreate();
            yield return LoadSceneAsync("Game");
            // Two extra frames pass after the load before the singletons below are used.
            yield return null;
            yield return null;

            // Constructed before UIGame.Setup because Setup receives the command manager.
            CommandManager.I.Construct(ObjectEditor.I.Factory, ObjectEditor.I.Container);
            yield return UIGame.I.Setup(CommandManager.I, Lighting.I);
            UIGame.I.onCamera += OnCamera;
            UIGame.I.onTitle += OnTitle;
            // History is off while restoring, so the initial unselect below is not recorded. It is
            // turned back on once restoring is done.
            CommandManager.I.EnablesHistory = false;


            // セーブデータを読み込む
            // NOTE: 現在は一つのシーンのみ
            {
                // Find returns null when no save exists for this id. A new empty SceneSaveData is
                // then used and the loaded scene is left as is.
                ObjectEditors.SceneSaveData data = ObjectEditors.SaveData.Load().Find(m_SceneId);
                if(data != null)
                {
                    ObjectEditor.I.LoadSceneFromSaveData(data);
                }
                else
                {
                    data = new ObjectEditors.SceneSaveData();
                }

                // Missing sections get defaults, so the camera, telop and lighting steps below can
                // dereference them without further checks.
                if (data.camera == null)
                {
                    data.camera = new ObjectEditors.CameraSaveData(null);
                }
                if (data.telop == null)
                {
                    data.telop = new ObjectEditors.TelopSaveData();
                }
                if (data.lighting == null)
                {
                    data.lighting = new ObjectEditors.LightingSaveData();
                }

                if (data != null)
                {
                    data.camera.ApplyTo(CameraManager.I);
                }

                UIGame.I.telop.TelopText = data.telop.telop;
                UIGame.I.telop.CaptionText = data.telop.caption;

                data.lighting.ToTransform(Lighting.I.transform);
            }

            // 初期の選択状態を反映させておく
            {
                // Handling an UnselectCommand puts the UI into its no-selection state at start.
                ObjectEditors.UnselectCommand command = CommandManager.I.Create<ObjectEditors.UnselectCommand>();
                CommandManager.I.Handle(command);
            }

            CommandManager.I.EnablesHistory = true;

            // Autosave handlers are added only after restoring, so the restore steps above do not
            // write the save back.
            CommandManager.I.onChanged += ()=>
            {
                ObjectEditor.I.SaveScene();
            };
            CameraManager.I.onPressUp += () =>
            {
                ObjectEditor.I.SaveScene();
            };
            UIGame.I.telop.onChanged += () =>
            {
                ObjectEditor.I.SaveScene();
            };
        }

        protected override IEnumerator OnTerminate()
        {
            // Only the UIGame handlers are removed before the scene is unloaded.
            UIGame.I.onCamera -= OnCamera;
            UIGame.I.onTitle -= OnTitle;
            yield return UnloadSceneAsync("Game");
            yield return base.OnTerminate();
        }

        protected override void Update()
        {
            base.Update();

            // Escape opens the same title confirmation as the title button.
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                OnTitle();
            }
        }

        private void GoToTitle()
        {
            Change<Title.TitleScene>(null, UIManager.I.Loading);
        }

        private void OnCamera()
        {
            StartCoroutine(ScreenShot());
        }

        private void OnTitle()
        {
            // The dialog gets GoToTitle as its confirm callback and null for the other one.
            Push<ConfirmDialogScene>(
                (ConfirmDialogScene scene) =>
                {
                    string message = "タイトルに戻りますか？";
                    scene.Init(message, GoToTitle, null);
                }, null
            );
        }

        IEnumerator ScreenShot()
        {
            // Clearing the selection first means no object is selected when the frame is captured.
            ObjectEditors.UnselectCommand command = CommandManager.I.Create<ObjectEditors.UnselectCommand>();
            CommandManager.I.Handle(command);

            UIGame.I.Lock();
            UIGame.I.HideEditor();
            // Registered as an input handler only for the capture and the share dialog, and
            // unregistered at the end.
            InputUpdater.I.Register(this);
            // WaitForEndOfFrame lets the frame finish rendering with the editor hidden before
            // ReadPixels copies the screen.
            yield return new WaitForEndOfFrame();

            int w = Screen.width;
            int h = Screen.height;
            // Full-screen capture in RGB24 without mipmaps, e.g. a 1080x1920 screen gives a
            // 1080x1920 texture.
            Texture2D ss = new Texture2D(w, h, TextureFormat.RGB24, false);
            ss.ReadPixels(new Rect(0f, 0f, w, h), 0, 0);
            ss.Apply();

            // The same texture goes to the device gallery through NativeGallery and, below, is
            // encoded as PNG to imagePath for sharing. It is destroyed once both are done.
            NativeGallery.SaveImageToGallery(ss, "再現CG", "img{0}.png", null);

            string imagePath = Application.persistentDataPath + "/image.png";
            System.IO.File.WriteAllBytes(imagePath, ss.EncodeToPNG());
            Destroy(ss);

            // The flash is awaited before the share dialog is pushed.
            yield return UIGame.I.flash.Flash();

            Push<ConfirmDialogScene>(
                (ConfirmDialogScene scene) =>
                {
                    string confirmMessage = string.Empty;
                    // The share-point hint is added only while a grant is still possible under the
                    // limit of 3.
                    if (AppManager.I.User.CanGrantShareGachaPoint(3))
                    {
                        confirmMessage = "\n\nSNSにシェアをすると\nガチャポイントがもらえます";
                    }
                    string message = string.Format("SNSにシェアしますか？{0}", confirmMessage);
                    scene.Init(message, Share, null);
                }, null
            );

            // The coroutine does not wait for the dialog's answer. The UI lock and input
            // registration are released 0.1 seconds after the dialog is pushed.
            yield return new WaitForSeconds(0.1f);
            InputUpdater.I.Unregister(this);
            UIGame.I.Unlock();
            UIGame.I.ShowEditor();
        }

        private void Share()
        {
            string shareText = "#再現CGメーカー";

            // The chooser receives the hashtag text and the PNG that ScreenShot wrote. Its
            // callback sends a successful result to OnSuccessShare and any other result to
            // OnFailShare.
            SWorker.SocialWorker.CreateChooser(shareText, imagePath,
                (SWorker.SocialWorkerResult result) =>
                {
                    if (result == SWorker.SocialWorkerResult.successed)
                    {
                        OnSuccessShare();
                    }
                    else
                    {
                        OnFailShare();
                    }
                });
        }

        void OnSuccessShare()
        {
            // The limit is checked again here, at share time, because the dialog's hint was
            // computed earlier.
            if (AppManager.I.User.CanGrantShareGachaPoint(3))
            {
                AppManager.I.User.GrantShareGachaPoint(3);
                // The user table is saved right after the grant so the new count persists.
                Databases.Database.I.userTable.Save();

                // Remaining grants for the message: if the count is 2 after this grant, 3 - 2 = 1
                // remains.
                int restSharerCount = 3 - AppManager.I.User.grantCountOfShareGachaPoint;
                Push<AlertDialogScene>(
                    (AlertDialogScene scene) =>
                    {
                        string message = string.Format("ガチャポイントが付与されました\n\nガチャポイント付与対象\n今日はあと{0}回", restSharerCount);
                        scene.Init(message, null);
                    }, null
                );
            }
        }

        void OnFailShare()
        {
        }


        /// <summary>
        /// Priority reported to InputUpdater while this scene is registered during a screenshot.
        /// </summary>
        public int priority
        {
            get { return -10; }
        }

        public bool InputUpdate()
        {
            // どの子のシーンに何を送りたいかわからないので
            // いったんフォーカスが無くても送り届ける方針で
            return true;
        }
    }
}

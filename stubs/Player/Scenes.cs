// Stand-ins for the app's Unity scenes (Main, Common, Title, Game) and prefabs: plain code that builds
// only the objects, components and fields the scripts look up, bind or require.
using DRADEVO.Title;
using UnityEngine;
using UnityEngine.UI;

namespace DRADEVO.Player
{
    public static partial class Scenes
    {
        public static void Register()
        {
            Host.RegisterScene("Main", () => Build.Object<Main.Main>("Main"));
            Host.RegisterScene("Common", BuildCommon);
            Host.RegisterScene("Title", BuildTitle);
            Host.RegisterScene("Game", BuildGame);
            Prefab("UI/ConfirmDialog", BuildConfirmDialog);
            Prefab("UI/AlertDialog", BuildAlertDialog);
            Prefab("UI/HelpDialog", root => Close(root.AddComponent<HelpDialog>().OnClickCloseButton, root));
            Prefab("UI/SceneListDialog", BuildSceneListDialog);
            Host.RegisterResource("GizmoHandleFactory", BuildGizmoHandleFactory);
        }

        private static void Prefab(string path, System.Action<GameObject> build)
        {
            Host.RegisterResource(path, () => Host.Prefab(path.Substring(path.LastIndexOf('/') + 1), build));
        }

        private static void BuildCommon()
        {
            var uiManager = Build.Object<UIManager>("UIManager");
            uiManager.gameObject.AddComponent<Canvas>();
            Build.Bind(uiManager, "m_ActiveCanvas", Build.Object<Canvas>("ActiveCanvas", uiManager.transform));
            var deactiveCanvas = Build.Object<Canvas>("DeactiveCanvas", uiManager.transform);
            deactiveCanvas.gameObject.SetActive(false);
            Build.Bind(uiManager, "m_DeactiveCanvas", deactiveCanvas);
            var loading = Build.Object("Loading", uiManager.transform);
            loading.AddComponent<UIFade>();
            var uiLoading = loading.AddComponent<UILoading>();
            Build.Bind(uiLoading, "m_Logo", Build.Object<Image>("Logo", loading.transform));
            Build.Bind(uiManager, "m_Loading", uiLoading);
            Build.Object<InputUpdater>("InputUpdater");
            Build.Object<InputManager>("InputManager");
        }

        private static void BuildTitle()
        {
            var canvas = Build.Object<Canvas>("Canvas");
            var uiTitle = Build.Object<UITitle>("UITitle", canvas.transform);
            Build.Bind(uiTitle, "m_HavingGachaPointLabel", Build.Text("HavingGachaPointLabel", uiTitle.transform, "{0}"));
            Build.Button("Play", uiTitle.transform, uiTitle.OnPlay);
            Build.Bind(uiTitle, "m_ResumeButton", Build.Button("Resume", uiTitle.transform, uiTitle.OnResume));
            Build.Button("Gacha", uiTitle.transform, uiTitle.OnGacha);
            Build.Button("Help", uiTitle.transform, uiTitle.OnHelp);
            Build.Object<TitleStandAlone>("TitleStandAlone");
        }

        private static void BuildConfirmDialog(GameObject root)
        {
            var dialog = root.AddComponent<ConfirmDialog>();
            Build.Bind(dialog, "m_Message", Build.Text("Message", root.transform));
            Build.Button("Positive", root.transform, dialog.OnClickPositiveButton);
            Build.Button("Negative", root.transform, dialog.OnClickNegativeButton);
        }

        private static void BuildAlertDialog(GameObject root)
        {
            var dialog = root.AddComponent<AlertDialog>();
            Build.Bind(dialog, "m_Message", Build.Text("Message", root.transform));
            Close(dialog.OnClickCloseButton, root);
        }

        private static void Close(UnityEngine.Events.UnityAction onClose, GameObject root)
        {
            Build.Button("Close", root.transform, onClose);
        }

        private static void BuildSceneListDialog(GameObject root)
        {
            var dialog = root.AddComponent<SceneListDialog>();
            Build.Bind(dialog, "m_Content", Build.Object("Content", root.transform).transform);
            Build.Bind(dialog, "m_ItemPrefab", Host.Prefab("SceneListItem", item =>
            {
                var sceneListItem = item.AddComponent<SceneListItem>();
                Build.Button("Edit", item.transform, sceneListItem.OnClickEditButton);
                Build.Button("Delete", item.transform, sceneListItem.OnClickDeleteButton);
            }).GetComponent<SceneListItem>());
            Close(dialog.OnClickCloseButton, root);
        }
    }
}

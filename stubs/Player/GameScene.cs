// Stand-in for the app's Game scene and the editor's prefabs (the selector item and the translate
// handle of GizmoHandleFactory): the objects, components and fields the editor's scripts use.
using DRADEVO.Game;
using DRADEVO.Game.ObjectEditors;
using UnityEngine;
using UnityEngine.UI;

namespace DRADEVO.Player
{
    public static partial class Scenes
    {
        private static void BuildGame()
        {
            var camera = Build.Object<Camera>("Camera");
            var polarTransform = camera.gameObject.AddComponent<PolarTransform>();
            var light = Build.Object<Light>("Lighting");
            light.gameObject.AddComponent<Lighting>();
            light.transform.position = Vector3.up * 3;
            Build.Object<ObjectEditor>("ObjectEditor");
            Build.Bind(Build.Object<CameraManager>("CameraManager"), "m_PolarTransform", polarTransform);

            var canvas = Build.Object<Canvas>("Canvas");
            var uiGame = Build.Object<UIGame>("UIGame", canvas.transform);
            var telop = Build.Object<UITelop>("Telop", uiGame.transform);
            Build.Bind(uiGame, "m_Telop", telop);
            Build.Bind(telop, "m_TelopField", Build.Object<InputField>("TelopField", telop.transform));
            Build.Bind(telop, "m_CaptionField", Build.Object<InputField>("CaptionField", telop.transform));

            var editorRoot = Build.Object("EditorRoot", uiGame.transform);
            Build.Bind(uiGame, "m_EditorRoot", editorRoot);
            var navi = Build.Object<UINavi>("Navi", editorRoot.transform);
            Build.Bind(uiGame, "m_Navi", navi);
            Build.Button("Title", navi.transform, uiGame.OnTitle);
            Build.Button("Camera", Build.Object<UICamera>("UICamera", editorRoot.transform).transform, uiGame.OnCamera);
            BuildInspector(uiGame, editorRoot.transform);

            var operation = Build.Object<UIOperation>("Operation", editorRoot.transform);
            Build.Bind(uiGame, "m_Operation", operation);
            Build.Bind(operation, "m_UndoButton", Build.Button("Undo", operation.transform, operation.OnClickUndoButton));
            Build.Bind(operation, "m_RedoButton", Build.Button("Redo", operation.transform, operation.OnClickRedoButton));

            var lighting = Build.Object<UILighting>("Lighting", editorRoot.transform);
            Build.Bind(uiGame, "m_Lighting", lighting);
            Build.Bind(lighting, "m_LeftButton", Build.Button("Left", lighting.transform, lighting.OnLeft));
            Build.Bind(lighting, "m_RightButton", Build.Button("Right", lighting.transform, lighting.OnRight));
            BuildMenu(editorRoot.transform);

            var flash = Build.Object<Image>("Flash", uiGame.transform);
            Build.Bind(uiGame, "m_Flash", flash.gameObject.AddComponent<UIFlash>());
            var lockObject = Build.Object("Lock", uiGame.transform);
            lockObject.SetActive(false);
            Build.Bind(uiGame, "m_Lock", lockObject);
            Build.Object<GameStandAlone>("GameStandAlone");
        }

        private static void BuildInspector(UIGame uiGame, Transform parent)
        {
            var inspector = Build.Object<UIInspector>("Inspector", parent);
            Build.Bind(uiGame, "m_Inspector", inspector);
            foreach (var value in new[] { "ValueRotationX", "ValueRotationY", "ValueRotationZ", "ValueScale" })
            {
                Build.Bind(inspector, "m_" + value, Build.Text(value, inspector.transform));
            }
            Build.Button("RotateXPlus", inspector.transform, inspector.OnRotateXPlus);
            Build.Button("RotateXMinus", inspector.transform, inspector.OnRotateXMinus);
            Build.Button("RotateYPlus", inspector.transform, inspector.OnRotateYPlus);
            Build.Button("RotateYMinus", inspector.transform, inspector.OnRotateYMinus);
            Build.Button("RotateZPlus", inspector.transform, inspector.OnRotateZPlus);
            Build.Button("RotateZMinus", inspector.transform, inspector.OnRotateZMinus);
            Build.Button("ScalePlus", inspector.transform, inspector.OnScalePlus);
            Build.Button("ScaleMinus", inspector.transform, inspector.OnScaleMinus);
        }

        private static void BuildMenu(Transform parent)
        {
            var menu = Build.Object<UIMenu>("UIMenu", parent);
            var view = Build.Object<UIMenuViewContainer>("UIMenuViewContainer", menu.transform);
            Build.Button("Disposition", view.transform, view.OnClickDispositionButton);

            var edit = Build.Object<UIMenuEditContainer>("UIMenuEditContainer", menu.transform);
            EditButton("Translate", EditMode.Translate, edit.OnClickTranslateButton, edit.transform);
            EditButton("Rotate", EditMode.Rotate, edit.OnClickRotateButton, edit.transform);
            EditButton("Scale", EditMode.Scale, edit.OnClickScaleButton, edit.transform);
            Build.Button("Animation", edit.transform, edit.OnClickAnimationButton);
            Build.Button("Delete", edit.transform, edit.OnClickDeleteButton);
            Close(edit.OnClickCloseButton, edit.gameObject);

            var selection = Build.Object<UIMenuSelectionContainer>("UIMenuSelectionContainer", menu.transform);
            var itemPrefab = Host.Prefab("UISelectorItem", BuildSelectorItem);
            foreach (var name in new[] { "CategorySelector", "Selector" })
            {
                var selector = Build.Object<UISelector>(name, selection.transform);
                Build.Bind(selector, "m_ItemPrefab", itemPrefab);
                Build.Bind(selection, "m_" + name, selector);
            }
            Close(selection.OnClickCloseButton, selection.gameObject);

            var animation = Build.Object<UIMenuAnimationContainer>("UIMenuAnimationContainer", menu.transform);
            Close(animation.OnClickCloseButton, animation.gameObject);
        }

        private static void EditButton(string name, EditMode editMode, UnityEngine.Events.UnityAction onClick, Transform parent)
        {
            var button = Build.Button(name, parent, onClick);
            var editButton = button.gameObject.AddComponent<UIMenuEditButton>();
            Build.Bind(editButton, "m_EditMode", editMode);
            Build.Bind(editButton, "m_SelectedIcon", Build.Object("SelectedIcon", button.transform));
        }

        private static void BuildSelectorItem(GameObject root)
        {
            var item = root.AddComponent<UISelectorItem>();
            Build.Bind(item, "m_Icon", Build.Object<RawImage>("Icon", root.transform));
            Build.Bind(item, "m_LockedIcon", Build.Object<Image>("LockedIcon", root.transform));
            var selected = Build.Object("Selected", root.transform);
            selected.SetActive(false);
            Build.Bind(item, "m_Selected", selected);
        }

        private static Object BuildGizmoHandleFactory()
        {
            var factory = ScriptableObject.CreateInstance<GizmoHandleFactory>();
            Build.Bind(factory, "m_TranslatePrefab", Host.Prefab("GizmoTranslateHandle", root =>
            {
                var handle = root.AddComponent<GizmoTranslateHandle>();
                handle.xAxisObject = Build.Object<GizmoClickDetector>("xAxisObject", root.transform).gameObject;
                handle.yAxisObject = Build.Object<GizmoClickDetector>("yAxisObject", root.transform).gameObject;
                handle.zAxisObject = Build.Object<GizmoClickDetector>("zAxisObject", root.transform).gameObject;
            }));
            return factory;
        }
    }
}

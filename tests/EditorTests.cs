/*
 * Drives the editor as a user would and checks placing, selecting, moving, turning, scaling,
 * posing, deleting with undo and redo, the light, the captions and the camera gestures. EditorApp
 * is shared with EditorRuleTests. Editor starts a fresh app at the title, presses Play to reach
 * scene 1, and then unlocks items for user 1 before any panel is opened. Current reads the object
 * the editor has selected, and Run asserts that the commands print nothing. Results are read from
 * the engine objects, from Look's screen text and, for saving, from SaveData.Load.
 */
using System.Linq;
using DRADEVO.Databases;
using DRADEVO.Game;
using DRADEVO.Game.ObjectEditors;
using UnityEngine;
using Xunit;
using static DRADEVO.Tests.EditorApp;

namespace DRADEVO.Tests
{
    public static class EditorApp
    {
        // The editor on scene 1 as a user reaches it (title, Play), with the given items unlocked.
        public static Player.Player Editor(params (ItemType type, int id)[] unlocked)
        {
            // Each call gets a new save data folder through App.Start, so no test sees another
            // test's scenes or unlocks.
            var player = App.Start("Title");
            player.Run("click Close", "click Play");
            foreach (var (type, id) in unlocked)
            {
                // The user id is 1, and InsertIfNotExists makes a repeated pair harmless.
                Database.I.userItemTable.InsertIfNotExists(1, type, id);
            }
            return player;
        }

        /// <summary>
        /// Human 1 is for placing and Animation 3 for the pose tests.
        /// </summary>
        public static Player.Player WithCharacter() => Editor((ItemType.Human, 1), (ItemType.Animation, 3));

        /// <summary>
        /// Null while nothing is selected, as after Close.
        /// </summary>
        public static EditableObject Current => ObjectEditor.I.CurrentEditableObject;

        // Runs commands that must all be found and clickable.
        public static void Run(this Player.Player player, params string[] lines) => Assert.Equal("", player.Do(lines));
    }

    // Selector items in look order: character, prop category 1, prop category 2, then the Selector's.
    public class EditorTests
    {
        /// <summary>
        /// The appended number is the item's place in the look order described above, counted from
        /// 1, so 4 is the Selector's first entry and 5 its second.
        /// </summary>
        const string Item = "click UISelectorItem(Clone) ";

        [Fact]
        public void PlacesAnUnlockedCharacterAtTheFocusSelected()
        {
            var player = Editor((ItemType.Human, 1));
            // The two-finger swipe first pans the focus away from the origin. Item 5, the second
            // entry, is not unlocked, so nothing is placed.
            player.Run("swipe 2 300 0", "click Disposition", Item + "5");
            Assert.Empty(ObjectEditor.I.Container.All());
            player.Run(Item + "4");
            var screen = player.Look();
            Assert.IsType<EditableHuman>(Current);
            // The pan must have moved the focus; otherwise placing at the focus could not be told
            // apart from placing at the origin.
            Assert.NotEqual(Vector3.zero, CameraManager.I.GetCenter());
            Assert.Equal(CameraManager.I.GetCenter(), Current.transform.position);
            Assert.Contains("UIMenuEditContainer", screen);
            Assert.Contains("ValueScale \"1\"", screen);
            Assert.Contains("xAxisObject", screen);
        }

        [Fact]
        public void PlacesAnUnlockedPropOfTheChosenCategory()
        {
            var player = Editor((ItemType.Stuff, 1));
            // Item 2 switches to the first prop category. As with characters, its second entry
            // places nothing, because only stuff 1 is unlocked.
            player.Run("click Disposition", Item + "2", Item + "5");
            Assert.Empty(ObjectEditor.I.Container.All());
            player.Run(Item + "4");
            var screen = player.Look();
            Assert.IsType<EditableStuff>(Current);
            Assert.Contains("EditableStuff", screen);
            Assert.Contains("Undo [button off]", screen);
            Assert.Contains("Redo [button off]", screen);
        }

        [Fact]
        public void TapSelectsAndCloseUnselects()
        {
            var player = WithCharacter();
            // Close after placing drops the selection, and with it the axis gizmo disappears from
            // the screen.
            player.Run("click Disposition", Item + "4", "click Close");
            Assert.Null(Current);
            Assert.DoesNotContain("xAxisObject", player.Look());
            player.Run("tap EditableHuman");
            Assert.NotNull(Current);
            var screen = player.Look();
            Assert.Contains("xAxisObject", screen);
            // The regex wants an indented SelectedIcon line right after the Translate button line,
            // so a tap selects the object with Translate marked as the active mode.
            Assert.Matches(@"Translate \[button\]\n +SelectedIcon", screen);
            player.Run("click Close");
            Assert.Null(Current);
            Assert.DoesNotContain("Inspector", player.Look());
        }

        [Fact]
        public void DraggingTheXAxisMovesAlongItAndUndoesInOneStep()
        {
            var player = WithCharacter();
            player.Run("click Disposition", Item + "4");
            var start = Current.transform.position;
            player.Run("drag xAxisObject 300 0");
            var moved = Current.transform.position;
            // A 300-pixel drag to the right must move the object more than 0.1 along x. The tuple
            // compares y and z exactly, so the move may not leak into the other axes.
            Assert.True(moved.x - start.x > 0.1f);
            Assert.Equal((start.y, start.z), (moved.y, moved.z));
            player.Run("click Undo");
            // One Undo takes back the whole drag, not each step of it.
            Assert.Equal(start, Current.transform.position);
        }

        [Fact]
        public void InspectorTurnsAndScales()
        {
            var player = WithCharacter();
            // Each RotateYPlus adds 10 degrees and each ScalePlus adds 0.5, so two turns and one
            // scale give 20 and 1.5.
            player.Run("click Disposition", Item + "4", "click RotateYPlus", "click RotateYPlus", "click ScalePlus");
            var screen = player.Look();
            Assert.Contains("ValueRotationY \"20\"", screen);
            Assert.Contains("ValueScale \"1.5\"", screen);
            // The third argument is the decimal precision, which absorbs float error from the
            // Euler conversion.
            Assert.Equal(20f, Current.transform.eulerAngles.y, 3);
            Assert.Equal(Vector3.one * 1.5f, Current.transform.localScale);
            // Undo takes back only the last command, the scale, and leaves the turn at 20.
            player.Run("click Undo");
            Assert.Contains("ValueScale \"1\"", player.Look());
            Assert.Equal(Vector3.one, Current.transform.localScale);
            Assert.Equal(20f, Current.transform.eulerAngles.y, 3);
        }

        [Fact]
        public void PoseIsAppliedAndSaved()
        {
            var player = WithCharacter();
            player.Run("click Disposition", Item + "4", "click Animation", Item + "2", Item + "3");
            // Single also checks that choosing a pose adds no object.
            var human = (EditableHuman)ObjectEditor.I.Container.All().Single();
            Assert.Equal(3, human.GetCurrentAnimationId());
            // The pose is in the saved scene without any save command, so picking a pose saves it
            // at once.
            Assert.Equal(3, SaveData.Load().Find(1).humans.Single().animationId);
        }

        [Fact]
        public void DeleteThenUndoAndRedoWithAnotherObjectSelected()
        {
            var player = WithCharacter();
            // Two characters are placed, with ids 1 and 2, and the second stays selected after
            // placing.
            player.Run("click Disposition", Item + "4", "click Close", "click Disposition", Item + "4");
            // The tap selects id 1, which is turned by 10 degrees and then deleted, leaving only
            // id 2.
            player.Run("tap EditableHuman", "click RotateYPlus", "click Delete");
            Assert.Equal(new[] { 2 }, ObjectEditor.I.Container.All().Select(o => o.Id));
            // With id 2 now selected, Undo must restore id 1 with its turn and make it the current
            // object again.
            player.Run("tap EditableHuman", "click Undo");
            var back = ObjectEditor.I.Find(1);
            Assert.Same(back, Current);
            Assert.Equal(10f, back.transform.eulerAngles.y, 3);
            Assert.Contains("Redo [button]", player.Look());
            // Redo removes id 1 again and uses up the redo list.
            player.Run("click Redo", "tap EditableHuman");
            Assert.Null(ObjectEditor.I.Find(1));
            Assert.Contains("Redo [button off]", player.Look());
        }

        [Fact]
        public void LeftAndRightTurnTheLight()
        {
            var player = Editor();
            player.Run("click Right");
            // Each Right or Left turns the light 30 degrees about y.
            Assert.Equal(30f, Lighting.I.transform.eulerAngles.y, 3);
            player.Run("click Left", "click Left");
            // From 30, two Left turns reach -30, which eulerAngles reports as 330.
            Assert.Equal(330f, Lighting.I.transform.eulerAngles.y, 3);
        }

        [Fact]
        public void CaptionsAreEditedAndSaved()
        {
            var player = Editor();
            // type sets a field's text, and each edit is expected to appear in the saved scene 1
            // without a save command.
            player.Run("type TelopField Hello", "type CaptionField World");
            Assert.Contains("TelopField [field \"Hello\"]", player.Look());
            var telop = SaveData.Load().Find(1).telop;
            Assert.Equal(("Hello", "World"), (telop.telop, telop.caption));
        }

        [Fact]
        public void GesturesOrbitPanAndZoomAndSave()
        {
            var player = Editor();
            var polar = CameraManager.I.PolarTransform.polar;
            var (radius, phi, center) = (polar.radius, polar.phi, CameraManager.I.GetCenter());
            // A one-finger swipe orbits and changes phi, a two-finger swipe pans the center, and
            // pinch 2 zooms in, shrinking the radius.
            player.Run("swipe 1 400 0");
            Assert.NotEqual(phi, polar.phi);
            player.Run("swipe 2 300 0");
            Assert.NotEqual(center, CameraManager.I.GetCenter());
            player.Run("pinch 2");
            Assert.True(polar.radius < radius);
            // The saved camera must match the live values exactly, so each gesture must save the
            // latest state.
            var saved = SaveData.Load().Find(1).camera;
            Assert.Equal((polar.radius, polar.theta, polar.phi), (saved.polar.radius, saved.polar.theta, saved.polar.phi));
            Assert.Equal(CameraManager.I.GetCenter(), saved.center);
        }
    }
}

/*
 * Checks the editor's limits through the Player's commands: which edits count as undo steps, the
 * scale range, the floor snap on the up axis, pose undo and the camera's clamps. Placed builds on
 * EditorApp's WithCharacter and places the Selector's first entry, so every test except the camera
 * one starts with a selected character. Current and Run come from EditorApp, and Run fails a test
 * as soon as a command prints anything.
 */
using System.Linq;
using DRADEVO.Game;
using DRADEVO.Game.ObjectEditors;
using Xunit;
using static DRADEVO.Tests.EditorApp;

namespace DRADEVO.Tests
{
    public class EditorRuleTests
    {
        static Player.Player Placed()
        {
            var player = WithCharacter();
            player.Run("click Disposition", "click UISelectorItem(Clone) 4");
            return player;
        }

        [Fact]
        public void OnlyRealChangesAreRecordedAndANewCommandClearsRedo()
        {
            var player = Placed();
            var start = Current.transform.position;
            // Selecting and a drag that moves nothing are not undo steps.
            player.Run("drag xAxisObject 300 0", "click Close", "tap EditableHuman", "drag xAxisObject 0 0", "click Undo");
            // Only the 300-pixel drag was an undo step, so one Undo restores the exact start.
            // Assert.Equal goes through Vector3.Equals, which compares components exactly rather
            // than with the tolerance of ==.
            Assert.Equal(start, Current.transform.position);
            Assert.Contains("Redo [button]", player.Look());
            // A new command after an undo empties the redo list.
            player.Run("click RotateYPlus");
            Assert.Contains("Redo [button off]", player.Look());
            // Once the turn is undone, the second Undo is expected to take back the placement and
            // leave the container empty.
            player.Run("click Undo", "click Undo");
            Assert.Empty(ObjectEditor.I.Container.All());
        }

        [Fact]
        public void ScaleStaysWithinHalfAndTen()
        {
            var player = Placed();
            // Scale starts at 1 and moves in steps of 0.5. The first click gives 0.5, and the
            // second would give 0 but is held at 0.5. Twenty clicks up would reach 10.5 and stop
            // at 10.
            player.Run("click ScaleMinus", "click ScaleMinus");
            Assert.Contains("ValueScale \"0.5\"", player.Look());
            player.Run(Enumerable.Repeat("click ScalePlus", 20).ToArray());
            Assert.Contains("ValueScale \"10\"", player.Look());
        }

        [Fact]
        public void UpDragSnapsToTheFloor()
        {
            var player = Placed();
            player.Run("drag yAxisObject 0 300");
            Assert.True(Current.transform.position.y > 0.5f);
            // This drag is 10 pixels shorter than the lift, yet the height must end at exactly 0,
            // which the test takes as the snap to the floor.
            player.Run("drag yAxisObject 0 -290");
            Assert.Equal(0f, Current.transform.position.y);
        }

        [Fact]
        public void PoseUndoesAndALockedPoseDoesNothing()
        {
            var player = Placed();
            var human = (EditableHuman)Current;
            player.Run("click Animation", "click UISelectorItem(Clone) 2", "click UISelectorItem(Clone) 3", "click Undo");
            Assert.Equal(0, human.GetCurrentAnimationId());
            // Undo has put the pose back to 0. Items 1 and 3 then pick a pose that the test
            // expects to change nothing, so it stays 0.
            player.Run("click UISelectorItem(Clone) 1", "click UISelectorItem(Clone) 3");
            Assert.Equal(0, human.GetCurrentAnimationId());
        }

        [Fact]
        public void CameraStaysWithinItsLimits()
        {
            var player = Editor();
            // Both gestures overshoot, so the result shows the clamps: the radius stops at 1 and
            // theta at 175.
            player.Run("pinch 100", "swipe 1 0 2000");
            var polar = CameraManager.I.PolarTransform.polar;
            Assert.Equal((1f, 175f), (polar.radius, polar.theta));
        }
    }
}

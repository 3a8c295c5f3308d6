/*
 * Checks how the app starts: the default scene showing the title, direct starts into the title or
 * the editor, and the gyro sample that turns an object.
 */
using System;
using System.Reflection;
using DRADEVO.Game;
using UnityEngine;
using Xunit;

namespace DRADEVO.Tests
{
    public class StartTests
    {
        [Fact]
        public void BootShowsTheTitleBehindTheLoadingPanel()
        {
            var screen = App.Start().Look();
            // With a new data folder, Resume is expected to be off.
            foreach (var line in new[] { "Play [button]", "Resume [button off]", "Gacha [button]", "Help [button]", "HavingGachaPointLabel \"5\"" })
            {
                Assert.Contains(line, screen);
            }
            Assert.DoesNotContain("Loading", screen);
        }

        [Fact]
        public void StandAloneStartsOpenTheTitleAndTheEditorOnScene1()
        {
            Assert.Contains("Play [button]", App.Start("Title").Look());
            Assert.Contains("Disposition [button]", App.Start("Game").Look());
            var scene = UnityEngine.Object.FindObjectOfType<GameScene>();
            // The scene id is private, so it is read by reflection; the editor must open on scene
            // 1.
            Assert.Equal(1, typeof(GameScene).GetField("m_SceneId", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(scene));
        }

        [Fact]
        public void GyroSwaysTheObjectAFewDegrees()
        {
            // Only the engine is reset, and no Player runs in this test.
            Host.Reset();
            var gyro = new GameObject("g").AddComponent<InputGyroExample>();
            gyro.transform.rotation = Quaternion.Euler(0, 90, 0);
            Host.Run(0.5f);
            var first = gyro.transform.rotation;
            Host.SetGyroAttitude(Quaternion.Euler(30, 60, 0));
            Host.Run(0.5f);
            // Computes the angle between two rotations in degrees as 2·acos(|dot|). Abs treats q
            // and -q alike, and Min keeps rounding above 1 out of Acos. For example, a dot of
            // 0.9999 gives about 1.6 degrees.
            var angle = 2 * Math.Acos(Math.Min(1, Math.Abs(Quaternion.Dot(first, gyro.transform.rotation)))) * 180 / Math.PI;
            Assert.InRange(angle, 0.5, 5);
        }
    }
}

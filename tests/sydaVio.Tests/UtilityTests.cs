using System.Collections.Generic;
using sydaVio.Iterator;
using sydaVio.Reference;
using sydaVio.Utils;
using sydaVio.Utils.Singletons;
using UnityEngine;
using Xunit;

namespace sydaVio.Tests
{
    public class UtilityTests
    {
        public sealed class Options : SingletonObject<Options>
        {
        }

        public sealed class Scores : SingletonEObject<Scores>
        {
        }

        public sealed class Menu : SingletonEMonoBehaviour<Menu>
        {
        }

        [Fact]
        public void SingletonsGiveTheSameInstanceAndFindTheLiveComponent()
        {
            Assert.Same(Options.Instance, Options.Instance);
            Assert.Same(Scores.Instance, Scores.Instance);

            var menu = new GameObject().AddComponent<Menu>();
            // Instance finds the component already on a GameObject instead of creating one.
            Assert.Same(menu, Menu.Instance);
        }

        [Theory]
        [InlineData(1920, 1080, 5f)]
        [InlineData(1080, 1920, 8.8889f)]
        public void ExecuteAdjustingFitsTheCameraToTheScreen(int width, int height, float size)
        {
            Screen.SetResolution(width, height, true);
            var camera = new GameObject().AddComponent<Camera>();

            // corners[0] is the lower-left and corners[1] the upper-right corner of the view,
            // centered on the origin.
            var corners = Utilities.ExecuteAdjusting(camera, 1000).Parameters;

            var aspect = (float)width / height;
            // The shorter half side stays 5: landscape keeps size 5, portrait gets 5 / (1080 /
            // 1920) = 8.8889, so its half width is 5.
            Assert.Equal(size, camera.orthographicSize, 3);
            var leftLow = (Vector2)corners[0];
            var rightUp = (Vector2)corners[1];
            Assert.Equal(-size * aspect, leftLow.x, 3);
            Assert.Equal(-size, leftLow.y, 3);
            Assert.Equal(size * aspect, rightUp.x, 3);
            Assert.Equal(size, rightUp.y, 3);
        }

        [Fact]
        public void EachPassesItemsWithTheirIndexIterationKeepsItsItemsAndRefWritesThrough()
        {
            var items = new List<string> { "a", "b" };
            var seen = new List<string>();
            items.Each((item, index) => seen.Add(item + index));
            Assert.Equal(new[] { "a0", "b1" }, seen);

            var iteration = new Iteration<string>(items);
            items.Add("c");
            // Iteration keeps the items as they were when built: the later c is not seen.
            Assert.Equal(new[] { "a", "b" }, iteration);

            var health = 10;
            // Ref reads and writes through the two delegates, so setting Value changes health
            // itself.
            var alias = new Ref<int>(() => health, value => health = value);
            alias.Value = 7;
            Assert.Equal(7, health);
            Assert.Equal(7, alias.Value);
        }
    }
}

/*
 * These tests load the mod once and then check what Utility.findCloseFlower returns from the
 * origin on a farm built of planted crops. They cover the ranking between flower kinds, which of
 * several equal flowers wins, the tiles that are skipped, and how far the search reaches.
 */
using Microsoft.Xna.Framework;
using StardewModdingAPI;
using StardewValley;
using StardewValley.TerrainFeatures;
using Xunit;

namespace BeeHouseFix.Tests
{
    public class FindCloseFlowerTests
    {
        /// <summary>
        /// A static constructor runs only once, before the first test, so the mod's Entry is
        /// applied a single time for all the tests.
        /// </summary>
        static FindCloseFlowerTests() => new ModEntry().Entry(new ModHelper());

        private readonly GameLocation location = new();

        /// <summary>
        /// Marks the crop as coloured so that it counts as a flower unless a test changes it; this
        /// overwrites anything already at that tile.
        /// </summary>
        private Crop Plant(int x, int y, int harvestIndex)
        {
            var crop = new Crop();
            crop.programColored.Value = true;
            crop.indexOfHarvest.Value = harvestIndex;
            location.terrainFeatures[new Vector2(x, y)] = new HoeDirt { crop = crop };
            return crop;
        }

        private Crop Find() => Utility.findCloseFlower(location, Vector2.Zero);

        private void Clear(int x, int y) => location.terrainFeatures.Remove(new Vector2(x, y));

        [Fact]
        public void Loading_replaces_the_games_search()
        {
            // Getting null rather than the stub's exception on an empty farm shows that the mod's
            // search is running.
            Assert.Null(Find());
        }

        [Fact]
        public void A_grown_flower_is_chosen()
        {
            Assert.Same(Plant(1, 0, 591), Find());
        }

        [Fact]
        public void The_first_595_ends_the_search()
        {
            Plant(1, 0, 376);
            Crop first = Plant(0, 2, 595);
            Plant(0, 3, 595);
            // The 376 next to the origin loses to the 595 two tiles away, and of the two 595s the
            // nearer one wins.
            Assert.Same(first, Find());
        }

        [Fact]
        public void Ranking_is_376_593_597_591_keeping_the_last_of_a_kind()
        {
            Plant(1, 0, 591);
            Plant(-1, 0, 597);
            Plant(0, 1, 593);
            Plant(0, -1, 376);
            // The farther 376 wins over the adjacent one, so among flowers of the same kind the
            // last one visited is kept.
            Assert.Same(Plant(0, -2, 376), Find());
            Clear(0, -1);
            Clear(0, -2);
            Assert.Equal(593, Find().indexOfHarvest.Value);
            Clear(0, 1);
            Assert.Equal(597, Find().indexOfHarvest.Value);
            Clear(-1, 0);
            Assert.Equal(591, Find().indexOfHarvest.Value);
        }

        [Fact]
        public void Uncoloured_unripe_dead_and_non_dirt_tiles_are_passed_over()
        {
            Crop ripe = Plant(3, 0, 591);
            ripe.phaseDays.AddRange(new[] { 1, 1, 1 });
            // With three phases, phase 2 is the last, so this crop counts as grown, while the one
            // at phase 1 does not.
            ripe.currentPhase.Value = 2;
            Crop unripe = Plant(-1, 0, 376);
            unripe.phaseDays.AddRange(ripe.phaseDays);
            unripe.currentPhase.Value = 1;
            Plant(1, 0, 376).programColored.Value = false;
            Plant(0, 1, 376).dead.Value = true;
            location.terrainFeatures[new Vector2(0, -1)] = new TerrainFeature();
            // Dirt with no crop and a plain terrain feature are both passed over.
            location.terrainFeatures[new Vector2(2, 0)] = new HoeDirt();
            Assert.Same(ripe, Find());
        }

        [Fact]
        public void Reach_ends_after_59_visited_tiles()
        {
            // (1, -5) is the last tile queued; (0, 6) would be the next.
            Plant(0, 6, 376);
            // Nothing is found although a 376 is planted, because its tile lies beyond the visit
            // limit.
            Assert.Null(Find());
            Assert.Same(Plant(1, -5, 591), Find());
        }
    }
}

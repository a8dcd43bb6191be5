// Stand-in for the game, a host program that is not rebuilt: only the members the mod uses.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework;
using Netcode;
using StardewValley.Network;
using StardewValley.TerrainFeatures;

namespace Netcode
{
    public class NetRef<T>
    {
    }
}

namespace StardewValley.Network
{
    public class NetVector2Dictionary<T, TField> : Dictionary<Vector2, T>
    {
    }
}

namespace StardewValley.TerrainFeatures
{
    public class TerrainFeature
    {
    }

    public class HoeDirt : TerrainFeature
    {
        public Crop crop;
    }
}

namespace StardewValley
{
    public class GameLocation
    {
        public NetVector2Dictionary<TerrainFeature, NetRef<TerrainFeature>> terrainFeatures = new();
    }

    public class Crop
    {
        public StrongBox<bool> programColored = new();
        public StrongBox<int> currentPhase = new();
        public List<int> phaseDays = new();
        public StrongBox<bool> dead = new();
        public StrongBox<int> indexOfHarvest = new();
    }

    public static class Utility
    {
        /// <summary>
        /// Unlike the game's own search for a nearby flower, this stub only throws, so any result
        /// the tests get comes from the mod's replacement.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Crop findCloseFlower(GameLocation location, Vector2 startTileLocation) =>
            throw new NotImplementedException("the game's own search is not rebuilt");

        public static List<Vector2> getAdjacentTileLocations(Vector2 tile) =>
            new() { tile - Vector2.UnitX, tile + Vector2.UnitX, tile + Vector2.UnitY, tile - Vector2.UnitY };
    }
}

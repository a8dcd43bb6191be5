/*
 * Replaces the game's findCloseFlower search with a breadth-first walk over the location's terrain
 * features, starting at a given tile. It returns a crop that is fully grown, not dead,
 * program-colored, and has one of five harvest indices. Tiles are dequeued in distance order. A
 * 595 crop ends the search at once; otherwise each other index keeps the last crop seen, and the
 * result is picked by a fixed priority. Returning false tells Harmony to skip the original method
 * and use __result.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Netcode;
using StardewValley;
using StardewValley.Network;
using StardewValley.TerrainFeatures;

namespace BeeHouseFix
{
    public static class FixBeeHouses
    {
        internal static bool Prefix(GameLocation location, Vector2 startTileLocation, ref Crop __result)
        {
            Queue<Vector2> queue = new Queue<Vector2>();
            // Holds tiles whose neighbours have already been enqueued; its count also caps how far
            // the search spreads.
            HashSet<Vector2> visited = new HashSet<Vector2>();
            Crop crop591 = null;
            Crop crop593 = null;
            Crop crop597 = null;
            Crop crop376 = null;

            NetVector2Dictionary<TerrainFeature, NetRef<TerrainFeature>> terrainFeatures = location.terrainFeatures;
            queue.Enqueue(startTileLocation);
            while (queue.Count > 0)
            {
                Vector2 current = queue.Dequeue();
                if (terrainFeatures.ContainsKey(current) && terrainFeatures[current] is HoeDirt dirt)
                {
                    // Only crops in their last phase qualify; for example, with five phaseDays
                    // entries, currentPhase must be 4 or more.
                    if (dirt.crop != null && dirt.crop.programColored.Value && dirt.crop.currentPhase.Value >= dirt.crop.phaseDays.Count - 1 && !dirt.crop.dead.Value)
                    {
                        switch (dirt.crop.indexOfHarvest.Value)
                        {
                            // Later matches overwrite earlier ones, so each variable ends up
                            // holding the last such crop dequeued, which is at least as far as any
                            // earlier one.
                            case 376:
                                crop376 = dirt.crop;
                                break;
                            case 591:
                                crop591 = dirt.crop;
                                break;
                            case 593:
                                crop593 = dirt.crop;
                                break;
                            case 595:
                                __result = dirt.crop;
                                return false;
                            case 597:
                                crop597 = dirt.crop;
                                break;
                        }
                    }
                }
                // After 59 tiles are marked visited, queued tiles are still checked for crops but
                // add no neighbours, so the queue drains and the loop ends.
                if (visited.Count >= 59)
                    continue;
                foreach (Vector2 adjacentTileLocation in Utility.getAdjacentTileLocations(current))
                {
                    // Checking both collections keeps a tile from entering the queue twice.
                    if (!visited.Contains(adjacentTileLocation) && !queue.Contains(adjacentTileLocation))
                        queue.Enqueue(adjacentTileLocation);
                }
                visited.Add(current);
            }
            // Priority when nothing ended the search early: 376, then 593, then 597, then 591;
            // null if none were found.
            __result = crop376 ?? crop593 ?? crop597 ?? crop591;
            return false;
        }
    }
}

using System;
using BeeHouseFix;
using Microsoft.Xna.Framework;
using StardewModdingAPI;
using StardewValley;
using StardewValley.TerrainFeatures;

// The loader's part: load the mod. The game's part: plant each x,y,harvestIndex, then ask for a flower.
new ModEntry().Entry(new ModHelper());
var location = new GameLocation();
foreach (string argument in args)
{
    int[] values = Array.ConvertAll(argument.Split(','), int.Parse);
    var crop = new Crop();
    crop.programColored.Value = true;
    crop.indexOfHarvest.Value = values[2];
    location.terrainFeatures[new Vector2(values[0], values[1])] = new HoeDirt { crop = crop };
}
Crop flower = Utility.findCloseFlower(location, Vector2.Zero);
Console.WriteLine(flower == null ? "No flower is in reach." : $"Flower used: {flower.indexOfHarvest.Value}");

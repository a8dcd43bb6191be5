/*
 * Registers FixBeeHouses.Prefix as a Harmony prefix on Utility.findCloseFlower when the mod loads.
 */
using HarmonyLib;
using StardewModdingAPI;

namespace BeeHouseFix
{
    public class ModEntry : Mod
    {
        public override void Entry(IModHelper helper)
        {
            var harmony = new Harmony("com.github.exampledev.beehousefix");

            var original = typeof(StardewValley.Utility).GetMethod("findCloseFlower");
            // Prefix is internal, so it is looked up through the mod helper's reflection API.
            var prefix = helper.Reflection.GetMethod(typeof(FixBeeHouses), nameof(FixBeeHouses.Prefix)).MethodInfo;
            harmony.Patch(original, prefix: new HarmonyMethod(prefix));
        }
    }
}

// Stand-in for the game's mod loader, a host program that is not rebuilt: the members the mod uses
// and the helper that the loader hands to Entry.
using System;
using System.Reflection;

namespace StardewModdingAPI
{
    public abstract class Mod
    {
        public abstract void Entry(IModHelper helper);
    }

    public interface IModHelper
    {
        IReflectionHelper Reflection { get; }
    }

    public interface IReflectionHelper
    {
        ReflectedMethod GetMethod(Type type, string name);
    }

    public record ReflectedMethod(MethodInfo MethodInfo);

    public class ModHelper : IModHelper, IReflectionHelper
    {
        public IReflectionHelper Reflection => this;

        public ReflectedMethod GetMethod(Type type, string name) =>
            new(type.GetMethod(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic));
    }
}

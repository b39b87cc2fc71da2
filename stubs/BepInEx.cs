// Stand-in for BepInEx, the mod loader, and HarmonyX's one call, handed on to Lib.Harmony.
using System;
using UnityEngine;

namespace BepInEx
{
    public class BepInPlugin(string guid, string name, string version) : Attribute
    {
        public string GUID = guid, Name = name, Version = version;
    }

    public class BaseUnityPlugin : MonoBehaviour
    {
    }
}

namespace HarmonyLib
{
    public static class HarmonyExtensions
    {
        extension(Harmony)
        {
            // Patches the type's annotated methods.
            public static void CreateAndPatchAll(Type type) => new Harmony(type.FullName).CreateClassProcessor(type).Patch();
        }
    }
}

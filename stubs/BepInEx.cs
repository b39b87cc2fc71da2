// Stand-in for BepInEx and HarmonyX's one call.
using UnityEngine;

namespace BepInEx
{
    public class BepInPlugin(string guid, string name, string version) : Attribute
    {
        public string GUID = guid, Name = name, Version = version;
    }

    public class BaseUnityPlugin : MonoBehaviour;
}

namespace HarmonyLib
{
    public static class HarmonyExtensions
    {
        extension(Harmony)
        {
            // Returns void; HarmonyX's returns the new Harmony instance.
            public static void CreateAndPatchAll(Type type) => new Harmony(type.FullName).CreateClassProcessor(type).Patch();
        }
    }
}

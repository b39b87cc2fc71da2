// Stand-in for Unity and Addressables.
namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Only a null check; Unity's also treats destroyed objects as false.
        /// </summary>
        public static implicit operator bool(Object o) => o is not null;
    }

    public class MonoBehaviour : Object;

    public class ScriptableObject : Object;

    public static class Mathf
    {
        public static float Ceil(float f) => MathF.Ceiling(f);
    }
}

namespace UnityEngine.AddressableAssets
{
    public static class Addressables
    {
        public static Dictionary<string, object> assets = new();

        public static AsyncOperationHandle<T> LoadAssetAsync<T>(string key) => new((T)assets[key]);
    }

    public struct AsyncOperationHandle<T>(T result)
    {
        public T WaitForCompletion() => result;
    }
}

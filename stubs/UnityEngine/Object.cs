// Stand-in for the Unity engine (UnityEngine.Object): a plain object with a name. There are no scene
// loads here, so every object is kept; Destroy removes a component from its object (components are
// all that the callers destroy).
namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public static void Destroy(Object obj)
        {
            Component component = (Component)obj;
            component.gameObject.RemoveComponent(component);
        }

        public static void DontDestroyOnLoad(Object target)
        {
        }
    }
}

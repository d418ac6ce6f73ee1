// Stand-in for the Unity engine (UnityEngine.Object): a plain object with a name. There are no scene
// loads here, so every object is kept; Destroy removes a component from its object, or an object from
// those that GameObject.Find sees.
namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public static void Destroy(Object obj)
        {
            if (obj is Component)
            {
                Component component = (Component)obj;
                component.gameObject.RemoveComponent(component);
            }
            else if (obj is GameObject)
            {
                GameObject.all.Remove((GameObject)obj);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
        }
    }
}

// Stand-in for the Unity engine: components, and MonoBehaviour.StartCoroutine, which runs the routine
// to its end at once (this stand-in has no frames to spread it over).
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext())
            {
            }
        }
    }

    public class Transform : Component
    {
        public Transform parent { get; set; }
    }

    public class Camera : Behaviour
    {
    }
}

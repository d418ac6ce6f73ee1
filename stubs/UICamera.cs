// Stand-in for NGUI's UICamera: mainCamera is the Camera on the object of the first UICamera made,
// or null when there is none.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public static Camera mainCamera
    {
        get
        {
            foreach (GameObject go in GameObject.all)
            {
                if (go.GetComponent<UICamera>() != null)
                {
                    return go.GetComponent<Camera>();
                }
            }
            return null;
        }
    }
}

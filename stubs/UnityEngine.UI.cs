/*
 * Stand-ins for Unity UI (UnityEngine.UI) and TextMeshPro (TMPro): the fields the scripts set and read.
 */
namespace UnityEngine.UI
{
    public class Button : Component { public bool interactable = true; }
    public class Image : Component { public Color color = Color.white; }

    public class InputField : Component
    {
        public string text = "";
        public int characterLimit;
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Component { public string text = ""; }
}

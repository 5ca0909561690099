// Stand-in for UnityEngine.UI (the Unity engine does not run here): nothing is drawn; the values
// the game sets are kept.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}

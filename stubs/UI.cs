// Stand-in for Unity UI's Image: it holds its sprite and draws nothing.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}

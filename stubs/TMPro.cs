// Stand-in for TextMeshPro's TextMeshProUGUI: it holds its text and draws nothing.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : Behaviour
    {
        public string text;
    }
}

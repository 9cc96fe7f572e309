// Stand-in for TextMesh Pro: the UI text component that the game's scripts write to.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : Behaviour
    {
        public string text = "";
    }
}

/*
 * At Start, sets point filtering on the texture of the built-in Arial font and of each font in
 * fonts, so glyphs render unsmoothed.
 */
using UnityEngine;

public class fontFix : MonoBehaviour
{
    public Font[] fonts;
	private Font arial;

    void Start()
    {
		this.arial = Resources.GetBuiltinResource<Font>("Arial.ttf");
        arial.material.mainTexture.filterMode = FilterMode.Point;
        for (int i = 0; i < fonts.Length; i++)
        {
            fonts[i].material.mainTexture.filterMode = FilterMode.Point;
        }
    }
}

using UnityEngine;
using System;
using System.Collections;

public class UVScrollForCrowd : MonoBehaviour
{

    public Material spriteSheetMaterial;
    public int spriteCount;
    public int uvAnimationTileX;
    public int uvAnimationTileY;
    public int framesPerSecond;

    private float startTime;

    // Current Index Values
    private float uIndex;
    private float vIndex;

    // Mesh Material Offset and Tiling
    private Vector2 offset;
    private Vector2 size;

    void Start()
    {
     
    }

    void Update()
    {
        TextureSwitch();
    }


    IEnumerator PlayAniamtion()
    {
        while (true)
        {
            yield return new WaitForSeconds(2);
          
          StartCoroutine("TextureSwitch");
        }
    }

    /// <summary>
    /// The frame index grows with time since startTime and restarts at 0 once it reaches
    /// spriteCount. Both tile counts must be non-zero.
    /// </summary>
    void TextureSwitch()
    {
        // Calculate index
        float index = (Time.time - startTime) *  framesPerSecond;
        if (index >= spriteCount)
        {
            startTime = Time.time;
            index = 0;
        }
            
        if (index <= spriteCount)
        {
            // A spriteCount above the grid size repeats frames. For example, on a 4x2 sheet frame
            // 5 gives u=1, v=1, offset (0.25, 0) and size (0.25, 0.5).
            index = index % (uvAnimationTileX * uvAnimationTileY);
            // Size of every tile
            size = new Vector2(1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);

            // split into horizontal and vertical index
            uIndex = Mathf.Floor(index % uvAnimationTileX);
            vIndex = Mathf.Floor(index / uvAnimationTileX);

            // build offset
            // v coordinate is the bottom of the image in opengl, so we need to invert.
            offset = new Vector2(uIndex * size.x, 1.0f - size.y - vIndex * size.y);

            // The material asset is changed, so every renderer sharing it animates in step.
            spriteSheetMaterial.SetTextureOffset("_MainTex", offset);
            spriteSheetMaterial.SetTextureScale("_MainTex", size);
        }
    }
}

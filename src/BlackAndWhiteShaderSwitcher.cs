/*
 * Switches a fixed set of materials between their normal shaders and grayscale shaders, and plays
 * a particle effect while grayscale is on. Awake publishes the instance through the static Share
 * field so other code can call ChangeToGrayScale and ChangeBackFromGrayScale. Start stops the
 * particles and puts every listed material on its normal shader. The two public methods then swap
 * the shaders of all three material groups back and forth. They need Start to have run first,
 * because the particle system is only fetched there.
 */
using UnityEngine;

[RequireComponent (typeof (ParticleSystem))]
public class BlackAndWhiteShaderSwitcher : MonoBehaviour
{
    public Material[] MobileDiffuseMaterials;
    public Material[] TransperentMaterials;
    public Material[] UVScrollMaterials;

    public Shader DiffuseGrayScaleShader;
    public Shader TransparentGrayScaleShader;
    public Shader UVScrollGrayScaleShader;
    public Shader UVScrollSimpleShader;

    private ParticleSystem LightFlashes;

    /// <summary>
    /// Normal shaders for the diffuse and transparent groups are looked up by these names with
    /// Shader.Find. The UV-scroll group uses the assigned UVScrollSimpleShader instead.
    /// </summary>
    string _initMobileDiffuseShader = "Mobile/Diffuse";
    string _initTransparentShader = "Legacy Shaders/Transparent/Cutout/Diffuse";

    public static BlackAndWhiteShaderSwitcher Share;

    void Awake()
    {
        Share = this;
    }

    void Start()
    {
        LightFlashes = GetComponent<ParticleSystem> ();
        // Passing true also stops child particle systems, so no flashes show until grayscale is
        // switched on.
        LightFlashes.Stop (true);
		
        foreach (Material Material in MobileDiffuseMaterials)
        {
            Material.shader = Shader.Find(_initMobileDiffuseShader);
        }
		
        foreach (Material Material in TransperentMaterials)
        {
            Material.shader = Shader.Find(_initTransparentShader);
        }
		
        foreach (Material Material in UVScrollMaterials)
        {
            // The UV-scroll materials are reset from a serialized shader reference rather than a
            // name lookup.
            Material.shader = UVScrollSimpleShader;
        }
    }

    public void ChangeToGrayScale ()
    {
        Debug.Log ("cahnge to gray sacale is working");
        foreach (Material Material in MobileDiffuseMaterials)
		{
            Material.shader = DiffuseGrayScaleShader;
		}

        foreach (Material Material in TransperentMaterials)
		{
            Material.shader = TransparentGrayScaleShader;
		}

        foreach (Material Material in UVScrollMaterials)
		{
            Material.shader = UVScrollGrayScaleShader;
        }

        // The flashes run only while grayscale is active, and ChangeBackFromGrayScale stops them
        // again.
        LightFlashes.Play (true);
    }

    public void ChangeBackFromGrayScale ()
    {
        Debug.Log ("change back from gray sacale is working");
        foreach (Material Material in MobileDiffuseMaterials)
        {
            Material.shader = Shader.Find (_initMobileDiffuseShader);
        }

        foreach (Material Material in TransperentMaterials)
        {
            Material.shader = Shader.Find (_initTransparentShader);
        }

        foreach (Material Material in UVScrollMaterials)
        {
            Material.shader = UVScrollSimpleShader;
        }
        LightFlashes.Stop (true);
    }
}

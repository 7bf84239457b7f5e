/*
 * Each frame, including in edit mode, scrolls the water material's wave offset. It scales
 * WaveSpeed by Time.time/20 and _WaveScale, then wraps each component into [0,1).
 */
using UnityEngine;
namespace UnityStandardAssets.Water
{
    [ExecuteInEditMode]
    public class WaterBasic : MonoBehaviour
    {
        void Update()
        {
            Renderer r = GetComponent<Renderer>();
            if (!r)
                return;
            Material mat = r.sharedMaterial;
            if (!mat)
                return;
            Vector4 waveSpeed = mat.GetVector("WaveSpeed");
            float waveScale = mat.GetFloat("_WaveScale");
            float t = (Time.time / 20.0f);
            // Example: at Time.time 40, t = 2. With _WaveScale 0.5 and a speed x of 1.5, raw x is
            // 1.5, which the Repeat call wraps to 0.5.
            Vector4 rawOffset = waveSpeed * (t * waveScale);
            Vector4 offset = new Vector4(Mathf.Repeat(rawOffset.x, 1.0f), Mathf.Repeat(rawOffset.y, 1.0f), Mathf.Repeat(rawOffset.z, 1.0f), Mathf.Repeat(rawOffset.w, 1.0f));

            mat.SetVector("_WaveOffset", offset);

        }
    }
}

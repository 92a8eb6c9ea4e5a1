/*
 * Fades the Light on the same object to zero over life seconds, starting from the intensity read
 * in Start. When killAfterLife is set, it then removes only that Light component.
 */
using UnityEngine;

namespace EpicToonFX
{
    public class ETFXLightFade : MonoBehaviour
    {
        [Header("Seconds to dim the light")]
        public float life = 0.2f;
        public bool killAfterLife = true;
        Light li;
        float initIntensity;

        void Start()
        {
            if (gameObject.GetComponent<Light>())
            {
                li = gameObject.GetComponent<Light>();
                initIntensity = li.intensity;
            }
            else
                print("No light object found on " + gameObject.name);
        }

        void Update()
        {
            //Fade out light intensity based on how long the particle effect will be alive
            if (gameObject.GetComponent<Light>())
            {
                // Each frame subtracts initIntensity times the fraction of life that passed. For
                // example, intensity 2 with life 0.2 drops 10 per second and reaches 0 after 0.2
                // s.
                li.intensity -= initIntensity * (Time.deltaTime / life);

                if (killAfterLife)
                    if (li.intensity <= 0) Destroy(gameObject.GetComponent<Light>());
            }
        }
    }
}

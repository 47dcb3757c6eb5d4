/*
 * Flashes the Hero's material for flashDuration seconds after Flash is called, then holds the
 * negate color. Update re-applies one of the two colors every frame, so while idle it keeps
 * rewriting _MainColor and _Flash on the Hero.
 */
using UnityEngine;

namespace NORDEVEX
{
    public class HeroFlash : MonoBehaviour
    {
        [ColorUsage(true, true)]
        public Color flashColor;
        [ColorUsage(true, true)]
        public Color flashNegateColor;
        public float flashDuration = 0.15f;

        #region Cached Reference        
        
        float flashTimer = 0;
        Hero hero;
        #endregion

        void Awake()
        {
            hero = GetComponent<Hero>();
        }

        /// <summary>
        /// Restarts the full duration and applies the flash color immediately instead of waiting
        /// for the next Update.
        /// </summary>
        public void Flash()
        {
            flashTimer = flashDuration;

            CheckFlash();
        }

        void Update()
        {            
            if (flashTimer > 0)
            {
                flashTimer -= Time.deltaTime;
            }

            CheckFlash();
        }

        void CheckFlash()
        {
            if (flashTimer > 0)
            {
                hero.SetMaterialProperty("_MainColor", flashColor);
                hero.SetMaterialProperty("_Flash", 1 );
            }
            else
            {
                hero.SetMaterialProperty("_MainColor", flashNegateColor);
                hero.SetMaterialProperty("_Flash", 0 );
            }
        }

        /// <summary>
        /// Ends the flash at once, even partway through, and writes the negate color without
        /// waiting for Update.
        /// </summary>
        public void StopFlash()
        {
            flashTimer = 0;

            hero.SetMaterialProperty("_MainColor", flashNegateColor);
            hero.SetMaterialProperty("_Flash", 0);
        }
    }
}

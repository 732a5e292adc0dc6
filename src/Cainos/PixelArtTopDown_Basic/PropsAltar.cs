/*
 * Fades a set of rune sprites in when a 2D collider enters this trigger and out when one exits.
 * The trigger callbacks only pick a target colour, and Update eases the shared current colour
 * toward it and copies it onto every rune.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Cainos.PixelArtTopDown_Basic
{
    public class PropsAltar : MonoBehaviour
    {
        public List<SpriteRenderer> runes;
        public float lerpSpeed;

        /// <summary>
        /// Starts as the default Color, all zeros and so fully transparent, which means the runes
        /// begin invisible.
        /// </summary>
        private Color curColor;
        private Color targetColor;

        private void OnTriggerEnter2D(Collider2D other)
        {
            targetColor = new Color(1, 1, 1, 1);
        }

        private void OnTriggerExit2D(Collider2D other)
        {
            targetColor = new Color(1, 1, 1, 0);
        }

        private void Update()
        {
            curColor = Color.Lerp(curColor, targetColor, lerpSpeed * Time.deltaTime);
            foreach(var rune in runes)
            {
                rune.color = curColor;
            }
        }
    }
}

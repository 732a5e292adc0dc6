/*
 * Loops this object's sprite colour through a gradient, one full pass every time seconds.
 */
using UnityEngine;

namespace Cainos.PixelArtTopDown_Basic
{
    public class SpriteColorAnimation : MonoBehaviour
    {
        public Gradient gradient;
        public float time;

        private SpriteRenderer sr;
        private float timer;

        void Start()
        {
            // A random starting point in the cycle, so several copies don't change colour in step.
            timer = time * Random.value;
            sr = GetComponent<SpriteRenderer>();
        }

        void Update()
        {
            if (sr)
            {
                timer += Time.deltaTime;
                // Wrapping back to 0 once past the period keeps timer / time within 0 to 1 for
                // Evaluate.
                if (timer > time) timer = 0;

                sr.color = gradient.Evaluate(timer / time);
            }
        }
    }
}

/*
 * Moves the character from the WASD keys every frame by setting its Rigidbody2D velocity. It also
 * feeds the Animator a facing code in Direction and a moving flag in IsMoving.
 */
using UnityEngine;

namespace Cainos.PixelArtTopDown_Basic
{
    public class TopDownCharacterController : MonoBehaviour
    {
        public float speed;

        private Animator animator;

        void Start()
        {
            animator = GetComponent<Animator>();
        }

        void Update()
        {
            Vector2 dir = Vector2.zero;

            // A is checked first, so A wins when A and D are both held.
            if (Input.GetKey(KeyCode.A))
            {
                dir.x = -1;
                animator.SetInteger("Direction", 3);
            }
            else if (Input.GetKey(KeyCode.D))
            {
                dir.x = 1;
                animator.SetInteger("Direction", 2);
            }

            // The vertical keys are read after the horizontal ones, so on a diagonal Direction
            // ends up 1 for up or 0 for down.
            if (Input.GetKey(KeyCode.W))
            {
                dir.y = 1;
                animator.SetInteger("Direction", 1);
            }
            else if (Input.GetKey(KeyCode.S))
            {
                dir.y = -1;
                animator.SetInteger("Direction", 0);
            }

            // Normalising keeps diagonal speed equal to straight speed: (1, 1) becomes about
            // (0.707, 0.707), length 1. A zero vector stays zero, so IsMoving turns false.
            dir.Normalize();
            animator.SetBool("IsMoving", dir.magnitude > 0);

            GetComponent<Rigidbody2D>().velocity = speed * dir;
        }
    }
}

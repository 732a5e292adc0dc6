/*
 * Keeps the camera trailing a target. Start records the starting gap between the two, and each
 * Update eases this object toward the target's position plus that gap. With no target set, the
 * object stays still.
 */
using UnityEngine;

namespace Cainos.PixelArtTopDown_Basic
{
    public class CameraFollow : MonoBehaviour
    {
        public float lerpSpeed = 1;
        public Transform target;

        private Vector3 offset;
        private Vector3 targetPos;

        void Start()
        {
            if (target == null) return;
            offset = transform.position - target.position;
        }

        void Update()
        {
            if (target == null) return;

            targetPos = target.position + offset;
            transform.position = Vector3.Lerp(transform.position, targetPos, lerpSpeed * Time.deltaTime);
        }
    }
}

/*
 * When any 2D collider leaves this trigger, moves that collider's object onto the named physics
 * layer and gives its own SpriteRenderer and all child SpriteRenderers the named sorting layer.
 */
using UnityEngine;

namespace Cainos.PixelArtTopDown_Basic
{
    public class LayerTrigger : MonoBehaviour
    {
        public string layer;
        public string sortingLayer;

        private void OnTriggerExit2D(Collider2D other)
        {
            other.gameObject.layer = LayerMask.NameToLayer(layer);
            other.gameObject.GetComponent<SpriteRenderer>().sortingLayerName = sortingLayer;
            foreach(var sr in other.gameObject.GetComponentsInChildren<SpriteRenderer>())
            {
                sr.sortingLayerName = sortingLayer;
            }
        }
    }
}

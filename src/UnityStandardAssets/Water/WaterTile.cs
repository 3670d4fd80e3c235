/*
 * Links a water tile to the PlanarReflection and WaterBase that drive it and tells both whenever a
 * camera is about to render the tile. Each reference left unset is looked up on the parent if
 * there is one, otherwise on this object. Because of ExecuteInEditMode this also runs in the
 * editor.
 */
using UnityEngine;

namespace UnityStandardAssets.Water {
    [ExecuteInEditMode]
    public class WaterTile : MonoBehaviour {
        public PlanarReflection reflection;
        public WaterBase waterBase;

        public void Start() {
            AcquireComponents();
        }

        void AcquireComponents() {
            if(!reflection) {
                if(transform.parent) {
                    reflection = transform.parent.GetComponent<PlanarReflection>();
                } else {
                    reflection = transform.GetComponent<PlanarReflection>();
                }
            }
            if(!waterBase) {
                if(transform.parent) {
                    waterBase = transform.parent.GetComponent<WaterBase>();
                } else {
                    waterBase = transform.GetComponent<WaterBase>();
                }
            }
        }

        public void OnWillRenderObject() {
            if(reflection) {
                // Unity calls OnWillRenderObject once for each camera that will render this
                // object, and Camera.current is that camera during the call.
                reflection.WaterTileBeingRendered(transform, Camera.current);
            }
            if(waterBase) {
                waterBase.WaterTileBeingRendered(transform, Camera.current);
            }
        }
    }
}

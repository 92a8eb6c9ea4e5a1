/*
 * Turns the object each frame by rotateVector degrees per second, around local or world axes as
 * rotateSpace chooses.
 */
using UnityEngine;

namespace EpicToonFX {
    public class ETFXRotation : MonoBehaviour {
        [Header("Rotate axises by degrees per second")]
        public Vector3 rotateVector = Vector3.zero;
        public enum spaceEnum { Local, World };
        public spaceEnum rotateSpace;

        void Start() {

        }

        void Update() {
            if (rotateSpace == spaceEnum.Local) {
                // Multiplying by Time.deltaTime keeps the turn rate independent of frame rate.
                // Local is also the default, being the enum's first member.
                transform.Rotate(rotateVector * Time.deltaTime);
            }
            if (rotateSpace == spaceEnum.World) {
                transform.Rotate(rotateVector * Time.deltaTime, Space.World);
            }
        }
    }
}

/*
 * Always rejects UI raycasts, so clicks pass through this graphic.
 */
using UnityEngine;

			public class ignoreraycast : MonoBehaviour, ICanvasRaycastFilter 
{
        public bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
        {
            return false;
        }
}

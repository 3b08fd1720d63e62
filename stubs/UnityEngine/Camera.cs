// Stand-in for UnityEngine's Camera (Unity is not available here): only what src/ uses.
// Nothing is drawn. The point conversions are plain perspective math from the camera's transform,
// a 60 degree vertical field of view and the Screen size; viewport and screen z is the distance
// in front of the camera.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        private const float FieldOfView = 60f;

        public int cullingMask { get; set; } = -1;

        /// <summary>The first enabled camera on an active object tagged "MainCamera", or null.</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera camera in allCameras)
                {
                    if (camera.gameObject.tag == "MainCamera")
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        /// <summary>The enabled cameras on active scene objects, in the order the objects were made.</summary>
        public static Camera[] allCameras
        {
            get
            {
                List<Camera> found = new List<Camera>();
                foreach (GameObject gameObject in Engine.SceneObjects())
                {
                    if (!gameObject.activeInHierarchy)
                    {
                        continue;
                    }
                    foreach (Camera camera in gameObject.GetComponents<Camera>())
                    {
                        if (camera.enabled)
                        {
                            found.Add(camera);
                        }
                    }
                }
                return found.ToArray();
            }
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float tan = (float)Math.Tan(FieldOfView * Math.PI / 360.0);
            Vector3 local = new Vector3(
                (2f * position.x - 1f) * tan * Aspect() * position.z,
                (2f * position.y - 1f) * tan * position.z,
                position.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            if (local.z == 0f)
            {
                return new Vector3(0.5f, 0.5f, 0f);
            }
            float tan = (float)Math.Tan(FieldOfView * Math.PI / 360.0);
            return new Vector3(
                local.x / (local.z * tan * Aspect()) * 0.5f + 0.5f,
                local.y / (local.z * tan) * 0.5f + 0.5f,
                local.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, position.z));
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray();
        }

        private static float Aspect()
        {
            return (float)Screen.width / Screen.height;
        }
    }
}

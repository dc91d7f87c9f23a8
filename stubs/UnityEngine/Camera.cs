// Unity engine stand-in: Camera (Camera.main and the screen/world conversions, full-screen viewport).
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        float aspectValue;
        bool aspectSet;

        // The first enabled camera on an active object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (Camera cam in Player.cameras)
                {
                    if (!cam.isDestroyed && cam.enabledFlag && cam.go.activeInHierarchy && cam.go.tag == "MainCamera")
                        return cam;
                }
                return null;
            }
        }

        public bool orthographic { get; set; }

        public bool isOrthoGraphic
        {
            get { return orthographic; }
            set { orthographic = value; }
        }

        public float orthographicSize { get; set; } = 5f;
        public float fieldOfView { get; set; } = 60f;

        // Screen.width / Screen.height until set.
        public float aspect
        {
            get { return aspectSet ? aspectValue : (float)Screen.width / Screen.height; }
            // Once set, the value stays fixed; this stub has no ResetAspect, which in Unity makes
            // aspect follow the screen again.
            set { aspectValue = value; aspectSet = true; }
        }

        // Half extents of the view at distance z in front of the camera.
        void HalfExtents(float z, out float halfW, out float halfH)
        {
            halfH = orthographic ? orthographicSize : z * (float)Math.Tan(fieldOfView * 0.5f * Math.PI / 180.0);
            halfW = halfH * aspect;
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float halfW, halfH;
            HalfExtents(position.z, out halfW, out halfH);
            Vector3 local = new Vector3((position.x * 2f - 1f) * halfW, (position.y * 2f - 1f) * halfH, position.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float halfW, halfH;
            HalfExtents(local.z, out halfW, out halfH);
            float x = halfW == 0f ? 0.5f : (local.x / halfW + 1f) * 0.5f;
            float y = halfH == 0f ? 0.5f : (local.y / halfH + 1f) * 0.5f;
            return new Vector3(x, y, local.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, position.z));
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = WorldToViewportPoint(position);
            return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        }
    }
}

// Unity engine stand-in: Object, the base of every engine object (fake null, Instantiate, Destroy, Find).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's Object, there is no implicit conversion to bool, so code written as if (obj)
    /// does not compile against this stub and must compare with null.
    /// </summary>
    public class Object
    {
        static int nextInstanceId;

        int instanceId;
        string objectName;
        internal bool isDestroyed;

        public Object()
        {
            instanceId = ++nextInstanceId;
        }

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public HideFlags hideFlags { get; set; }

        public int GetInstanceID()
        {
            return instanceId;
        }

        /// <summary>
        /// Gives the short type name, as "Cube (GameObject)", where Unity gives the full one, as
        /// "Cube (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString()
        {
            return (name ?? "") + " (" + GetType().Name + ")";
        }

        // Unity's fake null: a destroyed object compares equal to null.
        static bool IsAlive(Object o)
        {
            return (object)o != null && !o.isDestroyed;
        }

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = (object)x == null;
            bool yNull = (object)y == null;
            if (xNull && yNull) return true;
            if (yNull) return !IsAlive(x);
            if (xNull) return !IsAlive(y);
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public static Object Instantiate(Object original)
        {
            return Cloner.Instantiate(original, false, Vector3.zero, Quaternion.identity);
        }

        // Deferred to the end of the frame inside a frame step; immediate outside one.
        public static void Destroy(Object obj)
        {
            if (!IsAlive(obj)) return;
            if (Player.inStep)
                Player.QueueDestroy(obj);
            else
                Player.DestroyNow(obj, true);
        }

        public static void DestroyObject(Object obj)
        {
            Destroy(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if ((object)go == null && target is Component)
                go = ((Component)target).gameObject;
            if (IsAlive(go))
                go.keepOnLoad = true;
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (Object o in Player.FindSceneObjects(type, false))
                return o;
            return null;
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            return Player.FindSceneObjects(type, false).ToArray();
        }

        internal Object CloneShallow()
        {
            Object copy = (Object)MemberwiseClone();
            copy.instanceId = ++nextInstanceId;
            copy.isDestroyed = false;
            return copy;
        }
    }
}

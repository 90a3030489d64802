// Stand-in for Unity's Transform, in the plane: a parent and ordered children, position, rotation about z and
// scale composed through the parents. Only the members that the game scripts call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        Vector3 localPosition_;
        float localAngle;
        public Vector3 localScale = Vector3.one;
        [NonSerialized] Transform parent_;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get { return localPosition_; } set { localPosition_ = value; } }

        public Vector3 position
        {
            get { return parent_ == null ? localPosition_ : parent_.TransformPoint(localPosition_); }
            set { localPosition_ = parent_ == null ? value : parent_.InverseTransformPoint(value); }
        }

        float angle { get { return parent_ == null ? localAngle : parent_.angle + localAngle; } }

        public Quaternion rotation
        {
            get { return new Quaternion { angle = angle }; }
            set { localAngle = value.angle - (parent_ == null ? 0 : parent_.angle); }
        }

        public Vector3 eulerAngles
        {
            get { return new Vector3(0, 0, ((angle % 360) + 360) % 360); }
            set { rotation = new Quaternion { angle = value.z }; }
        }

        internal Vector3 lossyScale
        {
            get
            {
                var s = localScale;
                return parent_ == null ? s : new Vector3(s.x * parent_.lossyScale.x, s.y * parent_.lossyScale.y, s.z * parent_.lossyScale.z);
            }
        }

        public Transform parent { get { return parent_; } set { SetParent(value); } }

        public void SetParent(Transform p)
        {
            var world = position;
            var worldAngle = angle;
            parent_?.children.Remove(this);
            parent_ = p;
            p?.children.Add(this);
            position = world;
            localAngle = worldAngle - (p == null ? 0 : p.angle);
        }

        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }

        public Transform FindChild(string path)
        {
            var t = this;
            foreach (var part in path.Split('/'))
            {
                t = t.children.Find(c => c.gameObject.name == part);
                if (t == null) return null;
            }
            return t;
        }

        internal Vector3 TransformPoint(Vector3 p)
        {
            var s = lossyScale;
            return position + Rotate(new Vector3(p.x * s.x, p.y * s.y, p.z * s.z), angle);
        }

        internal Vector3 InverseTransformPoint(Vector3 p)
        {
            var s = lossyScale;
            var d = Rotate(p - position, -angle);
            return new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
        }

        public Vector3 TransformDirection(Vector3 d) { return Rotate(d, angle); }

        // Moves along the local axes; a flipped axis (negative scale) points the other way.
        public void Translate(float x, float y, float z)
        {
            var s = lossyScale;
            position += Rotate(new Vector3(s.x < 0 ? -x : x, s.y < 0 ? -y : y, z), angle);
        }

        /// <summary>
        /// The x and y angles are ignored in this stub, unlike Unity, which rotates about all three
        /// axes.
        /// </summary>
        public void Rotate(float x, float y, float z) { localAngle += z; }

        static Vector3 Rotate(Vector3 v, float degrees)
        {
            var r = degrees * Mathf.Deg2Rad;
            float c = (float)Math.Cos(r), s = (float)Math.Sin(r);
            return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
        }

        internal void Walk(Action<Transform> action)
        {
            action(this);
            foreach (var c in children.ToArray()) c.Walk(action);
        }
    }
}

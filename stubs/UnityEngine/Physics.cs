// Stand-in for the Unity engine: physics holders (Rigidbody, colliders, Collision); no simulation runs.
using System;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints
    {
        FreezeRotation = 112, FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity, centerOfMass;
        public float mass = 1f;
        public bool useGravity = true, isKinematic;
        public RigidbodyConstraints constraints;
        /// <summary>
        /// Does nothing here; Unity applies the force at the next physics step.
        /// </summary>
        public void AddForce(float x, float y, float z) { }
    }

    public class Collider : Component
    {
        public bool enabled = true, isTrigger;
        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
    }
    public class BoxCollider : Collider { }
    public class SphereCollider : Collider { }
    public class CapsuleCollider : Collider { }

    public class Collision
    {
        GameObject m_go;
        Collider m_collider;
        Transform m_transform;
        Rigidbody m_rigidbody;
        public Vector3 relativeVelocity;

        public GameObject gameObject
        {
            get { return m_go != null ? m_go : m_collider != null ? m_collider.gameObject : null; }
            set { m_go = value; }
        }
        public Collider collider
        {
            get { return m_collider != null ? m_collider : gameObject != null ? gameObject.GetComponent<Collider>() : null; }
            set { m_collider = value; }
        }
        public Transform transform
        {
            get { return m_transform != null ? m_transform : gameObject != null ? gameObject.transform : null; }
            set { m_transform = value; }
        }
        public Rigidbody rigidbody
        {
            get { return m_rigidbody != null ? m_rigidbody : collider != null ? collider.attachedRigidbody : null; }
            set { m_rigidbody = value; }
        }
    }
}

// Stand-in for the Unity engine: physics holders (Rigidbody, colliders, Collision); no simulation runs.
using System;

namespace UnityEngine
{
    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32,
        FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity, centerOfMass;
        public float mass = 1f, drag, angularDrag = 0.05f;
        public bool useGravity = true, isKinematic, freezeRotation, detectCollisions = true;
        public RigidbodyConstraints constraints;
        public Vector3 lastForce;
        public ForceMode lastForceMode;
        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
        public void AddForce(Vector3 force, ForceMode mode) { lastForce = force; lastForceMode = mode; }
        public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z), ForceMode.Force); }
        public void AddForce(float x, float y, float z, ForceMode mode) { AddForce(new Vector3(x, y, z), mode); }
    }

    public class Collider : Component
    {
        public bool enabled = true, isTrigger;
        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
    }
    public class BoxCollider : Collider { public Vector3 center, size = Vector3.one; }
    public class SphereCollider : Collider { public Vector3 center; public float radius = 0.5f; }
    public class CapsuleCollider : Collider { public Vector3 center; public float radius = 0.5f, height = 2f; public int direction = 1; }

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

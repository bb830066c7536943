// Part of the Unity engine stand-in: navigation agents that walk straight to their destination (no nav mesh).
using System.Collections.Generic;

namespace UnityEngine.AI
{
    public sealed class NavMeshPath
    {
        internal Vector3[] m_Corners = new Vector3[0];

        public NavMeshPath()
        {
        }

        public Vector3[] corners { get { return (Vector3[])m_Corners.Clone(); } }
    }

    // The host moves every agent once a frame (StepAll), on the ground plane at its speed; height stays as it is.
    public sealed class NavMeshAgent : Behaviour
    {
        float m_Speed = 3.5f;
        float m_BaseOffset;
        int m_WalkableMask = -1;
        internal Vector3 destination;
        internal bool hasPath;
        internal bool isStopped;

        public float speed { get { return m_Speed; } set { m_Speed = value; } }
        public float baseOffset { get { return m_BaseOffset; } set { m_BaseOffset = value; } }
        public int walkableMask { get { return m_WalkableMask; } set { m_WalkableMask = value; } }

        // Only an enabled agent of an active object takes a destination.
        public bool SetDestination(Vector3 target)
        {
            if (!Active())
                return false;
            destination = target;
            hasPath = true;
            return true;
        }

        // A straight path from where the agent stands to the target, if any area is walkable.
        public bool CalculatePath(Vector3 targetPosition, NavMeshPath path)
        {
            path.m_Corners = new Vector3[0];
            if (m_WalkableMask == 0)
                return false;
            path.m_Corners = new Vector3[] { transform.position, targetPosition };
            return true;
        }

        // Holds the agent where it is until it is disabled and enabled again.
        public void Stop()
        {
            if (Active())
                isStopped = true;
        }

        bool Active() { return enabled && gameObject.activeInHierarchy; }

        // A disabled agent forgets its path and its stop, as when Unity takes it off the nav mesh (message sent by the host).
        void OnDisable()
        {
            hasPath = false;
            isStopped = false;
        }

        static Vector3 Flat(Vector3 v) { return new Vector3(v.x, 0f, v.z); }

        void Step(float dt)
        {
            if (!Active() || !hasPath || isStopped)
                return;
            Vector3 p = transform.position;
            Vector3 to = Flat(destination - p);
            float step = m_Speed * dt;
            if (to.magnitude <= step)
            {
                transform.position = new Vector3(destination.x, p.y, destination.z);
                hasPath = false;
            }
            else
                transform.position = p + to.normalized * step;
        }

        // Called by Host.Frame once a frame, after Update and before LateUpdate.
        internal static void StepAll(float dt)
        {
            foreach (GameObject go in GameObject.all.ToArray())
            {
                if (go == null)
                    continue;
                NavMeshAgent a = go.GetComponent<NavMeshAgent>();
                if (a != null)
                    a.Step(dt);
            }
        }

        internal override void OnCloned(Dictionary<Object, Object> map)
        {
            base.OnCloned(map);
            hasPath = false;
            isStopped = false;
        }
    }
}

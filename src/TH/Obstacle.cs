using UnityEngine;

namespace TH
{
    /// <summary>
    /// One placed obstacle. Its collision mesh is the kind's model-space mesh taken to world space
    /// by the placement's scale, rotation and position.
    /// </summary>
    public class Obstacle
    {
        protected ObstacleInfo mInfo;
        protected ObstacleType mType;
        protected CollisionMesh mCollisionMesh;
        protected bool mAlive = true;

        public Obstacle(ObstacleInfo info, ObstacleType type, Vector3[] vertices, ushort[] triangles)
        {
            mInfo = info;
            mType = type;
            Vector3[] world = new Vector3[vertices.Length];
            for (int i = 0; i < vertices.Length; ++i)
            {
                world[i] = info.mPosition + info.mOrientation * Vector3.Scale(info.mScale, vertices[i]);
            }
            mCollisionMesh = new CollisionMesh(world, triangles);
        }

        public Vector3 GetPosition()
        {
            return mInfo.mPosition;
        }

        public Bounds GetWorldAABB()
        {
            return mCollisionMesh.GetWorldAABB();
        }

        public CollisionMesh GetCollisionMesh()
        {
            return mCollisionMesh;
        }

        public bool IsAlive()
        {
            return mAlive;
        }

        public void SetAlive(bool alive)
        {
            mAlive = alive;
        }

        /// <summary>
        /// Every type but OT_NON_DESTROYABLE can be destroyed, by any tank.
        /// </summary>
        public bool IsDestroyable(Tank tank)
        {
            return mType != ObstacleType.OT_NON_DESTROYABLE;
        }
    }
}

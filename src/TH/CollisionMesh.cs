using System;
using System.Collections.Generic;
using UnityEngine;

namespace TH
{
    /// <summary>
    /// A triangle mesh in world space, laid out as ZoneCollisionData: a vertex list and three
    /// vertex indices per triangle.
    /// </summary>
    public class CollisionMesh
    {
        protected Vector3[] mVertices;
        protected ushort[] mTriangles;
        protected Bounds mWorldAABB;

        public CollisionMesh(Vector3[] vertices, ushort[] triangles)
        {
            mVertices = vertices;
            mTriangles = triangles;
            mWorldAABB = new Bounds(vertices[0], Vector3.zero);
            foreach (Vector3 v in vertices)
            {
                mWorldAABB.Encapsulate(v);
            }
        }

        public Bounds GetWorldAABB()
        {
            return mWorldAABB;
        }

        public KeyValuePair<bool, float> Intersects(Ray ray)
        {
            Vector3 normal;
            return Intersects(ray, out normal);
        }

        /// <summary>
        /// The nearest triangle the ray hits, either face, at a distance of 0 or more. The normal
        /// is the hit triangle's (b - a) x (c - a), normalised; up when nothing is hit.
        /// </summary>
        public KeyValuePair<bool, float> Intersects(Ray ray, out Vector3 normal)
        {
            KeyValuePair<bool, float> nearest = new KeyValuePair<bool, float>(false, 0f);
            normal = Vector3.up;
            for (int i = 0; i + 2 < mTriangles.Length; i += 3)
            {
                Vector3 a = mVertices[mTriangles[i]];
                Vector3 e1 = mVertices[mTriangles[i + 1]] - a;
                Vector3 e2 = mVertices[mTriangles[i + 2]] - a;
                // Moller-Trumbore: barycentric u, v and the distance along the ray.
                Vector3 p = Vector3.Cross(ray.direction, e2);
                float det = Vector3.Dot(e1, p);
                if (Mathf.Abs(det) < 1e-8f)
                {
                    continue;
                }
                Vector3 s = ray.origin - a;
                Vector3 q = Vector3.Cross(s, e1);
                float u = Vector3.Dot(s, p) / det;
                float v = Vector3.Dot(ray.direction, q) / det;
                float distance = Vector3.Dot(e2, q) / det;
                if (u < 0f || v < 0f || u + v > 1f || distance < 0f)
                {
                    continue;
                }
                if (!nearest.Key || distance < nearest.Value)
                {
                    nearest = new KeyValuePair<bool, float>(true, distance);
                    normal = Vector3.Cross(e1, e2).normalized;
                }
            }
            return nearest;
        }

        /// <summary>
        /// True when a triangle overlaps the box, which is local to the given position and
        /// orientation; touching counts. Separating axis test: the box axes, the triangle's normal
        /// and the nine cross products of box axes and triangle edges.
        /// </summary>
        public bool Intersects(Bounds box, Vector3 position, Quaternion orientation)
        {
            Quaternion inverse = Quaternion.Inverse(orientation);
            Vector3[] axes = { Vector3.right, Vector3.up, Vector3.forward };
            Vector3[] t = new Vector3[3];
            Vector3[] edges = new Vector3[3];
            for (int i = 0; i + 2 < mTriangles.Length; i += 3)
            {
                for (int k = 0; k < 3; ++k)
                {
                    t[k] = inverse * (mVertices[mTriangles[i + k]] - position) - box.center;
                }
                for (int k = 0; k < 3; ++k)
                {
                    edges[k] = t[(k + 1) % 3] - t[k];
                }
                bool separated = IsSeparated(t, box.extents, Vector3.Cross(edges[0], edges[1]));
                for (int k = 0; k < 3 && !separated; ++k)
                {
                    separated = IsSeparated(t, box.extents, axes[k]);
                    for (int m = 0; m < 3 && !separated; ++m)
                    {
                        separated = IsSeparated(t, box.extents, Vector3.Cross(axes[k], edges[m]));
                    }
                }
                if (!separated)
                {
                    return true;
                }
            }
            return false;
        }

        protected static bool IsSeparated(Vector3[] t, Vector3 extents, Vector3 axis)
        {
            float p0 = Vector3.Dot(t[0], axis);
            float p1 = Vector3.Dot(t[1], axis);
            float p2 = Vector3.Dot(t[2], axis);
            float r = extents.x * Mathf.Abs(axis.x) + extents.y * Mathf.Abs(axis.y) + extents.z * Mathf.Abs(axis.z);
            return Math.Min(p0, Math.Min(p1, p2)) > r || Math.Max(p0, Math.Max(p1, p2)) < -r;
        }
    }
}

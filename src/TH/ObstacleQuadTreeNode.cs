using UnityEngine;
using System.Collections.Generic;

namespace TH
{
    /** Quadtree data structure for groups of obstacles. Obstacles are stored in the leaf nodes. Each non-leaf node has
    *   four children, one in each of its four quadtrants.
    *   Each node has an AABB that encompasses all obstacles owned by it.*/
    public class ObstacleQuadTreeNode
    {
        /** Children of this node 0123 = UpLeft UpRight DownLeft DownRigth. Null if this is a leaf. */
        protected ObstacleQuadTreeNode[] mChildren;
        /** Leaf size for the tree. This static variable is used during construction. Make sure
         *  to change this variable BEFORE you construct a tree! */
        public static float LeafSize = 64f;
        /** World X axis offset of the node */
        protected float mOffsetX;
        /** World Z axis offset of the node */
        protected float mOffsetZ;
        /** X and Z sizes of the node. In world space. */
        protected float mSize;
        /** List of obstacles owned by the node in case of leafes */
        protected List<Obstacle> mObstacles;
        /** World AABB of the node */
        protected bool   mWorldAABBAssigned = false;
        /// <summary>
        /// Stays unassigned when no obstacle lies in the node, and all queries then skip the node.
        /// It is built from obstacle AABBs, not the grid square, so it may reach beyond the node's
        /// own area.
        /// </summary>
        protected Bounds mWorldAABB;
        /** Recursively construct the tree. Each leaf picks the obstacles whose position lies inside it
         *  from the full list and stores them in a new list of its own. */
        public ObstacleQuadTreeNode( List<Obstacle> obstacles, float xoff, float zoff, float size )
        {
            // Store node params
            mOffsetX = xoff;
            mOffsetZ = zoff;
            mSize = size;

            // Check size
            if (size > LeafSize)
            {
                // Construct combined world AABB and the children nodes
                float size2 = size * 0.5f;
                // Halving repeats while size exceeds LeafSize, so leaves end up between LeafSize/2
                // and LeafSize wide. With LeafSize 64, a 256 grid splits to 128 and then to
                // 64-wide leaves in a 4x4 layout, while a 100 grid stops at 50. Every child
                // receives the full list, so construction scans every obstacle once per leaf.
                mChildren = new ObstacleQuadTreeNode[4];
                mChildren[0] = new ObstacleQuadTreeNode(obstacles, xoff        , zoff        , size2);
                mChildren[1] = new ObstacleQuadTreeNode(obstacles, xoff + size2, zoff        , size2);
                mChildren[2] = new ObstacleQuadTreeNode(obstacles, xoff        , zoff + size2, size2);
                mChildren[3] = new ObstacleQuadTreeNode(obstacles, xoff + size2, zoff + size2, size2);
                // Construct combined world AABB
                for( int i = 0; i < 4; ++i )
                {
                    // Empty children are left out so they do not stretch the parent box.
                    if( mChildren[i].mWorldAABBAssigned )
                    {
                        if (!mWorldAABBAssigned)
                        {
                            mWorldAABB = new Bounds( mChildren[i].mWorldAABB.center, mChildren[i].mWorldAABB.size );
                            mWorldAABBAssigned = true;
                        }
                        else
                        {
                            mWorldAABB.Encapsulate(  mChildren[i].mWorldAABB );
                        }
                    }
                }
            }
            else
            {
                // Find out which obstacles are inside this node and extract them into the new list
                float xend = xoff + size;
                float zend = zoff + size;
                mObstacles = new List<Obstacle>();
                foreach( Obstacle obstacle in obstacles)
                {
                    Vector3 pos = obstacle.GetPosition();
                    // Both bounds are inclusive, so an obstacle lying exactly on a shared cell
                    // edge or corner is added to every leaf touching it, up to four. The queries
                    // tolerate this, since a repeated hit only yields a distance already found.
                    if (pos.x >= xoff && pos.x <= xend && pos.z >= zoff && pos.z <= zend)
                    {
                        mObstacles.Add( obstacle );
                        // Construct world AABB
                        if (!mWorldAABBAssigned)
                        {
                            mWorldAABB = new Bounds(obstacle.GetWorldAABB().center, obstacle.GetWorldAABB().size);
                            mWorldAABBAssigned = true;
                        }
                        else
                        {
                            mWorldAABB.Encapsulate(obstacle.GetWorldAABB());
                        }
                    }
                }
            }
        }

        /// <summary>
        ///  Generic leaf check
        /// </summary>
        public bool IsLeaf()
        {
            // Only leaves hold mObstacles, and only inner nodes hold mChildren.
            return mChildren == null;
        }

        /// <summary>
        ///  Recursively find all intersections with tank's collision mesh. Recursion only occurs in nodes which have tank
        ///  inside their world AABB.
        /// </summary>
        public bool Intersects(Tank t)
        {
            if (mWorldAABBAssigned)
            {
                Bounds tankAABB = t.GetWorldAABB();
                if (tankAABB.Intersects(mWorldAABB))
                {
                    // The tank is fully or partially in nodes world AABB. Proceed recursively.
                    if (IsLeaf())
                    {
                        // Check leaf obstacles
                        foreach (Obstacle obstacle in mObstacles)
                        {
                            // Cheap state checks run before the mesh test. Dead obstacles, and
                            // those this tank can destroy, never block it.
                            if (obstacle.IsAlive() && !obstacle.IsDestroyable(t) && t.Intersects(obstacle))
                                return true;
                        }
                        return false;
                    }
                    else
                    {
                        // Test children
                        for( int i = 0; i < 4; ++i )
                        {
                            if (mChildren[i].Intersects(t))
                                return true;
                        }
                        return false;
                    }
                }
            }
            return false;
        }

        /// <summary>
        ///  This works in the same recursion-fashion as the collision check, except it returns only first found
        ///  intersection point amongst the closest obstacles. If multiple collision points are found,
        ///  the closest one is returned.
        /// </summary>
        public KeyValuePair< bool, float > Intersects( Ray ray )
        {
            if (!mWorldAABBAssigned || !mWorldAABB.IntersectRay(ray))
                return new KeyValuePair<bool, float>(false, 0f);

            if (IsLeaf())
            {
                KeyValuePair<bool, float> minIntersection = new KeyValuePair<bool, float>(false, 0f);
                foreach (Obstacle obstacle in mObstacles)
                {
                    // Dead obstacles stay in the tree and inside its boxes. They are only filtered
                    // out here, at query time.
                    if( obstacle.IsAlive() )
                    {
                        if (!obstacle.GetWorldAABB().IntersectRay(ray))
                            continue;

                        // Aabb tested out, so we reject fast without calling into the collider.
                        var intersection = obstacle.GetCollisionMesh().Intersects(ray);

                        // If no min intersection yet or another distance is smaller than current min.
                        if (intersection.Key)
                        {
                            // Strict less-than keeps the first of several equal distances.
                            if (!minIntersection.Key || (intersection.Value < minIntersection.Value))
                            {
                                minIntersection = intersection;
                            }
                        }
                    }
                }
                // Key false means no hit, and Value is then 0 and must not be read as a distance.
                return minIntersection;
            }
            else
            {
                KeyValuePair<bool, float> tempMinIntersection = new KeyValuePair<bool, float>(false, 0f);
                // All four children are always visited, because they are not ordered along the ray
                // and a later child can hold a nearer hit.
                for (int i = 0; i < 4; ++i)
                {
                    KeyValuePair<bool, float> intersection = mChildren[i].Intersects(ray);

                    // If no tempMinIntersection yet or another distance is smaller than current tempMinIntersection.
                    if (intersection.Key)
                    {
                        if (!tempMinIntersection.Key || (intersection.Value < tempMinIntersection.Value))
                        {
                            tempMinIntersection = intersection;
                        }
                    }
                }
                return tempMinIntersection;
            }
        }

        /// <summary>
        /// This works in the same recursion-fashion as the collision check, except it returns only first found
        ///  intersection point amongst the closest obstacles. If multiple collision points are found,
        ///  the closest one is returned.
        ///  This method also computes the surface normal.
        /// </summary>
        /// <param name="ray">Ray cast</param>
        /// <param name="normal">Out parameter - triangle normal at intersection point</param>
        public KeyValuePair<bool, float> Intersects(Ray ray, out Vector3 normal)
        {
            // Set before the early return because an out parameter must be assigned on every path.
            // Callers get up whenever nothing is hit.
            normal = Vector3.up; // Default value of normal
            if (!mWorldAABBAssigned || !mWorldAABB.IntersectRay(ray))
                return new KeyValuePair<bool, float>(false, 0f);

            if (IsLeaf())
            {
                KeyValuePair<bool, float> minIntersection = new KeyValuePair<bool, float>(false, 0f);
                foreach (Obstacle obstacle in mObstacles)
                {
                    if (obstacle.IsAlive())
                    {
                        if (!obstacle.GetWorldAABB().IntersectRay(ray))
                            continue;

                        // Aabb tested out, so we reject fast without calling into the collider.
                        Vector3 tempNormal = Vector3.up;
                        var intersection = obstacle.GetCollisionMesh().Intersects(ray, out tempNormal);

                        // If no min intersection yet or another distance is smaller than current min.
                        if (intersection.Key)
                        {
                            if (!minIntersection.Key || (intersection.Value < minIntersection.Value))
                            {
                                minIntersection = intersection;
                                // The normal changes only together with the minimum, so it always
                                // belongs to the returned distance.
                                normal = tempNormal;
                            }
                        }
                    }
                }
                return minIntersection;
            }
            else
            {
                KeyValuePair<bool, float> tempMinIntersection = new KeyValuePair<bool, float>(false, 0f);
                for (int i = 0; i < 4; ++i)
                {
                    Vector3 tempNormal = Vector3.up;
                    KeyValuePair<bool, float> intersection = mChildren[i].Intersects(ray, out tempNormal);

                    // If no tempMinIntersection yet or another distance is smaller than current tempMinIntersection.
                    if (intersection.Key)
                    {
                        if (!tempMinIntersection.Key || (intersection.Value < tempMinIntersection.Value))
                        {
                            tempMinIntersection = intersection;
                            normal = tempNormal;
                        }
                    }
                }
                return tempMinIntersection;
            }
        }
    }
}

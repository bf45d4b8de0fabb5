using UnityEngine;

namespace TH
{
    /// <summary>
    /// Placement of one obstacle; position, rotation and scale form its transform.
    /// </summary>
    public class ObstacleInfo
    {
        //! 고유ID
        public uint mID;
        //! 장애물 종류
        public uint mKind;
        //! 위치
        public Vector3 mPosition;
        //! 회전
        public Quaternion mOrientation;
        //! 스케일
        public Vector3 mScale;
    }
}

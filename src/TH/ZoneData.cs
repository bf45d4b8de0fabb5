using UnityEngine;

#region COMMON STRUCTURES

namespace TH
{
    //! 지형 정보
    public class ZoneData
    {
        //! 지형 종류
        public uint mKind;
        //! 충돌 데이터 파일명
        public string mCollisionDataFilename;
    }

    //! 포탈 충돌 데이터
    public class PortalCollisionData
    {
        //! 점 좌표 리스트
        public Vector3[] mVertices;
        //! 삼각형 인덱스 리스트(삼각형 3개 당 정점 인덱스 3개)
        public ushort[] mTriangles;
    }

    //! 지형 충돌 데이터
    public class ZoneCollisionData
    {
        //! 점 좌표 리스트
        public Vector3[] mVertices;
        //! 삼각형 인덱스 리스트(삼각형 3개 당 정점 인덱스 3개)
        public ushort[] mTriangles;
        /// <summary>
        /// Portal meshes are stored apart from the terrain mesh, each with its own vertex and index
        /// arrays; ushort indices cap every mesh at 65,536 addressable vertices.
        /// </summary>
        public PortalCollisionData[] mPortals;
    }

    //! 지형 정보
    public class ZoneInfo
    {
        //! 고유값
        public uint mID;
        //! 지형 종류
        public uint mKind;
        //! 지형 위치
        public Vector3 mPosition;
        //! 지형 회전
        public Quaternion mOrientation;
        //! 지형 크기
        public Vector3 mScale;
    }
}
#endregion

using System;
using UnityEngine;

namespace TH
{
    // 계급
    public class RankData
    {
        public ushort mRank;
        public string mName;
        public uint mRequiredBattles;
        public float mRequiredVictoryRatio;
        public ulong mRewardSilver;
        public ulong mRewardGold;
        public float mDevelopExperienceFactor;
    }

    // 탄약
    public class AmmoData
    {
        public uint mKind; // 종류
        public float mPenetration; // 관통력
        public uint mMaxDamage; // 최대 대미지
        public uint mMinDamage; // 최소 대미지
        /// <summary>
        /// Prices are per round: 30 rounds at 5 silver cost 150.
        /// </summary>
        public ulong mGold; // 가격(개)
        public ulong mSilver; // 가격(개)
    }

    // 모듈업글
    public class ModuleUpgradeData
    {
        public ushort mTankGrade; // key: grade of the tank the module is mounted on
        public ushort mModuleGrade; // key: module grade reached by the upgrade
        public ulong mSilver; // 가격
    }

    // 외형
    public class ExteriorData
    {
        public uint mKind; // 종류
        public uint mTankKind; // 탱크 종류
        public string mName; // 이름
        public string mFilename; // 파일
        public string mResourceName; // 리소스 종류
        public string mIconFilename; // 아이콘 파일
        public string mIconResourceName; // 아이콘 리소스 종류
        public string mTankIconFilename; // 탱크 아이콘 파일
        public string mTankIconResourceName; // 탱크 아이콘 리소스 종류
        /// <summary>
        /// Both price arrays always hold EXTERIOR_PERIOD_COUNT entries, one per rental period in
        /// day, week, month order, so gold and silver share an index.
        /// </summary>
        public ulong[] mGold = new ulong[Defines.EXTERIOR_PERIOD_COUNT]; // 일/주/월 가격
        public ulong[] mSilver = new ulong[Defines.EXTERIOR_PERIOD_COUNT]; // 일/주/월 가격
    }

    // 휘장
    public class BadgeData
    {
        public uint mKind; // 종류
        public uint mTankKind; // 탱크 종류
        public string mName; // 이름
        public string mFilename; // 파일
        public string mResourceName; // 리소스 종류
        public string mIconFilename; // 아이콘 파일
        public string mIconResourceName; // 아이콘 리소스 종류
        /// <summary>
        /// Same per-period layout as ExteriorData: one index picks the period in both price arrays.
        /// </summary>
        public ulong[] mGold = new ulong[Defines.EXTERIOR_PERIOD_COUNT]; // 일/주/월 가격
        public ulong[] mSilver = new ulong[Defines.EXTERIOR_PERIOD_COUNT]; // 일/주/월 가격
    }

    // 연구 
    public class TechData
    {
        public uint mKind; // 연구 종류
        public ushort mNation; // 국가
        public ushort mRow; // 행
        public ushort mCol; // 열
        /// <summary>
        /// Refers to another TechData by its mKind.
        /// </summary>
        public uint mPreTech; // 선행 연구 종류
        public uint mTankKind; // 연구로 해금되는 탱크 종류
        public ulong mExperience; // 소모되는 경험치
        public ulong mGold; // 소모되는 캐시
        public ulong mSilver; // 소모되는 자원
        public bool mGift; // 기본 연구 지급 여부
        public string mIconFilename; // 아이콘 파일
        public string mIconResourceName; // 아이콘 리소스 종류
    }

    // 음악
    public class MusicData
    {
        public uint mKind; // 음악 종류
        public string mFilename; // 파일명
        public string mResourceName; // 리소스명
    }


    // 탱크 스테이터스
    public class TankStats
    {
        public float mMaxForwardSpeed;
        public float mMaxBackSpeed;

        public float mTurnSpeed;

        public float mEngineForwardPower;
        public float mEngineBackPower;
        public float mTurnAccel;

        public float mTurretYawSpeed;                    //!< 포탑 회전 속도
        public float mMaxShellSpread;                          //!< 탄이 퍼져가는 최대 각도(360도 벗어나면 무한으로 취급)
        public float mMinShellSpread;                          //!< 최소 탄퍼짐
        public float mShellSpreadDecreaseSpeed;                //!< 멈춰있을 때 탄이 퍼진 정도가 회복되는 속도
        public float mMaxMoveShellSpread;                      //!< 이동 속도에 해당하는 탄퍼짐
        public float mMaxTurnShellSpread;                      //!< 몸체 회전 속도에 해당하는 탄퍼짐
        public float mMaxTurretYawShellSpread;                 //!< 포탑 회전 속도에 해당하는 탄퍼짐

        /// <summary>
        /// mViewSquaredRange must stay equal to mViewRange squared, so distance checks can compare
        /// squared lengths without a square root; a view range of 20 gives 400.
        /// </summary>
        public float mViewRange, mViewSquaredRange;            //!< 시야, 시야^2

        public uint mHealth, mMaxHealth;

        public float mHullFrontArmor;   // 몸체(정면) 장갑 두께
        public float mHullSidesArmor;   // 몸체(측면) 장갑 두께
        public float mHullRearArmor;    // 몸체(후면) 장갑 두께
        public float mTurretFrontArmor; // 포탑(정면) 장갑 두께
        public float mTurretSidesArmor; // 포탑(측면) 장갑 두께
        public float mTurretRearArmor;  // 포탑(후면) 장갑 두께

        public float mCriticalChance; // 치명타 발생 확률
        public float mReloadTime; // 장전 속도
        public float mExperienceBonus; // 경험치 획득 보너스
        public float mSilverBonus; // 자원 획득 보너스
    }

    // 탄 스테이터스
    public class AmmoStats
    {
        public float mPenetration;
        public uint mMaxDamage;
        public uint mMinDamage;
    }

    // 퀘스트 조건
    public class QuestCondition
    {
        public uint mType; // 종류
        /// <summary>
        /// Count of mData entries this condition uses; mData always holds
        /// QUEST_CONDITION_DATA_COUNT slots, so a larger count would index past the array.
        /// </summary>
        public uint mReqiredData; // 필요한 조건 데이터 갯수
        public uint[] mData = new uint[Defines.QUEST_CONDITION_DATA_COUNT]; // 조건 데이터 목록(단위 조건 마다 데이터 개수는 다를 수 있음)
    }

    // 퀘스트
    public class QuestData
    {
        public uint mKind; // 종류
        public string mName; // 이름
        public string mDesc; // 설명
        /// <summary>
        /// Two prerequisite slots, each naming another QuestData by mKind.
        /// </summary>
        public uint mPreKind1; // 선행 퀘스트 종류
        public uint mPreKind2; // 선행 퀘스트 종류
        public uint mType; // 퀘스트 종류
        public ulong mSilver; // 지급 보상(자원)
        public ulong mGold;   // 지급 보상(캐쉬)
        public ushort mNation; // 소속국가
        public ulong mExperience; // 획득 경험치
        public ushort mActivity; // 활동도
        public uint mEvent; // 이벤트
        public ushort mQuestGroup; // 퀘스트 그룹

        public bool mHidden; // 히든 퀘스트인지 여부
        /// <summary>
        /// Allocation leaves every slot null; each QuestCondition must be created before its fields
        /// are read.
        /// </summary>
        public QuestCondition[] mConditions = new QuestCondition[Defines.QUEST_CONDITION_COUNT]; // 조건 목록
    }

    // 이벤트
    public class EventData
    {
        public uint mKind; // 종류
        public string mName; // 이름
        public long mBeginTime; // 시작 일시
        public long mEndTime;   // 종료 일시
    }
    // 승무원
    public class CrewData
    {
        public uint mKind; // 종류
        public uint mUpgradeKind; // 소속 승무원 그룹
        public string mName; // 이름
        public string mDesc; // 설명
        public ushort mRating; // 등급
        public ushort mNumSkills; // 보유 스킬 갯수
        /// <summary>
        /// Four flags, one per trait; the count is fixed by this allocation rather than by a
        /// Defines constant.
        /// </summary>
        public bool[] mAttribute = new bool[(int)CrewAttribute.CA_COUNT]; // 성격
        /// <summary>
        /// mSkill and mMaxSkillPoint are parallel arrays, MAX_CREW_SKILLS long; mNumSkills counts
        /// held skills, so it cannot exceed that length without indexing past them.
        /// </summary>
        public ushort[] mSkill = new ushort[Defines.MAX_CREW_SKILLS]; // 스킬 목록
        public ushort[] mMaxSkillPoint = new ushort[Defines.MAX_CREW_SKILLS]; // 스킬 숙련도 목록
        /// <summary>
        /// Four entries each, null until filled; a filename and its resource name share an index.
        /// </summary>
        public string[] mPortraitFilename = new string[4];
        public string[] mPortraitResourceName = new string[4];
    }
    // 월근출석부
    public class MonthSignData
    {
        /// <summary>
        /// Ticks count 100-nanosecond intervals, so one day is 864,000,000,000 ticks.
        /// </summary>
        public long mTime; //  보상 지급 시간(형식는 .NET DateTime Ticks)
        public ushort mType;// 보상 종류
        public ushort mDays; // 출석 날짜
        public ushort mNation; // 소속국가
        public ulong mExperience; // 획득 경험치
        public ulong mSilver; // 지급 보상(자원)
        public ulong mGold;   // 지급 보상(캐쉬)
        public long mPremiumAccountDuration; // 프리미엄 계정 사용 시간
        public uint mTank; // 선택 가능한 탱크 종류
        public uint mCrew; // 선택 가능한 승무원 종류
        public string mIconFilename; // 아이콘 파일
        public string mIconResourceName; // 아이콘 리소스 종류
    }
    // 활동도보상
    public class ActivityRewardData
    {
        public uint mKind; // 보상 종류
        public ushort mNation; // 소속국가
        public ulong mExperience; // 획득 경험치
        public ulong mSilver; // 지급 보상(자원)
        public ulong mGold;   // 지급 보상(캐쉬)
        public long mPremiumAccountDuration; // 프리미엄 계정 사용 시간
    }
    // 시리얼보상
    public class RedeemData
    {
        public uint mKind; // 보상 종류
        public ushort mGroup; // 보상 그룹
        public ushort mSubgroup; // 보상 서브그룹
        public string mName; // 보상 이름
        public ushort mNation; // 소속국가
        public ulong mExperience; // 획득 경험치
        public ulong mSilver; // 지급 보상(은전)
        public ulong mGold;   // 지급 보상(캐쉬)
        public ushort mRaffleShotNormal;   // 일반 추첨 횟수
        public ushort mRaffleShotSpecial;   // 특수 추첨 횟수
        public uint mTankSlot; // 차고 확장 반영치
        public uint mBarrackSlot; // 막사 확장 반영치
        public uint mSpeaker; // 확성기 광고 반영치
        public long mPremiumAccountDuration; // 프리미엄 계정 사용 시간
        public uint mTank; // 지급받을 수 있는 탱크 종류
        public string mTankIconFilename; // 탱크 아이콘 파일
        public string mTankIconResourceName; // 탱크 아이콘 리소스 종류
        public uint mCrew; // 지급받을 수 있는 승무원 종류
        public uint mNumCrew; // 지급받을 수 있는 승무원 수
        public string mCrewIconFilename; // 승무원 아이콘 파일
        public string mCrewIconResourceName; // 승무원 아이콘 리소스 종류
    }

    // 추첨정보
    public class RaffleData
    {
        /// <summary>
        /// Zero-based; the highest valid position is one less than the winners per round, so ten
        /// winners give 0 to 9.
        /// </summary>
        public ushort mPosition; // 라운드 내 칸 위치(0 ~ (라운드당 당첨자 수-1))
        public string mName; // 칸 이름
        public string mDescription; // 설명        
        public RafflePrizeType mPrizeType; // 경품종류
        public ulong mPrizeAmount; // 경품 수량
        /// <summary>
        /// Chances are percentages, not fractions: 2.5 means one win in forty draws on average.
        /// </summary>
        public float mChanceNormal; // 일반 추첨 시 당첨 확률(0.0f ~ 100.0f 사이)
        public float mChanceSpecial; // 특별 추첨 시 당첨 확률(0.0f ~ 100.0f 사이)
        public bool mAnnouncement; // 레어 당첨 공지 여부
        public string mIconFilename; // 아이콘 파일
        public string mIconResourceName; // 아이콘 리소스 종류
    }
    // 회사수준
    public class CompanyLevelData
    {
        public ushort mLevel;
        public ulong mReputation;
    }

    // tank: the base stats are the TankStats fields of the same names, before the tanker's
    // TankStatsModifier is applied
    public class TankData
    {
        public uint mKind;
        public ushort mGrade;
        public uint[] mAmmo = new uint[Defines.MAX_AMMO_TYPE]; // ammo kinds, one per ammo type
        public float mMinTurretYaw; // degrees, signed
        public float mMaxTurretYaw;
        public float mMinGunPitch;
        public float mMaxGunPitch;
        public float mGunPitchSpeed; // degrees per second

        public float mMaxForwardSpeed;
        public float mMaxBackSpeed;
        public float mTurnSpeed;
        public float mEngineForwardPower;
        public float mEngineBackPower;
        public float mTurnAccel;
        public float mTurretYawSpeed;
        public float mMaxShellSpread;
        public float mMinShellSpread;
        public float mShellSpreadDecreaseSpeed;
        public float mMaxMoveShellSpread;
        public float mMaxTurnShellSpread;
        public float mMaxTurretYawShellSpread;
        public float mViewRange;
        public uint mMaxHealth;
        public float mHullFrontArmor;
        public float mHullSidesArmor;
        public float mHullRearArmor;
        public float mTurretFrontArmor;
        public float mTurretSidesArmor;
        public float mTurretRearArmor;
        public float mCriticalChance;
        public float mReloadTime;
        public float mExperienceBonus;
        public float mSilverBonus;
    }

    // tank visual
    public class TankVisualData
    {
        public uint mKind; // tank kind
        public uint mDefaultExterior; // exterior kind used when none is chosen
        public uint mDefaultBadge; // badge kind used when none is chosen
        public float mTrackTraceWidth;
        public float mTrackTraceFadeSpeed;
    }

    // server
    public class ServerData
    {
        public uint mKind;
        public string mName;
        public string mAddress;
        public ushort mPort;
    }

    // text shown to the player
    public class StringData
    {
        public TextKind mKind;
        public string mText;
    }

    // map
    public class MapData
    {
        public uint mKind;
        public string mName;
    }

    // blocked word
    public class BlockedTextData
    {
        public string mText;
    }

    // company skill
    public class CompanySkillData
    {
        public uint mKind;
        public string mName;
    }
}

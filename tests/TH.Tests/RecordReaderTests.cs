/*
 * Checks that each server record's Read method consumes a byte layout built field by field in a
 * fixed order. Wire writes the fields little-endian through BinaryWriter, with names as
 * fixed-width UTF-16 blocks; Reader hands the bytes to a BinaryReader at position 0, and one or
 * more records read from it in turn. AssertAtEnd then requires every byte to have been consumed,
 * so a record that reads too many or too few bytes fails even when its fields look right. Each
 * field gets its own value, so a field read out of order or with the wrong width shows as a wrong
 * number.
 */
using System.IO;
using System.Text;
using Xunit;

namespace TH.Tests
{
    // Builds server record bytes in wire order (little-endian, as BinaryWriter writes them).
    internal class Wire : BinaryWriter
    {
        /// <summary>
        /// Writes into its own MemoryStream, which Reader copies out.
        /// </summary>
        public Wire() : base(new MemoryStream())
        {
        }

        // Writes a fixed-width UTF-16LE block of (limit + 1) units: the text, then NUL padding.
        public void Name(string text, int limit)
        {
            // Encoding.Unicode is UTF-16LE with no byte-order mark, two bytes for each character
            // used here.
            byte[] bytes = Encoding.Unicode.GetBytes(text);
            Write(bytes);
            // Pads with zeros to (limit + 1) * 2 bytes; for example "Seller" is 12 bytes, so 2 *
            // limit - 10 zeros follow. A text longer than limit + 1 units makes the length
            // negative and the allocation throws.
            Write(new byte[(limit + 1) * 2 - bytes.Length]);
        }

        public BinaryReader Reader()
        {
            // Flush first so buffered bytes are included; the copy gives the reader its own stream
            // starting at 0.
            Flush();
            return new BinaryReader(new MemoryStream(((MemoryStream)OutStream).ToArray()));
        }

        // The readers must have consumed the bytes written, no more and no less.
        public static void AssertAtEnd(BinaryReader br)
        {
            // Position equal to Length: nothing left unread.
            Assert.Equal(br.BaseStream.Length, br.BaseStream.Position);
        }
    }

    public class RecordReaderTests
    {
        [Fact]
        public void PlayerBattleInfo_ReadsArraysBeforeCrewAndStatsModifierLast()
        {
            Wire w = new Wire();
            // A name with a non-ASCII letter, so the block must be decoded as UTF-16 with the
            // padding dropped.
            w.Name("Kübelwagen", Defines.MAX_PLAYER_NAME_WSTR);
            w.Write((ushort)7); w.Write(1700000000123L);
            w.Write(101u); w.Write(102u);
            w.Write(201u); w.Write(202u); w.Write(203u);
            // All module types come before all grades, not as type and grade pairs.
            for (int ii = 0; ii < Defines.MAX_MODULE_SLOTS; ii++) w.Write((ushort)(301 + ii));
            for (int ii = 0; ii < Defines.MAX_MODULE_SLOTS; ii++) w.Write((ushort)(401 + ii));
            // Exterior, badge, crew and crew kind as uints, then the crew's skill points as
            // ushort.
            w.Write(501u); w.Write(502u); w.Write(503u); w.Write(504u);
            w.Write((ushort)505);
            // Platoon size and battles with company members, both ushorts.
            w.Write((ushort)3); w.Write((ushort)2);
            // Seventeen stat floats, 0.5 to 16.5; halves are exact in float, so Equal compares
            // them exactly.
            for (int ii = 0; ii < 17; ii++) w.Write(0.5f + ii);

            PlayerBattleInfo p = new PlayerBattleInfo();
            BinaryReader br = w.Reader();
            p.Read(br);

            Wire.AssertAtEnd(br);
            Assert.Equal("Kübelwagen", p.mName);
            Assert.Equal((ushort)7, p.mRank);
            Assert.Equal(1700000000123L, p.mPremiumAccountExpireTime);
            Assert.Equal(101u, p.mVehicle);
            Assert.Equal(102u, p.mTank);
            Assert.Equal(new uint[] { 201, 202, 203 }, p.mAmmoAmount);
            // Eight values, one per MAX_MODULE_SLOTS entry written above.
            Assert.Equal(new ushort[] { 301, 302, 303, 304, 305, 306, 307, 308 }, p.mModuleTypes);
            Assert.Equal(new ushort[] { 401, 402, 403, 404, 405, 406, 407, 408 }, p.mModuleGrades);
            Assert.Equal(501u, p.mExterior);
            Assert.Equal(502u, p.mBadge);
            Assert.Equal(503u, p.mCrew);
            Assert.Equal(504u, p.mCrewKind);
            Assert.Equal((ushort)505, p.mCrewSkillPoints);
            Assert.Equal((ushort)3, p.mPlatoonSize);
            Assert.Equal((ushort)2, p.mBattleWithCompanyMembers);
            TankStatsModifier m = p.mTankStatsModifier;
            // Listed in the order the floats were written, so stats[ii] must equal 0.5 + ii.
            float[] stats = new float[] {
                m.mMaxSpeed, m.mTurnSpeed, m.mEnginePower, m.mTurnAccel, m.mTurretYawSpeed,
                m.mShellSpread, m.mShellSpreadDecreaseSpeed, m.mShellSpreadPenalty, m.mViewRange,
                m.mMaxHealth, m.mArmor, m.mCriticalChance, m.mReloadTime, m.mExperienceBonus,
                m.mSilverBonus, m.mAmmoPenetration, m.mAmmoDamage };
            for (int ii = 0; ii < 17; ii++) Assert.Equal(0.5f + ii, stats[ii]);
        }

        [Fact]
        public void PlayerBattleResult_ReadsHeaderThenScoreInPlace()
        {
            Wire w = new Wire();
            w.Write(11u);
            // Mode, victory condition and victory as ushorts, between the uint battle and the uint
            // map.
            w.Write((ushort)12); w.Write((ushort)13); w.Write((ushort)14);
            w.Write(15u);
            w.Write(1600000000016L);
            w.Write(17.5f);
            w.Write(18u); w.Write(19u);
            // Platoon size, company members and player count close the header.
            w.Write((ushort)20); w.Write((ushort)21); w.Write((ushort)22);
            // score
            w.Write(false); w.Write(true);
            w.Write(31.5f); w.Write((ushort)32);
            // Seven uint counters, 33 to 39, in the order of the assertion's array below.
            for (uint ii = 33; ii <= 39; ii++) w.Write(ii);
            w.Write((ushort)40); w.Write((ushort)41);
            // The five destroyed-enemy entries.
            for (uint ii = 42; ii <= 46; ii++) w.Write(ii);
            w.Write((ushort)47); w.Write((ushort)48);
            w.Write(49.25f); w.Write(50.25f); w.Write(51.25f);
            w.Write(52u); w.Write((ushort)53);
            w.Write(54u); w.Write(55u);
            // Experience and silver, 8-byte unsigned values, end the score.
            w.Write(5600000000056UL); w.Write(5700000000057UL);

            PlayerBattleResult r = new PlayerBattleResult();
            BinaryReader br = w.Reader();
            r.Read(br);

            Wire.AssertAtEnd(br);
            Assert.Equal(11u, r.mBattle);
            Assert.Equal((ushort)12, r.mMode);
            Assert.Equal((ushort)13, r.mVictoryCondition);
            Assert.Equal((ushort)14, r.mVictory);
            Assert.Equal(15u, r.mMap);
            Assert.Equal(1600000000016L, r.mTime);
            Assert.Equal(17.5f, r.mDuration);
            Assert.Equal(18u, r.mVehicle);
            Assert.Equal(19u, r.mCrew);
            Assert.Equal((ushort)20, r.mPlatoonSize);
            Assert.Equal((ushort)21, r.mBattleWithCompanyMembers);
            Assert.Equal((ushort)22, r.mNumPlayers);
            // The score is read into the record's own mBattleScore straight after the header, from
            // the same reader.
            PlayerBattleScore s = r.mBattleScore;
            Assert.False(s.mLeave);
            Assert.True(s.mSurvived);
            Assert.Equal(31.5f, s.mDestructionTime);
            Assert.Equal((ushort)32, s.mDestructions);
            Assert.Equal(new uint[] { 33, 34, 35, 36, 37, 38, 39 }, new uint[] {
                s.mShotsFired, s.mHits, s.mPenetrations, s.mHitsReceived,
                s.mPotentialDamageReceived, s.mDamageCaused, s.mDamageCausedToAllies });
            Assert.Equal((ushort)40, s.mEnemiesDetected);
            Assert.Equal((ushort)41, s.mEnemiesDestroyed);
            Assert.Equal(new uint[] { 42, 43, 44, 45, 46 }, s.mDestroyedEnemies);
            Assert.Equal((ushort)47, s.mEnemiesDestroyedUsingPremiumAmmo);
            Assert.Equal((ushort)48, s.mAlliesDestroyed);
            Assert.Equal(49.25f, s.mBaseCapturePoints);
            Assert.Equal(50.25f, s.mBaseDefensePoints);
            Assert.Equal(51.25f, s.mTraveled);
            Assert.Equal(52u, s.mFFAScore);
            Assert.Equal((ushort)53, s.mFFARank);
            Assert.Equal(54u, s.mFFAPoint);
            Assert.Equal(55u, s.mAchievements);
            Assert.Equal(5600000000056UL, s.mExperience);
            Assert.Equal(5700000000057UL, s.mSilver);
        }

        [Fact]
        public void BattleInfoAndBotBattleInfo_ReadBackToBack()
        {
            Wire w = new Wire();
            w.Write((ushort)2);
            w.Write((ushort)6);
            w.Write(900.5f);
            w.Write(true);
            // Its four bytes all differ, so a wrong byte order would read as another number.
            w.Write(0x0A0B0C0Du);
            // BotBattleInfo: name and tank as uints.
            w.Write(77u); w.Write(88u);

            BattleInfo b = new BattleInfo();
            BotBattleInfo bot = new BotBattleInfo();
            BinaryReader br = w.Reader();
            // The second Read starts where the first stopped; if BattleInfo read a byte too many
            // or too few, bot's values shift.
            b.Read(br);
            bot.Read(br);

            Wire.AssertAtEnd(br);
            Assert.Equal((ushort)2, b.mMode);
            Assert.Equal((ushort)6, b.mBattleTier);
            Assert.Equal(900.5f, b.mDuration);
            Assert.True(b.mFriendlyFire);
            Assert.Equal(0x0A0B0C0Du, b.mMapKind);
            Assert.Equal(77u, bot.mName);
            Assert.Equal(88u, bot.mTank);
        }

        [Fact]
        public void PlayerBattleConsumeAndDailyFirstVictory_ReadBackToBack()
        {
            Wire w = new Wire();
            w.Write(61u); w.Write(62u);
            w.Write(1600000000063L);
            // The consume record's three ammunition amounts.
            w.Write(64u); w.Write(65u); w.Write(66u);
            // The daily first victory record starts here: vehicle, then time.
            w.Write(67u);
            w.Write(1600000000068L);

            PlayerBattleConsume c = new PlayerBattleConsume();
            VehicleDailyFirstVictory v = new VehicleDailyFirstVictory();
            BinaryReader br = w.Reader();
            c.Read(br);
            v.Read(br);

            Wire.AssertAtEnd(br);
            Assert.Equal(61u, c.mBattle);
            Assert.Equal(62u, c.mVehicle);
            Assert.Equal(1600000000063L, c.mTime);
            Assert.Equal(new uint[] { 64, 65, 66 }, c.mAmmoAmount);
            Assert.Equal(67u, v.mVehicle);
            Assert.Equal(1600000000068L, v.mTime);
        }

        [Fact]
        public void InventoryRecords_ReadBackToBack()
        {
            Wire w = new Wire();
            w.Write(1u); w.Write(2u); w.Write(1600000000003L);  // exterior
            w.Write(4u); w.Write(5u); w.Write(1600000000006L);  // badge
            // The speaker record is two uints only, slot and count.
            w.Write(7u); w.Write(8u);  // speaker
            w.Write(9u); w.Write(10u);  // crew
            // The crew's three ushort skill points, then its locked flag as one byte.
            w.Write((ushort)11); w.Write((ushort)12); w.Write((ushort)13);
            w.Write(true);

            ExteriorInstance e = new ExteriorInstance();
            BadgeInstance b = new BadgeInstance();
            SpeakerInstance s = new SpeakerInstance();
            CrewInstance c = new CrewInstance();
            BinaryReader br = w.Reader();
            e.Read(br);
            b.Read(br);
            s.Read(br);
            c.Read(br);

            Wire.AssertAtEnd(br);
            Assert.Equal(1u, e.mSlot);
            Assert.Equal(2u, e.mKind);
            Assert.Equal(1600000000003L, e.mExpireTime);
            Assert.Equal(4u, b.mSlot);
            Assert.Equal(5u, b.mKind);
            Assert.Equal(1600000000006L, b.mExpireTime);
            Assert.Equal(7u, s.mSlot);
            Assert.Equal(8u, s.mCount);
            Assert.Equal(9u, c.mSlot);
            Assert.Equal(10u, c.mKind);
            Assert.Equal(new ushort[] { 11, 12, 13 }, c.mSkillPoint);
            Assert.True(c.mLocked);
        }

        [Fact]
        public void QuestAndSignInstance_ReadBackToBack()
        {
            Wire w = new Wire();
            // Quest kind, type and event, then its three data values.
            w.Write(21u); w.Write(22u); w.Write(23u);
            w.Write(24u); w.Write(25u); w.Write(26u);
            // State as ushort and the checked flag as one byte; the sign record follows with a
            // ushort type and a time.
            w.Write((ushort)27); w.Write(true);
            w.Write((ushort)28); w.Write(1600000000029L);

            QuestInstance q = new QuestInstance();
            SignInstance s = new SignInstance();
            BinaryReader br = w.Reader();
            q.Read(br);
            s.Read(br);

            Wire.AssertAtEnd(br);
            Assert.Equal(21u, q.mKind);
            Assert.Equal(22u, q.mType);
            Assert.Equal(23u, q.mEvent);
            Assert.Equal(new uint[] { 24, 25, 26 }, q.mData);
            Assert.Equal((ushort)27, q.mState);
            Assert.True(q.mChecked);
            Assert.Equal((ushort)28, s.mType);
            Assert.Equal(1600000000029L, s.mTime);
        }

        [Fact]
        public void PlayerStats_ReadsRankTimeAndCountersInOrder()
        {
            Wire w = new Wire();
            w.Write((ushort)9);
            w.Write(1600000000010L);
            // Thirteen uint counters, 101 to 113, in the order of the assertion's array.
            for (uint ii = 101; ii <= 113; ii++) w.Write(ii);

            PlayerStats p = new PlayerStats();
            BinaryReader br = w.Reader();
            p.Read(br);

            Wire.AssertAtEnd(br);
            Assert.Equal((ushort)9, p.mRank);
            Assert.Equal(1600000000010L, p.mPremiumAccountExpireTime);
            Assert.Equal(new uint[] { 101, 102, 103, 104, 105, 106, 107, 108, 109, 110, 111, 112, 113 },
                new uint[] { p.mBattlesParticipated, p.mVictories, p.mBattlesSurvived, p.mMVPAchieved,
                    p.mShotsFired, p.mHits, p.mDamageCaused, p.mEnemiesDestroyed, p.mGradesDestroyed,
                    p.mGradesDestroyedSeason, p.mGradesDestroyedSeasonRank, p.mVictoriesSeason,
                    p.mVictoriesSeasonRank });
        }

        [Fact]
        public void PlayerListRecords_ReadBackToBack()
        {
            Wire w = new Wire();
            w.Write(31u);  // contact
            // Sixteen characters, longer than the other names here, in the same fixed block.
            w.Name("SixteenCharName!", Defines.MAX_PLAYER_NAME_WSTR);
            w.Write((ushort)32); w.Write(1600000000033L);
            // Flags, then status, both ushorts.
            w.Write((ushort)34); w.Write((ushort)35);
            w.Write(41u);  // ladder
            // Ż lies outside Latin-1 but is still a single UTF-16 unit.
            w.Name("Żaba", Defines.MAX_PLAYER_NAME_WSTR);
            w.Write((ushort)42); w.Write(1600000000043L);
            // The ladder record ends in a single uint of data.
            w.Write(44u);
            // The platoon member begins with a ushort server ID before its GUID, unlike the two
            // records before it.
            w.Write((ushort)51);  // platoon member
            w.Write(52u);
            w.Name("Ölfass", Defines.MAX_PLAYER_NAME_WSTR);
            w.Write((ushort)53); w.Write(1600000000054L); w.Write((ushort)55);
            // Queue weight bonus 1.25, exact in float.
            w.Write(1.25f);
            w.Write(57u);

            ContactInfo c = new ContactInfo();
            LadderItem l = new LadderItem();
            PlatoonMemberInfo p = new PlatoonMemberInfo();
            BinaryReader br = w.Reader();
            // Read in the order written; each record must stop exactly at the next one's first
            // byte.
            c.Read(br);
            l.Read(br);
            p.Read(br);

            Wire.AssertAtEnd(br);
            Assert.Equal(31u, c.mGUID);
            Assert.Equal("SixteenCharName!", c.mName);
            Assert.Equal((ushort)32, c.mRank);
            Assert.Equal(1600000000033L, c.mPremiumAccountExpireTime);
            Assert.Equal((ushort)34, c.mFlags);
            Assert.Equal((ushort)35, c.mStatus);
            Assert.Equal(41u, l.mGUID);
            Assert.Equal("Żaba", l.mName);
            Assert.Equal((ushort)42, l.mRank);
            Assert.Equal(1600000000043L, l.mPremiumAccountExpireTime);
            Assert.Equal(44u, l.mData);
            Assert.Equal((ushort)51, p.mServerID);
            Assert.Equal(52u, p.mGUID);
            Assert.Equal("Ölfass", p.mName);
            Assert.Equal((ushort)53, p.mRank);
            Assert.Equal(1600000000054L, p.mPremiumAccountExpireTime);
            Assert.Equal((ushort)55, p.mStatus);
            Assert.Equal(1.25f, p.mQueueWeightBonus);
            Assert.Equal(57u, p.mTank);
        }

        [Fact]
        public void AuctionInstance_ReadsNestedIdThenName()
        {
            Wire w = new Wire();
            // The nested ID, GUID then ID, comes before the seller's name.
            w.Write(71u); w.Write(72u);
            w.Name("Seller", Defines.MAX_PLAYER_NAME_WSTR);
            // Silver as ulong, then the ushort gold type, the end time and the ushort state.
            w.Write(7300000000073UL);
            w.Write((ushort)74);
            w.Write(1600000000075L);
            w.Write((ushort)76);

            AuctionInstance a = new AuctionInstance();
            BinaryReader br = w.Reader();
            a.Read(br);

            Wire.AssertAtEnd(br);
            // The nested ID is read in place into a.mID, GUID first.
            Assert.Equal(71u, a.mID.mGUID);
            Assert.Equal(72u, a.mID.mID);
            Assert.Equal("Seller", a.mName);
            Assert.Equal(7300000000073UL, a.mSilver);
            Assert.Equal((ushort)74, a.mGoldType);
            Assert.Equal(1600000000075L, a.mEndTime);
            Assert.Equal((ushort)76, a.mState);
        }

        [Fact]
        public void CompanyInfoAndCompanyLadderItem_ReadEachBlockByItsOwnLimit()
        {
            Wire w = new Wire();
            w.Write(81u);  // company info
            // The company name uses the company limit, the commander's name the player limit.
            w.Name("Iron Wolves", Defines.MAX_COMPANY_NAME_WSTR);
            w.Name("Commandér", Defines.MAX_PLAYER_NAME_WSTR);
            w.Write(8200000000082UL);
            w.Write((ushort)83); w.Write((ushort)84);
            // Profile and bulletin each have their own width; a block read with another limit
            // shifts every field after it and leaves the reader off the end.
            w.Name("We roll at dawn.", Defines.MAX_COMPANY_PROFILE_WSTR);
            w.Name("Practice tonight at nine, all crews.", Defines.MAX_COMPANY_BULLETIN_WSTR);
            // In the ladder item the standing comes before the ID.
            w.Write(90u); w.Write(91u);  // company ladder item
            w.Name("Steel Rain", Defines.MAX_COMPANY_NAME_WSTR);
            w.Name("Major", Defines.MAX_PLAYER_NAME_WSTR);
            w.Write(9200000000092UL);
            // Member count, limit and required rank; the info record has no member count.
            w.Write((ushort)93); w.Write((ushort)94); w.Write((ushort)95);
            w.Name("Recruiting tier five.", Defines.MAX_COMPANY_PROFILE_WSTR);

            CompanyInfo c = new CompanyInfo();
            CompanyLadderItem l = new CompanyLadderItem();
            BinaryReader br = w.Reader();
            c.Read(br);
            l.Read(br);

            Wire.AssertAtEnd(br);
            Assert.Equal(81u, c.mID);
            Assert.Equal("Iron Wolves", c.mName);
            Assert.Equal("Commandér", c.mCommanderName);
            Assert.Equal(8200000000082UL, c.mReputation);
            Assert.Equal((ushort)83, c.mMemberLimit);
            Assert.Equal((ushort)84, c.mRequiredRank);
            Assert.Equal("We roll at dawn.", c.mProfile);
            Assert.Equal("Practice tonight at nine, all crews.", c.mBulletin);
            Assert.Equal(90u, l.mStanding);
            Assert.Equal(91u, l.mID);
            Assert.Equal("Steel Rain", l.mName);
            Assert.Equal("Major", l.mCommanderName);
            Assert.Equal(9200000000092UL, l.mReputation);
            Assert.Equal((ushort)93, l.mMemberCount);
            Assert.Equal((ushort)94, l.mMemberLimit);
            Assert.Equal((ushort)95, l.mRequiredRank);
            Assert.Equal("Recruiting tier five.", l.mProfile);
        }

        [Fact]
        public void CompanyMembershipRecords_ReadBackToBack()
        {
            Wire w = new Wire();
            // The member record opens with a ushort server before the uint GUID.
            w.Write((ushort)101);  // member
            w.Write(102u);
            w.Name("Gunner", Defines.MAX_PLAYER_NAME_WSTR);
            w.Write((ushort)103); w.Write((ushort)104);
            // Total and daily reputation as ulongs, then daily battle reputation as a ushort.
            w.Write(10500000000105UL); w.Write(10600000000106UL);
            w.Write((ushort)107);
            // Premium expiry, status, then last logout time.
            w.Write(1600000000108L); w.Write((ushort)109); w.Write(1600000000110L);
            w.Write(111u);  // applicant
            w.Name("Loader", Defines.MAX_PLAYER_NAME_WSTR);
            w.Write((ushort)112);
            // The applicant's victories and battles, then application time and premium expiry.
            w.Write(113u); w.Write(114u);
            w.Write(1600000000115L); w.Write(1600000000116L);
            w.Write(121u);  // application
            // The application names a company, so this block uses the company-name limit.
            w.Name("Blitz Co", Defines.MAX_COMPANY_NAME_WSTR);
            w.Write((ushort)122);
            w.Write(1600000000123L);

            CompanyMemberInfo m = new CompanyMemberInfo();
            CompanyApplicantInfo a = new CompanyApplicantInfo();
            CompanyApplicationInfo p = new CompanyApplicationInfo();
            BinaryReader br = w.Reader();
            // Three different records back to back; a misread in the member record would shift
            // every applicant field.
            m.Read(br);
            a.Read(br);
            p.Read(br);

            Wire.AssertAtEnd(br);
            Assert.Equal((ushort)101, m.mServer);
            Assert.Equal(102u, m.mGUID);
            Assert.Equal("Gunner", m.mName);
            Assert.Equal((ushort)103, m.mPosition);
            Assert.Equal((ushort)104, m.mRank);
            Assert.Equal(10500000000105UL, m.mReputation);
            Assert.Equal(10600000000106UL, m.mReputationDaily);
            Assert.Equal((ushort)107, m.mReputationBattleDaily);
            Assert.Equal(1600000000108L, m.mPremiumAccountExpireTime);
            Assert.Equal((ushort)109, m.mStatus);
            Assert.Equal(1600000000110L, m.mLastLogoutTime);
            Assert.Equal(111u, a.mPlayerID);
            Assert.Equal("Loader", a.mName);
            Assert.Equal((ushort)112, a.mRank);
            Assert.Equal(113u, a.mVictories);
            Assert.Equal(114u, a.mParticipates);
            Assert.Equal(1600000000115L, a.mTime);
            Assert.Equal(1600000000116L, a.mPremiumExpireTime);
            Assert.Equal(121u, p.mCompanyID);
            Assert.Equal("Blitz Co", p.mName);
            Assert.Equal((ushort)122, p.mStatus);
            Assert.Equal(1600000000123L, p.mTime);
        }

        [Fact]
        public void CompanyEventAndSkillInfo_ReadIdsBeforeNames()
        {
            Wire w = new Wire();
            w.Write(1600000000131L);
            // Written as a ushort and read back as the CompanyEventType value.
            w.Write((ushort)CompanyEventType.CET_PROMOTE);
            // Both IDs come before both names, which are two player-name blocks.
            w.Write(132u); w.Write(133u);
            w.Name("Officer", Defines.MAX_PLAYER_NAME_WSTR);
            w.Name("Private", Defines.MAX_PLAYER_NAME_WSTR);
            // The company skill record: skill ID, then expiry time.
            w.Write(134u);
            w.Write(1600000000135L);

            CompanyEventInfo e = new CompanyEventInfo();
            PlayerCompanySkillInfo s = new PlayerCompanySkillInfo();
            BinaryReader br = w.Reader();
            e.Read(br);
            s.Read(br);

            Wire.AssertAtEnd(br);
            Assert.Equal(1600000000131L, e.mTime);
            Assert.Equal(CompanyEventType.CET_PROMOTE, e.mType);
            Assert.Equal(new uint[] { 132, 133 }, e.mIDs);
            Assert.Equal(new string[] { "Officer", "Private" }, e.mNames);
            Assert.Equal(134u, s.mSkill);
            Assert.Equal(1600000000135L, s.mExpireTime);
        }
    }
}

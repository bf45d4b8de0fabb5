/*
 * Stores battle results as reports that can be fetched again by the battle id each result carries.
 */
using System.Collections.Generic;

namespace TH
{
    public class BattleReport
    {
        protected PlayerBattleResult mResult;

        public BattleReport(PlayerBattleResult result)
        {
            mResult = result;
        }

        public PlayerBattleResult GetResult()
        {
            return mResult;
        }
    }

    /// <summary>
    /// The player's battle reports, keyed by battle id.
    /// </summary>
    public class BattleReportManager
    {
        protected Dictionary<uint, BattleReport> mReports = new Dictionary<uint, BattleReport>();

        public void AddReport(PlayerBattleResult result)
        {
            // Assigning through the indexer means a second result for the same battle replaces the
            // first rather than throwing.
            mReports[result.mBattle] = new BattleReport(result);
        }

        public BattleReport GetReport(uint id)
        {
            BattleReport report = null;
            // A miss leaves report null, so an unknown id gives null.
            mReports.TryGetValue(id, out report);
            return report;
        }
    }
}

/*
 * Shows the player's leaderboard position, fan count and fame title in three UI texts, reading
 * player data from the StarGameManager singleton. Start fills the texts once. While the shown fan
 * count differs from the player's current fans, Update moves it toward that value and refreshes
 * all three texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarFameList : MonoBehaviour {
    public Text m_TextPos = null;
    public Text m_TextCount = null;
    public Text m_TextTitle = null;

    private float m_FanCount = 0;
    /// <summary>
    /// A value of -1 means no count animation is running; otherwise it holds the value the
    /// animation started from, so the step size stays fixed until the target is reached.
    /// </summary>
    private int m_FanCountStart = -1;

    void Start () {
        m_TextPos.text = "#" + GetPlayerRankingIndex();
        m_TextCount.text = string.Empty + StarGameManager.Instance.m_Player.m_CurFans;

        m_FanCount = StarGameManager.Instance.m_Player.m_CurFans;
        m_TextCount.text = StarUtilities.FormatNumber((int)m_FanCount, false);

        m_TextTitle.text = pellaNo.gtVariableTable.FillInString(StarUtilities.FameRanksName[StarUtilities.GetNextFameRankIndex(StarGameManager.Instance.m_Player.m_CurFame)]);
	}
	
	void Update () {
        if((int)m_FanCount != StarGameManager.Instance.m_Player.m_CurFans) {
            if(m_FanCountStart == -1) {
                m_FanCountStart = (int) m_FanCount;
            }

            int dir = (m_FanCountStart > StarGameManager.Instance.m_Player.m_CurFans) ? -1: 1;

            // The speed is twice the full gap per second, so any change takes about half a second:
            // from 100 to 300, the gap is 200 and the count moves 400 per second.
            m_FanCount += dir * (Time.deltaTime * Mathf.Abs(m_FanCountStart - StarGameManager.Instance.m_Player.m_CurFans) * 2f);
            // An overshoot is clamped to the exact target, and the start is reset so the next
            // change begins a new animation.
            if((dir == 1 && m_FanCount > StarGameManager.Instance.m_Player.m_CurFans) ||
                (dir == -1 && m_FanCount < StarGameManager.Instance.m_Player.m_CurFans)) {
                m_FanCount = StarGameManager.Instance.m_Player.m_CurFans;
                m_FanCountStart = -1;
            }

            m_TextCount.text = StarUtilities.FormatNumber((int)m_FanCount, false);
            m_TextPos.text = "#" + GetPlayerRankingIndex();
            m_TextTitle.text = pellaNo.gtVariableTable.FillInString(StarUtilities.FameRanksName[StarUtilities.GetNextFameRankIndex(StarGameManager.Instance.m_Player.m_CurFame)]);
        }
    }

    private int GetPlayerRankingIndex() {
        System.Collections.Generic.List<StarNPCManager.NPCDefinition> npcList = StarGameManager.Instance.GetComponent<StarNPCManager>().GetFameSortedNPCList();

        // Search by fame
        StarNPCManager.NPCDefinition npcDef = new StarNPCManager.NPCDefinition();
        npcDef.firstName = string.Empty;
        npcDef.lastName = string.Empty;
        npcDef.fame = StarGameManager.Instance.m_Player.m_CurFame;

        int pos = npcList.BinarySearch(npcDef);
        // With no exact fame match, the complement of the result gives the index where the player
        // would be inserted.
        if (pos < 0) pos = ~pos;

        int playerRank = StarUtilities.GetNextFameRankIndex(StarGameManager.Instance.m_Player.m_CurFame);
        int rank = 1;
        // Every entry from pos to the end counts as ranked above the player: with 10 NPCs and pos
        // 7, the rank is 10 - 7 + 1 = 4.
        rank = npcList.Count - pos + rank;

        return rank;
    }
}

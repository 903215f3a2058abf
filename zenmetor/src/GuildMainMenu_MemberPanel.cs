/*
 * Fills one row of the guild member list from the Member record that the owning GuildMainMenu
 * assigns, so Owner and Member must be set before UpdateVisuals is called. For the viewer's own
 * row, name, style, fans and fame come from StarPlayerInfo rather than from the server's userInfo,
 * so the row shows current local values. Style, fans and the rank badge appear only when userInfo
 * exists. The edit and profile buttons call back into Owner, passing this row's Member.
 */
using System;
using UnityEngine;

public class GuildMainMenu_MemberPanel : MonoBehaviour
{
	public UnityEngine.UI.Text NumberText;
	public UnityEngine.UI.Text MemberLevelText;
	public UnityEngine.UI.Text UserNameText;
	public GameObject RankGroup;
	public UnityEngine.UI.Text StyleNumberText;
	public UnityEngine.UI.Text FansNumberText;
	public UnityEngine.UI.Button EditButton;
	public GameObject SelectedGroup;
	public UnityEngine.UI.Button ProfileButton;
	public UnityEngine.UI.Image MiddlePanel;
	public Color IsMyPanelColor;

	public GuildMainMenu Owner { get; set; }
	public GuildMainMenu.Member Member { get; set; }

	public void UpdateVisuals()
	{
		// positionInList is zero-based, so the first entry in the list is shown as "1".
		NumberText.text = (Member.positionInList + 1).ToString();

		// Picks a localization key from the member's level: CEO and Officer get their own keys,
		// and any other level falls back to the plain member key.
		string memberLevelTextKey = Member.level == GuildMainMenu.Member.ELevel.CEO ? "guilds_ceo" : Member.level == GuildMainMenu.Member.ELevel.Officer ? "guilds_producer" : "guilds_member";
		MemberLevelText.text = pellaNo.gtVariableTable.GetString(memberLevelTextKey);

		if (fdebug.guilds)
		{
		}

		string userName;
		if (Member.IsMyEntry)
		{
			userName = StarPlayerInfo.Instance.m_CharacterFirstName + " " + StarPlayerInfo.Instance.m_CharacterLastName;
		}
		else
		{
			// When userInfo is missing or has an empty username, the guild membership record's
			// name is used instead.
			userName = Member.userInfo != null && !string.IsNullOrEmpty(Member.userInfo.username) ? Member.userInfo.username : Member.member.name;
		}
		// Colons in the name are shown as spaces, so "A:B" displays as "A B".
		UserNameText.text = userName.Replace(":", " ");

		if (Member.userInfo != null)
		{
			Safe.SetActive(this.StyleNumberText, true);
			Safe.SetActive(this.FansNumberText, true);

			int style = Member.IsMyEntry ? StarPlayerInfo.Instance.m_CurStyle : Member.userInfo.style;
			this.StyleNumberText.text = style.ToString();

			int fans = Member.IsMyEntry ? StarUtilities.GetNumFans(StarPlayerInfo.Instance.m_CurFame) : Member.userInfo.fans; 
			this.FansNumberText.text = StarUtilities.FormatNumber(fans, false);

			Safe.SetActive(this.RankGroup, true);

			float fame = Member.IsMyEntry ? StarPlayerInfo.Instance.m_CurFame : Member.userInfo.fame;
			// The fame index is inverted onto children 0 to 4. An index of 1 gives 4 - 0 = 4, an
			// index of 5 gives 0, and anything outside that range is clamped, so 0 gives 4 and 6
			// gives 0.
			int fameRank = StarUtilities.GetNextFameRankIndex(fame / 100f);
			fameRank = Mathf.Clamp(4 - (fameRank - 1), 0, 4);
			for (int i = 0; i <= 4; ++i)
			{
				// The child-count guard lets RankGroup have fewer than five children without
				// throwing; a missing child just means no badge is shown.
				if (i < this.RankGroup.transform.childCount)
				{
					this.RankGroup.transform.GetChild(i).gameObject.SetActive(fameRank == i);
				}
			}
		}
		else
		{
			Safe.SetActive(this.StyleNumberText, false);
			Safe.SetActive(this.FansNumberText, false);
			Safe.SetActive(this.RankGroup, false);
		}

		// This relies on the ELevel ordering: viewers ranked above Member can edit anyone, and any
		// member can edit their own row.
		Safe.SetActive(this.EditButton, (this.Owner.OurLevel > GuildMainMenu.Member.ELevel.Member) || this.Member.IsMyEntry);

		Safe.SetActive(this.SelectedGroup, this.Member.IsMyEntry);

		Safe.SetActive(this.ProfileButton, !this.Member.IsMyEntry);
		
		// The color is applied only for the viewer's own row. Other rows keep whatever color the
		// image already has.
		if (this.MiddlePanel != null && Member.IsMyEntry)
		{
			MiddlePanel.color = IsMyPanelColor;
		}
	}

	public void OnEditButtonClick()
	{
		Owner.OnEditMemberButtonClick(this.Member);
	}

	public void OnProfileButtonClick()
	{
		Owner.OnMemberProfileButtonClick(this.Member);
	}
}

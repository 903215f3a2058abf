/*
 * One search-result row in the join list; a click forwards the row to its owning
 * GuildMenuJoinGuild, which moves the selection highlight and enables joining.
 */
using UnityEngine;

public class GuildMenuJoinGuild_Panel : MonoBehaviour
{
	public UnityEngine.UI.Text LabelNameText;
	public UnityEngine.UI.Text LabelDescText;
	public UnityEngine.UI.Text NumMembersText;
	public GameObject PublicGroup;
	public GameObject PrivateGroup;
	public GameObject SelectedGroup;

	public GuildMenuJoinGuild Owner { get; set; }
	public AppProtos.Guild Guild { get; set; }

	public void OnPanelClick()
	{
		this.Owner.OnPanelClick(this);
	}
}

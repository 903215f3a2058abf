/*
 * Fills the character-select menu with VIP entries read from two parallel lists in the variable
 * table's list manager, one of ids and one of names, each looked up by a hashed key. Item i of
 * each list together makes one character option, which is set up with null as its third argument.
 */
using UnityEngine;

public class AddVIPMenuBuilder : StarMenuBuilder {
    public AddVIPMenuBuilder()
        : base("%character_select_menu_title%", "vip_contacts") {
    }

    protected override void PopulateMenu(StarMenuController menuParent, string setupString) {
        StarNPCManager npcManager = StarGameManager.Instance.GetComponent<StarNPCManager>();
        if (npcManager == null) {
            return;
        }

        GameObject characterOptionPrefab = Resources.Load<GameObject>(StarMenuBuilder.prefabPath + "characterOption");
        pellaNo.Manager.SList vipIds = pellaNo.gtVariableTable.ListManager.GetList(gtHelpers.Hash("album_characters:vip_ids"));
        pellaNo.Manager.SList vipNames = pellaNo.gtVariableTable.ListManager.GetList(gtHelpers.Hash("album_characters:vip_names"));

        // A missing list, or lists of unequal length such as 3 ids and 2 names, adds nothing,
        // because pairing by index would run past the shorter list.
        if (vipIds == null || vipNames == null || vipIds.numItems != vipNames.numItems) {
            return;
        }

        for (int i = 0; i < vipIds.numItems; i++) {
            GameObject newCharacterOptionObj = GameObject.Instantiate(characterOptionPrefab);
            newCharacterOptionObj.transform.SetParent(menuParent.transform);
            newCharacterOptionObj.transform.localScale = Vector3.one;
            CharacterOption characterOption = newCharacterOptionObj.GetComponent<CharacterOption>();

            characterOption.Setup(vipIds[i], vipNames[i], null);
        }
    }
}

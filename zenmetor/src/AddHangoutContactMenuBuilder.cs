/*
 * Fills a character-select menu with one character option for each contact of type Professional.
 * Each option is built from the characterOption prefab and set up from the matching entry in the
 * NPC manager's list. Both managers are looked up as components on the StarGameManager instance,
 * and a missing one leaves the menu empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class AddHangoutContactMenuBuilder : StarMenuBuilder {
    public AddHangoutContactMenuBuilder()
        : base("%character_select_menu_title%", "hangout_contacts") {
    }

    protected override void PopulateMenu(StarMenuController menuParent, string setupString) {
        StarContactManager contactManager = StarGameManager.Instance.GetComponent<StarContactManager>();
        if (contactManager == null) {
            return;
        }

        GameObject characterOptionPrefab = Resources.Load<GameObject>(StarMenuBuilder.prefabPath + "characterOption");
        StarNPCManager npcManager = StarGameManager.Instance.GetComponent<StarNPCManager>();
        if (npcManager == null) {
            return;
        }

        // Each contact's npcIndex is used directly as an index into npcList, so it must fall
        // within that list's range. An empty contact list adds no options.
        List<StarContactManager.ContactDefinition> friendContacts = contactManager.GetContactsOfType(StarContactManager.ContactDefinition.ContactType.Professional);
        for (int i = 0; i < friendContacts.Count; i++) {
            GameObject newCharacterOptionObj = GameObject.Instantiate(characterOptionPrefab);
            newCharacterOptionObj.transform.SetParent(menuParent.transform);
            newCharacterOptionObj.transform.localScale = Vector3.one;
            CharacterOption characterOption = newCharacterOptionObj.GetComponent<CharacterOption>();

            characterOption.Setup(npcManager.npcList[friendContacts[i].npcIndex]);
        }
    }
}

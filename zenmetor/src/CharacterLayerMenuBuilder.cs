/*
 * Builds the layer-editing menu, which holds one instance of the horizontalLayerUI prefab followed
 * by one flip button, and sends the back action to the pose menu.
 */
using UnityEngine;

public class CharacterLayerMenuBuilder : StarMenuBuilder {
    /// <summary>
    /// Both prefabs are static, so the first constructed builder loads them and later builders
    /// reuse them.
    /// </summary>
    static GameObject verticalLayerEditorPrefab = null;
    static GameObject flipObjectPrefab;
    public CharacterLayerMenuBuilder()
        : base("%edit_layer_menu_title%", "character_layer") {
        if (verticalLayerEditorPrefab == null) {
            verticalLayerEditorPrefab = Resources.Load<GameObject>(StarMenuBuilder.prefabPath + "horizontalLayerUI");
        }
        if (flipObjectPrefab == null) {
            flipObjectPrefab = Resources.Load<GameObject>(StarMenuBuilder.prefabPath + "flipButton");
        }
    }

    protected override void PopulateMenu(StarMenuController menuParent, string setupString) {
        GameObject verticalUi = GameObject.Instantiate(verticalLayerEditorPrefab);
        verticalUi.transform.SetParent(menuParent.transform);
        verticalUi.transform.localScale = Vector3.one;

        GameObject flipButton = GameObject.Instantiate(flipObjectPrefab);
        flipButton.transform.SetParent(menuParent.transform);
        flipButton.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// StarMenuController.LoadPreviousMenu looks this key, choose_pose, up in its menu map and
    /// loads it with no setup string.
    /// </summary>
    public override Pair<string, string> GetLastMenu() {
        return new Pair<string, string>("choose_pose", null);
    }
}

/*
 * Builds the pose menu from four parallel lists in the variable table: names, keys, lock levels
 * and costs. Entry i of each list forms one poseOption button under the menu, and the button also
 * receives the menu controller. Going back from this menu leads to add_design.
 */
using UnityEngine;

public class ChoosePoseMenuBuilder : StarMenuBuilder {
    public ChoosePoseMenuBuilder()
        : base("%choose_pose_menu_title%", "choose_pose") {
    }

    protected override void PopulateMenu(StarMenuController menuParent, string setupString) {
        GameObject poseOptionPrefab = Resources.Load<GameObject>(StarMenuBuilder.prefabPath + "poseOption");
        pellaNo.Manager.SList poseNames = pellaNo.gtVariableTable.ListManager.GetList(gtHelpers.Hash("album_characters:pose_name"));
        pellaNo.Manager.SList poseKeys = pellaNo.gtVariableTable.ListManager.GetList(gtHelpers.Hash("album_characters:pose_key"));
        pellaNo.Manager.SList poseLockLevels = pellaNo.gtVariableTable.ListManager.GetList(gtHelpers.Hash("album_characters:pose_locklvl"));
        pellaNo.Manager.SList poseCosts = pellaNo.gtVariableTable.ListManager.GetList(gtHelpers.Hash("album_characters:pose_cost"));

        // All four lists must exist and have the same count as the name list; otherwise the menu
        // stays empty rather than pairing entries from lists of different lengths.
        if (poseNames == null || poseKeys == null || poseLockLevels == null || poseCosts == null ||
            poseNames.numItems != poseKeys.numItems || poseNames.numItems != poseLockLevels.numItems || poseNames.numItems != poseCosts.numItems) {
            return;
        }

        for (int i = 0; i < poseNames.numItems; i++) {
            GameObject newPoseOptionObj = GameObject.Instantiate(poseOptionPrefab);
            newPoseOptionObj.transform.SetParent(menuParent.transform);
            newPoseOptionObj.transform.localScale = Vector3.one;

            int poseLocklvlNumber;
            // Lock levels are stored as strings. One that does not parse, such as an empty string,
            // counts as level 0, while "5" gives 5. Costs are passed on unparsed.
            if (!int.TryParse(poseLockLevels[i], out poseLocklvlNumber)) {
                poseLocklvlNumber = 0;
            }

            AlbumCharacterPoseButton poseButton = newPoseOptionObj.GetComponent<AlbumCharacterPoseButton>();
            poseButton.Init(menuParent, poseKeys[i], poseNames[i], poseCosts[i], poseLocklvlNumber);
        }
    }

    public override Pair<string, string> GetLastMenu() {
        return new Pair<string, string>("add_design", null);
    }
}

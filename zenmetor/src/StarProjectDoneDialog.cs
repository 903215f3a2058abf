/*
 * Holds references to a project-complete dialog's text, reward container and project meter; it
 * adds no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

using pellaNo.UI;
public class StarProjectDoneDialog : MonoBehaviour
{
    public pellaNo.UI.gtUIText mainText;
    public StarDialogRewardContainer RewardsContainer;
 
    public StarProjectMeter m_ProjectMeter;

    void Start()
    { }

    void Update()
    { }
}

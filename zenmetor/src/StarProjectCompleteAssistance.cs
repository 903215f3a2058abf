/*
 * Holds the text and icon references of one helper row, which AddNPCEntry fills in.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarProjectCompleteAssistance : MonoBehaviour 
{
    public Text NameText;
    public Text ProfessionText;
    public Text NumFansText;
    public Text RelationshipValueText;
    public GameObject Heart;
    public GameObject MartiniGlass;
}

/*
 * Applies an event's banner settings to the dialog header: two banner images loaded from the
 * wevent sprite bundle and two text lines, each with a coloured copy offset behind it as a drop
 * shadow. Images start fully transparent and turn white only when their load callback finds a
 * sprite, so an empty name or a failed load leaves nothing visible. A text line with an empty key
 * is hidden together with its shadow.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarEventTopImage : MonoBehaviour
{
    /// <summary>
    /// One row of banner settings. The text fields are keys that are hashed before the localized
    /// lookup, the colours are comma-separated strings, and the drop directions are in degrees.
    /// </summary>
    public class CsvInfo
    {
        public string banner_image_1;
        public string banner_image_2;

        public string toptext_text; //hashed string for the toptext
        public int toptext_size;
        public string toptext_color;
        public string toptext_drop_color;
        public int toptext_drop_dir;
        public float toptext_drop_dist;

        public string btmtext_text; //hashed string for the bottom text
        public int btmtext_size;
        public string btmtext_color;
        public string btmtext_drop_color;
        public int btmtext_drop_dir;
        public float btmtext_drop_dist;
    };

    public Image TopImage1;
    public Image TopImage2;
    public Text TopText1;
    public Text TopText1_drop;
    public Text TopText2;
    public Text TopText2_drop;

    public void SetupDialogMembers(CsvInfo csvInfo)
    {
        //Top Image 1
        TopImage1.color = new Color(0, 0, 0, 0);
        if (string.IsNullOrEmpty(csvInfo.banner_image_1) == false)
        {
            StarSpriteBundleLoader sl = TopImage1.GetComponent<StarSpriteBundleLoader>();

            if (sl == null)
            {
                sl = TopImage1.gameObject.AddComponent<StarSpriteBundleLoader>();
            }

            string bundle = "wevent";
            string path = "Assets/Exported/wevent/source/" + csvInfo.banner_image_1 + ".png";

            // The callback runs once the loader finishes; TopImage1 stays transparent if no sprite
            // arrived.
            sl.SetImage(bundle, csvInfo.banner_image_1, path, () =>
            {
                if (TopImage1.sprite != null)
                {
                    TopImage1.color = Color.white;
                }
            }, true);
        }

        //Top Image 2
        TopImage2.color = new Color(0, 0, 0, 0);
        if (string.IsNullOrEmpty(csvInfo.banner_image_2) == false)
        {
            StarSpriteBundleLoader sl = TopImage2.GetComponent<StarSpriteBundleLoader>();

            if (sl == null)
            {
                sl = TopImage2.gameObject.AddComponent<StarSpriteBundleLoader>();
            }

            string bundle = "wevent";
            string path = "Assets/Exported/wevent/source/" + csvInfo.banner_image_2 + ".png";

            // Same rule as the first image: TopImage2 turns white only if the loader produced a
            // sprite.
            sl.SetImage(bundle, csvInfo.banner_image_2, path, () =>
            {
                if (TopImage2.sprite != null)
                {
                    TopImage2.color = Color.white;
                }
            }, true);
        }

        //toptext1
        if (string.IsNullOrEmpty(csvInfo.toptext_text) == false)
        {
            TopText1.text = pellaNo.gtVariableTable.GetString(gtHelpers.Hash(csvInfo.toptext_text));
            // The size is the upper bound for best-fit text sizing, and it is copied to the shadow
            // so both lines resize alike.
            TopText1.resizeTextMaxSize = csvInfo.toptext_size;
            TopText1.color = gtHelpers.ColourFromCommasString(csvInfo.toptext_color);

            TopText1_drop.text = TopText1.text;
            TopText1_drop.resizeTextMaxSize = TopText1.resizeTextMaxSize;
            TopText1_drop.color = gtHelpers.ColourFromCommasString(csvInfo.toptext_drop_color);

            // The shadow offset is the distance along an angle measured from +x. For example, 270
            // degrees with distance 3 puts the shadow 3 units straight below the text.
            float dropAngle = csvInfo.toptext_drop_dir * Mathf.Deg2Rad;

            Vector3 DirVector = new Vector3(Mathf.Cos(dropAngle), Mathf.Sin(dropAngle), 0.0f);
            TopText1_drop.rectTransform.localPosition = TopText1.rectTransform.localPosition + DirVector * csvInfo.toptext_drop_dist;
        }
        else
        {
            // Deactivates both objects, so neither the line nor its shadow is shown for an empty
            // key.
            TopText1.gameObject.SetActive(false);
            TopText1_drop.gameObject.SetActive(false);
        }

        //toptext2
        if (string.IsNullOrEmpty(csvInfo.btmtext_text) == false)
        {
            TopText2.text = pellaNo.gtVariableTable.GetString(gtHelpers.Hash(csvInfo.btmtext_text));
            TopText2.resizeTextMaxSize = csvInfo.btmtext_size;
            TopText2.color = gtHelpers.ColourFromCommasString(csvInfo.btmtext_color);

            TopText2_drop.text = TopText2.text;
            TopText2_drop.resizeTextMaxSize = TopText2.resizeTextMaxSize;
            TopText2_drop.color = gtHelpers.ColourFromCommasString(csvInfo.btmtext_drop_color);

            // The bottom line follows the same offset rule with its own angle and distance.
            float dropAngle = csvInfo.btmtext_drop_dir * Mathf.Deg2Rad;

            Vector3 DirVector = new Vector3(Mathf.Cos(dropAngle), Mathf.Sin(dropAngle), 0.0f);
            TopText2_drop.rectTransform.localPosition = TopText2.rectTransform.localPosition + DirVector * csvInfo.btmtext_drop_dist;
        }
        else
        {
            // An empty bottom-text key hides both the line and its shadow.
            TopText2.gameObject.SetActive(false);
            TopText2_drop.gameObject.SetActive(false);
        }
    }
}

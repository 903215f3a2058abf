/*
 * A character on an album: the album renderer's spine renderer draws the NPC prefab in its
 * customizations and pose into this object's RawImage, and doneLoading turns true once that
 * render is done. Selecting it opens the character layer menu. ProtoExport/ProtoImport go to and
 * from PlayerSave.AlbumCharacter.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using pellaNo.Collections;

public class StarAlbumCharacter : StarAlbumDecoration
{
    public bool doneLoading = false;

    private string prefabCharacterName = string.Empty;
    private string poseName = "IdleOnly";
    private gtHashTable<StarPlayerInfo.Customization> customizations;
    private StarSpineComponent spine;

    public override string selectedMenuKey() { return "character_layer"; }

    public static PlayerSave.ListCustomizations GetListCustomizationsFromHashTable(gtHashTable<StarPlayerInfo.Customization> table)
    {
        PlayerSave.ListCustomizations list = new PlayerSave.ListCustomizations();
        if (table != null)
        {
            foreach (int key in table.Keys)
            {
                list.customizations.Add(table[key].ToProtoForm());
            }
        }
        return list;
    }

    public void Setup(string prefabId, gtHashTable<StarPlayerInfo.Customization> customizationTable)
    {
        prefabCharacterName = prefabId;
        customizations = customizationTable;
        doneLoading = false;

        StarSpineRenderer spineRenderer = StarAlbumRenderer.Instance.spineRenderer;
        if (spine != null)
        {
            spineRenderer.ReleaseSpineRenderData(spine);
        }
        spine = spineRenderer.RenderNewSpineToImage(prefabId, poseName, customizationTable, GetComponent<RawImage>(), OnDoneLoading);
        // No NPC prefab for the id: nothing is drawn, so there is nothing to wait for.
        if (spine == null)
        {
            doneLoading = true;
        }
    }

    public void SetPose(string pose)
    {
        poseName = pose;
        if (spine == null)
        {
            return;
        }

        spine.SetAnimationType(pose);
        StarSpineRenderer spineRenderer = StarAlbumRenderer.Instance.spineRenderer;
        if (spineRenderer.FindRenderDataBySpine(spine) != null)
        {
            doneLoading = false;
            spineRenderer.UpdateSpineSnapshot(spine, OnDoneLoading);
        }
    }

    private void OnDoneLoading()
    {
        doneLoading = true;
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        if (spine != null && StarAlbumRenderer.Exists())
        {
            StarAlbumRenderer.Instance.spineRenderer.ReleaseSpineRenderData(spine);
        }
    }

    public PlayerSave.AlbumCharacter ProtoExport()
    {
        RectTransform rt = GetComponent<RectTransform>();
        return new PlayerSave.AlbumCharacter()
        {
            prefabCharacterName = prefabCharacterName,
            characterCustomizations = GetListCustomizationsFromHashTable(customizations),
            poseName = poseName,
            orderInLayer = transform.GetSiblingIndex(),
            anchoredPositionX = rt.anchoredPosition.x,
            anchoredPositionY = rt.anchoredPosition.y,
            sizeDeltaX = rt.sizeDelta.x,
            sizeDeltaY = rt.sizeDelta.y,
            rotationZ = rt.localRotation.eulerAngles.z,
            scaleX = rt.localScale.x
        };
    }

    public void ProtoImport(PlayerSave.AlbumCharacter data)
    {
        ImportRect(data.anchoredPositionX, data.anchoredPositionY, data.sizeDeltaX, data.sizeDeltaY, data.rotationZ, data.scaleX);
        if (!string.IsNullOrEmpty(data.poseName))
        {
            poseName = data.poseName;
        }

        List<StarPlayerInfo.Customization> list = new List<StarPlayerInfo.Customization>();
        if (data.characterCustomizations != null)
        {
            foreach (PlayerSave.Customization customization in data.characterCustomizations.customizations)
            {
                list.Add(new StarPlayerInfo.Customization(customization));
            }
        }
        Setup(data.prefabCharacterName, StarSpineInfo.ConvertCustomizationsListToHashTable(list));
    }
}

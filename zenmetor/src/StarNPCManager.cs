/*
 * Keeps the NPC roster. On first run it builds the roster from ListManager data lists, and after
 * that it stores it as four protobuf files under the NPC save folder and loads it back. Each save
 * file holds one entry per NPC in npcList order, and code here treats an NPC's index as its
 * position in npcList, so file entry i belongs to NPC i. An unchanged NPC is saved as an empty
 * placeholder and rebuilt from the lists on load, while clothing is loaded for each NPC when first
 * requested. PopulateNPCList must run first because it sets the static savePath used by every
 * save, load and wipe. Random partner pairing, a fame shuffle and a gradual fame bucket also
 * change NPCs and then save them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

using pellaNo;
using pellaNo.Collections;
using pellaNo.Manager;

using static pellaNo.gtVariableTable;

/// <summary>
/// Holds npcList as the in-memory roster. Each entry's clothing tables may stay empty until first
/// requested; GetNPCCustomizations and GetNPCOwnedCustomizations fill them on demand.
/// </summary>
public class StarNPCManager : MonoBehaviour {

    public TextAsset boyInfo;
    public TextAsset girlInfo;

    /// <summary>
    /// Upper bound of the random index draws in GenerateRandomRelationship. Those draws index
    /// npcList directly, so the list needs at least this many entries whenever pairing runs.
    /// </summary>
    static int maxNPCs = 512;
    public List<NPCDefinition> npcList = new List<NPCDefinition>();
    /// <summary>
    /// Chance in percent that a random pairing looks for a partner of the same gender. Range(0,
    /// 100) yields 0 to 99, and values 0 to 19 pass, so 20 draws out of 100.
    /// </summary>
    static int sameSexCouplePercent = 20;

    /// <summary>
    /// When true, PopulateNPCList ends by calling PrintNPCList.
    /// </summary>
    public bool debugMode = false;
    /// <summary>
    /// Folder for all NPC save files. It is static and only PopulateNPCList assigns it, so any
    /// save, load or wipe made before that call has no folder set.
    /// </summary>
    static string savePath;

    static readonly string saveVersion = "v0.4";

    /// <summary>
    /// Set to true by SaveAll, SaveDetails and SaveClothing; nothing in this class sets it back to
    /// false.
    /// </summary>
    public bool dirtyNPC = false;

    //--------------------------------------------------------------------------
    //  Save/Load
    //--------------------------------------------------------------------------
    void SaveNPCList(string fileName)
    {
        // Placeholder written for unchanged NPCs. Its false modifiedDefinition flag tells
        // LoadNPCList to rebuild the entry from the lists instead of using saved values.
        PlayerSave.NPCDefinition nullDef = new PlayerSave.NPCDefinition();
        nullDef.modifiedDefinition = false;
        nullDef.modifiedClothes = false;

        PlayerSave.NPCDefinitionList npcDefList = new PlayerSave.NPCDefinitionList();
        // One entry per NPC in list order, placeholder or not, so file position i always stays NPC
        // i.
        for(int i=0; i<npcList.Count; i++)
        {
            if (npcList[i].modifiedDefinition)
                npcDefList.npcList.Add(npcList[i].ToProtoForm());
            else
                npcDefList.npcList.Add (nullDef);
        }

        byte[] savedData = null;
        StarProtoBufSerialization.WriteDataArray(npcDefList, ref savedData);
        File.WriteAllBytes(fileName+"/NPCList.npcs", savedData);

    }

    /// <summary>
    /// Appends the saved NPCs to npcList; a missing file leaves npcList unchanged. Placeholders are
    /// rebuilt through npcList[i], which is the entry just added only when npcList is empty on
    /// entry, so this expects an empty roster.
    /// </summary>
    void LoadNPCList(string fileName)
    {
        if(File.Exists(fileName+"/NPCList.npcs") == false)
            return;

        byte[] savedData = File.ReadAllBytes(fileName+"/NPCList.npcs");
        PlayerSave.NPCDefinitionList npcDefList = (PlayerSave.NPCDefinitionList)StarProtoBufSerialization.LoadDataArray(ref savedData, typeof(PlayerSave.NPCDefinitionList));

        npcList.Capacity = npcDefList.npcList.Count;
        for(int i=0; i<npcDefList.npcList.Count; i++)
        {
            // Saved entries carry only fame, partner, style and similar values. The NPCDefinition
            // constructor refills names, gender and profession from the lists using the saved
            // index.
            if(npcDefList.npcList[i].modifiedDefinition == true)
                npcList.Add(new NPCDefinition(npcDefList.npcList[i]));
            else
            {
                // Placeholder: starts from the defaults (partner -2, index -1), then
                // CreateNPCIndexDef fills every list-backed field for position i.
                npcList.Add (new NPCDefinition ());
                CreateNPCIndexDef(i, npcList[i]);
            }
        }
    }

    /// <summary>
    /// Writes NPCCustomizations.npcs with one ListCustomizations per NPC. Only NPCs with
    /// modifiedClothes get their current slot entries; the rest are written empty and rebuilt from
    /// the lists on load.
    /// </summary>
    void SaveNPCCustomizations(string fileName)
    {
        // Fills every NPC whose current clothing is still empty, from the existing file or from
        // the lists. Without this, an NPC never requested this session would be written with no
        // clothes.
        LoadAllNPCCustomizations(fileName);

        PlayerSave.NPCCustomizationsList customizationsList = new PlayerSave.NPCCustomizationsList();
        for(int i=0; i<npcList.Count; i++)
        {
            // Added before the modifiedClothes check so every NPC keeps an entry at its own
            // position.
            customizationsList.npcList.Add(new PlayerSave.ListCustomizations());
            if(npcList[i].modifiedClothes == false)
                continue;

            foreach(int key in npcList[i].customizations.Keys)
            {
                // Only the Customization values are written; the slot key is rebuilt on load by
                // hashing each entry's slotName.
                customizationsList.npcList[i].customizations.Add ( npcList[i].customizations[key].ToProtoForm() );
            }

        }

        byte[] savedData = null;
        StarProtoBufSerialization.WriteDataArray(customizationsList, ref savedData);
        File.WriteAllBytes(fileName+"/NPCCustomizations.npcs", savedData);

    }

    /// <summary>
    /// Loads current clothing for every NPC that has none yet. File entry i is read for each NPC
    /// with modifiedClothes, so the file needs at least npcList.Count entries. If the file is
    /// missing, nothing is loaded and no defaults are built.
    /// </summary>
    void LoadAllNPCCustomizations(string fileName)
    {
        if(File.Exists(fileName+"/NPCCustomizations.npcs") == false)
            return;

        byte[] savedData = File.ReadAllBytes(fileName+"/NPCCustomizations.npcs");


        PlayerSave.NPCCustomizationsList customizationsList = (PlayerSave.NPCCustomizationsList)StarProtoBufSerialization.LoadDataArray(ref savedData, typeof(PlayerSave.NPCCustomizationsList));

        for(int i=0; i<npcList.Count; i++)
        {
            // NPCs that already have entries are kept as they are, so calling this again neither
            // duplicates nor overwrites them.
            if(npcList[i].customizations.Count > 0)
                continue;

            if(npcList[i].modifiedClothes == true)
            {
                for(int j=0; j<customizationsList.npcList[i].customizations.Count; j++)
                {
                    npcList[i].customizations.Add( gtHelpers.Hash(customizationsList.npcList[i].customizations[j].slotName), new StarPlayerInfo.Customization( customizationsList.npcList[i].customizations[j]));
                }
                // A modified NPC whose saved entry held nothing falls back to the defaults from
                // the lists.
                if(npcList[i].customizations.Count == 0)
                {
                    CreateNPCIndexCurrentClothing(i, npcList[i]);
                }
            }
            else
            {
                // Unmodified NPCs take the clothing defined in the npc_customizations lists; this
                // call also appends those items to ownedCustomizations.
                CreateNPCIndexCurrentClothing(i, npcList[i]);
            }
        }

    }

    /// <summary>
    /// Single-NPC form of LoadAllNPCCustomizations, used on demand. It reads and deserializes the
    /// whole file but takes only entry index. If the NPC is modified and the file is missing,
    /// customizations stay empty and no defaults are built.
    /// </summary>
    void LoadNPCCustomizations(string fileName, int index)
    {
        if(npcList[index].customizations.Count > 0)
            return;

        if(npcList[index].modifiedClothes)
        {
            // Only load from file...
            if(File.Exists(fileName+"/NPCCustomizations.npcs") == false)
                return;

            byte[] savedData = File.ReadAllBytes(fileName+"/NPCCustomizations.npcs");
            PlayerSave.NPCCustomizationsList customizationsList = (PlayerSave.NPCCustomizationsList)StarProtoBufSerialization.LoadDataArray(ref savedData, typeof(PlayerSave.NPCCustomizationsList));
            
            for(int c=0; c<customizationsList.npcList[index].customizations.Count; c++)
            {
                npcList[index].customizations.Add( gtHelpers.Hash(customizationsList.npcList[index].customizations[c].slotName), new StarPlayerInfo.Customization( customizationsList.npcList[index].customizations[c]));
            }


            if(npcList[index].customizations.Count == 0)
            {
                CreateNPCIndexCurrentClothing(index, npcList[index]);
            }
        }
        else
        {
            CreateNPCIndexCurrentClothing(index, npcList[index]);
        }
    }


    /// <summary>
    /// Writes NPCOwnedCustomizations.npcs with, for each NPC, a list of per-slot lists. Modified
    /// NPCs get every owned item; the others get an empty entry.
    /// </summary>
    void SaveNPCOwnedCustomizations(string fileName)
    {
        // Refills NPCs whose owned tables are empty, including those cleared by
        // GetNPCOwnedCustomizations, from the file or the lists, so their items are not written
        // out as empty.
        LoadAllNPCOwnedCustomizations(fileName);

        PlayerSave.NPCOwnedCustomizationsList ownedCustomizationsList = new PlayerSave.NPCOwnedCustomizationsList();

        for(int i=0; i<npcList.Count; i++)
        {
            PlayerSave.ListListCustomizations listListCustomizations = new PlayerSave.ListListCustomizations();
            ownedCustomizationsList.npcList.Add( listListCustomizations );

            if(npcList[i].modifiedClothes == false)
                continue;

            listListCustomizations.customizationsLists.Capacity = npcList[i].ownedCustomizations.Count;
            // Each slot becomes one inner list. The key itself is not stored and is recovered from
            // slotName on load, so items must carry the slotName of the slot they sit under.
            foreach(int key in npcList[i].ownedCustomizations.Keys)
            {         
                listListCustomizations.customizationsLists.Add(new PlayerSave.ListCustomizations());
                listListCustomizations.customizationsLists[listListCustomizations.customizationsLists.Count-1].customizations.Capacity = npcList[i].ownedCustomizations[key].Count;
                for(int j=0; j<npcList[i].ownedCustomizations[key].Count; j++)
                {
                    listListCustomizations.customizationsLists[listListCustomizations.customizationsLists.Count-1].customizations.Add( npcList[i].ownedCustomizations[key][j].ToProtoForm() );
                }
            }
            // Runs after this NPC's entry was built. A modified NPC with no owned items is
            // therefore written empty this time, and only the in-memory copy receives the list
            // defaults.
            if(npcList[i].ownedCustomizations.Count == 0)
            {
                CreateNPCIndexCurrentClothing(i, npcList[i]);
            }

        }

        byte[] savedData = null;
        StarProtoBufSerialization.WriteDataArray(ownedCustomizationsList, ref savedData);
        File.WriteAllBytes(fileName+"/NPCOwnedCustomizations.npcs", savedData);

    }

    /// <summary>
    /// Rebuilds owned items for each NPC by grouping every saved item under the hash of its
    /// slotName, creating the slot list the first time a hash is seen. Slot lists that were saved
    /// empty produce no key.
    /// </summary>
    void LoadAllNPCOwnedCustomizations(string fileName)
    {
        if(File.Exists(fileName+ "/NPCOwnedCustomizations.npcs") == false)
            return;

        byte[] savedData = File.ReadAllBytes(fileName+"/NPCOwnedCustomizations.npcs");

        PlayerSave.NPCOwnedCustomizationsList ownedCustomizationsList = (PlayerSave.NPCOwnedCustomizationsList)StarProtoBufSerialization.LoadDataArray(ref savedData, typeof(PlayerSave.NPCOwnedCustomizationsList));

        for(int i=0; i<npcList.Count; i++)
        {
            // Do not overwrite NPC already loaded, or that has existing customizations
            if(npcList[i].ownedCustomizations.Count > 0)
                continue;

            if(npcList[i].modifiedClothes == true)
            {                
                for(int j=0; j<ownedCustomizationsList.npcList[i].customizationsLists.Count; j++)
                {
                    for(int k=0; k<ownedCustomizationsList.npcList[i].customizationsLists[j].customizations.Count; k++)
                    {
                        
                        int key = gtHelpers.Hash(ownedCustomizationsList.npcList[i].customizationsLists[j].customizations[k].slotName);
                        if(npcList[i].ownedCustomizations.ContainsKey(key) == false)
                        {
                            npcList[i].ownedCustomizations.Add( key, new List<StarPlayerInfo.Customization>() );
                        }
                        npcList[i].ownedCustomizations[ key ].Add( new StarPlayerInfo.Customization (ownedCustomizationsList.npcList[i].customizationsLists[j].customizations[k] ) );
                    }
                }
                // Same fallback as for current clothing: a modified NPC with nothing saved gets
                // the list defaults.
                if(npcList[i].ownedCustomizations.Count == 0)
                {
                    CreateNPCIndexCurrentClothing(i, npcList[i]);
                }
            }
            else
            {
                CreateNPCIndexCurrentClothing(i, npcList[i]);
            }
        }
    }

    /// <summary>
    /// On-demand form for one NPC, called by GetNPCOwnedCustomizations. Unlike the bulk loader, it
    /// leaves a modified NPC with no owned items and no defaults when the file is missing or the
    /// saved entry is empty.
    /// </summary>
    void LoadNPCOwnedCustomizations(string fileName, int index)
    {
        if(npcList[index].ownedCustomizations.Count > 0)
            return;

        if(npcList[index].modifiedClothes)
        {
            if(File.Exists(fileName+"/NPCOwnedCustomizations.npcs") == false)
                return;
            
            byte[] savedData = File.ReadAllBytes(fileName+"/NPCOwnedCustomizations.npcs");
            
            PlayerSave.NPCOwnedCustomizationsList ownedCustomizationsList = (PlayerSave.NPCOwnedCustomizationsList)StarProtoBufSerialization.LoadDataArray(ref savedData, typeof(PlayerSave.NPCOwnedCustomizationsList));
            for(int j=0; j<ownedCustomizationsList.npcList[index].customizationsLists.Count; j++)
            {
                for(int k=0; k<ownedCustomizationsList.npcList[index].customizationsLists[j].customizations.Count; k++)
                {
                    int key = gtHelpers.Hash(ownedCustomizationsList.npcList[index].customizationsLists[j].customizations[k].slotName);
                    if(npcList[index].ownedCustomizations.ContainsKey(key) == false)
                    {
                        npcList[index].ownedCustomizations.Add( key, new List<StarPlayerInfo.Customization>() );
                    }
                    npcList[index].ownedCustomizations[ key ].Add( new StarPlayerInfo.Customization (ownedCustomizationsList.npcList[index].customizationsLists[j].customizations[k] ) );
                }
            }
        }
        else
        {
            // Unmodified NPCs rebuild both current and owned clothing from the lists, and their
            // current table is replaced by this call.
            CreateNPCIndexCurrentClothing(index, npcList[index]);
        }
    }


    /// <summary>
    /// Writes one details entry per NPC in list order. The proto form keeps fameLeech and
    /// fameBucket but not personality.
    /// </summary>
    void SaveNPCDetails(string fileName)
    {

        PlayerSave.NPCDetailsList npcDetailsList = new PlayerSave.NPCDetailsList();

        npcDetailsList.npcList.Capacity = npcList.Count;
        for(int i=0; i<npcList.Count; i++)
            npcDetailsList.npcList.Add( npcList[i].details.ToProtoForm() );

        byte[] savedData = null;
        StarProtoBufSerialization.WriteDataArray(npcDetailsList, ref savedData);
        File.WriteAllBytes(fileName+"/NPCDetails.npcs", savedData);
    }

    /// <summary>
    /// Reads NPCDetails.npcs and applies entry i to npcList[i]. npcList must already hold at least
    /// as many NPCs as the file, which is why PopulateNPCList calls this after LoadNPCList.
    /// </summary>
    void LoadAllNPCDetails(string fileName)
    {
        if(File.Exists(fileName+ "/NPCDetails.npcs") == false)
            return;

        byte[] savedData = File.ReadAllBytes(fileName+"/NPCDetails.npcs");
        PlayerSave.NPCDetailsList npcDetailsList = (PlayerSave.NPCDetailsList)StarProtoBufSerialization.LoadDataArray(ref savedData, typeof(PlayerSave.NPCDetailsList));
      
        for(int i=0; i<npcDetailsList.npcList.Count; i++)
        {
            // SetDetails adopts the deserialized object itself as the NPC's details.
            npcList[i].details.SetDetails( npcDetailsList.npcList[i] );
            // Personality is not saved, so it is restored from the list on every load.
            npcList[i].details.personality = ListManager.GetItemAtIndex( gtHelpers.Hash ("npc_list:personality"), i);
        }
    }
    //--------------------------------------------------------------------------
    //  Unity functions
    //--------------------------------------------------------------------------

    // Use this for initialization
    void Start () {
	
	}

    public void PrintNPCList()
    {
        for(int i=0; i<npcList.Count; i++)
        {
        }
    }

    /// <summary>
    /// Entry point for the roster: sets savePath, makes sure the folder exists, wipes it if
    /// requested, then loads or creates. Clothing is not loaded here; it is read for each NPC when
    /// first requested.
    /// </summary>
    public void PopulateNPCList()
    {
        savePath = StarGameManager.Instance.persistentDataPath+"/NPC";
        bool exists = Directory.Exists(savePath);

        if (!exists)
            Directory.CreateDirectory(savePath);

        // Wiping before the existence check means the next branch finds no list file and rebuilds
        // from scratch.
        if(gtGameManager.wipeSave == true)
        {
            WipeSaves();
        }

        // NPCList.npcs alone decides whether a saved roster exists. Details are read only if their
        // own file is present.
        if(File.Exists(savePath + "/NPCList.npcs") == true)
        {
            LoadNPCList(savePath);
            LoadAllNPCDetails(savePath);
        }
        else
        {
            // First run: builds from the lists and writes every file at once, so the next start
            // takes the load path.
            CreateNPCList();
            SaveAll();
        }

        if(debugMode == true)
            PrintNPCList();
    }

    /// <summary>
    /// Deletes npcData.gscd from the folder above savePath, then the whole NPC folder with its
    /// contents, then recreates the empty folder. savePath must be set by PopulateNPCList first.
    /// </summary>
    public void WipeSaves()
    {
        File.Delete(savePath + "/../npcData.gscd");
        Directory.Delete(savePath+string.Empty, true);
        Directory.CreateDirectory(savePath);
    }
    /// <summary>
    /// Writes all four NPC files into savePath. The two clothing saves each read their own file
    /// back first to fill NPCs that are not loaded yet.
    /// </summary>
    public void SaveAll()
    {
        dirtyNPC = true;
        SaveNPCList(savePath);
        SaveNPCCustomizations(savePath);
        SaveNPCOwnedCustomizations(savePath);
        SaveNPCDetails(savePath);
    }
    /// <summary>
    /// Rewrites the NPC list and the details file. The list file holds fame and partner for
    /// modified NPCs.
    /// </summary>
    public void SaveDetails()
    {
        dirtyNPC = true;
        SaveNPCList(savePath);
        SaveNPCDetails(savePath);
    }
    /// <summary>
    /// Rewrites only the two clothing files.
    /// </summary>
    public void SaveClothing()
    {
        dirtyNPC = true;
        SaveNPCCustomizations(savePath);
        SaveNPCOwnedCustomizations(savePath);
    }


    /// <summary>
    /// Returns a new table holding the NPC's current slot entries, loading or building them first
    /// if the NPC has none. Callers can add or remove keys on the result without changing the NPC's
    /// own table.
    /// </summary>
    public gtHashTable<StarPlayerInfo.Customization> GetNPCCustomizations(int index)
    {
        if(npcList[index].customizations.Count == 0)
        {
            LoadNPCCustomizations(savePath, index);
        }
        
        gtHashTable<StarPlayerInfo.Customization> customizations = new gtHashTable<StarPlayerInfo.Customization>();
        foreach (int key in npcList[index].customizations.Keys)
        {
            customizations.Add(key, npcList[index].customizations[key]);
        }
        return customizations;
    }


    /// <summary>
    /// Returns the NPC's owned items per slot in new lists, then clears the NPC's own table. The
    /// next call reloads that table from the file for a modified NPC, or rebuilds it from the lists
    /// otherwise, and SaveNPCOwnedCustomizations refills cleared NPCs before writing.
    /// </summary>
    public gtHashTable<List<StarPlayerInfo.Customization>> GetNPCOwnedCustomizations(int index)
    {
        LoadNPCOwnedCustomizations(savePath, index);

        gtHashTable<List<StarPlayerInfo.Customization>> ownedCustomizations = new gtHashTable<List<StarPlayerInfo.Customization>>();
        foreach (int key in npcList[index].ownedCustomizations.Keys)
        {
            ownedCustomizations.Add(key, new List<StarPlayerInfo.Customization>());
            for(int i=0; i<npcList[index].ownedCustomizations[key].Count; i++)
            {
                ownedCustomizations[key].Add( npcList[index].ownedCustomizations[key][i] );
            }
            
        }
        // After this the NPC counts as not loaded, which is what lets the on-demand loaders run
        // again.
        npcList[index].ownedCustomizations.Clear ();
        return ownedCustomizations;
    }

    /// <summary>
    /// Returns the NPC's own details object, so changes made through it take effect and are written
    /// by the next SaveDetails or SaveAll.
    /// </summary>
    public NPCDefinition.NPCDetails GetNPCDetails(int index)
    {
        return npcList[index].details;
    }
    //--------------------------------------------------------------------------
    //  Local scripts
    //--------------------------------------------------------------------------
    void CreateNPCList()
    {
        // Builds a fresh roster with one NPC per row of npc_list:first_name; the other npc_list
        // columns must have at least as many rows. Numeric cells go through int.Parse or
        // invariant-culture float.Parse, so a malformed cell throws.
        npcList.Clear ();
        // Seeds Unity's random generator from the game character seed before building;
        // gtHelpers.Random_Seed is called once the loop ends.
        UnityEngine.Random.seed = StarGameManager.Instance.m_GameChar_Seed;
        
        int numNPCs = ListManager.GetListSize(gtHelpers.Hash("npc_list:first_name"));
        for(int i=0; i<numNPCs; i++)
        {
            NPCDefinition newDefinition = new NPCDefinition();
            newDefinition.firstName = ListManager.GetItemAtIndex(gtHelpers.Hash("npc_list:first_name"), i);
            newDefinition.lastName = ListManager.GetItemAtIndex(gtHelpers.Hash("npc_list:last_name"), i);
            
            // Any gender cell other than the exact string male becomes Female.
            newDefinition.gender = (ListManager.GetItemAtIndex(gtHelpers.Hash("npc_list:gender"), i) == "male") ? NPCDefinition.GenderType.Male : NPCDefinition.GenderType.Female;
            
            newDefinition.profession = int.Parse(ListManager.GetItemAtIndex(gtHelpers.Hash("npc_list:profession"), i));
            newDefinition.fame = float.Parse(ListManager.GetItemAtIndex(gtHelpers.Hash("npc_list:fame"), i), System.Globalization.CultureInfo.InvariantCulture);
            
            newDefinition.style = int.Parse(ListManager.GetItemAtIndex(gtHelpers.Hash("npc_list:style"), i));
            
            newDefinition.partner = int.Parse(ListManager.GetItemAtIndex(gtHelpers.Hash("npc_list:partner"), i));
            newDefinition.coupleValue = int.Parse(ListManager.GetItemAtIndex(gtHelpers.Hash("npc_list:couple_value"), i));
            
            newDefinition.details = new NPCDefinition.NPCDetails();
            newDefinition.details.fameLeech = float.Parse(ListManager.GetItemAtIndex(gtHelpers.Hash("npc_list:fame_leech"), i), System.Globalization.CultureInfo.InvariantCulture);
            newDefinition.details.personality = ListManager.GetItemAtIndex(gtHelpers.Hash("npc_list:personality"), i);

            // index equals list position i, which later code relies on when it uses index to
            // address npcList.
            newDefinition.index = i;
            // Must stay after the fame and partner assignments above, because their setters set
            // modifiedDefinition to true. Left true, SaveNPCList would save this NPC in full
            // instead of as a placeholder.
            newDefinition.modifiedDefinition = false;
            
            newDefinition.customizations = new gtHashTable<StarPlayerInfo.Customization>();
            // Clothing slots depend on gender, and a slot with no npc_customizations list is
            // skipped.
            SList clothesList = ListManager.GetList( (newDefinition.gender == NPCDefinition.GenderType.Male) ? gtHelpers.Hash("boy:slots") : gtHelpers.Hash("girl:slots") );
            for(int j=0; j<clothesList.numItems; j++)
            {
                if(ListManager.ListExists(gtHelpers.Hash("npc_customizations:"+clothesList[j])) == false)
                    continue;
                
                // The cell holds a customization index, a colon and a colour name; for example
                // 4:blue_14 gives index 4 and colour blue_14. An empty cell leaves the slot unset,
                // and a non-empty cell without a colon makes split[1] throw.
                string clothesInfo = ListManager.GetItemAtIndex( gtHelpers.Hash("npc_customizations:"+clothesList[j]), i );
                string[] split = clothesInfo.Split(new char[] {':'});
                if(clothesInfo != string.Empty)
                {			
                    Color c = ColorUtil.ConvertColorNameToColor(split[1]);
                    newDefinition.customizations.Add( gtHelpers.Hash(clothesList[j]), new StarPlayerInfo.Customization() );
                    newDefinition.customizations[ gtHelpers.Hash(clothesList[j]) ].customizationIndex = int.Parse(split[0]);
                    newDefinition.customizations[ gtHelpers.Hash(clothesList[j]) ].slotName = clothesList[j];
                    
                    newDefinition.customizations[ gtHelpers.Hash(clothesList[j]) ].SetColor(c);
                }
            }
            // Colour regions are read like slots but without a ListExists check, so every region
            // named in the colour list needs its own npc_customizations list.
            SList colorList = ListManager.GetList( (newDefinition.gender == NPCDefinition.GenderType.Male) ? gtHelpers.Hash("boy:color_region_info") : gtHelpers.Hash("girl:color_region_info") );
            for(int j=0; j<colorList.numItems; j++)
            {
                string clothesInfo = ListManager.GetItemAtIndex( gtHelpers.Hash("npc_customizations:"+colorList[j]), i);
                string[] split = clothesInfo.Split(new char[] {':'});
                if(clothesInfo != string.Empty)
                {
                    Color c = ColorUtil.ConvertColorNameToColor(split[1]);
                    newDefinition.customizations.Add( gtHelpers.Hash(colorList[j]), new StarPlayerInfo.Customization() );
                    newDefinition.customizations[ gtHelpers.Hash(colorList[j]) ].customizationIndex = int.Parse(split[0]);
                    newDefinition.customizations[ gtHelpers.Hash(colorList[j]) ].slotName = colorList[j];
                    newDefinition.customizations[ gtHelpers.Hash(colorList[j]) ].SetColor(c);
                }
            }
            
            // Every current item is also recorded as owned under the same key, as a new
            // Customization built from the current one.
            foreach(int key in newDefinition.customizations.Keys)
            {
                if(newDefinition.ownedCustomizations.ContainsKey(key) == false)
                {
                    newDefinition.ownedCustomizations.Add( key, new List<StarPlayerInfo.Customization>() );
                }
                
                // A shirts or pants entry with customization index 0 is not recorded as owned; the
                // defaults below then cover that slot.
                if((key == gtHelpers.Hash("shirts") || key == gtHelpers.Hash("pants")) && newDefinition.customizations[key].customizationIndex == 0)
                    continue;
                
                StarPlayerInfo.Customization owned = new StarPlayerInfo.Customization( newDefinition.customizations[key] );
                newDefinition.ownedCustomizations[key].Add ( owned );
            }
            // Guarantees owned shirts and pants lists with at least one item each. Male NPCs get
            // shirt 1 in green_3 and pants 1; female NPCs get shirt 7 in white and pants 5. Both
            // genders get pants in blue_14.
            if(newDefinition.ownedCustomizations.ContainsKey( gtHelpers.Hash("shirts")) == false)
                newDefinition.ownedCustomizations.Add( gtHelpers.Hash("shirts"), new List<StarPlayerInfo.Customization>() );
            
            if(newDefinition.ownedCustomizations[gtHelpers.Hash("shirts")].Count == 0)
            {
                Color color = (newDefinition.gender == NPCDefinition.GenderType.Male) ? ColorUtil.ConvertColorNameToColor("green_3") : ColorUtil.ConvertColorNameToColor("white");
                newDefinition.ownedCustomizations[gtHelpers.Hash("shirts")].Add ( new StarPlayerInfo.Customization() );
                newDefinition.ownedCustomizations[gtHelpers.Hash("shirts")][0].customizationIndex = (newDefinition.gender == NPCDefinition.GenderType.Male) ? 1 : 7;
                newDefinition.ownedCustomizations[gtHelpers.Hash("shirts")][0].slotName = "shirts";
                newDefinition.ownedCustomizations[gtHelpers.Hash("shirts")][0].SetColor(color);
            }
            if(newDefinition.ownedCustomizations.ContainsKey( gtHelpers.Hash("pants")) == false)
                newDefinition.ownedCustomizations.Add( gtHelpers.Hash("pants"), new List<StarPlayerInfo.Customization>() );
            if(newDefinition.ownedCustomizations[gtHelpers.Hash("pants")].Count == 0)
            {
                Color color = (newDefinition.gender == NPCDefinition.GenderType.Male) ? ColorUtil.ConvertColorNameToColor("blue_14") : ColorUtil.ConvertColorNameToColor("blue_14");
                newDefinition.ownedCustomizations[gtHelpers.Hash("pants")].Add ( new StarPlayerInfo.Customization() );
                newDefinition.ownedCustomizations[gtHelpers.Hash("pants")][0].customizationIndex = (newDefinition.gender == NPCDefinition.GenderType.Male) ? 1 : 5;
                newDefinition.ownedCustomizations[gtHelpers.Hash("pants")][0].slotName = "pants";
                newDefinition.ownedCustomizations[gtHelpers.Hash("pants")][0].SetColor(color);
            }
            
            npcList.Add( newDefinition);
        }
        gtHelpers.Random_Seed();
    }

    /// <summary>
    /// Refills the list-backed fields of a placeholder NPC at npcIndex; details and clothing are
    /// not touched here.
    /// </summary>
    void CreateNPCIndexDef(int npcIndex, NPCDefinition npcDef)
    {
        npcDef.firstName = ListManager.GetItemAtIndex(gtHelpers.Hash("npc_list:first_name"), npcIndex);
        npcDef.lastName = ListManager.GetItemAtIndex(gtHelpers.Hash("npc_list:last_name"), npcIndex);
        npcDef.gender = (ListManager.GetItemAtIndex(gtHelpers.Hash("npc_list:gender"), npcIndex) == "male") ? NPCDefinition.GenderType.Male : NPCDefinition.GenderType.Female;
        npcDef.profession = int.Parse(ListManager.GetItemAtIndex(gtHelpers.Hash("npc_list:profession"), npcIndex));
        npcDef.fame = float.Parse(ListManager.GetItemAtIndex(gtHelpers.Hash("npc_list:fame"), npcIndex), System.Globalization.CultureInfo.InvariantCulture);
        npcDef.style = int.Parse(ListManager.GetItemAtIndex(gtHelpers.Hash("npc_list:style"), npcIndex));
        npcDef.partner = int.Parse(ListManager.GetItemAtIndex(gtHelpers.Hash("npc_list:partner"), npcIndex));
        npcDef.coupleValue = int.Parse(ListManager.GetItemAtIndex(gtHelpers.Hash("npc_list:couple_value"), npcIndex));
        npcDef.index = npcIndex;
        // Must come last because the fame and partner setters above set modifiedDefinition to
        // true.
        npcDef.modifiedDefinition = false;
    }

    /// <summary>
    /// Rebuilds one NPC's current clothing from the lists with the same rules as CreateNPCList,
    /// then appends the matching owned items plus the shirt and pants defaults. The current table
    /// is replaced but ownedCustomizations is not cleared, so calling this on an NPC that already
    /// owns items adds to those lists.
    /// </summary>
    void CreateNPCIndexCurrentClothing(int npcIndex, NPCDefinition npcDef)
    {
        npcDef.customizations = new gtHashTable<StarPlayerInfo.Customization>();
        SList clothesList = ListManager.GetList( (npcDef.gender == NPCDefinition.GenderType.Male) ? gtHelpers.Hash("boy:slots") : gtHelpers.Hash("girl:slots") );
        for(int j=0; j<clothesList.numItems; j++)
        {
            if(ListManager.ListExists(gtHelpers.Hash("npc_customizations:"+clothesList[j])) == false)
                continue;
            
            string clothesInfo = ListManager.GetItemAtIndex( gtHelpers.Hash("npc_customizations:"+clothesList[j]), npcIndex );
            string[] split = clothesInfo.Split(new char[] {':'});
            if(clothesInfo != string.Empty)
            {			
                Color c = ColorUtil.ConvertColorNameToColor(split[1]);
                npcDef.customizations.Add( gtHelpers.Hash(clothesList[j]), new StarPlayerInfo.Customization() );
                npcDef.customizations[ gtHelpers.Hash(clothesList[j]) ].customizationIndex = int.Parse(split[0]);
                npcDef.customizations[ gtHelpers.Hash(clothesList[j]) ].slotName = clothesList[j];
                
                npcDef.customizations[ gtHelpers.Hash(clothesList[j]) ].SetColor(c);
            }
        }
        SList colorList = ListManager.GetList( (npcDef.gender == NPCDefinition.GenderType.Male) ? gtHelpers.Hash("boy:color_region_info") : gtHelpers.Hash("girl:color_region_info") );
        for(int j=0; j<colorList.numItems; j++)
        {
            string clothesInfo = ListManager.GetItemAtIndex( gtHelpers.Hash("npc_customizations:"+colorList[j]), npcIndex);
            string[] split = clothesInfo.Split(new char[] {':'});
            if(clothesInfo != string.Empty)
            {
                Color c = ColorUtil.ConvertColorNameToColor(split[1]);
                npcDef.customizations.Add( gtHelpers.Hash(colorList[j]), new StarPlayerInfo.Customization() );
                npcDef.customizations[ gtHelpers.Hash(colorList[j]) ].customizationIndex = int.Parse(split[0]);
                npcDef.customizations[ gtHelpers.Hash(colorList[j]) ].slotName = colorList[j];
                npcDef.customizations[ gtHelpers.Hash(colorList[j]) ].SetColor(c);
            }
        }
        
        foreach(int key in npcDef.customizations.Keys)
        {
            if(npcDef.ownedCustomizations.ContainsKey(key) == false)
            {
                npcDef.ownedCustomizations.Add( key, new List<StarPlayerInfo.Customization>() );
            }
            
            if((key == gtHelpers.Hash("shirts") || key == gtHelpers.Hash("pants")) && npcDef.customizations[key].customizationIndex == 0)
                continue;
            
            StarPlayerInfo.Customization owned = new StarPlayerInfo.Customization( npcDef.customizations[key] );
            npcDef.ownedCustomizations[key].Add ( owned );
        }
        if(npcDef.ownedCustomizations.ContainsKey( gtHelpers.Hash("shirts")) == false)
            npcDef.ownedCustomizations.Add( gtHelpers.Hash("shirts"), new List<StarPlayerInfo.Customization>() );
        if(npcDef.ownedCustomizations[gtHelpers.Hash("shirts")].Count == 0)
        {
            Color color = (npcDef.gender == NPCDefinition.GenderType.Male) ? ColorUtil.ConvertColorNameToColor("green_3") : ColorUtil.ConvertColorNameToColor("white");
            npcDef.ownedCustomizations[gtHelpers.Hash("shirts")].Add ( new StarPlayerInfo.Customization() );
            npcDef.ownedCustomizations[gtHelpers.Hash("shirts")][0].customizationIndex = (npcDef.gender == NPCDefinition.GenderType.Male) ? 1 : 7;
            npcDef.ownedCustomizations[gtHelpers.Hash("shirts")][0].slotName = "shirts";
            npcDef.ownedCustomizations[gtHelpers.Hash("shirts")][0].SetColor(color);
        }
        if(npcDef.ownedCustomizations.ContainsKey( gtHelpers.Hash("pants")) == false)
            npcDef.ownedCustomizations.Add( gtHelpers.Hash("pants"), new List<StarPlayerInfo.Customization>() );
        if(npcDef.ownedCustomizations[gtHelpers.Hash("pants")].Count == 0)
        {
            Color color = (npcDef.gender == NPCDefinition.GenderType.Male) ? ColorUtil.ConvertColorNameToColor("blue_14") : ColorUtil.ConvertColorNameToColor("blue_14");
            npcDef.ownedCustomizations[gtHelpers.Hash("pants")].Add ( new StarPlayerInfo.Customization() );
            npcDef.ownedCustomizations[gtHelpers.Hash("pants")][0].customizationIndex = (npcDef.gender == NPCDefinition.GenderType.Male) ? 1 : 5;
            npcDef.ownedCustomizations[gtHelpers.Hash("pants")][0].slotName = "pants";
            npcDef.ownedCustomizations[gtHelpers.Hash("pants")][0].SetColor(color);
        }
    }

    /// <summary>
    /// Sets the NPC's partner and couple value. Only when the new partner is negative and the NPC
    /// had a partner at 0 or above is the old partner touched: it is set to -2, making it a
    /// candidate, and a random pairing is attempted right away. For example, with NPC 4 paired to
    /// 9, CreateRelationship(4, -1) sets 9 to -2 and 4 to -1, and the pairing then draws among NPCs
    /// at -2 or lower.
    /// </summary>
    public void CreateRelationship(int npc, int newPartner, int newCoupleValue = 0)
    {
        bool outOfSync = false;
        if(newPartner < 0 && npcList[npc].partner >= 0)
        {
            outOfSync = true;
            npcList[npcList[npc].partner].partner = -2;
        }

        npcList[npc].partner = newPartner;
        npcList[npc].coupleValue = newCoupleValue;

        if(outOfSync == true)
            GenerateRandomRelationship();
    }

    /// <summary>
    /// Pairs two NPCs whose partner value is below -1. Both draw loops end only when they hit such
    /// an NPC, so npcList needs at least maxNPCs entries and the first loop needs at least one NPC
    /// below -1.
    /// </summary>
    void GenerateRandomRelationship()
    {
        int uniqueIndex1 = -1;
        int uniqueIndex2 = -1;
        
        do
        {
            uniqueIndex1 = UnityEngine.Random.Range(0, maxNPCs);
        }
        while(npcList[uniqueIndex1].partner >= -1);
        
        // Comparing (genders equal) with sameSex decides which gender relation the second NPC must
        // have.
        bool sameSex = (UnityEngine.Random.Range (0, 100) < sameSexCouplePercent);
        bool done = false;
        bool oppositeExisting = false;
        bool candidateExists = false;
        // Searches only the first min(Count, maxNPCs) NPCs, the same range as the random draws. If
        // no NPC fits, the method returns and the first NPC stays unpaired.
        for(int k=0; k<Math.Min(npcList.Count, maxNPCs); k++)
        {
            if(k != uniqueIndex1 && npcList[k].partner < -1 && ((npcList[k].gender == npcList[uniqueIndex1].gender) == sameSex))
                candidateExists = true;
        }
        if(!candidateExists)
            return;
        do
        {
            uniqueIndex2 = UnityEngine.Random.Range(0, maxNPCs);
            // done is true when the genders do not match the wanted relation, so a mismatch keeps
            // the loop drawing.
            done = !((npcList[uniqueIndex2].gender == npcList[uniqueIndex1].gender) == sameSex);
        }
        while ( (npcList[uniqueIndex2].partner >= -1) || (uniqueIndex2==uniqueIndex1) || done || oppositeExisting);
        
        // Both sides are set so each points to the other.
        npcList[uniqueIndex1].partner = uniqueIndex2;
        npcList[uniqueIndex2].partner = uniqueIndex1;
    }
        
    /// <summary>
    /// Randomly swaps fame values between nearby NPCs, then releases part of each fame bucket into
    /// fame and saves with SaveDetails. NPC index is used as the position in npcList, so neighbours
    /// are list neighbours, not fame-rank neighbours.
    /// </summary>
    void UpdateFameListRankings()
    {
        // sort the list in terms of rank (region)
        List<NPCDefinition> sortedList = new List<NPCDefinition>(npcList);
            
        // Sorted ascending by fame; sortedList only fixes the order in which NPCs are visited.
        sortedList.Sort(CompareFame);
        
        // determine who is upgrading/downgrading in fame
        for(int i=0; i<sortedList.Count; i++)
        {
            // 20% chance that a downward or upward shift will happen
            float maybeShift = 0.20f;
            // Range(1, 11) returns 1 to 10, which times 0.1 gives 0.1 to 1.0. Only 1 and 2 reach
            // 0.2 or less, so a shift is allowed for 20 of 100 draws.
            bool notMostEntertaining = UnityEngine.Random.Range (1,11) * 0.1f <= maybeShift;

            // Contacts never start a shift, and NPCs whose draw is above 0.2 are skipped.
            if(StarGameManager.Instance.GetComponent<StarContactManager>().IsContact(sortedList[i].index) || !notMostEntertaining)
                continue;

            // randomly select direction to go if anyone decides to go for more fame
            int direction = UnityEngine.Random.Range (0, 2) * 2 - 1;
            // direction is -1 or +1 from Range(0, 2); distance is 0 to 7 steps that way.
            int distance = UnityEngine.Random.Range (0, 8) * direction;
            // Clamped so the target stays inside npcList. For example, index 3 with direction -1
            // and step 7 gives -4, which clamps to 0, so distance becomes -3.
            distance = Mathf.Clamp(sortedList[i].index + distance, 0, npcList.Count - 1) - sortedList[i].index;
            float savedFame = npcList[sortedList[i].index].fame;

            // The NPC takes the target's fame, and the loop below shifts the values in between one
            // place toward the target. With index 5 and distance +2: NPC 5 gets the old fame of 7,
            // NPC 7 gets the old fame of 6, and NPC 6 gets 5's saved fame. A distance of 0 leaves
            // fame unchanged.
            npcList[sortedList[i].index].fame = npcList[sortedList[i].index + distance].fame;
            
            int checkBetween = sortedList[i].index + distance;
            while(checkBetween != sortedList[i].index)
            {
                if(checkBetween - direction == sortedList[i].index)
                {
                    npcList[checkBetween].fame = savedFame;
                }
                else
                {
                    int j = direction;
                    // When the neighbour on the own side is a contact, j moves by -direction and
                    // the fame is read from checkBetween - j instead.
                    while(StarGameManager.Instance.GetComponent<StarContactManager>().IsContact(checkBetween - j))
                    {
                        j -= direction;
                    }

                    npcList[checkBetween].fame = npcList[checkBetween - j].fame;
                }
                
                checkBetween -= direction;
            }
        }

        // fame bucket allocation per day
        for(int i=0; i<sortedList.Count; i++)
        {
            // Each NPC with a positive bucket moves a random 10% to 100% of it into fame. For
            // example, a bucket of 50 with a 0.3 draw adds 15 fame and leaves 35.
            if(npcList[sortedList[i].index].details.fameBucket > 0)
            {
                float fameBucketPercent = UnityEngine.Random.Range (1,11) * 0.1f;
                // The fame setter marks the NPC as modified, so the SaveDetails call below writes
                // it in full to the list file.
                npcList[sortedList[i].index].fame += npcList[sortedList[i].index].details.fameBucket * fameBucketPercent;
                npcList[sortedList[i].index].details.fameBucket -= npcList[sortedList[i].index].details.fameBucket * fameBucketPercent;
            }
        }

        SaveDetails();
    }

    /// <summary>
    /// Returns a new list of the same NPC objects sorted by CompareFame, lowest fame first; npcList
    /// keeps its own order.
    /// </summary>
    public List<NPCDefinition> GetFameSortedNPCList()
    {
        List<NPCDefinition> sortedList = new List<NPCDefinition>(npcList);
        sortedList.Sort(CompareFame);
        
        return sortedList;
    }

    /// <summary>
    /// Orders by fame ascending and breaks ties with the culture-aware string.CompareTo of the full
    /// names.
    /// </summary>
    public static int CompareFame(NPCDefinition npc1, NPCDefinition npc2)
    {
        int retVal = npc1.fame.CompareTo(npc2.fame);
        if(retVal == 0)
        {
            int nameVal = npc1.GetFullName().CompareTo(npc2.GetFullName());
            return nameVal;
        }

        return retVal;
    }

    /// <summary>
    /// Wraps a PlayerSave.NPCDefinition, and its properties read and write the proto fields
    /// directly; clothing and details are kept beside it. The fame and partner setters also set
    /// modifiedDefinition, which decides whether SaveNPCList writes the NPC in full.
    /// </summary>
    public class NPCDefinition : IComparable
    {
        public PlayerSave.NPCDefinition npcDef = new PlayerSave.NPCDefinition();

        /// <summary>
        /// Current clothing, keyed by the hash of the slot name.
        /// </summary>
        public gtHashTable<StarPlayerInfo.Customization> customizations = new gtHashTable<StarPlayerInfo.Customization>();
        /// <summary>
        /// Owned clothing per slot hash; each slot can hold several items.
        /// </summary>
        public gtHashTable<List<StarPlayerInfo.Customization>> ownedCustomizations = new gtHashTable<List<StarPlayerInfo.Customization>>();

        public NPCDetails details = new NPCDetails ();

        /// <summary>
        /// Defaults for a new NPC: partner -2 makes it eligible for random pairing, and index stays
        /// -1 until a position is assigned.
        /// </summary>
        public NPCDefinition()
        {
            npcDef.firstName = string.Empty;
            npcDef.lastName = string.Empty;
            npcDef.isMale = false;
            npcDef.profession = 0;
            npcDef.fame = 0;
            npcDef.coupleValue = 0;
            npcDef.partner = -2;
            npcDef.style = 0;
            npcDef.index = -1;
        }
        /// <summary>
        /// Adopts a loaded proto entry and refills names, gender and profession from the lists by
        /// its index, since ToProtoForm does not save them.
        /// </summary>
        public NPCDefinition(PlayerSave.NPCDefinition npcDef)
        {
            this.npcDef = npcDef;
            this.npcDef.firstName = ListManager.GetItemAtIndex( gtHelpers.Hash ("npc_list:first_name"), this.npcDef.index);
            this.npcDef.lastName = ListManager.GetItemAtIndex( gtHelpers.Hash ("npc_list:last_name"), this.npcDef.index);
            this.npcDef.isMale = ListManager.GetItemAtIndex( gtHelpers.Hash ("npc_list:gender"), this.npcDef.index) == "male";
            this.npcDef.profession = int.Parse(ListManager.GetItemAtIndex( gtHelpers.Hash ("npc_list:profession"), this.npcDef.index));
        }
        
        /// <summary>
        /// The gender getter only returns Male or Female because the proto stores a single isMale
        /// flag; setting None stores Female.
        /// </summary>
        public enum GenderType
        {
            None = 0,
            Male = 1,
            Female = 2
        }

        /// <summary>
        /// Copies only the values that are not rebuilt from the lists on load; names, gender and
        /// profession are not copied.
        /// </summary>
        public PlayerSave.NPCDefinition ToProtoForm()
        {
            PlayerSave.NPCDefinition protoDef = new PlayerSave.NPCDefinition();
            protoDef.fame = npcDef.fame;
            protoDef.coupleValue = npcDef.coupleValue;
            protoDef.partner = npcDef.partner;
            protoDef.style = npcDef.style;
            protoDef.index = npcDef.index;
            protoDef.modifiedClothes = npcDef.modifiedClothes;
            protoDef.modifiedDefinition = npcDef.modifiedDefinition;

            return protoDef;
        }
        
        public string firstName
        {
            get { return npcDef.firstName; }
            set { npcDef.firstName = value; }
        }
        public string lastName
        {
            get { return npcDef.lastName; }
            set { npcDef.lastName = value; }
        }
        public GenderType gender
        {
            get { return (npcDef.isMale) ? GenderType.Male : GenderType.Female; }
            set { if(value == GenderType.Male) npcDef.isMale = true; else npcDef.isMale = false;}
        }
        public int profession
        {
            get { return npcDef.profession; }
            set { npcDef.profession = value; }
        }
        /// <summary>
        /// Setting fame also marks the definition as modified, so the NPC is saved in full from
        /// then on.
        /// </summary>
        public float fame
        {
            get { return npcDef.fame; }
            set { npcDef.fame = value; npcDef.modifiedDefinition = true; }
        }
        public int coupleValue
        {
            get { return npcDef.coupleValue; }
            set { npcDef.coupleValue = value;}
        }
        public int partner
        {
            get { return npcDef.partner; }
            // Like fame, setting partner marks the definition as modified.
            set { npcDef.partner = value; npcDef.modifiedDefinition = true; }
        }
        public int style
        {
            get { return npcDef.style; }
            set { npcDef.style = value; }
        }
        public bool modifiedDefinition
        {
            get { return npcDef.modifiedDefinition; }
            set { npcDef.modifiedDefinition = value; }
        }
        public bool modifiedClothes
        {
            get { return npcDef.modifiedClothes; }
            set { npcDef.modifiedClothes = value; }
        }
        public int index
        {
            get { return npcDef.index; }
            set { npcDef.index = value; }
        }

        public string GetFullName()
        {
            return firstName +" "+lastName;
        }
        public int GetFameRankIndex()
        {
            return StarUtilities.GetNextFameRankIndex(fame);
        }
        /// <summary>
        /// Uses the rank index from StarUtilities for the current fame as a position in
        /// FameRanksName.
        /// </summary>
        public string GetFameRankString()
        {
            return StarUtilities.FameRanksName[ GetFameRankIndex() ];
        }
        /// <summary>
        /// profession is a row index into the character_professions lists; this method and the next
        /// two read different columns of that row.
        /// </summary>
        public string GetProfession()
        {
            return ListManager.GetItemAtIndex(gtHelpers.Hash("character_professions:profession"), profession);
        }

        public string GetProfessionName()
        {
            return ListManager.GetItemAtIndex(gtHelpers.Hash("character_professions:flavour"), profession);
        }

        public string GetAllowedInstruments()
        {
            return ListManager.GetItemAtIndex(gtHelpers.Hash("character_professions:allowed_instruments"), profession);
        }
        
        public int GetFans()
        {
            return StarUtilities.GetNumFans(fame);
        }
        
        /// <summary>
        /// Integer division picks the format: 2,345,678 gives 2.3m, 56,789 gives 56.8k, 4,321 gives
        /// 4,321 and 999 stays 999. Each is followed by fans unless appendFans is false. Counts
        /// from 1,000 to 9,999 get a comma inserted three digits from the end.
        /// </summary>
        public string GetFansString(bool appendFans = true)
        {
            string appender = appendFans == true ? " fans" : string.Empty;

            if(GetFans() / 1000000 >= 1)
                return (System.Math.Round(GetFans() / 1000000.0, 1)).ToString() + "m"+appender;
            else if(GetFans() / 10000 >= 1)
                return (System.Math.Round(GetFans() / 1000.0, 1)).ToString() + "k"+appender;
            else if(GetFans() / 1000 >= 1)
            {
                appender = appendFans == true ? " fans" : string.Empty;
                return GetFans().ToString().Insert(GetFans().ToString().Length-3, ",") + appender;
            }
            else
                return GetFans().ToString() + appender;

        }

        /// <summary>
        /// Applies a reward by type. style adds to style and marks both clothes and definition as
        /// modified. relationship adds to the contact's relationshipValue, found by this NPC's
        /// index, when this NPC is a contact. Other types do nothing.
        /// </summary>
        public void Reward(string rewardType, int rewardValue)
        {
            switch(rewardType)
            {
            case "style":
                npcDef.modifiedClothes = true;
                npcDef.modifiedDefinition = true;
                style += rewardValue;
                break;
            case "relationship":
                StarContactManager contactManager = StarGameManager.Instance.GetComponent<StarContactManager>();
                StarContactManager.ContactDefinition contact = contactManager.FindContact(index);
                if(contact != null)
                {
                    contact.relationshipValue += rewardValue;
                }
                break;
            }
        }

        /// <summary>
        /// Same ordering as CompareFame; the argument must be an NPCDefinition or the cast throws.
        /// </summary>
        int IComparable.CompareTo(object other)
        {
            NPCDefinition otherNPC = this;
            NPCDefinition otherNPC2 = (NPCDefinition) other;
            
            int retVal = otherNPC.fame.CompareTo(otherNPC2.fame);
            if(retVal == 0)
            {
                int nameVal = otherNPC.GetFullName().CompareTo(otherNPC2.GetFullName());
                return nameVal;
            }
            return retVal;
        }

        /// <summary>
        /// Wraps PlayerSave.NPCDetails, and its properties read and write the wrapped object.
        /// </summary>
        public class NPCDetails
        {
            public PlayerSave.NPCDetails npcDetails = new PlayerSave.NPCDetails();

            /// <summary>
            /// Copies the three values into this instance's own proto object rather than sharing
            /// the other's.
            /// </summary>
            public NPCDetails(NPCDetails other)
            {
                npcDetails.personality = other.personality;
                npcDetails.fameBucket = other.fameBucket;
                npcDetails.fameLeech = other.fameLeech;
            }

            public NPCDetails()
            {
                personality = "normal";
                fameLeech = 0.0f;
                fameBucket = 0.0f;
            }

            /// <summary>
            /// Keeps the passed object itself, so later changes made through the properties go to
            /// it.
            /// </summary>
            public void SetDetails(PlayerSave.NPCDetails npcDetails)
            {
                this.npcDetails = npcDetails;
            }

            /// <summary>
            /// Saves fameLeech and fameBucket only; LoadAllNPCDetails restores personality from the
            /// lists.
            /// </summary>
            public PlayerSave.NPCDetails ToProtoForm()
            {
                PlayerSave.NPCDetails npcDetails = new PlayerSave.NPCDetails();
                npcDetails.fameLeech = this.npcDetails.fameLeech;
                npcDetails.fameBucket = this.npcDetails.fameBucket;

                return npcDetails;
            }

            public string personality
            {
                get{ return npcDetails.personality; }
                set{ npcDetails.personality = value; }
            }
            public float fameLeech
            {
                get{ return npcDetails.fameLeech; }
                set{ npcDetails.fameLeech = value; }
            }
            public float fameBucket    // temporarily added fame that moves into fame bit by bit
            {
                get{ return npcDetails.fameBucket; }
                set{ npcDetails.fameBucket = value; }
            }
        };
    }
    void Update () {
	
	}
}

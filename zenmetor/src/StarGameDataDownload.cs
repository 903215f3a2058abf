/*
 * Downloads the client and data manifests and runs the A/B test setup while the game loads.
 * DownloadClientManifest fetches JSON, may show update dialogs, and passes the newest released
 * data version to StarAssetBundleManager. DownloadDataManifest registers each listed asset bundle
 * that suits the device's asset size. DownloadTestCases reads a test table from the "abtests"
 * bundle, puts the user in one group for each running test, and applies that group's bundle to
 * quest, list and project data before it advances the load stage. Applied cases are kept in a
 * static list that TestCasesNames and TestGroupNames read, and download failures are left in the
 * static GameDataError.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic; 
using SimpleJSON;
using pellaNo.Objects;
 
public class StarGameDataDownload : MonoBehaviour
{  

	/// <summary>
	/// Single shared instance, set by the first Awake to run.
	/// </summary>
	protected static StarGameDataDownload s_GDInstance = null;
	public static StarGameDataDownload Instance
	{
		get
		{
			// Returns null, with a warning, until Awake has run on some instance, so the object
			// must be created first (see SetupDataObject).
			if(s_GDInstance == null)
			{
				gtLogger.LogWarning("objects", "Singleton never created: StarAssetBundleManager");  
			}
			
			return s_GDInstance;
		}
	}

    public void Awake()
    {
		// A second copy on another GameObject destroys its whole GameObject at once, along with
		// every other component on it. A second copy on the same GameObject is left in place but
		// is not registered.
		if(s_GDInstance != null)
		{
			if(s_GDInstance.gameObject != this.gameObject)
			{
				DestroyImmediate(this.gameObject);
			}
			return;
		}

		s_GDInstance = this;
        // Each session starts with no applied A/B cases recorded.
        InitManifestLoader();

    }

    /// <summary>
    /// Button callback for both update dialogs in ParseClientVersion; it passes the action on to
    /// AIAPManager.LaunchRateGame.
    /// </summary>
    private void DialogUpdate(object empty)
    {
        AIAPManager.Instance.LaunchRateGame();
    }
    
    public static void SetupDataObject()
    {
        // The new GameObject is active, so AddComponent runs this component's Awake right away and
        // Instance can be used as soon as this method returns.
        GameObject downloadObject = new GameObject("StarDownloadManager");
        downloadObject.AddComponent<StarGameDataDownload>();
		downloadObject.AddComponent<StarAssetBundleManager>();
        // Keep this object
        DontDestroyOnLoad(downloadObject);
    }

    public void InitManifestLoader()
    {
        appliedABCases.Clear();
    }
 
    // Download and parse client manifest
    public IEnumerator DownloadClientManifest(string clientManifestURL)
    {
        WWW ClientManifest = null;
        ClientManifest = new WWW(clientManifestURL); 
        // Waits for the request to finish. A non-null error stores a message with the app version
        // in GameDataError and stops without parsing.
        yield return ClientManifest;
        if (ClientManifest.error != null)
        {
            GameDataError = "Error downloading version " + pellaNo.gtApplication.GetAppVersion() + " files.\n Error:\n" + ClientManifest.error;
            ClientManifest.Dispose();
            yield break;
        }
        // Parsing must finish before Dispose, because ParseClientManifest reads the request's
        // text.
        yield return StartCoroutine(ParseClientManifest(ClientManifest));
        ClientManifest.Dispose();
        yield break;
    }
    // Parse client manifest
    IEnumerator ParseClientManifest(WWW ManifestFile)
    {
        JSONClass data = JSON.Parse(ManifestFile.text).AsObject;

        if (data.ContainsKey("DownloadManifest"))
        {
            // Only the first entry of the DownloadManifest array is read. If the key is absent,
            // nothing is parsed and the data version is never set.
            JSONNode ecoData = data["DownloadManifest"].AsArray[0];

            foreach (JSONNode nodeData in ecoData["clientVersions"].AsArray)
            {

                // Client version entries are handled one after another, and each one sets the data
                // version, so the value from the last entry is the one that stays.
                yield return StartCoroutine(ParseClientVersion(nodeData.AsObject));
            }
        }
    }
    // Parse client version
    IEnumerator ParseClientVersion(JSONClass data)
    {
        if (data.ContainsKey("forceUpdate") && data["forceUpdate"].AsBool)
        {
            // A forced update shows a one-button dialog, and the coroutine waits while any dialog
            // is open before it goes on.
            StarGameManager.Instance.SetupDialogError(string.Empty, "An update for Pop Star Life is available!", "Update Now", DialogUpdate);

            while (gtStaticComponent<StarDialogManager>.Instance.isOpened)
            {
                yield return null;
            }
        }

        // An optional update offers Yes or No, and only Yes is wired to DialogUpdate. An entry
        // with both flags shows both dialogs, one after the other.
        if (data.ContainsKey("availableUpdate") && data["availableUpdate"].AsBool)
        {
            StarGameManager.Instance.SetupDialogError(string.Empty, "An update for Pop Star Life is available! Would you like to download it now?", "Yes", "No", DialogUpdate, null);

            while (gtStaticComponent<StarDialogManager>.Instance.isOpened)
            {
                yield return null;
            }
        }

        // Picks the highest data version whose release date has passed, starting from 0.0.0, which
        // stays if no entry qualifies. Example: released 1.2.0 and 1.10.0 plus an unreleased 2.0.0
        // give 1.10.0.
        string dataVersion = "0.0.0";
        foreach (JSONNode nodeData in data["dataVersions"].AsArray)
        {
            string tempDataVersionID = string.Empty;
            if (gtHelpers.IsPastStringDate(nodeData["release"].Value))
            {                
                tempDataVersionID = nodeData["version"];
            }
            else
            {
                continue;
            }

            int dataIntStored = 0;
            int dataIntTemp = 0;
            if (!int.TryParse(dataVersion.Replace(".", string.Empty), out dataIntStored))
            {
            }
            else
            {
                // A version whose text, with the dots removed, does not parse as an int is
                // skipped. For example 1.2.a becomes 12a and is ignored, while 1.10.0 becomes 1100
                // and is kept.
                if(!int.TryParse(tempDataVersionID.Replace(".", string.Empty), out dataIntTemp))
                {

                    continue;
                }

                // Because the test is >= 0, the later entry wins a tie, so the result changes only
                // when the versions differ.
                dataVersion = CompareDataVersions(tempDataVersionID, dataVersion) >= 0 ? tempDataVersionID : dataVersion;
            }
        }

		StarAssetBundleManager.Instance.SetAssetBundleVersion (dataVersion);
        yield break;
    }

    /// <summary>
    /// Compares dot-separated versions part by part as numbers, treating a missing or non-numeric
    /// part as 0, and returns the sign of the first difference. Example: 1.10.0 against 1.9.5
    /// compares 1 with 1, then 10 with 9, and returns 1; 1.2 against 1.2.0 returns 0.
    /// </summary>
    private static int CompareDataVersions(string a, string b)
    {
        string[] pa = a.Split('.');
        string[] pb = b.Split('.');
        int count = Mathf.Max(pa.Length, pb.Length);
        for (int i = 0; i < count; i++)
        {
            int va = 0;
            int vb = 0;
            if (i < pa.Length) int.TryParse(pa[i], out va);
            if (i < pb.Length) int.TryParse(pb[i], out vb);
            if (va != vb) return va.CompareTo(vb);
        }
        return 0;
    }

    // Download and parse data manifest
    public IEnumerator DownloadDataManifest(string pathURL,string dataManifestFile )
    {
        WWW DataManifest = new WWW(pathURL + dataManifestFile);
        yield return DataManifest;
        // A failed request stores the error in GameDataError and registers no bundles.
        if (DataManifest.error != null)
        {
            GameDataError = "Error downloading version " + pellaNo.gtApplication.GetAppVersion() + " data files.\n Error:\n" + DataManifest.error;
            DataManifest.Dispose();
            yield break;
        }
        // Parsing here runs to completion before Dispose.
        ParseDataManifest(DataManifest,pathURL);
        DataManifest.Dispose();
        yield break;
    }
    // Parse data manifest
    void ParseDataManifest(WWW ManifestFile, string pathURL)
    {
        JSONClass data = JSON.Parse(ManifestFile.text).AsObject;
        foreach (JSONNode node in data["dataVersions"].AsArray)
        {
            ParseAssetNode(node, pathURL);
        }
    }


    void ParseAssetNode(JSONNode data, string pathURL)
    {

        StarAssetBundleManager.StarAssetBundleObject nodeData = new StarAssetBundleManager.StarAssetBundleObject();
        nodeData.m_fileName = data["name"].Value;
        nodeData.m_Checksum = data["crc"].Value;
        // The crc string is also parsed as the bundle's Hash128 version.
        nodeData.m_Version = Hash128.Parse(nodeData.m_Checksum);
        nodeData.m_fileName = nodeData.m_fileName.Replace(' ', '_');
        // The URL takes the form base/name/crc/name and is built after spaces in the name have
        // become underscores. The second Replace also covers spaces in pathURL or in the checksum.
        // Example: name "My Pack", crc "abc" and base "B" give B/My_Pack/abc/My_Pack.
        nodeData.m_URL = pathURL + "/" + nodeData.m_fileName + "/" + nodeData.m_Checksum + "/" + nodeData.m_fileName;
        nodeData.m_URL = nodeData.m_URL.Replace(' ', '_');


        // Asset size filter: a 2x tag registers only on 2x devices, any other non-empty tag
        // registers only on other devices, and an empty tag registers on every device.
        string sizeTag = data["assetSize"].Value;
        if (sizeTag != string.Empty)
        {
            if (sizeTag == "2x")
            {
                if (!gtHelpers.GetIs2xDevice())
                {
                    return;
                }
            }
            else if(gtHelpers.GetIs2xDevice())
            {
                return;
            }
        }
			StarAssetBundleManager.Instance.AddAvailableAssetBundle(nodeData);

    }

    public void DownloadTestCases(string testCasesURL)
    {
        // Starts the A/B setup in the background and returns at once; the setup advances the load
        // stage itself when it ends.
        StartCoroutine(DownloadABCasesCo());
    }

    private IEnumerator DownloadABCasesCo()
    {
        // Clears earlier results, so a new run starts with no applied cases and an empty test
        // code.
        appliedABCases.Clear();

        TextAsset testCases = null;
        APluginManager.ABTestCode = string.Empty;

        // Each way out of this coroutine calls NextLoadStage once: when tests are turned off, when
        // the table is missing, or after all cases are handled.
        if (pellaNo.gtVariableTable.GetValue("abtest_off") == 1)
        {
            StarProjectLoadScene.NextLoadStage();
            yield break;
        }

        yield return StartCoroutine(StarAssetBundleManager.Instance.LoadAssetBundle("abtests"));
       
        if (StarAssetBundleManager.Instance.IsAssetBundleLoaded("abtests"))
        {
            testCases = StarAssetBundleManager.Instance.LoadAssetFile<TextAsset>("abtests", "ABTests");
        }

        if (testCases == null)
        {
            StarProjectLoadScene.NextLoadStage();
            yield break;
        }

        //Bytes of the serializer string
        byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(testCases.text);

        //Create someMemoryStream variable with 
        //the bytes converted to a MemoryStream
        System.IO.MemoryStream stream = new System.IO.MemoryStream(byteArray);

        using (System.IO.StreamReader sr = new System.IO.StreamReader(stream))
        {
            // The first line of the table is skipped as a header. Each later line is processed
            // fully before the next one is read.
            sr.ReadLine();
            while (sr.Peek() != -1)
            {
                string testCase = sr.ReadLine();
                yield return StartCoroutine(ParseTestCase(testCase));
            }
        }

        StarProjectLoadScene.NextLoadStage();
    }

    private IEnumerator ParseTestCase(string TestCaseData)
    {
        // The split drops empty fields, so a blank column moves the later ones down. In order, the
        // fields are name, requirements, groups, start date and end date.
        string[] TestCaseFields = TestCaseData.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);

        if (TestCaseFields.Length < 5)
        {
            yield break;
        }


        string caseName = TestCaseFields[0].ToLower().Replace("\"", string.Empty);
        string requirements = TestCaseFields[1].Replace("\"", string.Empty);

        if (StarQuestEventHandler.CheckRequirements(requirements) == false)
        {
            yield break;
        }

        string start = TestCaseFields[3].Replace("\"", string.Empty);
        string end = TestCaseFields[4].Replace("\"", string.Empty);

        // A case runs only after its start date has passed and before its end date.
        if (!gtHelpers.IsPastStringDate(start) || gtHelpers.IsPastStringDate(end))
        {
            yield break;
        }

        // A stored ABGROUP value takes the place of the bucket. Otherwise the user's id plus the
        // case name is hashed into a bucket from 0 to 99, so different cases can place the same
        // user differently.
        int abTestGroup = PlayerPrefs.HasKey("ABGROUP") ? PlayerPrefs.GetInt("ABGROUP") : Mathf.Abs(gtHelpers.Hash(NetworkUserProxy.Instance.ZenmetorId + caseName)) % 100;

        // find what group the user belongs to
        string groupName = string.Empty;

        int groupCountTotal = 0;

        string groups = TestCaseFields[2].Replace("\"", string.Empty);

        // Groups are name=share pairs separated by semicolons, and the shares are added up until
        // the total passes the bucket. Example: A=50;B=50 with bucket 63 reaches 50 and fails,
        // then reaches 100 and picks B. If the total never passes the bucket, the group name stays
        // empty.
        foreach (string groupInfo in groups.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries))
        {
            // int.Parse throws if a pair lacks = or has a non-numeric share.
            groupCountTotal += int.Parse(groupInfo.Split(new char[] { '=' })[1]);
            if (abTestGroup < groupCountTotal)
            {
                groupName = groupInfo.Split(new char[] { '=' })[0].Replace("\"", string.Empty);
                break;
            }
        }

        // For each case that reaches this point, the test code gains an underscore and the last
        // two characters of the group name, even if the bundle then fails to load; groupA1 adds
        // _A1.
        APluginManager.ABTestCode += "_" + (groupName.Length > 2 ? groupName.Substring(groupName.Length - 2) : groupName);

        // A group's content is in a bundle named after the case and the group, in lower case.
        yield return StartCoroutine(StarAssetBundleManager.Instance.LoadAssetBundle((caseName + "_" + groupName).ToLower()));

        // The case is recorded only if its bundle loaded, and the bundle is unloaded after its
        // data has been applied.
        if (StarAssetBundleManager.Instance.IsAssetBundleLoaded((caseName + "_" + groupName).ToLower()))
        {
            ApplyTestCase(caseName, groupName);
            appliedABCases.Add(new Pair<string, string>(caseName, groupName));
            StarAssetBundleManager.Instance.unloadAssetBundle((caseName + "_" + groupName).ToLower(), true);
        }
    }

    private void ApplyTestCase(string caseName, string groupName)
    {
        TextAsset testCaseData = null;

        // The content asset lists, one per line, the data sets to override.
        testCaseData = StarAssetBundleManager.Instance.LoadAssetFile<TextAsset>((caseName + "_" + groupName).ToLower(), "content");

        if (testCaseData == null)
        {
            return;
        }

        //Bytes of the serializer string
        byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(testCaseData.text);

        //Create someMemoryStream variable with 
        //the bytes converted to a MemoryStream
        System.IO.MemoryStream stream = new System.IO.MemoryStream(byteArray);

        using (System.IO.StreamReader sr = new System.IO.StreamReader(stream))
        {
            while (sr.Peek() != -1)
            {
                ApplyTestCaseData(caseName, groupName, sr.ReadLine());
            }
        }
    }

    private void ApplyTestCaseData(string caseName, string groupName, string TestCaseData)
    {

        // Lines take the form type:file1,file2. A line without a colon is ignored, and only the
        // text between the first and second colon is read.
        if (TestCaseData.IndexOf(':') < 0)
        {
            return;
        }

        string type = (string)TestCaseData.Split(new char[] { ':' })[0];
        string filesToChange = (string)TestCaseData.Split(new char[] { ':' })[1];

        string[] files = filesToChange.Split(new char[] {','}, System.StringSplitOptions.RemoveEmptyEntries);


        foreach(string file in files)
        {

            string filename = file;

            TextAsset testCaseData = null;

            // Extensions are removed to get asset names, and files that are not in the bundle are
            // skipped.
            filename = filename.Replace(".json", string.Empty);
            filename = filename.Replace(".csv", string.Empty);

            testCaseData = StarAssetBundleManager.Instance.LoadAssetFile<TextAsset>(((caseName + "_" + groupName).ToLower()), filename);

            if (testCaseData == null)
            {
                continue;
            }

            // quests replace quest data, lists overwrite a list from CSV rows, and projects
            // replace definitions; any other type makes no override call.
            if (type == "quests")
            {
                pellaNo.Manager.gtGameManager.instance.questImporter.OverrideQuestData(filename, testCaseData.text);
            }
            else if (type == "lists")
            {
                List<List<string> > fields = pellaNo.Utilities.gtCSV.GetCSVDataFromTextAsset(testCaseData);

                pellaNo.gtVariableTable.ListManager.LoadDataOverwrite_CSV(filename, fields);
            }
            else if (type == "strings")
            {
                List<List<string>> fields = pellaNo.Utilities.gtCSV.GetCSVDataFromTextAsset(testCaseData);
            }
            else if (type == "projects")
            {
                pellaNo.GameSystems.SProjectDef def = new pellaNo.GameSystems.SProjectDef();
                pellaNo.Manager.ProjectManager.Instance.projectImporter.ParseProjectFile(filename, testCaseData.text, def);

                // Every existing definition with the parsed name is replaced, and a project with a
                // new name is not added.
                for (int i = 0; i < pellaNo.Manager.ProjectManager.Instance.m_projectDefs.Count; i++)
                {
                    if (pellaNo.Manager.ProjectManager.Instance.m_projectDefs[i].name == def.name)
                    {
                        pellaNo.Manager.ProjectManager.Instance.m_projectDefs[i] = def;
                    }
                }
            }
        }

    }

    public static void PrintTestGroups()
    {
        for (int i = 0; i < appliedABCases.Count; i++)
        {
        }
    }

    /// <summary>
    /// Joins the names in the order the cases were applied, each followed by a semicolon (for
    /// example shop;tutorial;), so they line up index by index with TestGroupNames.
    /// </summary>
    public static string TestCasesNames()
    {
        string result = string.Empty;

        for (int i = 0; i < appliedABCases.Count; i++)
        {
            result += appliedABCases[i].First + ";";
        }

        return result;
    }


    public static string TestGroupNames()
    {
        string result = string.Empty;

        for (int i = 0; i < appliedABCases.Count; i++)
        {
            result += appliedABCases[i].Second + ";";
        }

        return result;
    }

    /// <summary>
    /// Shared by all instances. InitManifestLoader clears it, and so does the start of each A/B
    /// download; it is filled as group bundles load.
    /// </summary>
    private static List<Pair<string, string>> appliedABCases = new List<Pair<string, string>>();

    public static string GameDataError = string.Empty;
}

/*
 * Fetches a per-version config CSV and a message-of-the-day CSV, then advances the project load
 * scene. CallServerConfig builds the base URL and starts WebRequestServerConfig as a coroutine on
 * StarGameManager. The coroutine stores the config rows in the static ConfigKeyValues, which
 * GetServerConfigValue reads, and then downloads the English message file. Any download error or
 * parse exception calls StarProjectLoadScene.NextLoadStage and stops. Otherwise ReadMessageFile
 * either shows a dialog, whose OK button advances the stage, or advances it directly.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;



public class StarServerEndpoint
{




    /// <summary>
    /// Shared by every call and never cleared, so a later download overwrites matching keys and
    /// keeps the rest.
    /// </summary>
    static Dictionary<string, string> ConfigKeyValues = new Dictionary<string, string>();

    public static void CallServerConfig()
    {
        string BuildEnv = "";
        string hostname;

        BuildEnv = "prod";
        hostname = "https://s3.amazonaws.com/example-star-prod-public/GlobalConfig";

        // BuildEnv is always "prod" at this point, so "/prod" is always appended to the base URL.
        if (BuildEnv != "") hostname += "/" + BuildEnv;
        StarGameManager.Instance.StartCoroutine(WebRequestServerConfig(hostname));
    }

    static IEnumerator WebRequestServerConfig(string URL)
    {
        // The file name embeds the app version; for example, version 1.2 requests
        // ".../prod/config_1.2.csv".
        string configFile = URL + "/config_" + pellaNo.gtApplication.GetAppVersion() + ".csv";
        WWW serverConfig = new WWW(configFile);
        yield return serverConfig;

        // On a failed download, loading continues with no config, so GetServerConfigValue returns
        // "" for every key.
        if (serverConfig.error != null)
        {
            serverConfig.Dispose();
            StarProjectLoadScene.NextLoadStage(null);

            yield break;
        }
        try
        {
            ReadConfigFile(serverConfig);
        }
        catch (Exception)
        {
            StarProjectLoadScene.NextLoadStage(null);
            yield break;
        }
        finally
        {
            // Runs on both the parsed and the exception path, including after the yield break
            // inside the catch.
            serverConfig.Dispose();
        }
        //check message of the day
        string messageFile = URL + "/message_" + pellaNo.gtApplication.GetAppVersion() + "/EN/message.csv";
        WWW serverMOTD = new WWW(messageFile);
        yield return serverMOTD;

        if (serverMOTD.error != null)
        {
            serverMOTD.Dispose();
            StarProjectLoadScene.NextLoadStage(null);
            yield break;
        }
        try
        {
            ReadMessageFile(serverMOTD);
        }
        catch (Exception)
        {
            StarProjectLoadScene.NextLoadStage(null);
        }
        finally
        {
            serverMOTD.Dispose();
        }
    }



    static void ReadConfigFile(WWW serverConfig)
    {
        StringReader reader = new StringReader(serverConfig.text);
        // The first line is read and discarded as a header before any key/value rows are parsed.
        string theLine = reader.ReadLine();

        while (true)
        {
            theLine = reader.ReadLine();

            if (theLine != null)
            {
                // RemoveEmptyEntries drops blank fields, so "a,,b" yields key a and value b. Rows
                // with fewer than two fields are skipped, and fields after the second are ignored,
                // so a comma inside a value cuts the value short.
                string[] splitLine = theLine.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (splitLine.Length < 2) continue;
                string theKey = splitLine[0];
                string theValue = splitLine[1];
                ConfigKeyValues[theKey] = theValue;
            }
            else
            {
                break;
            }
        }
    }

    public static string GetServerConfigValue(string key)
    {
        // A missing key yields an empty string rather than null.
        if (ConfigKeyValues.ContainsKey(key))
            return ConfigKeyValues[key];
        else
            return "";
    }

    /// <summary>
    /// Callback for the dialog's OK button: it advances the load stage and then hides the dialog.
    /// </summary>
    static void DialogOkay(object empty)
    {

        StarProjectLoadScene.NextLoadStage(null);
        pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Hide();
    }

    static void ReadMessageFile(WWW serverMOTD)
    {

        StringReader reader = new StringReader(serverMOTD.text);
        string theLine = reader.ReadLine();// get rid if MD5,a7f41f1c331e93b707590e2208ed40d1
        // Only this second line is used; any later lines in the file are ignored.
        theLine = reader.ReadLine();

        if (theLine != null)
        {
            string[] splitLine = theLine.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            string theTitle = splitLine[0];
            // For a line with fields a,b,c,d,e,f (6 fields), the title is a and the message joins
            // b,c because the count is 6-4=2. The button text is d, the date is e and the
            // always-show flag is f. Exactly four fields give an empty message. Fewer than four
            // throw, which the coroutine's catch turns into NextLoadStage.
            string theMessage = string.Join(",", splitLine, 1, splitLine.Length - 4);
            string theButtonText = splitLine[splitLine.Length - 3];
            string theDate = splitLine[splitLine.Length - 2];
            string theAlwaysShow = splitLine[splitLine.Length - 1];


            string theMOTD = PlayerPrefs.GetString("MOTD");

            // A hash of the message text is kept in PlayerPrefs under "MOTD", so an unchanged
            // message is not shown twice.
            string theCurrentMOTD = gtHelpers.Hash(theMessage).ToString();

            // The message is considered only when gtHelpers.IsPastStringDate returns true for the
            // date field; otherwise loading moves on.
            if (gtHelpers.IsPastStringDate(theDate))
            {
                // The message shows when the flag is exactly "true" (case-sensitive) or the
                // message has changed. This path does not advance the stage itself; DialogOkay
                // does that when the button is pressed.
                if (theAlwaysShow == "true" || theMOTD != theCurrentMOTD)
                {
                    pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialog(theTitle, theMessage, theButtonText, new StarDialogManager.ButtonClicked(DialogOkay), null, null);
                    pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Show();
                    PlayerPrefs.SetString("MOTD", theCurrentMOTD);
                }
                else
                {
                    //dialog already shown
                    StarProjectLoadScene.NextLoadStage(null);
                }

            }
            else
            {
                StarProjectLoadScene.NextLoadStage(null);
            }

        }
        else
        {
            StarProjectLoadScene.NextLoadStage(null);
            return;
        }
    }
}

/*
 * Hosts menu builders keyed by string and shows one menu at a time as its own children. Awake
 * creates the map, then Start calls Init, where subclasses register builders with AddMenuBuilder
 * and set defaultMenuKey. LoadMenu swaps menus and falls back to the default menu for unknown
 * keys.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StarMenuController : MonoBehaviour {
    protected Dictionary<string, StarMenuBuilder> menuMap;
    protected virtual void Init() { }

    StarMenuBuilder currBuilder;
    string currSetupString;

    public Text menuTitle;

    protected void AddMenuBuilder(StarMenuBuilder menuBuilder) {
        // Dictionary.Add throws if two builders share a key.
        menuMap.Add(menuBuilder.key, menuBuilder);
    }

    public void Awake() {
        menuMap = new Dictionary<string, StarMenuBuilder>();
    }

    protected string defaultMenuKey;

    protected void Start() {
        Init();
    }

    void Update() {

    }

    void Clear() {
        foreach (Transform child in transform) {
            UnityEngine.Object.Destroy(child.gameObject);
        }
    }

    protected virtual void SetupNavigationButtons(StarMenuBuilder menuBuilder) {

    }

    void LoadNewMenu(StarMenuBuilder menuBuilder, string setupString) {
        // Asking again for the current builder with the same setup string keeps the existing
        // children instead of rebuilding them.
        if (menuBuilder == currBuilder && setupString == currSetupString) {
            return;
        }

        Clear();
        currBuilder = menuBuilder;
        currSetupString = setupString;
        SetupNavigationButtons(menuBuilder);
        menuBuilder.SetupMenu(this, setupString);
    }

    /// <summary>
    /// A menu must have been loaded first, because currBuilder starts as null. A null result from
    /// GetLastMenu goes to the default menu.
    /// </summary>
    public void LoadPreviousMenu() {
        Pair<string, string> lastMenuKeySetup = currBuilder.GetLastMenu();
        if (lastMenuKeySetup == null) {
            LoadDefaultMenu(null);
        } else {
            LoadMenu(lastMenuKeySetup.First, lastMenuKeySetup.Second);
        }
    }

    public void LoadMenu(string menuKey, string setupString = null) {
        StarMenuBuilder menuBuilder = null;
        // defaultMenuKey must be registered, because an unknown key routes to LoadDefaultMenu,
        // which calls back into LoadMenu. That fallback also drops setupString.
        if (!menuMap.TryGetValue(menuKey, out menuBuilder)) {
            //default menu
            LoadDefaultMenu(null);
            return;
        }

        LoadNewMenu(menuBuilder, setupString);
        // Runs even when LoadNewMenu skipped an unchanged menu.
        DoSpecialLoadLogic(menuKey, setupString);
    }

    public void LoadDefaultMenu(string setupString = null) {
        LoadMenu(defaultMenuKey, setupString);
    }

    public virtual void DoSpecialLoadLogic(string menuKey, string setupString) {

    }
}

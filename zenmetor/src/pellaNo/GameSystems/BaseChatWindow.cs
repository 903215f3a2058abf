/*
 * Turns ChatNodeData into a Window of text pages and selectable options, and passes the player's
 * choices on to the ChatDataManager singleton. RefreshUI builds the Window and points each
 * Option's Callback at ChatOptionSelected, with the option's ChatOptionData as its data.
 * ChatOptionSelected gives that data to the manager along with OnSelectCallback. That callback
 * then either rebuilds the UI from the next node or calls LastChatOptionSelected. Subclasses
 * override the empty virtual hooks to show the actual UI.
 */
using UnityEngine;
using System.Collections.Generic;

using pellaNo.Manager;
using pellaNo.Objects;
using pellaNo.UI;

namespace pellaNo.GameSystems
{
    public class BaseChatWindow : gtBehaviour
    {
        /// <summary>
        /// Holds a chat node's pages and a page cursor. For example, with 3 pages and the cursor at
        /// 2, NextPage moves the cursor to 3 and still returns pages[2].
        /// </summary>
        public class Window
        {
            private List<string> pages = new List<string>();
            private List<Option> options = new List<Option>();

            /// <summary>
            /// Starts at 0 and is only ever incremented, so it can run past the last page;
            /// GetCurrentPage clamps reads instead.
            /// </summary>
            private int currentPage;

            public List<string> Pages { get { return pages; } }
            public List<Option> Options { get { return options; } }

            /// <summary>
            /// Increments before reading, so the first call returns the second page, not the first.
            /// </summary>
            public string NextPage()
            {
                ++currentPage;
                return GetCurrentPage();
            }

            public string GetCurrentPage()
            {
                if (pages.Count == 0)
                    return string.Empty;

                if (currentPage >= pages.Count)
                    return gtVariableTable.FillInString(pages[pages.Count - 1]); // Return last page.

                return gtVariableTable.FillInString(pages[currentPage]);
            }

            /// <summary>
            /// With no pages, Count - 1 is -1, so this is true; with 3 pages it is true from index
            /// 2 onward.
            /// </summary>
            public bool OnLastPage()
            {
                return currentPage >= pages.Count - 1;
            }
        }

        public class Option
        {
            private string text = string.Empty;

            public string Text
            {
                // The raw text is stored and passed through FillInString on every read rather than
                // once when it is set.
                get { return gtVariableTable.FillInString(text); }
                set { text = value; }
            }

            public gtEventHandler.CallbackFunction Callback;
            public object CallbackData;
        }

        private gtCanvas canvas;
        private Window currentWindow;

        public gtCanvas ChatWindowCanvas { get { return canvas; } }

        private string locationName;
        /// <summary>
        /// These IDs hash the current name on every read, so they follow any later change to the
        /// name properties.
        /// </summary>
        public int LocationId { get { return gtHelpers.Hash(locationName); } }
        private string entityName;
        public int EntityId { get { return gtHelpers.Hash(entityName); } }
        private string anchorName;
        public int AnchorId { get { return gtHelpers.Hash(anchorName); } }

        public Window CurrentWindow                 { get { return currentWindow; } set { currentWindow = value; } }
        
        public string LocationName                  { get { return locationName; } set { locationName = value; } }
        public string EntityName                    { get { return entityName; } set { entityName = value; } }
        public string AnchorName                    { get { return anchorName; } set { anchorName = value; } }

        private ChatNodeData activeChatNode;
        public ChatNodeData ActiveChatNode          { get { return activeChatNode; } set { activeChatNode = value; } }

        public void Start()
        {
            locationName = gtGameManager.currentLocation.SceneName;
            // Drops one leading underscore from the GameObject name ("_Door" becomes "Door"); the
            // length check keeps name[0] from failing on an empty name.
            anchorName = name.Length > 0 && name[0] == '_' ? name.Substring(1) : name;
            entityName = string.Empty;
        }

        public virtual T CreateChatWindow<T>(T prefab)
            where T : gtUIObject
        {
            // Each call creates a new canvas and overwrites the canvas field.
            canvas = gtCanvas.CreateUICanvas();
            canvas.transform.SetParent(this.transform);
            canvas.transform.localScale = Vector3.one;
            canvas.transform.localPosition = new Vector2(0.0f, 0.0f);

            var chatWindow = Instantiate(prefab);
            // Start is invoked directly on the fresh instance, before it is parented under the
            // canvas.
            chatWindow.Start();
            chatWindow.transform.SetParent(canvas.transform);
            chatWindow.transform.localScale = Vector3.one;

            canvas.canvas.overrideSorting = true;
            canvas.canvas.sortingLayerName = "Hud";
            return chatWindow;
        }

        public virtual void RefreshUI(ChatNodeData chatNode)
        {
            // Passing the same node again returns early, so the current Window and its page cursor
            // are not rebuilt.
            if (chatNode == null || activeChatNode == chatNode)
                return;

            activeChatNode = chatNode;

            Window window = new Window();
            window.Pages.AddRange(chatNode.text);
            for(int i = 0; i < chatNode.options.Count; ++i)
            {
                Option option = new Option();
                option.Text = chatNode.options[i].text;
                option.Callback = ChatOptionSelected;
                // The ChatOptionData itself is stored so that ChatOptionSelected can cast UserData
                // back to it.
                option.CallbackData = chatNode.options[i];
                window.Options.Add(option);
            }
            SetCurrentWindow(window);

            if (chatNode.autoOpen)
                AutoOpen();
        }

        public virtual void ChatOptionSelected(gtEvent e)
        {
            // This cast throws if UserData is not ChatOptionData. Without a ChatDataManager, a
            // selection does nothing.
            var optionData = (ChatOptionData)e.UserData;
            if (gtSingleton<ChatDataManager>.Exists())
                gtSingleton<ChatDataManager>.Instance.ChatOptionSelected(optionData, OnSelectCallback);
        }

        void OnSelectCallback(bool successful, object callbackData)
        {
            // A failed selection leaves the window as it is. A successful result that is not a
            // ChatNodeData (null included) ends the chat through LastChatOptionSelected.
            if (successful)
            {
                var nextChatNode = callbackData as ChatNodeData;
                if (nextChatNode == null)
                    LastChatOptionSelected();
                else
                    RefreshUI(nextChatNode);
            }
        }

        // Automatically open the chat window.
        public virtual void AutoOpen()
        {

        }

        public virtual void SetCurrentWindow(Window window)
        {
            currentWindow = window;
        }

        public virtual void CannotAffordOption(ChatOptionData optionData)
        {

        }

        public virtual void LastChatOptionSelected()
        {

        }
    }
}

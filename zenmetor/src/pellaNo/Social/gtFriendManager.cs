/*
 * Keeps one process-wide list of friends, each tagged with a type and stored under an ID carrying
 * that type's prefix, guarded by a single lock object. Create must run first: it stores the
 * gtFacebook instance, makes the list and starts a background thread that, once the update delay
 * has passed and no request is pending, clears the Facebook friends and asks gtFacebook for a new
 * list. FacebookFriendCallback then adds the returned users under the lock and marks the request
 * finished, which lets the next round start. The remaining methods read or clear the list for
 * callers.
 */
using pellaNo.Utilities;
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

namespace pellaNo.Social
{
	public class SFriendDesc
	{
		/// <summary>
		/// friendID carries the prefix for its type from kFriendTypePrefixes, added by AddFriend.
		/// </summary>
		public EFriendType		type;
		public string			friendID;
		public string			displayName;
	}

    public static class gtFriendManager 
    {
        private static gtFacebook m_facebook = null;
        private static List<SFriendDesc> m_friendList;
        private static object m_internalFriendListMutex = new object();
        /// <summary>
        /// Starts at 0, so the worker's first check passes as soon as the current time reads above
        /// 0.
        /// </summary>
        private static uint m_nextFriendUpdateInSeconds;
        private static uint m_updateDelay;
        private static bool m_keepThreadAlive = false;
        /// <summary>
        /// Friend requests in flight; the worker starts no new update while this is above zero.
        /// </summary>
        private static int m_numReqsWaiting = 0;

        /// <summary>
        /// Needs Create to have run, since m_friendList is null until then.
        /// </summary>
        public static int FriendCount { get { return m_friendList.Count; } }

        /// <summary>
        /// Indexed by (int)EFriendType, so the enum order must match this array.
        /// </summary>
        private static readonly string[] kFriendTypePrefixes = new string[]{"gc_", "fb_", string.Empty};

        // Use this for initialization
        public static void Create(gtFacebook facebook, uint updateDelayInMs)
        {
            m_facebook = facebook;
            m_friendList = new List<SFriendDesc>();

            // Integer division to whole seconds, e.g. 2500 ms gives 2 and anything under 1000 ms
            // gives 0, which lets updates start back to back.
            m_updateDelay = updateDelayInMs/1000;

            m_keepThreadAlive = true;
            var t = new System.Threading.Thread(workerThread);
            // A background thread does not keep the process running on exit.
            t.IsBackground = true;
            t.Start();
        }

        public static void ClearAllFriends()
        {
            lock (m_internalFriendListMutex)
            {
                m_friendList.Clear();
            }
        }

        public static void ClearFriendsOfType(EFriendType type)
        {
            lock (m_internalFriendListMutex)
            {
                for (int i = 0; i < m_friendList.Count; i++)
                {
                    if (m_friendList[i].type != type)
                    {
                        continue;
                    }
                    m_friendList.RemoveAt(i);
                    // Stepping i back re-checks the element that shifted into slot i, e.g. two
                    // adjacent Facebook entries at 0 and 1 are both removed.
                    i--;
                }
            }
        }

        /// <summary>
        /// Returns the friend description, or null if the friend does not exist
        /// </summary>
        /// <param name="id">ID of the user</param>
        public static SFriendDesc GetFriendDescFromId(string id)
        {
            lock (m_internalFriendListMutex)
            {
                for (int i = 0; i < m_friendList.Count; i++)
                {
                    // The first entry with a matching ID is returned; the ID must include the type
                    // prefix.
                    if (m_friendList[i].friendID.CompareTo(id) == 0)
                    {
                        return m_friendList[i];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the friend description for the specified index, or null if the index is past the end of the list.
        /// </summary>
        /// <param name="index">friend index</param>
        /// <returns></returns>
        public static SFriendDesc GetFriendDescAtIndex(int index)
        {
            lock (m_internalFriendListMutex)
            {
                // An index at or past Count is logged as kIndexOutOfBounds and gives null;
                // GetFriendByIndex also rejects negatives and does not log.
                if (m_friendList.Count <= index)
                {
                    gtLogger.LogError("social", BlErrorCode.kIndexOutOfBounds);
                    return null;
                }
                return m_friendList[index];
            }
        }

        public static string GetRawId(string idWithPrefix, EFriendType friendType)
        {
            // Removes every occurrence of the type's prefix, e.g. with prefix gc_, gc_42 gives 42;
            // EFriendType.Count gives an empty string without using the array.
            return friendType == EFriendType.Count ? string.Empty : idWithPrefix.Replace(kFriendTypePrefixes[(int) friendType], string.Empty);
        }

        public static SFriendDesc GetFriendByIndex(int index)
        {
            lock (m_internalFriendListMutex)
            {
                if (index < 0 || index >= m_friendList.Count)
                {
                    return null;
                }
                return m_friendList[index];
            }
        }

        /// <summary>
        /// Gets the friend object if found, or null if friend doesn't exist (Must include friend prefix gc_, fb_ etc)
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        private static SFriendDesc IsFriendInList(string userId, EFriendType friendType)
        {
            // Takes no lock itself; AddFriend calls it while FacebookFriendCallback holds the
            // lock.
            for (int i = 0; i < m_friendList.Count; i++)
            {
                if (m_friendList[i].type == friendType && m_friendList[i].friendID.CompareTo(userId) == 0)
                {
                    return m_friendList[i];
                }
            }
            return null;
        }

        #region Network

        private static void HandleFinishedReq()
        {
            m_numReqsWaiting--;
            // Clamped so an extra completion cannot leave the counter below zero, where the
            // worker's == 0 check would never pass.
            if (m_numReqsWaiting < 0)
            {
                m_numReqsWaiting = 0;
            }
        }

        /// <summary>
        /// Updates all users
        /// </summary>
        private static void UpdateFriendsNew()
        {
            
			// With no gtFacebook or FB.IsLoggedIn false nothing is requested and the counter stays
			// put, so the worker tries again after the delay.
			if (m_facebook != null && FB.IsLoggedIn)
            {
                // The counter rises before the request so the worker starts no other until
                // FacebookFriendCallback lowers it; Facebook friends are cleared first, so the
                // list lacks them until the callback arrives.
                m_numReqsWaiting++;
                ClearFriendsOfType(EFriendType.Facebook);

                m_facebook.GetFriends(FacebookFriendCallback);
            }
			
        }

        /// <summary>
        /// Every X seconds:
        ///     1) Clear all friends by type
        ///     2) Update friends
        /// </summary>
        /// <param name="obj"></param>
        private static void workerThread(object obj)
        {
            // Runs until m_keepThreadAlive is false; it sleeps only on passes that start no
            // update.
            while (m_keepThreadAlive)
            {
                if (m_numReqsWaiting == 0 && m_nextFriendUpdateInSeconds < gtHelpers.GetCurrentTimeSeconds())
                {
					// This is a little hacky, I would prefer to wait until it is correctly updated.
                    m_nextFriendUpdateInSeconds = gtHelpers.GetCurrentTimeSeconds() + m_updateDelay;
                    UpdateFriendsNew();

                }
                else
                {
                    Thread.Sleep(20); // sleep 20 milliseconds;
                }
            }
        }

        private static void AddFriend(string userID, string name, EFriendType friendType)
        {
            // The prefix is added here, so userID must be raw; a matching entry keeps its place
            // and only has its display name refreshed, so repeats do not add duplicates.
            var prefixedId = kFriendTypePrefixes[(int) friendType] + userID;
            var potentialUser = IsFriendInList(prefixedId, friendType);
            if (potentialUser == null)
            {
                potentialUser = new SFriendDesc();
                potentialUser.type = friendType;
                potentialUser.friendID = prefixedId;
                m_friendList.Add(potentialUser);
            }
            potentialUser.displayName = name;
        }

        private static void FacebookFriendCallback(List<gtFacebook.SFacebookUser> userID)
        {
            lock (m_internalFriendListMutex)
            {
                // The whole batch is added and the request marked done under one lock, so readers
                // that take the lock never see part of a batch.
                foreach (var user in userID)
                {
                    AddFriend(user.userID, user.name, EFriendType.Facebook);
                }

                HandleFinishedReq();
            }
        }

        #endregion
    }
}

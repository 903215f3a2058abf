/*
 * Lists friend sources ending in Count (2), plus Facebook login results that start at 0.
 */
using System;
using UnityEngine;
using MiniJSON;

namespace pellaNo.Social {
	public enum EFriendType {
		GC,
		Facebook,
		Count
	}

	public enum EFBEvent_Type {
		LoginComplete = 0,
		LoginFailed,
	}

} // namespace Social

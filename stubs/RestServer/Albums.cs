/*
 * Stands in for the game's REST server (README: stubs/): its albums, leaderboards and guilds, held in
 * memory. A published album joins the bracket of its weight for the current period (bracketKey
 * "<weight>_<period start ms>") and the global board, whose key is "" as the game asks for it
 * (DesignVariables.GlobalLeaderboardKey). Its score is its project sales plus its base sales for each
 * vote. When its period is over the album carries its final score, votes and ranks; until then its
 * finalScore is -1, as the game tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AppProtos;

namespace RestServer
{
	public partial class Server
	{
		const string GlobalKey = "";
		const int MaxGuildMembers = 50; // the game's designer_variables MaxNumGuildMembers default

		// How long a bracket runs, in ms; a test may shorten it for a while to see a period end.
		public long bracketMs;
		readonly List<Album> albums = new List<Album>();
		readonly Dictionary<string, HashSet<string>> voters = new Dictionary<string, HashSet<string>>();
		readonly List<Guild> guilds = new List<Guild>();

		void AlbumRoutes()
		{
			On<UpsertAlbumsRequest>("upsertalbums", q => Reply<UpsertAlbumsResponse>(q.payloadSecurity, (a, r) => r.albums.AddRange(q.albums.Select(sent => Upsert(a, sent)).ToList())));
			On<PublishAlbumsRequest>("publishalbums", q => Reply<PublishAlbumsResponse>(q.payloadSecurity, (a, r) => r.albums.AddRange(q.albums.Select(sent => Publish(a, sent)).ToList())));
			On<FindAlbumsRequest>("findalbums", q => Reply<FindAlbumsResponse>(q.payloadSecurity, (a, r) =>
				r.albums.AddRange(q.albumIds.Select(AlbumById).Where(x => x != null).Select(Settle).ToList())));
			On<FindUserAlbumsRequest>("finduseralbums", q => Reply<FindUserAlbumsResponse>(q.payloadSecurity, (a, r) =>
				r.albums.AddRange(AlbumsOf(string.IsNullOrEmpty(q.zenmetorId) ? a.User.zenmetorId : q.zenmetorId))));
			On<RecentAlbumsRequest>("recentalbums", q => Reply<RecentAlbumsResponse>(q.payloadSecurity, (a, r) =>
			{
				foreach (string zenmetorId in q.zenmetorIds)
				{
					RecentAlbums recent = new RecentAlbums { gludId = zenmetorId };
					recent.albums.AddRange(AlbumsOf(zenmetorId).Take(q.numberOfAlbums));
					r.recentAlbums.Add(recent);
				}
			}));
			On<LeaderboardRequest>("leaderboard", q => Reply<LeaderboardResponse>(q.payloadSecurity, (a, r) =>
			{
				long period = KeyPeriod(q.key);
				List<Album> board = Board(q.key, period);
				r.dateCreated = period;
				r.dateEnd = r.dateReward = period + bracketMs;
				r.leaderboardEntries.AddRange(board.Skip(q.beginIndex).Take(q.pageSize).Select(x => Entry(board, x.id)));
			}));
			On<RankLeaderboardRequest>("albumrank", q => Reply<RankLeaderboardResponse>(q.payloadSecurity, (a, r) =>
			{
				foreach (RankLeaderboard asked in q.rankLeaderboard)
				{
					long period = KeyPeriod(asked.key);
					RankLeaderboardList list = new RankLeaderboardList { key = asked.key, dateCreated = period, dateEnd = period + bracketMs, dateReward = period + bracketMs };
					foreach (string albumId in asked.albumIds)
					{
						// On the global board an album is ranked among the albums of its own period.
						Album album = AlbumById(albumId);
						list.leaderboardEntries.Add(Entry(Board(asked.key, asked.key == GlobalKey && album != null ? Period(album.datePublished) : period), albumId));
					}
					r.rankLeaderboardList.Add(list);
				}
			}));
			On<VoteAlbumsRequest>("votealbums", q => Reply<VoteAlbumsResponse>(q.payloadSecurity, (a, r) =>
			{
				foreach (Album album in q.albumIds.Select(AlbumById).Where(x => x != null && x.datePublished != 0 && Now < Period(x.datePublished) + bracketMs))
				{
					if (!voters.ContainsKey(album.id)) voters[album.id] = new HashSet<string>();
					voters[album.id].Add(a.User.zenmetorId);
				}
			}));
			On<CheckVotesRequest>("checkvotes", q => Reply<CheckVotesResponse>(q.payloadSecurity, (a, r) =>
				r.unvotedAlbumIds.AddRange(q.albumIds.Where(id => !voters.ContainsKey(id) || !voters[id].Contains(a.User.zenmetorId)))));
		}

		long Period(long time)
		{
			return time - time % bracketMs;
		}

		// The period a board key stands for: a bracket's own, or the current one for the global board.
		long KeyPeriod(string key)
		{
			long period;
			string tail = (key ?? string.Empty).Substring((key ?? string.Empty).LastIndexOf('_') + 1);
			return key != GlobalKey && long.TryParse(tail, out period) ? period : Period(Now);
		}

		Album AlbumById(string id)
		{
			return albums.Find(x => x.id == id);
		}

		int Votes(Album album)
		{
			HashSet<string> votes;
			return voters.TryGetValue(album.id, out votes) ? votes.Count : 0;
		}

		double Score(Album album)
		{
			return album.projectSales + Votes(album) * album.baseSales;
		}

		// A player's albums, newest first.
		List<Album> AlbumsOf(string zenmetorId)
		{
			return albums.Where(x => x.authorId == zenmetorId).OrderByDescending(x => x.dateCreated).Select(Settle).ToList();
		}

		// The published albums on a board, best score first.
		List<Album> Board(string key, long period)
		{
			return albums.Where(x => x.datePublished != 0 && (key == GlobalKey ? Period(x.datePublished) == period : x.bracketKey == key))
				.OrderByDescending(Score).ThenBy(x => x.datePublished).ToList();
		}

		LeaderboardEntry Entry(List<Album> board, string albumId)
		{
			int index = board.FindIndex(x => x.id == albumId);
			return index < 0 ? new LeaderboardEntry { albumId = albumId, rank = -1 }
				: new LeaderboardEntry { albumId = albumId, rank = index + 1, score = Score(board[index]), voteCounter = Votes(board[index]) };
		}

		// Gives an album whose period is over its final results, once.
		Album Settle(Album album)
		{
			if (album.datePublished != 0 && album.finalVoteCounter == -1 && Now >= Period(album.datePublished) + bracketMs)
			{
				List<Album> bracket = Board(album.bracketKey, 0);
				album.finalScore = Votes(album) * album.baseSales;
				album.finalVoteCounter = Votes(album);
				album.finalBracketRank = bracket.IndexOf(album) + 1;
				album.finalBracketAlbumCount = bracket.Count;
				album.finalGlobalRank = Board(GlobalKey, Period(album.datePublished)).IndexOf(album) + 1;
			}
			return album;
		}

		// A new album (no id yet) is stored with its cover; a stored one takes the changed details.
		Album Upsert(Account author, Album sent)
		{
			Album album = AlbumById(sent.id);
			if (album == null)
			{
				album = new Album { id = NewId(), authorId = author.User.zenmetorId, dateCreated = Now, finalScore = -1, bracketWeight = sent.bracketWeight, baseSales = sent.baseSales, popularIndex = sent.popularIndex };
				album.content.AddRange(sent.content);
				album.frameOne.AddRange(sent.frameOne);
				album.frameTwo.AddRange(sent.frameTwo);
				album.frameThree.AddRange(sent.frameThree);
				album.frameFour.AddRange(sent.frameFour);
				albums.Add(album);
			}
			else if (album.authorId != author.User.zenmetorId)
			{
				throw new Refusal(Error.ErrorMessage.BadAuthentication);
			}
			if (!string.IsNullOrEmpty(sent.songName)) album.songName = sent.songName;
			if (!string.IsNullOrEmpty(sent.genre)) album.genre = sent.genre;
			album.guildName = sent.guildName;
			album.projectSales = sent.projectSales;
			album.creatorName = author.User.username;
			album.dateLastUpdated = Now;
			return Settle(album);
		}

		Album Publish(Account author, Album sent)
		{
			Album album = AlbumById(sent.id);
			if (album == null || album.authorId != author.User.zenmetorId)
			{
				throw new Refusal(Error.ErrorMessage.ItemNotFound);
			}
			if (album.datePublished == 0)
			{
				album.datePublished = Now;
				album.bracketKey = album.bracketWeight + "_" + Period(album.datePublished);
				album.globalKey = GlobalKey;
			}
			return Settle(album);
		}

		void GuildRoutes()
		{
			On<CreateGuildRequest>("createguild", q => Reply<CreateGuildResponse>(q.payloadSecurity, (a, r) =>
			{
				string name = (q.name ?? string.Empty).Trim();
				r.guild = GuildOf(a);
				r.retVal = r.guild != null ? GuildCode.ALREADY_IN_GUILD : name.Length == 0 ? GuildCode.INVALID_GUILD_NAME
					: GuildById(name) != null ? GuildCode.ALREADY_EXIST : GuildCode.SUCCESS;
				if (r.retVal != GuildCode.SUCCESS) return;
				r.guild = new Guild { guildId = name.ToLowerInvariant(), name = name, desc = q.desc, isPublic = q.isPublic, founder = MemberOf(a) };
				guilds.Add(r.guild);
				Join(r.guild, a);
			}));
			On<SearchGuildRequest>("searchguild", q => Reply<SearchGuildResponse>(q.payloadSecurity, (a, r) =>
			{
				string key = q.searchKey ?? string.Empty;
				r.guilds.AddRange(guilds.Where(g => g.name.IndexOf(key, StringComparison.OrdinalIgnoreCase) >= 0).Take(q.limitCount > 0 ? q.limitCount : guilds.Count));
				r.retVal = GuildCode.SUCCESS;
			}));
			On<JoinGuildRequest>("joinguild", q => Reply<JoinGuildResponse>(q.payloadSecurity, (a, r) =>
			{
				Guild current = GuildOf(a);
				r.guild = current ?? GuildById(q.name);
				r.retVal = current != null ? GuildCode.ALREADY_IN_GUILD : r.guild == null ? GuildCode.GUILD_NOT_EXIST
					: r.guild.members.Count >= MaxGuildMembers ? GuildCode.GUILD_IS_FULL : GuildCode.SUCCESS;
				// A public guild is joined; a private one records the application for its founder to accept.
				if (r.retVal == GuildCode.SUCCESS && r.guild.isPublic) Join(r.guild, a);
				if (r.retVal == GuildCode.SUCCESS && !r.guild.isPublic && !r.guild.applications.Any(n => n.member.zenmetorId == a.User.zenmetorId))
				{
					r.guild.applications.Add(new Notification { time = Now, type = NotificationEnum.APPLICATION, member = MemberOf(a) });
				}
				if (r.retVal == GuildCode.SUCCESS) Updated(r.guild, a);
			}));
			On<GuildUtilityRequest>("guildutility", q => Reply<GuildUtilityResponse>(q.payloadSecurity, (a, r) =>
			{
				r.guild = GuildById(q.guildName);
				r.retVal = r.guild == null ? GuildCode.GUILD_NOT_EXIST : !IsIn(r.guild.members, a.User.zenmetorId) ? GuildCode.NOT_IN_GUILD : Utility(r.guild, a, q);
				if (r.retVal == GuildCode.SUCCESS && q.type != OperateType.CHECK_UPDATE) Updated(r.guild, a);
			}));
		}

		Guild GuildById(string guildId)
		{
			return guilds.Find(g => g.guildId == (guildId ?? string.Empty).ToLowerInvariant());
		}

		Guild GuildOf(Account account)
		{
			return guilds.Find(g => IsIn(g.members, account.User.zenmetorId));
		}

		static bool IsIn(List<Member> members, string zenmetorId)
		{
			return members.Any(m => m.zenmetorId == zenmetorId);
		}

		static Member MemberOf(Account account)
		{
			return new Member { zenmetorId = account.User.zenmetorId, name = account.User.username, timeStamp = Now };
		}

		void Join(Guild guild, Account account)
		{
			guild.applications.RemoveAll(n => n.member.zenmetorId == account.User.zenmetorId);
			guild.members.Add(MemberOf(account));
			account.User.guildName = guild.name;
		}

		void Leave(Guild guild, string zenmetorId)
		{
			guild.members.RemoveAll(m => m.zenmetorId == zenmetorId);
			guild.officers.RemoveAll(m => m.zenmetorId == zenmetorId);
			Account account = ByZenmetorId(zenmetorId);
			if (account != null) account.User.guildName = string.Empty;
			if (guild.founder.zenmetorId != zenmetorId) return;
			// A leaving founder hands the guild to an officer, else to a member; an empty guild ends.
			guild.founder = guild.officers.FirstOrDefault() ?? guild.members.FirstOrDefault();
			if (guild.founder == null) guilds.Remove(guild);
			else guild.officers.RemoveAll(m => m.zenmetorId == guild.founder.zenmetorId);
		}

		// Tells the other members that the guild changed (their guild menu refreshes).
		void Updated(Guild guild, Account by)
		{
			Deliver(new NotificationUserGuildUpdate { senderId = by.User.zenmetorId, title = guild.name }, guild.members.Where(m => m.zenmetorId != by.User.zenmetorId).Select(m => ByZenmetorId(m.zenmetorId)).Where(x => x != null));
		}

		GuildCode Utility(Guild guild, Account caller, GuildUtilityRequest q)
		{
			string me = caller.User.zenmetorId;
			bool founder = guild.founder.zenmetorId == me, officer = founder || IsIn(guild.officers, me);
			Member target = guild.members.Find(m => m.zenmetorId == q.arg0);
			bool targetFounder = target != null && guild.founder.zenmetorId == target.zenmetorId;
			bool targetOfficer = target != null && IsIn(guild.officers, target.zenmetorId);
			switch (q.type)
			{
				case OperateType.CHECK_UPDATE:
					return GuildCode.SUCCESS;
				case OperateType.SET_TO_PUBLIC:
				case OperateType.SET_TO_PRIVATE:
					if (!founder) return GuildCode.ILLEGAL;
					guild.isPublic = q.type == OperateType.SET_TO_PUBLIC;
					if (q.arg0 != null) guild.desc = q.arg0;
					return GuildCode.SUCCESS;
				case OperateType.LEAVE_GUILD:
					Leave(guild, me);
					return GuildCode.SUCCESS;
				case OperateType.APPROVE_APPLICATION:
				case OperateType.IGNORE_APPLICATION:
					if (!officer) return GuildCode.ILLEGAL;
					Account applicant = ByZenmetorId(q.arg0);
					if (applicant == null || !guild.applications.Any(n => n.member.zenmetorId == q.arg0)) return GuildCode.NOT_IN_APPLICATION;
					guild.applications.RemoveAll(n => n.member.zenmetorId == q.arg0);
					if (q.type == OperateType.IGNORE_APPLICATION) return GuildCode.SUCCESS;
					if (GuildOf(applicant) != null) return GuildCode.TARGET_USER_ALREADY_IN_GUILD;
					if (guild.members.Count >= MaxGuildMembers) return GuildCode.GUILD_IS_FULL;
					Join(guild, applicant);
					Deliver(new NotificationUserGuildJoined { senderId = me, guildName = guild.name }, new[] { applicant });
					return GuildCode.SUCCESS;
				case OperateType.KICK_OUT:
					if (!officer) return GuildCode.ILLEGAL;
					if (target == null) return GuildCode.TARGET_USER_NOT_IN_GUILD;
					if (targetFounder || targetOfficer) return GuildCode.ONLY_MEMBER_CAN_BE_KICKED_OUT;
					Leave(guild, target.zenmetorId);
					Deliver(new NotificationUserGuildLeft { senderId = me, guildName = guild.name }, new[] { ByZenmetorId(target.zenmetorId) }.Where(x => x != null));
					return GuildCode.SUCCESS;
				case OperateType.PROMOTE:
					// A member becomes an officer; the founder makes an officer founder and steps down to officer.
					if (target == null) return GuildCode.TARGET_USER_NOT_IN_GUILD;
					if (targetFounder) return GuildCode.FOUNDER_CAN_NOT_BE_PROMOTED;
					if (!officer || (targetOfficer && !founder)) return GuildCode.ILLEGAL;
					if (targetOfficer)
					{
						guild.officers.RemoveAll(m => m.zenmetorId == target.zenmetorId);
						guild.officers.Add(guild.founder);
						guild.founder = target;
					}
					else guild.officers.Add(target);
					return GuildCode.SUCCESS;
				case OperateType.DEMOTE:
					if (!founder) return GuildCode.ILLEGAL;
					if (target == null) return GuildCode.TARGET_USER_NOT_IN_GUILD;
					if (targetFounder) return GuildCode.FOUNDER_CAN_NOT_BE_DEMOTED;
					if (!targetOfficer) return GuildCode.MEMBER_CAN_NOT_BE_DEMOTED;
					guild.officers.RemoveAll(m => m.zenmetorId == target.zenmetorId);
					return GuildCode.SUCCESS;
				default:
					return GuildCode.UNKNOW_REQ;
			}
		}
	}
}

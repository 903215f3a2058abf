/*
 * Keeps one shared registry of debug console commands, keyed by the hash of each lower-cased name,
 * and runs a command from a typed line of text. The first constructed instance becomes the shared
 * one, and later constructions leave their own table unset. Each static entry point does nothing
 * outside debug builds or before that instance exists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using pellaNo.Collections;

namespace pellaNo.gtDebug
{
	public class gtCommandInterpreter
	{
		private static gtCommandInterpreter instance = null;

		private class DebugCommands
		{
			public string name;
			public string description;
			public DebugCommandCallback callback;
		}

		public delegate string DebugCommandCallback(int commandName, string[] args);

		gtHashTable<DebugCommands> commands;

		public gtCommandInterpreter()
		{
			if(instance != null)
			{
				return;
			}

			instance		= this;

			commands		= new gtHashTable<DebugCommands>();
		}

		public static void AddCommand(string commandName, string description, DebugCommandCallback callback)
		{
			if (instance == null || Debug.isDebugBuild == false)
				return;

			DebugCommands	cmd	= new DebugCommands();
			cmd.name			= commandName.ToLower();
			cmd.description		= description;
			cmd.callback		= callback;

			// Registering a name whose hash is already present replaces the earlier command.
			instance.commands[gtHelpers.Hash(cmd.name)] = cmd;
		}

		public static string ListCommands()
		{
			if (instance == null || Debug.isDebugBuild == false)
			{
				return "no commands";
			}

			string txt					= string.Empty;

			List<DebugCommands> cmds	= new List<DebugCommands>();

			foreach (DictionaryEntry entry in instance.commands)
			{
				cmds.Add((DebugCommands)entry.Value);
			}

			// Sorted by name so the listing order does not depend on how the table enumerates.
			cmds.Sort((a, b) => a.name.CompareTo(b.name));

			foreach (DebugCommands cmd in cmds)
			{
				txt	+= string.Format("<color=#00ff00ff>{0}</color> - {1}\n\t", cmd.name, cmd.description);
			}

			return txt;
		}

		public static string ProcessCommand(string input)
		{
			if (instance == null || Debug.isDebugBuild == false)
			{
				return "Command not found";
			}

			return instance.RunCommand(input);
		}

		private string RunCommand(string input)
		{
			if (string.IsNullOrEmpty(input))
			{
				return "Command not found";
			}

			// The first token is the command and the rest become arguments. Repeated spaces give
			// empty arguments, so "give  5" yields args ["", "5"].
			string[] args		= input.Split(' ');

			int commandKey		= gtHelpers.Hash(args[0].ToLower());
			args				= args.Skip(1).ToArray();

			if(!commands.ContainsKey(commandKey))
			{
				return "Command not found";
			}

			DebugCommands command	= commands[commandKey];

			if (command.callback != null)
			{
				// The callback receives the hash rather than the typed name.
				return command.callback(commandKey, args);
			}

			return "Callback missing";
		}
	}
}

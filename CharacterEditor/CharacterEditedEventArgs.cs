/*
 * Event data carrying one command, CommitChanges or Reload, fixed at construction and read through
 * the Command property.
 */
using System;

namespace CharacterEditorNS
{
	/// <summary>
	/// Tells the editor's owner which command the user gave the character editor
	/// </summary>
	public class CharacterEditedEventArgs : EventArgs
	{
		public enum CommandType { CommitChanges, Reload };

		private CommandType command_;

		public CharacterEditedEventArgs(CommandType command)
		{
			command_ = command;
		}

		public CommandType Command
		{
			get { return command_; }
		}
	}
}

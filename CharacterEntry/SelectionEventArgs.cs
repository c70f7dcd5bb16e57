/*
 * Packages a character code and a command kind as event data; both are set once by the constructor
 * and only read afterwards through properties.
 */
using System;

namespace CharacterEntryNS
{
	public class SelectionEventArgs : EventArgs
	{
		public enum CommandType
		{
			Selected,
			Modified,			// for example reset to default or double-clicked to edit the description
			CreateInvertedCharacters
		}
		private CommandType	command_;
		private int characterCode_;
		/// <summary>
		/// Accepts any int code without checking it.
		/// </summary>
		public SelectionEventArgs(int characterCode, CommandType command)
		{
			characterCode_ = characterCode;
			command_ = command;
		}
		public int CharacterCode
		{
			get
			{
				return characterCode_;
			}
		}
		public CommandType Command
		{
			get
			{
				return command_;
			}
		}
	}
}

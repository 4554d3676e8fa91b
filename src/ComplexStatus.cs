using System;
using System.Collections;

namespace Evangeline
{
	/// <summary>
	/// ComplexStatus keeps the status bar text while actions overlap (the feeds are fetched on a
	/// worker thread while the dialog loads layers or details).  The text names the actions
	/// still running; once the last one ends it is "Ready".
	/// </summary>
	class ComplexStatus
	{
		public const string READY = "Ready";

		// The names of the running actions, in the order that they started.
		private ArrayList m_actions = new ArrayList();

		/// <summary>
		/// Starts the named action and returns the status text to show.
		/// </summary>
		public string StartAction(string ActionName)
		{
			m_actions.Add(ActionName);
			return StatusText();
		}

		/// <summary>
		/// Ends the named action and returns the status text to show.  An end with no start
		/// left changes nothing.
		/// </summary>
		public string EndAction(string ActionName)
		{
			m_actions.Remove(ActionName);
			return StatusText();
		}

		private string StatusText()
		{
			if (m_actions.Count == 0)
				return READY;
			return String.Join(", ", (string[])m_actions.ToArray(typeof(string))) + "...";
		}
	}
}

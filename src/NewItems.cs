using System;
using System.Collections;
using System.Globalization;

namespace Evangeline
{
	/// <summary>
	/// NewItems tells which feed items are new: published after the user's last visit to EGIS
	/// Gateway.  The date of each visit is kept in the user's registry.
	/// </summary>
	static class NewItems
	{
		// Evangeline Registry key and value names (beside the RSS key).
		private const string REG_KEY_GATEWAY = @"Software\PRIVONOR\EGIS Gateway";
		private const string REG_KEY_VALUE_NAME_LAST_USED_ON = "LAST_USED_ON";

		// Items published after this date are new.  Before the first visit, every item is new.
		private static DateTime m_cutOffDate = DateTime.MinValue;

		/// <summary>
		/// SetUsedOnDates takes the date of the last visit as the cut-off for new items, and
		/// stores the date of this visit for the next one.
		/// </summary>
		public static void SetUsedOnDates()
		{
			Microsoft.Win32.RegistryKey TheKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(
				NewItems.REG_KEY_GATEWAY);

			m_cutOffDate = DateTime.MinValue;
			string LastUsedOn = TheKey.GetValue(NewItems.REG_KEY_VALUE_NAME_LAST_USED_ON) as string;
			DateTime LastUsedOnDate;
			if (DateTime.TryParse(LastUsedOn, CultureInfo.InvariantCulture,
				DateTimeStyles.RoundtripKind, out LastUsedOnDate))
				m_cutOffDate = LastUsedOnDate;

			TheKey.SetValue(NewItems.REG_KEY_VALUE_NAME_LAST_USED_ON,
				DateTime.Now.ToString("o", CultureInfo.InvariantCulture));
			TheKey.Close();
		}

		/// <summary>
		/// IsNewItem is true for an item published after the last visit.
		/// </summary>
		public static bool IsNewItem(Rss.RssItem item)
		{
			return item.PubDate != DateTime.MinValue && item.PubDate > m_cutOffDate;
		}

		/// <summary>
		/// GetNewItemsFromChannel returns the new items of a channel; none for the null channel
		/// of a feed that failed.
		/// </summary>
		public static ArrayList GetNewItemsFromChannel(Rss.RssChannel channel)
		{
			ArrayList NewItemList = new ArrayList();
			if (channel == null)
				return NewItemList;

			foreach (Rss.RssItem item in channel.Items)
			{
				if (IsNewItem(item))
					NewItemList.Add(item);
			}
			return NewItemList;
		}

		/// <summary>
		/// GetPubDateStringDateOnly returns the date part of the item's publication date, or ""
		/// for an item without one.
		/// </summary>
		public static string GetPubDateStringDateOnly(Rss.RssItem item)
		{
			if (item.PubDate == DateTime.MinValue)
				return "";
			return item.PubDate.ToShortDateString();
		}
	}
}

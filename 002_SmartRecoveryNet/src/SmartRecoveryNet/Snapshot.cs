/*
 * Holds one recovery point's key, name, description and date, none of which can change after
 * construction. The string-date constructor uses DateTime.Parse with the current culture, so
 * unparsable text throws FormatException.
 */
using System;

namespace SmartRecoveryNet
{
	public class Snapshot
	{
		private int _key;
		private string _name;
		private string _description;
		private DateTime _date;

		public int Key { get { return _key; } }
		public string Name { get { return _name; } }
		public string Description { get { return _description; } }
		public DateTime Date { get { return _date; } }

		public Snapshot(int key, string name, string description, string date)
			: this(key, name, description, DateTime.Parse(date))
		{
		}

		public Snapshot(int key, string name, string description, DateTime date)
		{
			_key = key;
			_name = name;
			_description = description;
			_date = date;
		}
	}
}

/*
 * Mirrors the engine's recovery points as Snapshot items whose keys are their zero-based indexes.
 * The constructor keeps the RePoint and fills the list right away; Refresh clears the list and
 * rebuilds it from the same source. RenameSnapshotName in RefetNet calls Refresh to pick up new
 * names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Zalneren;

using log4net;

using System.ComponentModel;

namespace SmartRecoveryNet
{
	public class SnapshotList : List<Snapshot>, INotifyPropertyChanged
	{
		RePoint _rePoint;

		private static readonly ILog log = LogManager.GetLogger(typeof(SnapshotList));
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		public SnapshotList(RePoint rePoint)
		{
			_rePoint = rePoint;
			Refresh();
		}

		public void Refresh()
		{
			// The list is empty between Clear and the end of the loop, and _rePoint.Count is read
			// again on each iteration.
			Clear();
			for (int i = 0; i < _rePoint.Count; i++)
			{
				string name = "";
				string description;
				DateTime date;

				// Each field is fetched separately, so a failing query only leaves that field at
				// its default (an empty string or DateTime.MinValue) and the point is still added.
				try
				{
					name = _rePoint.QueryName(i);
				}
				catch (Exception ex)
				{
					log.Error("failed to QueryName", ex);
				}

				description = "";
				try
				{
					description = _rePoint.QueryDetail(i).ToString();
				}
				catch (Exception ex)
				{
					log.Error("failed to QueryDetail ", ex);
				}

				date = DateTime.MinValue;
				try
				{
					date = _rePoint.QueryDate(i);
				}
				catch (Exception ex)
				{
					log.Error("failed to queryDate", ex);
				}

				Snapshot snapshot = new Snapshot(i, name, description, date);
				this.Add(snapshot);
			}
		}

		private string CByteArrayToString(byte[] byteData)
		{
			return Encoding.UTF8.GetString(byteData).Replace("\0", String.Empty);
		}

		private string CByteArrayToString(sbyte[] source)
		{
			return CByteArrayToString(Array.ConvertAll(source, a => (byte)a));
		}

		private string CByteArrayToString(short[] source)
		{
			return CByteArrayToString(Array.ConvertAll(source, a => (byte)a));
		}
	}
}

/*
 * A plain holder for one grid row's string values, with constructors for an empty row, a row with
 * only a genre, and a fully filled row.
 */
using System;

namespace MultimediaWebSources.GridEXes
{
	public class GridRow
	{
		#region Public Properties

		public string Id { get; set; }
		public string Genre { get; set; }
		public string Name { get; set; }
		public string Bitrate { get; set; }
		public string Address { get; set; }
		public string TuneInBase { get; set; }

		#endregion
		#region Constructors

		public GridRow(string genre)
			: this()
		{
			Genre = genre;
		}

		/// <summary>
		/// Address and TuneInBase are not set here and stay null.
		/// </summary>
		public GridRow()
		{
			Id = String.Empty;
			Genre = String.Empty;
			Name = String.Empty;
			Bitrate = String.Empty;
		}

		public GridRow(string id, string genre, string name, string bitRate, string address, string tuneInBase)
		{
			this.Id = id;
			this.Genre = genre;
			this.Name = name;
			this.Bitrate = bitRate;
			this.Address = address;
			this.TuneInBase = tuneInBase;
		}
		#endregion
	}
}

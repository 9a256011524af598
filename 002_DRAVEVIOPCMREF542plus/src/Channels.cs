/*
 * A list of Channel objects tied to one ComtradeDataProvider. The typed Add skips channels already
 * present by Equals. Merge builds a new list with this list's provider, holding this list's
 * channels and then the other list's, with duplicates dropped.
 */
using System;
using System.Collections;
using DRAVEVIO.PCM.REF542plus.Comtrade;
using DRAVEVIO.PCM.REF542plus.CR.DataProvider;

namespace DRAVEVIO.PCM.REF542plus
{
	/// <summary>
	/// Summary description for Channels.
	/// </summary>
	public class Channels : ArrayList
	{
		#region Constructors

		public Channels(ComtradeDataProvider dataProvider)
		{
			fDataProvider = dataProvider;
		}

		#endregion

		#region Indexers

		public Channel this[int index]
		{
			get{return (Channel)base[index];}
			set{base[index] = value;}
		}

		#endregion

		#region Methods
		public void Add(Channel c)
		{
			if(!base.Contains(c)) base.Add(c);
		}

		public Channels Merge(Channels cs)
		{
			Channels cw = new Channels(fDataProvider);
			
			foreach(Channel c in this)
			{
				cw.Add(c);
			}

			foreach(Channel c in cs)
			{
				cw.Add(c);
			}


			return cw;
		}
		#endregion

		protected ComtradeDataProvider fDataProvider;
	}
}

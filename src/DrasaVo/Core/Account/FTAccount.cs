/*
 * Plain settable data for a user account: identity, machine key, trial flag, validity window and
 * price data files. Nothing is checked, and the file list stays null until it is assigned.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using DrasaVo.Core.DbObjects;

namespace DrasaVo.Core.Account
{
	public class FTAccount
	{
		public FTAccount ()
		{
		}

        public Guid UserID { get; set; }
		public string FullName { get; set; }
		public string MachineKey { get; set; }
		public bool IsTrial { get; set; }
		public DateTime ValidFrom { get; set; }
		public DateTime ValidUntil { get; set; }
		public List<UserPriceDataFile> UserPriceDataFiles { get; set; }
	}
}

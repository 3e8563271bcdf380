/*
 * Holds one host's connection settings, status values and collections of virtual machine entries
 * and events in a plain mutable object. Each property reads or replaces its backing field with no
 * checks, so callers share the same Hashtable, ArrayList and VMHostData instances and can swap
 * them out.
 */
using System;
using System.Collections;
using Vim25Api;

namespace VMConfigTool
{
	public class VMHostDetails
	{
		private String osName = "";

		private short enabledState = 0;

		private String name = "";

		/// <summary>
		/// Set when the object is constructed, so it holds the creation time until UpTime is
		/// assigned.
		/// </summary>
		private DateTime upTime = DateTime.Now;
		
		/// <summary>
		/// Created empty for each instance, so VmList is not null unless a caller assigns null.
		/// </summary>
		private Hashtable vmList = new Hashtable();

		private ArrayList vmEventList = new ArrayList();

		private String ipAddress = "";

		private String connStatus = "";

		private Vim25Api.ManagedObjectReference hostMOR = null;

		/// <summary>
		/// Starts true and nothing here resets it, so callers must clear it through FirstTime.
		/// </summary>
		private bool firstTime = true;

		private VMHostData hostData = new VMHostData();

		private String hostName = "";

		private String userName = "";

		private String password = "";

		/// <summary>
		/// Defaults to 443 unless Port is set.
		/// </summary>
		private int port = 443;

		/// <summary>
		/// Starts false and only the IsBusy setter changes it.
		/// </summary>
		private bool isBusy = false;
		
		public VMHostDetails()
		{
		
		}

		public String IPAddress
		{
			get{return ipAddress;} 
			set{ipAddress = value;}
		}

		public String Password
		{
			get{return password;}
			set{password = value;}
		}

		public String UserName
		{
			get{return userName;}
			set{userName = value;}
		}

		public int Port
		{
			get{return port;}
			set{port = value;}
		}

		public Vim25Api.ManagedObjectReference HostMOR
		{
			get{return hostMOR;}
			set{hostMOR = value;}
		}

		public String HostName
		{
			get{return hostName;}
			set{hostName = value;}
		}

		public Hashtable VmList
		{
			get{return vmList;}
			set{vmList = value;}
		}

		public ArrayList VMEventList
		{
			get{return vmEventList;}
			set{vmEventList = value;}
		}
		public String OsName
		{
			get{return osName;}
			set{osName = value;}
		}
		public short EnabledState
		{
			get{return enabledState;}
			set{enabledState = value;}
		}
		public String Name
		{
			get{return name;}
			set{name = value;}
		}
		public DateTime UpTime
		{
			get{return upTime;}
			set{upTime = value;}
		}

		public bool FirstTime
		{
			get{ return firstTime;}
			set{ firstTime = value;}
		}

		public VMHostData HostData
		{
			get{ return hostData;}
			set{ hostData = value;}
		}

		public String ConnectionStatus
		{
			get{ return connStatus;}
			set{ connStatus = value;}
		}

		public bool IsBusy
		{
			get{ return isBusy;}
			set{ isBusy = value;}
		}
	}
}

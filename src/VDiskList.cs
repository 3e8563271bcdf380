/*
 * Holds plain data about virtual disks: VDisk carries one disk's file, identifiers, controller,
 * bus and unit position, size, mode and provisioning flags, and VDiskList wraps a replaceable
 * untyped Hashtable. Neither class computes or checks values.
 */
using System.Collections;
using VIM = Vim25Api;

namespace VMConfigTool {
	public class VDiskList {
		/// <summary>
		/// Untyped, so callers decide what keys and values go in; the setter may swap in another
		/// table or null.
		/// </summary>
		private Hashtable diskList = new Hashtable();

		public Hashtable VirtualDiskList {
			get {return diskList;}
			set {diskList = value;}
		}
	}

	public class VDisk {
		private string fileName = "";
		/// <summary>
		/// Unset integer fields read as -1, strings as empty.
		/// </summary>
		private int key = -1;
		private int controllerKey = -1;
		/// <summary>
		/// Long, since sizes pass int range: 2 TiB is 2,147,483,648 KB.
		/// </summary>
		private long capacityInKB = 0;
		private bool thinProvisioned = false;
		private bool isProvisioning = false;
		private string diskMode = "";
		private int busNumber = -1;
		private int unitNumber = -1;
		private string label = "";
		private string controller = "";

		public string Label {
			get {return label;}
			set {label = value;}
		}

		public string FileName {
			get {return fileName;}
			set {fileName = value;}
		}

		public int Key {
			get {return key;}
			set {key = value;}
		}
	
		public int ControllerKey {
			get {return controllerKey;}
			set {controllerKey = value;}
		}

		public int UnitNumber {
			get {return unitNumber;}
			set {unitNumber = value;}
		}

		public int BusNumber {
			get {return busNumber;}
			set {busNumber = value;}
		}
		
		public bool ThinProvisioned {
			get {return thinProvisioned;}
			set {thinProvisioned = value;}
		}

		public bool IsProvisioning {
			get {return isProvisioning;}
			set {isProvisioning = value;}
		}
		
		public string DiskMode {
			get {return diskMode;}
			set {diskMode = value;}	
		}
		
		public string Controller {
			get {return controller;}
			set {controller = value;}
		}

		public long CapacityInKB {
			get {return capacityInKB;}
			set {capacityInKB = value;}
		}
	}
}

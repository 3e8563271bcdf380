using System;
using System.Collections.Generic;
using System.Media;

using Vim25Api;

namespace VMConfigTool
{
    /// <summary>
    /// Plain holder for one virtual machine's details; every field starts at an empty string, zero
    /// or an empty list, so a value never set reads as blank rather than null.
    /// </summary>
    public class VMDetails
    {
        #region VMDetails properties

        /// <summary>
        /// Stores a flag to indicate whether the view has to be populated with VMDetails
        /// </summary>
        private bool isBusy = false;
        public bool IsBusy
        {
            get { return isBusy; }
            set { isBusy = value; }
        }

        /// <summary>
        /// Stores a flag to indicate whether the view has to be populated with VMDetails
        /// </summary>
        private bool isOpPerformed = false;
        public bool IsOpPerformed
        {
            get { return isOpPerformed; }
            set { isOpPerformed = value; }
        }

        /// <summary>
        /// stores the Name of the Virtual machine
        /// </summary>
        private string name = "";
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// This field is never read or written through a property, so elapsed time since boot has
        /// to come from BootTime.
        /// </summary>
        private ulong onTimeMilliSeconds = 0;

        /// <summary>
        /// Stores the Overall Status of the virtual machine
        /// Overall status is a concept to provide a single value that represents
        /// what a management system would wnat to know as the summary status of a single
        /// entity
        /// </summary>
        private string overallStatus = "";
        public string OverallStatus
        {
            get { return overallStatus; }
            set { overallStatus = value; }
        }

        private bool isInaccessible = false;
        public bool IsInaccessible
        {
            get { return isInaccessible; }
            set { isInaccessible = value; }
        }
        private string guestOSName = "";
        public string GuestOSName
        {
            get { return guestOSName; }
            set { guestOSName = value; }
        }
        private string powerState = "";
        public string PowerState
        {
            get { return powerState; }
            set { powerState = value; }
        }

        /// <summary>
        /// Starts as the moment this object is created, not a real boot time; until a value is
        /// assigned it only tells when the details were built.
        /// </summary>
        private DateTime bootTime = DateTime.Now;
        public DateTime BootTime
        {
            get { return bootTime; }
            set { bootTime = value; }
        }

        /// <summary>
        /// Null until assigned, so code that uses VirtualMachine to reach the server must check for
        /// it first.
        /// </summary>
        private ManagedObjectReference mor = null;
        public ManagedObjectReference VirtualMachine
        {
            get { return mor; }
            set { mor = value; }
        }

        /// <summary>
        /// List of Virtual disk on this machine
        /// </summary>
        private VDiskList vdiskInfo = new VDiskList();
        public VDiskList VirtualDiskInfo
        {
            get { return vdiskInfo; }
            set { vdiskInfo = value; }
        }

        /// <summary>
        /// List of Network cards on this machine
        /// </summary>
        private VNetworkAdapterList vNetworkAdapterInfo = new VNetworkAdapterList();
        public VNetworkAdapterList VirtualNetworkAdapterInfo
        {
            get { return vNetworkAdapterInfo; }
            set { vNetworkAdapterInfo = value; }
        }

        /// <summary>
        /// stores the Memory allocated. 
        /// </summary>
        private int mem = 0;
        public int MemoryAllocated
        {
            get { return mem; }
            set { mem = value; }
        }

        private long memOverhead = 0;
        public long MemOverhead
        {
            get { return memOverhead; }
            set { memOverhead = value; }
        }

        ///Stores the number of CPUs currently allocated to Virtual Machine

        private int cpuNum = 0;
        public int NumberOfCPUs
        {
            get { return cpuNum; }
            set { cpuNum = value; }
        }

        /// <summary>
        /// Stores the maximum MHz of CPU allocated to the virtual machines
        /// </summary>
        private int maxCpuUsage = 0;
        public int MaxCpuUsage
        {
            get { return maxCpuUsage; }
            set { maxCpuUsage = value; }
        }

        #endregion
        /// <summary>
        /// Placed outside the property region but written the same way, as plain get and set with
        /// no checks.
        /// </summary>
        private int cpuusage = 0;
        public int CpuUsage
        {
            get { return cpuusage; }
            set { cpuusage = value; }
        }

        private int hostMemory = 0;
        public int HostMemory
        {
            get { return hostMemory; }
            set { hostMemory = value; }
        }
        private int guestMemory = 0;
        public int GuestMemory
        {
            get { return guestMemory; }
            set { guestMemory = value; }
        }
        private int overheadMemory = 0;
        public int MemoryOverheadConsumed
        {
            get { return overheadMemory; }
            set { overheadMemory = value; }
        }
       /// <summary>
       /// Provisioned and used storage are separate figures; nothing here keeps used below
       /// provisioned.
       /// </summary>
       private long provisionedStorage = 0;
        public long ProvisionedStorage
        {
            get { return provisionedStorage; }
            set { provisionedStorage = value; }
        }
       private long usedStorage = 0;
        public long UsedStorage
        {
            get { return usedStorage; }
            set { usedStorage = value; }
        }
        /// <summary>
        /// Limit and reservation figures are kept as long; zero is also the value seen when nothing
        /// was assigned.
        /// </summary>
        private long cpu_limit = 0;
        private long cpu_reserved = 0;
        private long memory_limit = 0;
        private long memory_reserved = 0;
        public long CpuLimit
        {
            get { return cpu_limit; }
            set { cpu_limit = value; }
        }
        public long CpuReserved
        {
            get { return cpu_reserved; }
            set { cpu_reserved = value; }
        }
        public long MemoryLimit
        {
            get { return memory_limit; }
            set { memory_limit = value; }
        }
        public long MemoryReserved
        {
            get { return memory_reserved; }
            set { memory_reserved = value; }
        }
    }
}

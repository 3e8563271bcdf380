/*
 * Plain data holders for network listings: NetworkList exposes a replaceable ArrayList, and
 * NetInfo pairs a network name with a count of VMs. Neither validates values, and both start empty
 * with an empty name, zero count and empty list.
 */
using System.Collections;


namespace VMConfigTool
{
    public class NetworkList
    {
        /// <summary>
        /// The list is untyped, so readers must cast each item; the setter accepts null and
        /// replaces the list with it.
        /// </summary>
        public ArrayList VMNetworks
        {
            get
            {
                return vmNetworks;
            }
            set
            {
                vmNetworks = value;
            }
        }
        private ArrayList vmNetworks = new ArrayList();
    }
    
    public class NetInfo
    {
        private string network = "";
        private int numVM = 0;

        public NetInfo(){}

        public NetInfo(string name , int num)
        {
            network = name;
            numVM = num;
        }
       
        public string NetworkName
        {
            set
            {
                network = value;
            }
            get
            {
                return network;
            }
        }

        public int NumberOfVMs
        {
            set
            {
                numVM = value;
            }
            get
            {
                return numVM;
            }
        }
    }
}

namespace VMConfigTool
{
    /// <summary>
    /// List of network cards on a virtual machine, held by VMDetails.VirtualNetworkAdapterInfo.
    /// </summary>
    public class VNetworkAdapterList
    {
    }
}

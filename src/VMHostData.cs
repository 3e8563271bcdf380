namespace VMConfigTool
{
    /// <summary>
    /// A host's data, held by VMHostDetails.HostData.
    /// </summary>
    public class VMHostData
    {
    }
}

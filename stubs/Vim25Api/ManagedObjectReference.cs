// Stand-in for the VMware vSphere Web Services SDK proxy (namespace Vim25Api), which no registry
// serves: only the type that VMDetails and VMHostDetails hold. The real SDK assembly can take its place.
namespace Vim25Api
{
    public class ManagedObjectReference
    {
    }
}

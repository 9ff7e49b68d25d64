// The TUNGSTEN.TOON namespace, imported by EventManager, which uses nothing from it.
namespace TUNGSTEN.TOON
{
}

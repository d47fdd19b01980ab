// Stand-in for the plug-in namespace _313, which PlayerPower imports and uses nothing from.
namespace _313
{
}

// Stand-in for Unity's standard assets namespace UnityStandardAssets.CrossPlatformInput:
// src/LightGroundFire.cs imports it and uses nothing from it.
namespace UnityStandardAssets.CrossPlatformInput
{
    internal static class CrossPlatformInputPlaceholder { }
}

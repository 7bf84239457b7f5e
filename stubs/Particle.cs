// Stand-in for the namespace Particle of a particle asset: src/AIController.cs imports it and uses
// nothing from it.
namespace Particle
{
    internal static class ParticlePlaceholder { }
}

/*
 * Bundles a dynamic power-up resolver with the source instanced item and the affected instanced
 * item.
 */
namespace NORDEVEX
{ 
   public struct DynamicPowerUpResolverBase
    {
        public DynamicPowerUpResolver dynamicPowerUpResolver;
        public InstancedItem sourceInstancedItem;
        public InstancedItem affectedInstancedItem;
    }
}

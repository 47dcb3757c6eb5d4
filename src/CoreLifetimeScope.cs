using VContainer;
using VContainer.Unity;

namespace NORDEVEX
{
    public class CoreLifetimeScope : VContainer.Unity.LifetimeScope
    {
        protected static CoreLifetimeScope _Instance;
        protected static CoreLifetimeScope _RootInstance;

        public VContainer.Unity.LifetimeScope LevelScope { get; set; }

        /// <summary>
        /// These accessors throw if the matching static instance or LevelScope has not been set.
        /// </summary>
        public static IObjectResolver SharedContainer => _Instance.Container;
        public static IObjectResolver RootContainer => _RootInstance.Container;
        public static IObjectResolver LevelSetupContainer => _Instance.LevelScope.Container;
        public static CoreLifetimeScope Instance => _Instance;
    }
}

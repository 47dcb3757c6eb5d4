/*
 * A VContainer lifetime scope that exposes static containers. The first scope to wake becomes the
 * root, and the latest becomes the shared instance, so SharedContainer follows the most recently
 * awakened scope while RootContainer stays on the first one.
 */
using System.Linq;
using VContainer;
using VContainer.Unity;

namespace NORDEVEX
{
    public class CoreLifetimeScope : VContainer.Unity.LifetimeScope
    {
        protected static CoreLifetimeScope _Instance;
        protected static CoreLifetimeScope _RootInstance;

        public VContainer.Unity.LifetimeScope LevelScope { get; set; }

        public static IObjectResolver SharedContainer => _Instance.Container;
        public static IObjectResolver RootContainer => _RootInstance.Container;
        /// <summary>
        /// LevelScope must be set on the current instance before this is read.
        /// </summary>
        public static IObjectResolver LevelSetupContainer => _Instance.LevelScope.Container;
        public static CoreLifetimeScope Instance => _Instance;

        protected override void Awake()
        {
            if (_RootInstance == null)
                _RootInstance = this;
            _Instance = this;
            base.Awake();
        }

        /// <summary>
        /// Registers each component marked with AutoContainerRegister, the one this scope's objects
        /// hold, as the interfaces it implements.
        /// </summary>
        protected override void Configure(IContainerBuilder builder)
        {
            var types = typeof(CoreLifetimeScope).Assembly.GetTypes()
                .Where(type => type.IsDefined(typeof(AutoContainerRegisterAttribute), false));
            foreach (var type in types)
                builder.RegisterComponent(GetComponentInChildren(type, true)).AsImplementedInterfaces();
        }
    }
}

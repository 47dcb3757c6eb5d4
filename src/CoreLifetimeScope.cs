using System.Linq;
using UnityEngine;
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

        protected override void Awake()
        {
            if (_RootInstance == null)
                _RootInstance = this;
            _Instance = this;
            base.Awake();
        }

        /// <summary>
        /// Registers each class marked with AutoContainerRegister as the interfaces it implements,
        /// as one instance; a marked component is the one this scope's objects hold.
        /// </summary>
        protected override void Configure(IContainerBuilder builder)
        {
            var types = typeof(CoreLifetimeScope).Assembly.GetTypes()
                .Where(type => type.IsDefined(typeof(AutoContainerRegisterAttribute), false));
            foreach (var type in types)
            {
                if (typeof(Component).IsAssignableFrom(type))
                    builder.RegisterComponent(GetComponentInChildren(type, true)).AsImplementedInterfaces();
                else
                    builder.Register(type, Lifetime.Singleton).AsImplementedInterfaces();
            }
        }
    }
}

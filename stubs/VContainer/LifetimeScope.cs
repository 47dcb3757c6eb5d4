// Stand-in for VContainer.Unity (LifetimeScope, component registration, GameObject injection) (VContainer), written for this build; not VContainer's code.
using System.Collections.Generic;
using UnityEngine;

namespace VContainer.Unity
{
    public class LifetimeScope : MonoBehaviour
    {
        // Every component of these objects and their children (inactive ones too) is injected after the build.
        public List<GameObject> autoInjectGameObjects;

        public IObjectResolver Container { get; private set; }

        protected virtual void Awake()
        {
            Build();
        }

        protected virtual void Configure(IContainerBuilder builder)
        {
        }

        public void Build()
        {
            var builder = new ContainerBuilder();
            Configure(builder);
            Container = builder.Build();
            AutoInjectAll();
        }

        private void AutoInjectAll()
        {
            if (autoInjectGameObjects == null)
            {
                return;
            }
            foreach (var target in autoInjectGameObjects)
            {
                Container.InjectGameObject(target);
            }
        }
    }

    public sealed class ComponentRegistrationBuilder : RegistrationBuilder
    {
        private readonly object _instance;

        internal ComponentRegistrationBuilder(object instance) : base(instance.GetType(), Lifetime.Singleton)
        {
            _instance = instance;
        }

        internal override object Spawn()
        {
            return _instance;
        }
    }

    public static class ContainerBuilderUnityExtensions
    {
        public static RegistrationBuilder RegisterComponent<TInterface>(this IContainerBuilder builder, TInterface component)
        {
            // TInterface is not registered in this stub: the component resolves only after
            // AsImplementedInterfaces, whereas VContainer's RegisterComponent maps it as
            // TInterface.
            return builder.Register(new ComponentRegistrationBuilder(component));
        }
    }

    public static class ObjectResolverUnityExtensions
    {
        public static void InjectGameObject(this IObjectResolver resolver, GameObject gameObject)
        {
            foreach (var behaviour in gameObject.GetComponentsInChildren<MonoBehaviour>(true))
            {
                resolver.Inject(behaviour);
            }
        }
    }
}

// Stand-in for VContainer.Unity (LifetimeScope, component registration, GameObject injection) (VContainer), written for this build; not VContainer's code.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace VContainer.Unity
{
    public class LifetimeScope : MonoBehaviour, IDisposable
    {
        public bool autoRun = true;

        // Every component of these objects and their children (inactive ones too) is injected after the build.
        public List<GameObject> autoInjectGameObjects;

        public IObjectResolver Container { get; private set; }

        protected virtual void Awake()
        {
            if (autoRun)
            {
                Build();
            }
        }

        protected virtual void OnDestroy()
        {
            Dispose();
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
                if (target != null)
                {
                    Container.InjectGameObject(target);
                }
            }
        }

        public void Dispose()
        {
            Container?.Dispose();
            Container = null;
        }
    }

    public sealed class ComponentRegistrationBuilder : RegistrationBuilder
    {
        private readonly object _instance;

        internal ComponentRegistrationBuilder(object instance) : base(instance.GetType(), Lifetime.Singleton)
        {
            _instance = instance;
        }

        internal override object Spawn(Container container)
        {
            if (_instance != null)
            {
                return _instance;
            }
            var go = new GameObject(ImplementationType.Name);
            return go.AddComponent(ImplementationType);
        }

        internal override bool InjectSpawned => true;

        // A registered existing component is injected when the container is built.
        internal override bool EagerInject => _instance != null;
    }

    public static class ContainerBuilderUnityExtensions
    {
        public static RegistrationBuilder RegisterComponent<TInterface>(this IContainerBuilder builder, TInterface component)
        {
            if (component == null || (component is UnityEngine.Object unityObject && unityObject == null))
            {
                throw new VContainerException(typeof(TInterface), "RegisterComponent: the component is null");
            }
            return builder.Register(new ComponentRegistrationBuilder(component)).As(typeof(TInterface));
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

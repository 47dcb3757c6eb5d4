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

        private static LifetimeScope _pendingParent;
        private static Action<IContainerBuilder> _pendingInstallation;
        private Action<IContainerBuilder> _extraInstallation;

        public IObjectResolver Container { get; private set; }
        public LifetimeScope Parent { get; private set; }

        protected virtual void Awake()
        {
            if (_pendingParent != null)
            {
                Parent = _pendingParent;
                _extraInstallation = _pendingInstallation;
                _pendingParent = null;
                _pendingInstallation = null;
            }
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
            if (Parent != null && Parent.Container == null)
            {
                throw new VContainerException(Parent.GetType(), "The parent LifetimeScope has not been built");
            }
            var builder = new ContainerBuilder { Parent = Parent != null ? (Container)Parent.Container : null };
            Configure(builder);
            _extraInstallation?.Invoke(builder);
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

        public LifetimeScope CreateChild(Action<IContainerBuilder> installation = null)
        {
            return CreateChild<LifetimeScope>(installation);
        }

        public TScope CreateChild<TScope>(Action<IContainerBuilder> installation = null) where TScope : LifetimeScope
        {
            var childObject = new GameObject("LifetimeScope (Child)");
            childObject.SetActive(false);
            childObject.transform.SetParent(transform, false);
            var child = childObject.AddComponent<TScope>();
            _pendingParent = this;
            _pendingInstallation = installation;
            try
            {
                childObject.SetActive(true);
            }
            finally
            {
                _pendingParent = null;
                _pendingInstallation = null;
            }
            return child;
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
        private readonly string _gameObjectName;
        private Transform _parent;

        internal ComponentRegistrationBuilder(object instance) : base(instance.GetType(), Lifetime.Singleton)
        {
            _instance = instance;
        }

        internal ComponentRegistrationBuilder(Type implementationType, Lifetime lifetime, string gameObjectName)
            : base(implementationType, lifetime)
        {
            _gameObjectName = gameObjectName;
        }

        public ComponentRegistrationBuilder UnderTransform(Transform parent)
        {
            _parent = parent;
            return this;
        }

        internal override object Spawn(Container container)
        {
            if (_instance != null)
            {
                return _instance;
            }
            var go = new GameObject(_gameObjectName ?? ImplementationType.Name);
            if (_parent != null)
            {
                go.transform.SetParent(_parent, false);
            }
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

        public static ComponentRegistrationBuilder RegisterComponentOnNewGameObject<T>(this IContainerBuilder builder,
            Lifetime lifetime, string newGameObjectName = null) where T : Component
        {
            return builder.Register(new ComponentRegistrationBuilder(typeof(T), lifetime, newGameObjectName));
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

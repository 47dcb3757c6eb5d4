// Stand-in for the VContainer core (IObjectResolver, IContainerBuilder, registrations, [Inject]) (VContainer), written for this build; not VContainer's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace VContainer
{
    /// <summary>
    /// Only Singleton is declared; VContainer also has Transient and Scoped.
    /// </summary>
    public enum Lifetime
    {
        Singleton
    }

    [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field,
        AllowMultiple = false, Inherited = true)]
    public class InjectAttribute : Attribute
    {
    }

    public class VContainerException : Exception
    {
        /// <summary>
        /// invalidType is dropped here, whereas VContainer keeps it on the exception's InvalidType
        /// field.
        /// </summary>
        public VContainerException(Type invalidType, string message) : base(message)
        {
        }
    }

    public interface IObjectResolver
    {
        object Resolve(Type type);
        void Inject(object instance);
    }

    public static class IObjectResolverExtensions
    {
        public static T Resolve<T>(this IObjectResolver resolver)
        {
            return (T)resolver.Resolve(typeof(T));
        }
    }

    public interface IContainerBuilder
    {
        T Register<T>(T registrationBuilder) where T : RegistrationBuilder;
    }

    public class RegistrationBuilder
    {
        protected internal readonly Type ImplementationType;
        protected internal List<Type> InterfaceTypes;

        public RegistrationBuilder(Type implementationType, Lifetime lifetime)
        {
            ImplementationType = implementationType;
        }

        public virtual RegistrationBuilder AsImplementedInterfaces()
        {
            InterfaceTypes = InterfaceTypes ?? new List<Type>();
            InterfaceTypes.AddRange(ImplementationType.GetInterfaces());
            return this;
        }

        // The object that the registration resolves to.
        internal virtual object Spawn()
        {
            return null;
        }
    }

    public class ContainerBuilder : IContainerBuilder
    {
        internal readonly List<RegistrationBuilder> Builders = new List<RegistrationBuilder>();

        public T Register<T>(T registrationBuilder) where T : RegistrationBuilder
        {
            Builders.Add(registrationBuilder);
            return registrationBuilder;
        }

        // Every registered object is injected when the container is built.
        public IObjectResolver Build()
        {
            var container = new Container(Builders);
            foreach (var builder in Builders)
            {
                container.Inject(builder.Spawn());
            }
            return container;
        }
    }

    internal sealed class Container : IObjectResolver
    {
        private readonly Dictionary<Type, RegistrationBuilder> _map = new Dictionary<Type, RegistrationBuilder>();

        internal Container(IEnumerable<RegistrationBuilder> builders)
        {
            foreach (var builder in builders)
            {
                // InterfaceTypes stays null unless AsImplementedInterfaces was called, so such a
                // registration throws here; VContainer would register the implementation type
                // itself instead.
                foreach (var type in builder.InterfaceTypes)
                {
                    // As in VContainer, the last registration of a type wins for a single resolve.
                    _map[type] = builder;
                }
            }
        }

        public object Resolve(Type type)
        {
            if (_map.TryGetValue(type, out var builder))
            {
                return builder.Spawn();
            }
            throw new VContainerException(type, $"No such registration of type: {type}");
        }

        public void Inject(object instance)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var t = instance.GetType(); t != typeof(object); t = t.BaseType)
            {
                // Only [Inject] fields are set; VContainer also injects [Inject] methods and
                // properties.
                foreach (var field in t.GetFields(flags).Where(f => f.IsDefined(typeof(InjectAttribute), true)))
                {
                    field.SetValue(instance, Resolve(field.FieldType));
                }
            }
        }
    }
}

// Stand-in for the VContainer core (IObjectResolver, IContainerBuilder, registrations, [Inject]) (VContainer), written for this build; not VContainer's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace VContainer
{
    public enum Lifetime
    {
        Transient,
        Singleton
    }

    [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field,
        AllowMultiple = false, Inherited = true)]
    public class InjectAttribute : Attribute
    {
    }

    public class VContainerException : Exception
    {
        public readonly Type InvalidType;

        public VContainerException(Type invalidType, string message) : base(message)
        {
            InvalidType = invalidType;
        }
    }

    public interface IObjectResolver : IDisposable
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
        protected internal readonly Lifetime Lifetime;
        protected internal List<Type> InterfaceTypes;

        public RegistrationBuilder(Type implementationType, Lifetime lifetime)
        {
            ImplementationType = implementationType;
            Lifetime = lifetime;
        }

        public RegistrationBuilder As(params Type[] interfaceTypes)
        {
            foreach (var type in interfaceTypes)
            {
                AddInterfaceType(type);
            }
            return this;
        }

        public virtual RegistrationBuilder AsImplementedInterfaces()
        {
            InterfaceTypes = InterfaceTypes ?? new List<Type>();
            InterfaceTypes.AddRange(ImplementationType.GetInterfaces());
            return this;
        }

        protected void AddInterfaceType(Type interfaceType)
        {
            if (!interfaceType.IsAssignableFrom(ImplementationType))
            {
                throw new VContainerException(interfaceType, $"{ImplementationType} is not assignable from {interfaceType}");
            }
            InterfaceTypes = InterfaceTypes ?? new List<Type>();
            if (!InterfaceTypes.Contains(interfaceType))
            {
                InterfaceTypes.Add(interfaceType);
            }
        }

        // Makes the object of one resolve; the container injects it afterwards when InjectSpawned is true.
        internal virtual object Spawn(Container container)
        {
            return container.Construct(ImplementationType);
        }

        internal virtual bool InjectSpawned => false;

        internal virtual bool EagerInject => false;
    }

    public static class ContainerBuilderExtensions
    {
        public static RegistrationBuilder Register(this IContainerBuilder builder, Type type, Lifetime lifetime)
        {
            return builder.Register(new RegistrationBuilder(type, lifetime));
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

        public IObjectResolver Build()
        {
            var container = new Container(Builders);
            foreach (var registration in container.Registrations.Where(r => r.Builder.EagerInject))
            {
                container.ResolveRegistration(registration);
            }
            return container;
        }
    }

    internal sealed class Registration
    {
        public RegistrationBuilder Builder;
        public object Instance;
        public bool Created;
    }

    internal sealed class Container : IObjectResolver
    {
        internal readonly List<Registration> Registrations = new List<Registration>();
        private readonly Dictionary<Type, List<Registration>> _map = new Dictionary<Type, List<Registration>>();
        private readonly HashSet<Registration> _resolving = new HashSet<Registration>();
        private readonly List<IDisposable> _disposables = new List<IDisposable>();

        internal Container(IEnumerable<RegistrationBuilder> builders)
        {
            foreach (var builder in builders)
            {
                var registration = new Registration { Builder = builder };
                Registrations.Add(registration);
                var types = builder.InterfaceTypes != null && builder.InterfaceTypes.Count > 0
                    ? builder.InterfaceTypes
                    : new List<Type> { builder.ImplementationType };
                foreach (var type in types.Distinct())
                {
                    if (!_map.TryGetValue(type, out var list))
                    {
                        _map[type] = list = new List<Registration>();
                    }
                    list.Add(registration);
                }
            }
        }

        public object Resolve(Type type)
        {
            if (TryResolve(type, out var resolved))
            {
                return resolved;
            }
            throw new VContainerException(type, $"No such registration of type: {type}");
        }

        public bool TryResolve(Type type, out object resolved)
        {
            if (type == typeof(IObjectResolver))
            {
                resolved = this;
                return true;
            }
            if (_map.TryGetValue(type, out var list))
            {
                // As in VContainer, the last registration of a type wins for a single resolve.
                resolved = ResolveRegistration(list[list.Count - 1]);
                return true;
            }
            if (type.IsGenericType)
            {
                var definition = type.GetGenericTypeDefinition();
                if (definition == typeof(IEnumerable<>) || definition == typeof(IReadOnlyList<>))
                {
                    var elementType = type.GetGenericArguments()[0];
                    var all = CollectAll(elementType);
                    var array = Array.CreateInstance(elementType, all.Count);
                    for (int i = 0; i < all.Count; i++)
                    {
                        array.SetValue(all[i], i);
                    }
                    resolved = array;
                    return true;
                }
            }
            resolved = null;
            return false;
        }

        private List<object> CollectAll(Type elementType)
        {
            var result = new List<object>();
            if (_map.TryGetValue(elementType, out var list))
            {
                result.AddRange(list.Select(ResolveRegistration));
            }
            return result;
        }

        internal object ResolveRegistration(Registration registration)
        {
            var builder = registration.Builder;
            if (builder.Lifetime != Lifetime.Transient && registration.Created)
            {
                return registration.Instance;
            }
            if (!_resolving.Add(registration))
            {
                throw new VContainerException(builder.ImplementationType, $"Circular dependency detected! type: {builder.ImplementationType}");
            }
            try
            {
                var instance = builder.Spawn(this);
                if (builder.Lifetime != Lifetime.Transient)
                {
                    registration.Instance = instance;
                    registration.Created = true;
                }
                if (builder.InjectSpawned)
                {
                    Inject(instance);
                }
                if (instance is IDisposable disposable && !_disposables.Contains(disposable))
                {
                    _disposables.Add(disposable);
                }
                return instance;
            }
            finally
            {
                _resolving.Remove(registration);
            }
        }

        internal object Construct(Type type)
        {
            if (typeof(UnityEngine.Component).IsAssignableFrom(type))
            {
                throw new VContainerException(type,
                    $"{type} is a Component and can't be made with new; use RegisterComponent / RegisterComponentOnNewGameObject");
            }
            if (type.IsAbstract || type.IsInterface)
            {
                throw new VContainerException(type, $"{type} is abstract and can't be constructed");
            }
            var constructors = type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            var constructor = constructors.FirstOrDefault(c => c.IsDefined(typeof(InjectAttribute), true))
                ?? constructors.Where(c => c.IsPublic).OrderByDescending(c => c.GetParameters().Length).FirstOrDefault()
                ?? constructors.OrderByDescending(c => c.GetParameters().Length).FirstOrDefault();
            object instance;
            if (constructor == null)
            {
                if (!type.IsValueType)
                {
                    throw new VContainerException(type, $"Type does not found injectable constructor, type: {type}");
                }
                instance = Activator.CreateInstance(type);
            }
            else
            {
                var arguments = ResolveParameters(constructor.GetParameters(), type);
                try
                {
                    instance = constructor.Invoke(arguments);
                }
                catch (TargetInvocationException e)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    throw;
                }
            }
            Inject(instance);
            return instance;
        }

        private object[] ResolveParameters(ParameterInfo[] parameters, Type owner)
        {
            var values = new object[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
            {
                var parameterType = parameters[i].ParameterType;
                if (!TryResolve(parameterType, out values[i]))
                {
                    throw new VContainerException(parameterType,
                        $"Failed to resolve {owner} : No such registration of type: {parameterType}");
                }
            }
            return values;
        }

        public void Inject(object instance)
        {
            if (instance == null)
            {
                return;
            }
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            var hierarchy = new List<Type>();
            for (var t = instance.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                hierarchy.Insert(0, t);
            }
            foreach (var t in hierarchy)
            {
                foreach (var field in t.GetFields(flags).Where(f => f.IsDefined(typeof(InjectAttribute), true)))
                {
                    field.SetValue(instance, ResolveMember(field.FieldType, instance.GetType()));
                }
            }
            foreach (var t in hierarchy)
            {
                foreach (var property in t.GetProperties(flags).Where(p => p.IsDefined(typeof(InjectAttribute), true)))
                {
                    var setter = property.GetSetMethod(true);
                    if (setter == null)
                    {
                        throw new VContainerException(property.PropertyType, $"[Inject] property {property.Name} of {t} has no setter");
                    }
                    setter.Invoke(instance, new[] { ResolveMember(property.PropertyType, instance.GetType()) });
                }
            }
            foreach (var t in hierarchy)
            {
                foreach (var method in t.GetMethods(flags).Where(m => m.IsDefined(typeof(InjectAttribute), true)))
                {
                    try
                    {
                        method.Invoke(instance, ResolveParameters(method.GetParameters(), instance.GetType()));
                    }
                    catch (TargetInvocationException e)
                    {
                        System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    }
                }
            }
        }

        private object ResolveMember(Type memberType, Type owner)
        {
            if (TryResolve(memberType, out var value))
            {
                return value;
            }
            throw new VContainerException(memberType, $"Failed to resolve {owner} : No such registration of type: {memberType}");
        }

        public void Dispose()
        {
            var disposables = _disposables.ToArray();
            _disposables.Clear();
            for (int i = disposables.Length - 1; i >= 0; i--)
            {
                disposables[i].Dispose();
            }
        }
    }
}

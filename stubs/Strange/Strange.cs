// Small working replacement for strangeioc: [Inject] property injection, signals, commands bound to
// signals, views that register with their context, and mediators bound to views. Bindings of the
// first context are seen by the contexts started after it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using strange.extensions.command.impl;
using strange.extensions.context.impl;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

[AttributeUsage(AttributeTargets.Property)]
public sealed class Inject : Attribute { }

namespace strange.extensions.signal.impl
{
    public abstract class BaseSignal
    {
        /// <summary>Called on every dispatch with the payload, after the typed listeners.</summary>
        internal event Action<object[]> BaseListener;
        internal void DispatchBase(object[] args) => BaseListener?.Invoke(args);
    }

    public class Signal : BaseSignal
    {
        event Action listeners;
        public void AddListener(Action callback) => listeners += callback;
        public void RemoveListener(Action callback) => listeners -= callback;

        public void Dispatch()
        {
            listeners?.Invoke();
            DispatchBase(new object[0]);
        }
    }

    public class Signal<T> : BaseSignal
    {
        event Action<T> listeners;
        public void AddListener(Action<T> callback) => listeners += callback;
        public void RemoveListener(Action<T> callback) => listeners -= callback;

        public void Dispatch(T type1)
        {
            listeners?.Invoke(type1);
            DispatchBase(new object[] { type1 });
        }
    }

    public class Signal<T, U> : BaseSignal
    {
        event Action<T, U> listeners;
        public void AddListener(Action<T, U> callback) => listeners += callback;
        public void RemoveListener(Action<T, U> callback) => listeners -= callback;

        public void Dispatch(T type1, U type2)
        {
            listeners?.Invoke(type1, type2);
            DispatchBase(new object[] { type1, type2 });
        }
    }
}

namespace strange.extensions.injector.impl
{
    public class InjectionBinding
    {
        internal Type concrete;
        internal object value;
        internal bool singleton;

        internal InjectionBinding(Type key) { concrete = key; }

        public InjectionBinding To<T>()
        {
            concrete = typeof(T);
            return this;
        }

        public InjectionBinding ToValue(object value)
        {
            this.value = value;
            return this;
        }

        public InjectionBinding ToSingleton()
        {
            singleton = true;
            return this;
        }
    }

    public class InjectionBinder
    {
        readonly Dictionary<Type, InjectionBinding> bindings = new Dictionary<Type, InjectionBinding>();
        internal InjectionBinder parent;

        public InjectionBinding Bind<T>() => Bind(typeof(T));

        public InjectionBinding Bind(Type type) => bindings[type] = new InjectionBinding(type);

        public T GetInstance<T>() => (T)GetInstance(typeof(T));

        /// <summary>A singleton is made and injected on first request; other types anew each time.</summary>
        public object GetInstance(Type type)
        {
            for (InjectionBinder binder = this; binder != null; binder = binder.parent)
            {
                if (!binder.bindings.TryGetValue(type, out InjectionBinding binding))
                    continue;
                if (binding.value != null)
                    return binding.value;
                object instance = Activator.CreateInstance(binding.concrete);
                if (binding.singleton)
                    binding.value = instance;
                binder.InjectInto(instance);
                return instance;
            }
            // A missing binding throws InvalidOperationException here, where strangeioc throws its
            // own InjectionException, so a catch for that type will not see this one.
            throw new InvalidOperationException("No binding for " + type);
        }

        /// <summary>Fills the [Inject] properties; the extra values are matched by type first.</summary>
        public void InjectInto(object target, IEnumerable<object> extra = null)
        {
            foreach (PropertyInfo property in target.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!property.IsDefined(typeof(Inject), true) || property.SetMethod == null)
                    continue;
                object value = extra?.FirstOrDefault(property.PropertyType.IsInstanceOfType) ?? GetInstance(property.PropertyType);
                property.SetValue(target, value);
            }
        }
    }
}

namespace strange.extensions.command.impl
{
    using strange.extensions.injector.impl;

    public class Command
    {
        static readonly HashSet<Command> retained = new HashSet<Command>();
        public virtual void Execute() { }

        /// <summary>Keeps the command alive after Execute until Release.</summary>
        public void Retain()
        {
            retained.Add(this);
        }

        public void Release()
        {
            retained.Remove(this);
        }
    }

    public class CommandBinding
    {
        readonly BaseSignal signal;
        readonly InjectionBinder injectionBinder;

        internal CommandBinding(BaseSignal signal, InjectionBinder injectionBinder)
        {
            this.signal = signal;
            this.injectionBinder = injectionBinder;
        }

        /// <summary>Each dispatch creates, injects (the payload by type too) and runs a command.</summary>
        public CommandBinding To<T>() where T : Command
        {
            signal.BaseListener += args =>
            {
                Command command = Activator.CreateInstance<T>();
                injectionBinder.InjectInto(command, args);
                command.Execute();
            };
            return this;
        }
    }

    public class CommandBinder
    {
        readonly InjectionBinder injectionBinder;
        internal CommandBinder(InjectionBinder injectionBinder) { this.injectionBinder = injectionBinder; }

        /// <summary>Binds the signal as a singleton too, so it can be injected.</summary>
        public CommandBinding Bind<T>() where T : BaseSignal
        {
            injectionBinder.Bind<T>().ToSingleton();
            return new CommandBinding(injectionBinder.GetInstance<T>(), injectionBinder);
        }
    }
}

namespace strange.extensions.mediation.impl
{
    using strange.extensions.injector.impl;

    public class View : MonoBehaviour
    {
        MVCSContext context;

        protected virtual void Awake() => Register();

        /// <summary>Registers here when a subclass's Awake skipped the base one.</summary>
        protected virtual void Start()
        {
            if (context == null)
                Register();
        }

        protected virtual void OnDestroy() => context?.mediationBinder.Remove(this);

        void Register()
        {
            ContextView contextView = null;
            for (Transform t = transform; t != null && contextView == null; t = t.parent)
                contextView = t.GetComponent<ContextView>();
            context = contextView?.context ?? MVCSContext.firstContext;
            context?.mediationBinder.Add(this);
        }
    }

    public class Mediator : MonoBehaviour
    {
        public virtual void PreRegister() { }
        public virtual void OnRegister() { }
        public virtual void OnRemove() { }
    }

    public class MediationBinding
    {
        internal readonly List<Type> mediators = new List<Type>();

        public MediationBinding To<T>() where T : Mediator
        {
            mediators.Add(typeof(T));
            return this;
        }
    }

    public class MediationBinder
    {
        readonly Dictionary<Type, MediationBinding> bindings = new Dictionary<Type, MediationBinding>();
        readonly InjectionBinder injectionBinder;
        internal MediationBinder(InjectionBinder injectionBinder) { this.injectionBinder = injectionBinder; }

        public MediationBinding Bind<T>() where T : View => bindings[typeof(T)] = new MediationBinding();

        /// <summary>Adds the view's mediators to its object, injects them (the view too) and
        /// registers them.</summary>
        internal void Add(View view)
        {
            if (!bindings.TryGetValue(view.GetType(), out MediationBinding binding))
                return;
            foreach (Type type in binding.mediators)
            {
                var mediator = (Mediator)view.gameObject.AddComponent(type);
                injectionBinder.InjectInto(mediator, new object[] { view });
                mediator.PreRegister();
                mediator.OnRegister();
            }
        }

        internal void Remove(View view)
        {
            if (!bindings.TryGetValue(view.GetType(), out MediationBinding binding))
                return;
            foreach (Mediator mediator in view.gameObject.components.OfType<Mediator>().Where(m => binding.mediators.Contains(m.GetType())))
                mediator.OnRemove();
        }
    }
}

namespace strange.extensions.context.impl
{
    using strange.extensions.injector.impl;

    public class ContextView : MonoBehaviour
    {
        public MVCSContext context { get; set; }

        protected virtual void OnDestroy() => context?.OnRemove();
    }

    public class MVCSContext
    {
        internal static MVCSContext firstContext;

        public GameObject contextView { get; private set; }
        public InjectionBinder injectionBinder { get; } = new InjectionBinder();
        public CommandBinder commandBinder { get; }
        public MediationBinder mediationBinder { get; }

        public MVCSContext()
        {
            commandBinder = new CommandBinder(injectionBinder);
            mediationBinder = new MediationBinder(injectionBinder);
        }

        /// <summary>Maps the bindings, then launches.</summary>
        public MVCSContext Start(GameObject contextView)
        {
            this.contextView = contextView;
            if (firstContext == null)
                firstContext = this;
            else
                injectionBinder.parent = firstContext.injectionBinder;
            mapBindings();
            Launch();
            return this;
        }

        protected virtual void mapBindings() { }
        public virtual void Launch() { }

        public virtual void OnRemove()
        {
            if (firstContext == this)
                firstContext = null;
        }
    }
}

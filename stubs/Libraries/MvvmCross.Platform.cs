// Stand-in for MvvmCross.Platform (MvvmCross 5): the IoC container, the main thread dispatcher,
// value converters, tracing and plugin bootstrapping, with only the members Misania calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace MvvmCross.Platform
{
	/// <summary>
	/// The IoC container: types are built through the public constructor with the most
	/// parameters that can all be resolved.
	/// </summary>
	public static class Mvx
	{
		private static readonly Dictionary<Type, Func<object>> _resolvers = new Dictionary<Type, Func<object>>();

		public static void RegisterType<TInterface, TType>() where TType : class, TInterface
		{
			Register(typeof(TInterface), () => IocConstruct(typeof(TType)));
		}

		public static void RegisterSingleton<TInterface>(TInterface instance)
		{
			Register(typeof(TInterface), () => instance);
		}

		public static void LazyConstructAndRegisterSingleton<TInterface, TType>() where TType : class, TInterface
		{
			var lazy = new Lazy<object>(() => IocConstruct(typeof(TType)));
			Register(typeof(TInterface), () => lazy.Value);
		}

		public static bool CanResolve<T>()
		{
			lock (_resolvers)
			{
				return _resolvers.ContainsKey(typeof(T));
			}
		}

		public static T Resolve<T>() => (T)Resolve(typeof(T));

		public static object Resolve(Type type)
		{
			Func<object> resolver;
			lock (_resolvers)
			{
				if (!_resolvers.TryGetValue(type, out resolver))
				{
					// Resolving an unregistered type throws InvalidOperationException in this
					// stub; MvvmCross throws its own MvxIoCResolveException.
					throw new InvalidOperationException($"Nothing is registered for {type.FullName}");
				}
			}
			return resolver();
		}

		public static T IocConstruct<T>() => (T)IocConstruct(typeof(T));

		public static object IocConstruct(Type type)
		{
			var constructor = type.GetConstructors()
				.OrderByDescending(c => c.GetParameters().Length)
				.FirstOrDefault(c => c.GetParameters().All(p => IsRegistered(p.ParameterType)))
				?? throw new InvalidOperationException($"No constructor of {type.FullName} can be resolved");
			return constructor.Invoke(constructor.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray());
		}

		private static bool IsRegistered(Type type)
		{
			lock (_resolvers)
			{
				return _resolvers.ContainsKey(type);
			}
		}

		private static void Register(Type type, Func<object> resolver)
		{
			lock (_resolvers)
			{
				_resolvers[type] = resolver;
			}
		}
	}
}

namespace MvvmCross.Platform.Core
{
	public interface IMvxMainThreadDispatcher
	{
		bool RequestMainThreadAction(Action action);
	}
}

namespace MvvmCross.Platform.Converters
{
	public interface IMvxValueConverter
	{
		object Convert(object value, Type targetType, object parameter, CultureInfo culture);
	}

	public abstract class MvxValueConverter<TFrom, TTo> : IMvxValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return Convert((TFrom)value, targetType, parameter, culture);
		}

		protected abstract TTo Convert(TFrom value, Type targetType, object parameter, CultureInfo culture);
	}

	/// <summary>
	/// The converters a binding can name, "Visibility" for MvxVisibilityValueConverter.
	/// </summary>
	public static class MvxValueConverterRegistry
	{
		public static readonly Dictionary<string, IMvxValueConverter> Converters = new Dictionary<string, IMvxValueConverter>();

		public static void Fill(Assembly assembly)
		{
			foreach (var type in assembly.GetTypes().Where(t => !t.IsAbstract && typeof(IMvxValueConverter).IsAssignableFrom(t)
				&& t.Name.EndsWith("ValueConverter") && t.GetConstructor(Type.EmptyTypes) != null))
			{
				var name = type.Name.Substring(0, type.Name.Length - "ValueConverter".Length);
				Converters[name.StartsWith("Mvx") ? name.Substring(3) : name] = (IMvxValueConverter)Activator.CreateInstance(type);
			}
		}
	}
}

namespace MvvmCross.Platform.Platform
{
	public enum MvxTraceLevel
	{
		Diagnostic,
		Warning,
		Error
	}

	public interface IMvxTrace
	{
		void Trace(MvxTraceLevel level, string tag, Func<string> message);
		void Trace(MvxTraceLevel level, string tag, string message);
		void Trace(MvxTraceLevel level, string tag, string message, params object[] args);
	}

	public interface IMvxBootstrapAction
	{
		void Run();
	}
}

namespace MvvmCross.Platform.Plugins
{
	public interface IMvxPluginLoader
	{
		void EnsureLoaded();
	}

	public interface IMvxPlugin
	{
		void Load();
	}

	/// <summary>
	/// Loads a plugin's platform part, the class "Plugin" in the namespace "{plugin}.Droid",
	/// from the loaded assemblies, as MvvmCross finds a plugin's platform assembly.
	/// </summary>
	public abstract class MvxPluginLoader : IMvxPluginLoader
	{
		public virtual void EnsureLoaded()
		{
			var name = GetType().Namespace + ".Droid.Plugin";
			var platformPlugin = AppDomain.CurrentDomain.GetAssemblies()
				.Select(a => a.GetType(name, false))
				.FirstOrDefault(t => t != null && typeof(IMvxPlugin).IsAssignableFrom(t));
			if (platformPlugin != null)
			{
				((IMvxPlugin)Activator.CreateInstance(platformPlugin)).Load();
			}
		}
	}

	public class MvxPluginBootstrapAction<TLoader> : Platform.IMvxBootstrapAction
		where TLoader : IMvxPluginLoader, new()
	{
		public virtual void Run()
		{
			new TLoader().EnsureLoaded();
		}
	}
}

namespace MvvmCross.Platform.UI
{
	/// <summary>
	/// Only Visible and Collapsed exist in this stub; the MvvmCross enum also has Hidden.
	/// </summary>
	public enum MvxVisibility
	{
		Visible,
		Collapsed
	}
}

// Stand-in for MvvmCross.Core (MvvmCross 5): view models, navigation requests, commands and the
// application, with only the members Misania calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Input;
using MvvmCross.Core.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;

namespace MvvmCross.Core.ViewModels
{
	public interface IMvxViewModel : INotifyPropertyChanged
	{
		void Start();
		void ViewAppeared();
	}

	public interface IMvxViewModel<TParameter> : IMvxViewModel
	{
		void Prepare(TParameter parameter);
	}

	public interface IMvxBundle
	{
		IDictionary<string, string> Data { get; }
	}

	public class MvxBundle : IMvxBundle
	{
		public MvxBundle(IDictionary<string, string> data)
		{
			Data = data;
		}

		public IDictionary<string, string> Data { get; }
	}

	public class MvxViewModelRequest
	{
		public MvxViewModelRequest(Type viewModelType, IDictionary<string, string> presentationValues, object parameter)
		{
			ViewModelType = viewModelType;
			PresentationValues = presentationValues;
			Parameter = parameter;
		}

		public Type ViewModelType { get; }
		public IDictionary<string, string> PresentationValues { get; }
		public object Parameter { get; }
	}

	public class MvxPresentationHint
	{
	}

	/// <summary>
	/// Property changes are raised on the main thread when a dispatcher is registered, as
	/// MvvmCross does by default.
	/// </summary>
	public abstract class MvxNotifyPropertyChanged : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected void RaisePropertyChanged<T>(Expression<Func<T>> property)
		{
			RaisePropertyChanged(((MemberExpression)property.Body).Member.Name);
		}

		protected void RaisePropertyChanged(string propertyName)
		{
			void Raise() => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
			if (Mvx.CanResolve<IMvxMainThreadDispatcher>())
			{
				Mvx.Resolve<IMvxMainThreadDispatcher>().RequestMainThreadAction(Raise);
			}
			else
			{
				Raise();
			}
		}
	}

	public abstract class MvxNavigatingObject : MvxNotifyPropertyChanged
	{
		protected bool ShowViewModel<TViewModel>(IMvxBundle presentationBundle = null) where TViewModel : IMvxViewModel
		{
			return Show(typeof(TViewModel), presentationBundle, null);
		}

		protected bool ShowViewModel<TViewModel, TParameter>(TParameter parameter, IMvxBundle presentationBundle = null)
			where TViewModel : IMvxViewModel<TParameter>
		{
			return Show(typeof(TViewModel), presentationBundle, parameter);
		}

		private static bool Show(Type viewModelType, IMvxBundle presentationBundle, object parameter)
		{
			return Mvx.Resolve<IMvxViewDispatcher>()
				.ShowViewModel(new MvxViewModelRequest(viewModelType, presentationBundle?.Data, parameter));
		}
	}

	public abstract class MvxViewModel : MvxNavigatingObject, IMvxViewModel
	{
		public virtual void Start()
		{
		}

		public virtual void ViewAppeared()
		{
		}
	}

	/// <summary>
	/// Builds a requested view model: IoC construction, Prepare(parameter), Init() when the view
	/// model has one (not awaited, as MvvmCross calls it), then Start().
	/// </summary>
	public static class MvxViewModelLoader
	{
		public static IMvxViewModel LoadViewModel(MvxViewModelRequest request)
		{
			var viewModel = (IMvxViewModel)Mvx.IocConstruct(request.ViewModelType);
			var withParameter = request.ViewModelType.GetInterfaces()
				.FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IMvxViewModel<>));
			withParameter?.GetMethod("Prepare").Invoke(viewModel, new[] { request.Parameter });
			// Only a parameterless Init is called here, whereas MvvmCross 5 also calls an Init
			// that takes parameters and fills them from the navigation values.
			request.ViewModelType.GetMethod("Init", Type.EmptyTypes)?.Invoke(viewModel, null);
			viewModel.Start();
			return viewModel;
		}
	}

	public interface IMvxCommand : ICommand
	{
	}

	public class MvxCommand<T> : IMvxCommand
	{
		private readonly Action<T> _execute;

		public MvxCommand(Action<T> execute)
		{
			_execute = execute;
		}

		public event EventHandler CanExecuteChanged
		{
			// Handlers are dropped here, whereas MvvmCross's MvxCommand keeps them and raises
			// CanExecuteChanged when RaiseCanExecuteChanged is called.
			add { }
			remove { }
		}

		/// <summary>
		/// Always true here, which is what MvvmCross gives when no canExecute predicate is passed;
		/// this stub takes no predicate at all.
		/// </summary>
		public bool CanExecute(object parameter) => true;

		public void Execute(object parameter) => _execute((T)parameter);
	}

	public class MvxCommand : MvxCommand<object>
	{
		public MvxCommand(Action execute) : base(_ => execute())
		{
		}
	}

	public interface IMvxApplication
	{
		void Initialize();
	}

	public abstract class MvxApplication : IMvxApplication
	{
		public virtual void Initialize()
		{
		}
	}

	public interface IMvxAppStart
	{
		void Start(object hint = null);
	}
}

namespace MvvmCross.Core.Views
{
	/// <summary>
	/// Hands view model requests to the platform's presenter.
	/// </summary>
	public interface IMvxViewDispatcher
	{
		bool ShowViewModel(Core.ViewModels.MvxViewModelRequest request);
	}
}

using System;
using System.Collections.Generic;
using System.Reflection;
using Android.Runtime;
using Android.Support.V4.App;
using MvvmCross.Droid.Shared.Presenter;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Droid.Views;

namespace Misania.Droid.Presenters
{
	/// <summary>
	/// Fragment presenter that can unwind the back stack to its root entry before or instead of
	/// showing a fragment.
	/// </summary>
	public class MisaniaPresenter : MvxFragmentsPresenter
    {
        private FragmentManager _fragmentManager;

        public MisaniaPresenter(IEnumerable<Assembly> AndroidViewAssemblies) : base(AndroidViewAssemblies)
        {
        }

        public void RegisterFragmentManager(FragmentManager fragmentManager)
        {
            _fragmentManager = fragmentManager;
        }
		
        protected override void ShowFragment(MvvmCross.Core.ViewModels.MvxViewModelRequest request)
        {
            // With "ClearBackstack" the stack is unwound and then the fragment is shown. With
            // "GoToDefault" it is only unwound, leaving the root fragment visible. Both happen
            // only when a fragment is shown and the requested type differs from its view model's.
            if (request.PresentationValues != null && request.PresentationValues.ContainsKey("NavigationMode"))
            {
                if ((request.PresentationValues["NavigationMode"] == "ClearBackstack") || (request.PresentationValues["NavigationMode"] == "GoToDefault"))
                {
                    if (CurrentFragment != null && request.ViewModelType != CurrentFragment.ViewModel.GetType())
                    {
                        PopBackstackToDefault(request.ViewModelType);
                       
						if (request.PresentationValues["NavigationMode"] == "GoToDefault")
						{
							return;
						}
                    }

                }
            }

            base.ShowFragment(request);
        }
		
        private void PopBackstackToDefault(Type requestedViewModel) 
        {
		    // PopBackStack is asynchronous, so the count stays fixed during the loop and it pops
		    // count - 1 times. For example, 4 entries give 3 pops and leave 1.
		    for (int i = 1; i < _fragmentManager.BackStackEntryCount; i++)
		    {
			    _fragmentManager.PopBackStack();
		    }
        }

        /// <summary>
        /// Null when content_frame holds no MvxFragment.
        /// </summary>
        protected MvxFragment CurrentFragment => _fragmentManager.FindFragmentById(Resource.Id.content_frame) as MvxFragment;
    }
}

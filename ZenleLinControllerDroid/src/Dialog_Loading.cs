using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;

namespace ZenleLin_Controller_Droid
{
	/// <summary>
	/// The spinner animation runs only if the host set context before the dialog was shown.
	/// </summary>
	class Dialog_Loading : DialogFragment
	{
		public Context context;

		public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);

			// Inflate the structure of the dialog
			View view = inflater.Inflate(Resource.Layout.Dialog_Loading, container, false);

			// A null context leaves the image still.
			if (context != null)
			{
				Animation newAnim = AnimationUtils.LoadAnimation(context, Resource.Animation.anim_spinner);
				ImageView spinnerImage = view.FindViewById<ImageView>(Resource.Id.imageView1);
				spinnerImage.StartAnimation(newAnim);
			}

			// Now that it's all setup, remove the default title
			Dialog.Window.RequestFeature(WindowFeatures.NoTitle);

			// return the dialog box
			return view;
		}
	}
}

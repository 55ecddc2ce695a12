// Stand-in for Android (Mono.Android): Android.App, activities on the device's back stack, and dialogs.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Database;
using Android.Host;
using Android.OS;
using Android.Views;

namespace Android.App
{
	public enum Result { Canceled = 0, Ok = -1, FirstUser = 1 }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public string Icon { get; set; }
		public bool MainLauncher { get; set; }
		public Android.Content.PM.LaunchMode LaunchMode { get; set; }
	}

	public class Activity : Context
	{
		internal Activity caller;
		internal int requestCode = -1;
		Result resultCode = Result.Canceled;
		Intent resultData;

		public Intent Intent { get; internal set; }
		/// <summary>The views of the layout set by SetContentView, and its name.</summary>
		public View ContentView { get; private set; }
		public string LayoutName { get; private set; }

		protected internal virtual void OnCreate(Bundle savedInstanceState) { }
		protected internal virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }

		/// <summary>
		/// Ignores the feature and always returns true. On Android, the result tells whether the
		/// feature is supported, and calling it after content has been set throws.
		/// </summary>
		public bool RequestWindowFeature(WindowFeatures featureId) => true;
		public IWindowManager WindowManager => new Android.Views.WindowManager();

		public void SetContentView(int layoutResID)
		{
			ContentView = LayoutInflater.Inflate(GetType().Assembly, layoutResID, out var name);
			LayoutName = name;
			Device.Changed();
		}

		public T FindViewById<T>(int id) where T : View => (T)ContentView?.Find(id);

		public void StartActivity(Intent intent) => Device.Start(this, intent, -1);
		public void StartActivityForResult(Intent intent, int requestCode) => Device.Start(this, intent, requestCode);

		public void SetResult(Result resultCode) => SetResult(resultCode, null);
		public void SetResult(Result resultCode, Intent data) { this.resultCode = resultCode; resultData = data; }

		public void Finish()
		{
			if (Device.Remove(this) && caller != null && requestCode >= 0)
				Device.Ui(() => caller.OnActivityResult(requestCode, resultCode, resultData));
		}

		public void RunOnUiThread(Action action) => Device.Ui(action);

		/// <summary>
		/// Ignores the projection, selection, arguments and sort order, and answers only a one-row
		/// cursor built from the uri. Android's ManagedQuery passes all of them to the content
		/// provider.
		/// </summary>
		public ICursor ManagedQuery(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
			=> Device.QueryContact(uri);
	}

	public class Dialog : Java.Lang.Object
	{
		public string Title { get; protected set; } = "";
		public string Message { get; protected set; } = "";
		public void Show() => Device.ShowDialog(this);
		public void Dismiss() => Device.CloseDialog(this);
	}

	public class AlertDialog : Dialog
	{
		EventHandler<DialogClickEventArgs> positiveHandler;

		protected AlertDialog() { }

		public string PositiveButton { get; private set; }

		/// <summary>Presses the dialog's positive button: the dialog closes and its handler runs.</summary>
		internal void PressPositive()
		{
			Dismiss();
			positiveHandler?.Invoke(this, new DialogClickEventArgs(-1));
		}

		public class Builder
		{
			readonly AlertDialog dialog = new AlertDialog();
			public Builder(Context context) { }
			public Builder SetTitle(string title) { dialog.Title = title ?? ""; return this; }
			public Builder SetMessage(string message) { dialog.Message = message ?? ""; return this; }
			public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
			{
				dialog.PositiveButton = text; dialog.positiveHandler = handler; return this;
			}
			/// <summary>
			/// Returns the same dialog on every call. Android's Builder creates a new AlertDialog
			/// each time.
			/// </summary>
			public AlertDialog Create() => dialog;
		}
	}

	public class ProgressDialog : AlertDialog
	{
		public ProgressDialog(Context context) { }
		/// <summary>
		/// The flag is ignored: the back key in this stub still closes the dialog. On Android, it
		/// stays open after SetCancelable(false).
		/// </summary>
		public void SetCancelable(bool flag) { }

		public static ProgressDialog Show(Context context, string title, string message)
		{
			var dialog = new ProgressDialog(context) { Title = title ?? "", Message = message ?? "" };
			dialog.Show();
			return dialog;
		}
	}
}

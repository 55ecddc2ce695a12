// Stand-in for Android (Mono.Android): Android.Content, contexts, intents and preferences.
using System;
using System.Collections.Generic;
using Android.Host;
using Android.OS;

namespace Android.Content
{
	public enum FileCreationMode { Private = 0 }

	/// <summary>What an app reaches of the phone: its preferences and its screen.</summary>
	public abstract class Context : Java.Lang.Object
	{
		/// <summary>
		/// Returns the context itself. On Android, an activity's BaseContext is the separate
		/// context it wraps.
		/// </summary>
		public Context BaseContext => this;

		public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => Device.Preferences(name);

		public Res.Resources Resources => new Res.Resources();
	}

	public class Intent
	{
		public const string ActionPick = "android.intent.action.PICK";

		public Intent() { }
		public Intent(Context packageContext, Type type) => ComponentType = type;
		public Intent(Context packageContext, Java.Lang.Class cls) => ComponentType = cls.Type;
		public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }

		/// <summary>The activity the intent starts, when it names one.</summary>
		public Type ComponentType { get; }
		public string Action { get; }
		public Android.Net.Uri Data { get; internal set; }
		public Bundle Extras { get; private set; }

		public Intent PutExtras(Bundle extras)
		{
			Extras ??= new Bundle();
			Extras.PutAll(extras);
			return this;
		}
	}

	public class DialogClickEventArgs : EventArgs
	{
		public DialogClickEventArgs(int which) => Which = which;
		public int Which { get; }
	}

	public interface ISharedPreferences
	{
		ISharedPreferencesEditor Edit();
		string GetString(string key, string defValue);
	}

	public interface ISharedPreferencesEditor
	{
		ISharedPreferencesEditor PutString(string key, string value);
		ISharedPreferencesEditor Clear();
		bool Commit();
	}

	/// <summary>One named store of preferences, kept for the device's lifetime.</summary>
	internal sealed class SharedPreferences : ISharedPreferences
	{
		readonly Dictionary<string, string> values = new Dictionary<string, string>();

		public string GetString(string key, string defValue)
		{
			lock (values) return values.TryGetValue(key, out var v) ? v : defValue;
		}

		public ISharedPreferencesEditor Edit() => new Editor(this);

		sealed class Editor : ISharedPreferencesEditor
		{
			readonly SharedPreferences store;
			readonly Dictionary<string, string> puts = new Dictionary<string, string>();
			bool clear;
			public Editor(SharedPreferences store) => this.store = store;
			public ISharedPreferencesEditor PutString(string key, string value) { puts[key] = value; return this; }
			public ISharedPreferencesEditor Clear() { clear = true; return this; }
			/// <summary>
			/// Always returns true and keeps values only in memory. Android's Commit writes them to
			/// storage and returns false if the write fails.
			/// </summary>
			public bool Commit()
			{
				lock (store.values)
				{
					if (clear) store.values.Clear();
					foreach (var kv in puts) store.values[kv.Key] = kv.Value;
				}
				clear = false;
				puts.Clear();
				return true;
			}
		}
	}
}

namespace Android.Content.PM
{
	public enum LaunchMode { Multiple = 0, SingleTop = 1, SingleTask = 2, SingleInstance = 3 }
}

namespace Android.Content.Res
{
	public class Resources
	{
		public Android.Util.DisplayMetrics DisplayMetrics => new Android.Util.DisplayMetrics { WidthPixels = Device.Width, HeightPixels = Device.Height };
	}
}

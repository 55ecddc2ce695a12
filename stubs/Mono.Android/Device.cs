// Stand-in for Android (Mono.Android): the phone itself. One device a process, as there is one phone:
// its back stack, the dialogs on its screen, its preferences, its screen size and contacts,
// the UI thread (UI work runs one piece at a time), and the user's hands (tap, type, ok, pick, back).
using System;
using System.Collections.Generic;
using Stopwatch = System.Diagnostics.Stopwatch;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Database;
using Android.Views;
using Android.Widget;
using ContactsPhone = Android.Provider.ContactsContract.CommonDataKinds.Phone;

namespace Android.Host
{
	public static class Device
	{
		static readonly object ui = new object();
		static readonly List<Activity> stack = new List<Activity>();
		static readonly List<Dialog> dialogs = new List<Dialog>();
		static readonly Dictionary<string, SharedPreferences> preferences = new Dictionary<string, SharedPreferences>();
		static (Activity caller, int requestCode)? picker;
		static int loads;
		static long version;

		public static int Width { get; private set; } = 480;
		public static int Height { get; private set; } = 800;
		/// <summary>The phone's contacts: name and number.</summary>
		public static List<(string Name, string Number)> Contacts { get; } = new List<(string, string)>();

		/// <summary>A new phone: nothing running, nothing saved, the given screen.</summary>
		public static void Reset(int width = 480, int height = 800)
		{
			lock (ui)
			{
				stack.Clear(); dialogs.Clear(); preferences.Clear(); Contacts.Clear();
				picker = null; Width = width; Height = height;
				Changed();
			}
		}

		public static IReadOnlyList<Activity> Stack { get { lock (ui) return stack.ToList(); } }
		public static Activity Top { get { lock (ui) return stack.LastOrDefault(); } }
		public static IReadOnlyList<Dialog> Dialogs { get { lock (ui) return dialogs.ToList(); } }
		public static bool PickerOpen { get { lock (ui) return picker != null; } }
		/// <summary>A progress dialog or a page load is on screen.</summary>
		public static bool Busy { get { lock (ui) return loads > 0 || dialogs.Any(d => d is ProgressDialog); } }

		internal static void Changed() => Interlocked.Increment(ref version);

		/// <summary>Runs a piece of UI work; pieces never overlap.</summary>
		public static void Ui(Action action)
		{
			lock (ui) { action(); Changed(); }
		}

		internal static ISharedPreferences Preferences(string name)
		{
			lock (preferences)
			{
				if (!preferences.TryGetValue(name, out var store)) preferences[name] = store = new SharedPreferences();
				return store;
			}
		}

		/// <summary>Starts an activity as the launcher does.</summary>
		public static Activity Launch(Type activity)
		{
			Start(null, new Intent(null, activity), -1);
			return Top;
		}

		internal static void Start(Activity from, Intent intent, int requestCode)
		{
			lock (ui)
			{
				Changed();
				if (intent.Action == Intent.ActionPick && Equals(intent.Data, ContactsPhone.ContentUri))
				{
					picker = (from, requestCode);
					return;
				}
				var type = intent.ComponentType ?? throw new ActivityNotFoundException("No Activity found to handle " + intent.Action);
				var attribute = type.GetCustomAttribute<ActivityAttribute>();
				int running = stack.FindIndex(a => a.GetType() == type);
				if (attribute?.LaunchMode == Android.Content.PM.LaunchMode.SingleTask && running >= 0)
				{
					stack.RemoveRange(running + 1, stack.Count - running - 1);
					return;
				}
				var activity = (Activity)Activator.CreateInstance(type);
				activity.Intent = intent;
				activity.caller = from;
				activity.requestCode = requestCode;
				stack.Add(activity);
				try { activity.OnCreate(null); }
				catch { stack.Remove(activity); throw; }
			}
		}

		internal static bool Remove(Activity activity)
		{
			lock (ui) { Changed(); return stack.Remove(activity); }
		}

		internal static void ShowDialog(Dialog dialog)
		{
			lock (ui) { if (!dialogs.Contains(dialog)) dialogs.Add(dialog); Changed(); }
		}

		internal static void CloseDialog(Dialog dialog)
		{
			lock (ui) { dialogs.Remove(dialog); Changed(); }
		}

		internal static void BeginLoad() { lock (ui) { loads++; Changed(); } }
		internal static void EndLoad() { lock (ui) { loads--; Changed(); } }

		internal static ICursor QueryContact(Android.Net.Uri uri)
		{
			string prefix = ContactsPhone.ContentUri + "/";
			string text = uri?.ToString() ?? "";
			lock (ui)
			{
				if (!text.StartsWith(prefix) || !int.TryParse(text.Substring(prefix.Length), out int n) || n < 0 || n >= Contacts.Count)
					return null;
				var row = new[] { n.ToString(), Contacts[n].Name, Contacts[n].Number };
				return new RowCursor(new[] { "_id", "display_name", "data1" }, new List<string[]> { row });
			}
		}

		// The user's hands.

		/// <summary>The view of the top activity whose android:id is that name, or null.</summary>
		public static T Find<T>(string id) where T : View
		{
			lock (ui) return (T)Top?.ContentView?.All().FirstOrDefault(v => v.IdName == id);
		}

		static T Touch<T>(string id) where T : View
		{
			if (dialogs.Count > 0 || picker != null)
				throw new InvalidOperationException("a dialog is open: taps reach only it");
			return Find<T>(id) ?? throw new InvalidOperationException("no " + typeof(T).Name + " " + id + " on screen");
		}

		public static void Tap(string id)
		{
			lock (ui) { var view = Touch<View>(id); if (view.Enabled) view.PerformClick(); }
		}

		public static void Type(string id, string text)
		{
			lock (ui) { var view = Touch<EditText>(id); if (view.Enabled) view.Text = text; }
		}

		public static void Item(string id, int position)
		{
			lock (ui)
			{
				var list = Touch<ListView>(id);
				if (position < 0 || position >= list.Count) throw new InvalidOperationException(id + " has no row " + position);
				list.PerformItemClick(position);
			}
		}

		/// <summary>Presses the button of the top dialog that has one.</summary>
		public static void Ok()
		{
			lock (ui)
			{
				var dialog = dialogs.OfType<AlertDialog>().LastOrDefault(d => d.PositiveButton != null)
					?? throw new InvalidOperationException("no dialog with a button on screen");
				dialog.PressPositive();
				Changed();
			}
		}

		/// <summary>Picks contact N in the open contact picker.</summary>
		public static void Pick(int n)
		{
			lock (ui)
			{
				var (caller, requestCode) = picker ?? throw new InvalidOperationException("the contact picker is not open");
				if (n < 0 || n >= Contacts.Count) throw new InvalidOperationException("no contact " + n);
				picker = null;
				var data = new Intent { Data = Android.Net.Uri.Parse(ContactsPhone.ContentUri + "/" + n) };
				caller?.OnActivityResult(requestCode, Result.Ok, data);
				Changed();
			}
		}

		/// <summary>The back key: closes the picker, else the top dialog, else the top activity.</summary>
		public static void Back()
		{
			lock (ui)
			{
				if (picker is var (caller, requestCode))
				{
					picker = null;
					caller?.OnActivityResult(requestCode, Result.Canceled, null);
				}
				else if (dialogs.Count > 0) dialogs.RemoveAt(dialogs.Count - 1);
				else Top?.Finish();
				Changed();
			}
		}

		/// <summary>Waits until the condition holds, for at most the time limit.</summary>
		public static bool WaitFor(Func<bool> condition, int milliseconds = 15000)
		{
			var clock = Stopwatch.StartNew();
			while (true)
			{
				lock (ui) if (condition()) return true;
				if (clock.ElapsedMilliseconds > milliseconds) return false;
				Thread.Sleep(20);
			}
		}

		/// <summary>Waits while a progress dialog or a page load is on screen, and until the screen keeps still.</summary>
		public static bool WaitIdle(int quietMilliseconds = 300, int milliseconds = 30000)
		{
			var clock = Stopwatch.StartNew();
			long seen = Interlocked.Read(ref version);
			var still = Stopwatch.StartNew();
			while (clock.ElapsedMilliseconds < milliseconds)
			{
				Thread.Sleep(20);
				long now = Interlocked.Read(ref version);
				if (now != seen || Busy) { seen = now; still.Restart(); }
				else if (still.ElapsedMilliseconds >= quietMilliseconds) return true;
			}
			return false;
		}
	}
}

namespace Android.Content
{
	public class ActivityNotFoundException : Exception
	{
		public ActivityNotFoundException(string message) : base(message) { }
	}
}

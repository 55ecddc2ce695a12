// Stand-in for Android (Mono.Android): small platform types the app uses.
using System;
using System.Collections.Generic;

namespace Java.Lang
{
	/// <summary>Base of Android's objects: activities, dialogs.</summary>
	public class Object : IDisposable
	{
		public Class Class => new Class(GetType());
		public bool IsDisposed { get; private set; }
		/// <summary>
		/// Only sets the flag, and the object stays usable. Mono.Android's Dispose releases the
		/// object's Java peer.
		/// </summary>
		public void Dispose() => IsDisposed = true;
	}

	/// <summary>A Java class: here, the .NET type behind it.</summary>
	public sealed class Class
	{
		internal Class(Type type) => Type = type;
		public Type Type { get; }
	}
}

namespace Android.Runtime
{
	public class JavaList<T> : List<T> { }
	public class JavaDictionary<K, V> : Dictionary<K, V> { }
}

namespace Android.Util
{
	public class AndroidException : Exception
	{
		public AndroidException() { }
		public AndroidException(string message) : base(message) { }
	}

	public class DisplayMetrics
	{
		public int WidthPixels { get; internal set; }
		public int HeightPixels { get; internal set; }
		/// <summary>
		/// Stays 1 here, since Resources fills in only the width and height. Android reports the
		/// screen's actual density.
		/// </summary>
		public float Density { get; internal set; } = 1f;
	}
}

namespace Android.OS
{
	public class Bundle
	{
		readonly Dictionary<string, string> values = new Dictionary<string, string>();
		public void PutString(string key, string value) => values[key] = value;
		public string GetString(string key) => values.TryGetValue(key, out var v) ? v : null;
		internal void PutAll(Bundle other) { foreach (var kv in other.values) values[kv.Key] = kv.Value; }
	}
}

namespace Android.Net
{
	public class Uri
	{
		readonly string text;
		Uri(string text) => this.text = text;
		public static Uri Parse(string uriString) => new Uri(uriString);
		public override string ToString() => text;
		public override bool Equals(object obj) => obj is Uri u && u.text == text;
		public override int GetHashCode() => text.GetHashCode();
	}
}

namespace Android.Database
{
	public interface ICursor : IDisposable
	{
		bool MoveToFirst();
		int GetColumnIndex(string columnName);
		string GetString(int columnIndex);
	}

	/// <summary>A cursor on rows held in memory.</summary>
	internal sealed class RowCursor : Java.Lang.Object, ICursor
	{
		readonly string[] columns;
		readonly List<string[]> rows;
		int position = -1;
		public RowCursor(string[] columns, List<string[]> rows) { this.columns = columns; this.rows = rows; }
		public bool MoveToFirst() { position = 0; return rows.Count > 0; }
		public int GetColumnIndex(string columnName) => Array.IndexOf(columns, columnName);
		public string GetString(int columnIndex) => rows[position][columnIndex];
	}
}

namespace Android.Provider
{
	public static class ContactsContract
	{
		public static class CommonDataKinds
		{
			public static class Phone
			{
				public static readonly Android.Net.Uri ContentUri = Android.Net.Uri.Parse("content://com.android.contacts/data/phones");
			}
		}
	}
}

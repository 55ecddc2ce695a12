// Stand-in for Android (Mono.Android): Android.Widget, the views the app's layouts hold, lists and their adapter.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Host;
using Android.Views;

namespace Android.Widget
{
	public class LinearLayout : ViewGroup { }
	public class RelativeLayout : ViewGroup { }

	public class TextView : View
	{
		string text = "";
		public string Text { get => text; set { text = value ?? ""; Device.Changed(); } }
	}

	public class EditText : TextView { }
	public class Button : TextView { }

	public class ImageView : View
	{
		public int ImageResource { get; private set; }
		public void SetImageResource(int resId) => ImageResource = resId;
	}

	public interface IListAdapter
	{
		int Count { get; }
		object GetItem(int position);
		View GetView(int position);
	}

	public abstract class AdapterView : ViewGroup
	{
		public class ItemClickEventArgs : EventArgs
		{
			public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
			{ Parent = parent; View = view; Position = position; Id = id; }
			public AdapterView Parent { get; }
			public View View { get; }
			public int Position { get; }
			public long Id { get; }
		}
	}

	public class ListView : AdapterView
	{
		IListAdapter adapter;
		public IListAdapter Adapter { get => adapter; set { adapter = value; Device.Changed(); } }
		public int Count => adapter?.Count ?? 0;

		public event EventHandler<ItemClickEventArgs> ItemClick;

		public object GetItemAtPosition(int position) => adapter.GetItem(position);

		/// <summary>The row view at a position, as the list shows it.</summary>
		public View GetChildAt(int position) => adapter.GetView(position);

		/// <summary>A tap on row N: ItemClick with that row's view, N and id N.</summary>
		public bool PerformItemClick(int position)
		{
			if (ItemClick == null) return false;
			ItemClick(this, new ItemClickEventArgs(this, GetChildAt(position), position, position));
			return true;
		}
	}

	/// <summary>Makes one row a map from a row layout: the value of each `from` key goes into its `to` view.</summary>
	public class SimpleAdapter : IListAdapter
	{
		readonly Context context;
		readonly IList<IDictionary<string, object>> data;
		readonly int resource;
		readonly string[] from;
		readonly int[] to;
		readonly Dictionary<int, View> rows = new Dictionary<int, View>();

		public SimpleAdapter(Context context, IList<IDictionary<string, object>> data, int resource, string[] from, int[] to)
		{
			this.context = context; this.data = data; this.resource = resource; this.from = from; this.to = to;
		}

		public int Count => data.Count;
		public object GetItem(int position) => data[position];

		public View GetView(int position)
		{
			lock (rows)
			{
				if (rows.TryGetValue(position, out var row)) return row;
				row = LayoutInflater.Inflate(context.GetType().Assembly, resource, out _);
				for (int i = 0; i < from.Length; i++)
				{
					if (!data[position].TryGetValue(from[i], out var value)) continue;
					switch (row.Find(to[i]))
					{
						case TextView text: text.Text = value?.ToString(); break;
						case ImageView image when value is int id: image.SetImageResource(id); break;
					}
				}
				return rows[position] = row;
			}
		}
	}
}

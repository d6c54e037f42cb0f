/*
 * Turns taps on the items of a bound linear layout into an ICommand call. The layout builds a
 * clicking adapter and hands it OnItemClick as a delegate. The adapter registers itself as click
 * listener on each item view it creates, and on a tap it passes the item's data context to that
 * delegate. The delegate runs ItemClick if the command allows it.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using MvvmCross.Base;
using MvvmCross.Platforms.Android.Binding.Views;
using System.Windows.Input;

namespace TaxiTabletUniversal.Droid.Controls
{
    [Register("TaxiTabletUniversal.Droid.Controls.MvxClickableLinearLayout")]
    public class MvxClickableLinearLayout : MvxLinearLayout
    {
        public MvxClickableLinearLayout(Context context, IAttributeSet attrs) : this(context, attrs, new MvxClickableLinearLayoutAdapter(context))
        {
        }

        public MvxClickableLinearLayout(Context context, IAttributeSet attrs, MvxClickableLinearLayoutAdapter adapter) : base(context, attrs, adapter)
        {
            // Read back through Adapter, so an adapter of another type leaves clicks unwired.
            var clickableAdapter = Adapter as MvxClickableLinearLayoutAdapter;

            if (null != clickableAdapter)
            {
                clickableAdapter.OnItemClick = OnItemClick;
            }
        }

        public ICommand ItemClick { get; set; }

        public void OnItemClick(object item)
        {
            if ((null != ItemClick) && (ItemClick.CanExecute(item)))
            {
                ItemClick.Execute(item);
            }
        }
    }

    public class MvxClickableLinearLayoutAdapter : MvxAdapterWithChangedEvent, View.IOnClickListener
    {
        public delegate void ItemClickDelegate(object item);
        public ItemClickDelegate OnItemClick;

        public MvxClickableLinearLayoutAdapter(Context context) : base(context)
        {
        }

        public void OnClick(View view)
        {
            // Taps on views whose Tag is not an IMvxDataConsumer are ignored.
            var item = view?.Tag as IMvxDataConsumer;
            if (null != item)
            {
                if (null != OnItemClick)
                    OnItemClick(item.DataContext);
            }
        }

        protected override View GetView(int position, View convertView, ViewGroup parent, int templateId)
        {
            var view = base.GetView(position, convertView, parent, templateId);

            // Set on new and recycled views alike, replacing any earlier listener on a reused
            // view.
            view.SetOnClickListener(this);

            return view;
        }
    }
}

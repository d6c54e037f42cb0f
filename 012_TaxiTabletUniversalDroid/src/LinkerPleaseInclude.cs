/*
 * Touches constructors, events and property accessors of Android widgets, MvvmCross services and
 * concurrent collections so that each one appears as a direct reference in compiled code.
 * Xamarin's linker keeps members that are referenced and may strip ones reached only through
 * reflection, such as binding targets found by name. The bodies read and write properties and
 * attach handlers to create those references. The values they compute are not used elsewhere in
 * this class.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Input;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.IoC;
using Object = Java.Lang.Object;

namespace TaxiTabletUniversal.Droid
{
    public class LinkerPleaseInclude
    {
        /// <summary>
        /// Generic over T so that each concurrent collection constructor, both empty and from a
        /// sequence, is referenced. The created instances are discarded.
        /// </summary>
        public void IncludeForJsonDeserialization<T>(IEnumerable<T> collection)
        {			
            new System.Collections.Concurrent.ConcurrentBag<T>();
            new System.Collections.Concurrent.ConcurrentBag<T>(collection);
            new System.Collections.Concurrent.ConcurrentQueue<T>();
            new System.Collections.Concurrent.ConcurrentQueue<T>(collection);
            new System.Collections.Concurrent.ConcurrentStack<T>();
            new System.Collections.Concurrent.ConcurrentStack<T>(collection);
        }

        /// <summary>
        /// Preserve from Android.Runtime tells the linker to keep this method even with no caller,
        /// and with it the MvvmCross constructors it names. The null arguments only fill the
        /// parameter lists so the constructors are named.
        /// </summary>
        [Preserve]
        public void IncludeMvvmcross64() {         
            new MvvmCross.Core.MvxSettings();
            new MvvmCross.Core.MvxStringToTypeParser();
            new MvvmCross.Plugin.MvxPluginManager(null);
            new MvvmCross.ViewModels.MvxViewModelLoader(null);
            new MvvmCross.Navigation.MvxNavigationService(null, null);
            new MvvmCross.ViewModels.MvxViewModelByNameLookup();
            new MvvmCross.ViewModels.MvxViewModelViewTypeFinder(null, null);
            new MvvmCross.ViewModels.MvxViewModelViewLookupBuilder();
            new MvvmCross.Commands.MvxCommandCollectionBuilder();
            new MvvmCross.ViewModels.MvxStringDictionaryNavigationSerializer();
            new MvvmCross.ViewModels.MvxChildViewModelCache();
            new MvvmCross.Commands.MvxWeakCommandHelper();
        }
       

        /// <summary>
        /// Each Include overload takes one widget type and touches the members a binding could use.
        /// Subscribing to an event references its add accessor. A read-modify-write such as
        /// Visibility + 1 or Text + "" references both the getter and the setter.
        /// </summary>
        public void Include(Button button)
        {
            button.Click += (s, e) => button.Text = button.Text + "";
            button.Visibility = button.Visibility + 1;
            button.Enabled = !button.Enabled;
        }

        public void Include(CheckBox checkBox)
        {
            // Keeps CheckedChange and both Checked accessors.
            checkBox.CheckedChange += (sender, args) => checkBox.Checked = !checkBox.Checked;
        }

        public void Include(Switch @switch)
        {
            @switch.CheckedChange += (sender, args) => @switch.Checked = !@switch.Checked;
        }

        public void Include(Android.Views.View view)
        {
            // View is the common base, so this keeps Click, ContentDescription and Visibility for
            // any view type.
            view.Click += (s, e) => view.ContentDescription = view.ContentDescription + "";
            view.Visibility = view.Visibility + 1;
        }

        public void Include(TextView textView)
        {
            // Keeps both TextChanged and AfterTextChanged, along with the Text and Hint accessors.
            textView.TextChanged += (sender, args) => textView.Text = textView.Text + "";
            textView.AfterTextChanged += (sender, args) => textView.Text = textView.Text + "";
            textView.Hint = textView.Hint + "";
            textView.Click += (s, e) => textView.Text = textView.Text + "";
        }

        public void Include(CheckedTextView text)
        {
            text.TextChanged += (sender, args) => text.Text = text.Text + "";
            text.Hint = text.Hint + "";
        }

        public void Include(CompoundButton compoundButton)
        {
            compoundButton.CheckedChange += (sender, args) => compoundButton.Checked = !compoundButton.Checked;
        }

        public void Include(SeekBar seekBar)
        {
            // Keeps ProgressChanged and the Progress getter and setter.
            seekBar.ProgressChanged += (sender, args) => seekBar.Progress = seekBar.Progress + 1;
        }

        public void Include(RadioGroup radioGroup)
        {
            radioGroup.CheckedChange += (sender, args) =>
            {
                // Check(int) is referenced through the handler's CheckedId argument.
                radioGroup.Check(args.CheckedId);
            };
        }

        public void Include(RadioButton radioButton)
        {
            radioButton.CheckedChange += (sender, args) =>
            {
                radioButton.Checked = args.IsChecked;
            };
        }

        public void Include(RatingBar ratingBar)
        {
            // Adding 0 still reads and writes Rating, so both accessors are kept.
            ratingBar.RatingBarChange += (sender, args) => ratingBar.Rating = (0 + ratingBar.Rating);
        }

        public void Include(Activity activity)
        {
            activity.Title = activity.Title + "";
        }

        public void Include(INotifyCollectionChanged changed)
        {
            changed.CollectionChanged += (s, e) =>
            {
                // Formatting every NotifyCollectionChangedEventArgs property reads each getter
                // once. The resulting string is discarded.
                var test = string.Format("{0}{1}{2}{3}{4}",
                              e.Action, e.NewItems, e.NewStartingIndex, e.OldItems, e.OldStartingIndex);
            };
        }

        public void Include(ICommand command)
        {
            // References CanExecuteChanged, CanExecute and Execute of ICommand.
            command.CanExecuteChanged += (s, e) =>
            {
                if (command.CanExecute(null))
                    command.Execute(null);
            };
        }

        public void Include(MvxPropertyInjector injector)
        {
            // Assigning to the parameter only references the parameterless constructor.
            injector = new MvxPropertyInjector();
        }

        public void Include(INotifyPropertyChanged changed)
        {
            changed.PropertyChanged += (sender, e) =>
            {
                var test = e.PropertyName;
            };
        }

        public void Include(MvxTaskBasedBindingContext context)
        {
            // Both Dispose on an instance and the parameterless constructor are referenced.
            context.Dispose();
            new MvxTaskBasedBindingContext().Dispose();
        }

        public void Include(
            MvvmCross.Navigation.MvxNavigationService service,
            MvvmCross.ViewModels.IMvxViewModelLoader loader)
        {
            // Names the two-argument MvxNavigationService constructor with the loader interface
            // type.
            service = new MvvmCross.Navigation.MvxNavigationService(null, loader);
        }

        public void Include(ImageButton imageButton)
        {
            imageButton.Click += (s, e) => imageButton.ContentDescription = imageButton.ContentDescription + string.Empty;
            imageButton.Visibility = imageButton.Visibility + 1;
            imageButton.Enabled = !imageButton.Enabled;
        }

        public void Include(ToggleButton toggleButton)
        {
            toggleButton.Click += (s, e) => toggleButton.Text = toggleButton.Text + string.Empty;
            // ToggleButton adds TextOn, TextOff and Checked to the Button members.
            toggleButton.Checked = !toggleButton.Checked;
            toggleButton.TextChanged += (sender, args) => toggleButton.Text = string.Empty + toggleButton.Text;
            toggleButton.TextOff = string.Empty + toggleButton.TextOff;
            toggleButton.TextOn = string.Empty + toggleButton.TextOn;
            toggleButton.Visibility = toggleButton.Visibility + 1;
            toggleButton.Enabled = !toggleButton.Enabled;
        }

        public void Include(EditText editText)
        {
            editText.TextChanged += (sender, args) => editText.Text = editText.Text + "";
            editText.AfterTextChanged += (sender, args) => editText.Text = editText.Text + "";
            editText.Hint = editText.Hint + "";
            editText.Click += (s, e) => editText.Text = editText.Text + "";
        }

        /// <summary>
        /// GridLayout, RelativeLayout and ScrollView get the same Click, ContentDescription and
        /// Visibility references as View.
        /// </summary>
        public void Include(GridLayout gridLayout)
        {
            gridLayout.Click += (s, e) => gridLayout.ContentDescription = gridLayout.ContentDescription + string.Empty;
            gridLayout.Visibility = gridLayout.Visibility + 1;
        }

        public void Include(RelativeLayout relativeLayout)
        {
            relativeLayout.Click += (s, e) => relativeLayout.ContentDescription = relativeLayout.ContentDescription + string.Empty;
            relativeLayout.Visibility = relativeLayout.Visibility + 1;
        }

        public void Include(ScrollView scrollView)
        {
            scrollView.Click += (s, e) => scrollView.ContentDescription = scrollView.ContentDescription + string.Empty;
            scrollView.Visibility = scrollView.Visibility + 1;
        }
    }
}

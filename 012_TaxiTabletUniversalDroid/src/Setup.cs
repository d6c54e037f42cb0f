/*
 * MvvmCross Android setup for Core.App, where the target-binding registry gets only the base
 * class's factories.
 */
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Platforms.Android.Core;

namespace TaxiTabletUniversal.Droid
{
    public class Setup : MvxAndroidSetup<Core.App>
    {
        protected override void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
            base.FillTargetFactories(registry);
        }
    }
}

/*
 * Carries a view model type and one untyped parameter together as a single value for navigation.
 */
using System;

namespace TaxiTabletUniversal.Core.State
{
    public struct NavigationParameters
    {
        public Type ViewModelType { get; set; }
        public object Parameter { get; set; }

        public NavigationParameters(Type viewModelType, object paramater)
        {
            ViewModelType = viewModelType;
            Parameter = paramater;
        }
    }
}

/*
 * Pairs a view model type with an optional navigation parameter. As a struct, its default value
 * has both members unset. HasParameter compares with null, so it is always true when TParameter is
 * a non-nullable value type.
 */
namespace TaxiTabletUniversal.Core.State
{
    using System;

    /// <summary>
    /// Defines a class that contains a navigation parameters.
    /// </summary>
    /// <typeparam name="TParameter">The type of the parameter the navigation frame references.</typeparam>
    public struct NavigationFrame<TParameter>
    {
        /// <summary>
        /// Gets or sets the view model type that this navigation frame is associated with.
        /// </summary>
        /// <remarks>
        /// This value is not guaranteed to be set.
        /// </remarks>
        public Type ViewModelType { get; set; }

        /// <summary>
        /// Gets or sets the parameter associated with this navigation frame.
        /// </summary>
        /// <remarks>
        /// This value is not guaranteed to be set.
        /// </remarks>
        public TParameter Parameter { get; set; }

        /// <summary>
        /// Returns a value indicating whether or not this navigation frame has a parameter.
        /// </summary>
        public bool HasParameter { get => this.Parameter != null; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TaxiTabletUniversal.Core.State.NavigationFrame{TParameter}"/> class.
        /// </summary>
        /// <param name="viewModelType"></param>
        public NavigationFrame(Type viewModelType, TParameter paramater)
        {
            // Both values are stored as given with no null check, so a null viewModelType produces
            // a frame without a view model type.
            this.ViewModelType = viewModelType;
            this.Parameter = paramater;
        }
    }
}

/*
 * Extends Geolocation with a short text description, empty by default.
 */
using System;

namespace ObdaZo.Messages;

public record TripLocation : Geolocation
{
    public string ShortDescription { get; set; } = String.Empty;
}

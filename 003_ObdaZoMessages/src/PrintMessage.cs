/*
 * Holds a sequence of text lines, set to an empty array rather than null.
 */
using System;
using System.Collections.Generic;

namespace ObdaZo.Messages;

public record PrintMessage
{
    public IEnumerable<string> Text { get; init; }

    public PrintMessage()
    {
        Text = Array.Empty<string>();
    }
}

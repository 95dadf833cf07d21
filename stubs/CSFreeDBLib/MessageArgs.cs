// Stand-in for the component's message arguments (see FreeDB.cs): a text and its number.
namespace CSFreeDB.Core;

using System;

public class MessageArgs : EventArgs
{
    public MessageArgs(string text, int number)
    {
        String = text;
        Number = number;
    }

    public string String { get; }

    public int Number { get; }
}

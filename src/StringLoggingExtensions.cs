/*
 * Extension methods that wrap a string in Unity rich-text tags for coloured, sized, bold or italic
 * text; each returns a new string, so calls can be chained.
 */
using System;

public static class StringLoggingExtensions {

    public static string Colored(this String message, Colors color)
    {
        // Uses the enum member's name as the color name.
        return string.Format("<color={0}>{1}</color>", color.ToString(), message);
    }

    public static string Colored(this String message, string colorCode)
    {
        return string.Format("<color={0}>{1}</color>", colorCode, message);
    }

    public static string Sized(this String message, int size)
    {
        return string.Format("<size={0}>{1}</size>", size, message);
    }

    public static string Bold(this string message)
    {
        return string.Format("<b>{0}</b>", message);
    }

    public static string Italics(this string message)
    {
        return string.Format("<i>{0}</i>", message);
    }
}

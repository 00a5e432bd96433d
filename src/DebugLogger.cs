/*
 * Wraps a message in Unity rich-text color tags. For example, SuccessMessage("done") returns
 * "<color=green>done</color>".
 */
using UnityEngine;

public static class DebugLogger{

    public static string SuccessMessage(string message)
    {
        return "<color=green>" + message + "</color>";
    }

    public static string ErrorMessage(string message)
    {
        return "<color=red>" + message + "</color>";
    }

    public static string InfoMessage(string message)
    {
        return "<color=blue>" + message + "</color>";
    }
}

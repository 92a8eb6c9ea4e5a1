/*
 * Keeps one multicast delegate per event type and calls it on broadcast. AddListener combines the
 * new callback onto the stored one. Broadcast casts the stored delegate to the callback type that
 * matches its own arguments and calls it only if that cast succeeds, so a broadcast with no
 * listener, or with other argument types, does nothing.
 */
using System;
using System.Collections.Generic;

public delegate void CallBack();
public delegate void CallBack<T>(T arg);
public delegate void CallBack<T, X, Y>(T arg1, X arg2, Y arg3);

/// <summary>
/// A broadcast reaches the listeners added for its type with the same argument types.
/// </summary>
public class EventCenter
{
    private static Dictionary<EventCenterType, Delegate> m_EventTable = new Dictionary<EventCenterType, Delegate>();

    private static void OnListenerAdding(EventCenterType eventType, Delegate callBack)
    {
        Delegate d;
        m_EventTable.TryGetValue(eventType, out d);
        // Combine with a null d just returns callBack; adding a callback of another delegate type
        // to the same event throws ArgumentException.
        m_EventTable[eventType] = Delegate.Combine(d, callBack);
    }

    public static void AddListener(EventCenterType eventType, CallBack callBack)
    {
        OnListenerAdding(eventType, callBack);
    }

    public static void AddListener<T>(EventCenterType eventType, CallBack<T> callBack)
    {
        OnListenerAdding(eventType, callBack);
    }

    public static void AddListener<T, X, Y>(EventCenterType eventType, CallBack<T, X, Y> callBack)
    {
        OnListenerAdding(eventType, callBack);
    }

    private static Delegate GetListener(EventCenterType eventType)
    {
        Delegate d;
        m_EventTable.TryGetValue(eventType, out d);
        return d;
    }

    public static void Broadcast(EventCenterType eventType)
    {
        (GetListener(eventType) as CallBack)?.Invoke();
    }

    public static void Broadcast<T>(EventCenterType eventType, T arg)
    {
        (GetListener(eventType) as CallBack<T>)?.Invoke(arg);
    }

    public static void Broadcast<T, X, Y>(EventCenterType eventType, T arg1, X arg2, Y arg3)
    {
        (GetListener(eventType) as CallBack<T, X, Y>)?.Invoke(arg1, arg2, arg3);
    }
}

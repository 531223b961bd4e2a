/*
 * Maps event names to multicast delegates, so listeners subscribe by name and dispatch_event calls
 * every handler added under that name, passing the name and a payload.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class event_manager : Singleton<event_manager>
{
    public delegate void event_handler(string event_name, object udata);
    Dictionary<string, event_handler> dic = new Dictionary<string, event_handler>();
    public void add_listener(string event_name, event_handler h)
    {
        if (dic.ContainsKey(event_name))
            dic[event_name] += h;
        else
            dic.Add(event_name, h);
    }
    public void remove_listener(string event_name, event_handler h)
    {
        if (!dic.ContainsKey(event_name))
            return;
        dic[event_name] -= h;
        // Removing the key once its last handler is gone lets dispatch_event return early for that
        // name instead of calling a null delegate.
        if (dic[event_name] == null)
            dic.Remove(event_name);
    }
    
    public void dispatch_event(string event_name, object udata)
    {
        if (!dic.ContainsKey(event_name))
            return;
        dic[event_name](event_name, udata);
    }
}

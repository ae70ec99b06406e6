// Stand-in for Unity's Resources (UnityEngine): Load returns the asset the host placed with
// StandIn.SetAsset, else a blank placeholder made once per path and type: a GameObject asset (a prefab,
// not in the live scene) named after the path's last part, or a new blank object of the asked type.
using System;

namespace UnityEngine;

public static class Resources
{
    public static Object Load(string path) => StandIn.Load(path, typeof(Object));
    public static Object Load(string path, Type systemTypeInstance) => StandIn.Load(path, systemTypeInstance);
    public static T Load<T>(string path) where T : Object => (T)StandIn.Load(path, typeof(T));
}

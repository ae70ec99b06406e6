using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does what a prefab's saved references would: each empty field of a behaviour that holds a
/// GameObject, a component, a transform or an asset gets a blank placeholder, the objects as
/// children named after the field. Arrays get the given number of placeholders.
/// </summary>
public static class Placeholders
{
    public static T Fill<T>(T behaviour, int arrayLength = 0) where T : Component
    {
        foreach (FieldInfo field in behaviour.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (field.FieldType.IsArray)
            {
                Type element = field.FieldType.GetElementType();
                Array current = (Array)field.GetValue(behaviour);
                if (current != null && current.Length > 0 || !CanMake(element))
                    continue;
                Array items = Array.CreateInstance(element, arrayLength);
                for (int i = 0; i < arrayLength; i++)
                    items.SetValue(Make(behaviour, element, field.Name + i), i);
                field.SetValue(behaviour, items);
            }
            else if (field.GetValue(behaviour) as UnityEngine.Object == null)
            {
                object value = Make(behaviour, field.FieldType, field.Name);
                if (value != null)
                    field.SetValue(behaviour, value);
            }
        }
        return behaviour;
    }

    static bool CanMake(Type type)
    {
        // Engine types only: a field holding one of the game's own behaviours is left to the test.
        return typeof(UnityEngine.Object).IsAssignableFrom(type) && !type.IsAbstract
            && type.Assembly == typeof(GameObject).Assembly;
    }

    static object Make(Component owner, Type type, string name)
    {
        if (!CanMake(type))
            return null;
        if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
        {
            GameObject child = new GameObject(name);
            child.transform.SetParent(owner.transform);
            return type == typeof(GameObject) ? (object)child : type == typeof(Transform) ? child.transform : child.AddComponent(type);
        }
        UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
        asset.name = name;
        return asset;
    }
}

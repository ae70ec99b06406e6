// Stand-in for Unity's Transform (UnityEngine): the parent/children hierarchy and a simple placement:
// position = parent.position + localPosition, rotation = parent.rotation * localRotation (no scale).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine;

public class Transform : Component, IEnumerable
{
    Transform parentTransform;
    internal readonly List<Transform> children = new List<Transform>();

    public Vector3 localPosition { get; set; }
    public Quaternion localRotation { get; set; } = Quaternion.identity;
    public Vector3 localScale { get; set; } = Vector3.one;

    public Vector3 position
    {
        // The parent's rotation and scale do not act on localPosition here, so a turned or scaled
        // parent leaves the child's offset unchanged. Unity instead transforms localPosition by
        // the parent's rotation and scale before adding the parent's position.
        get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
        set => localPosition = parentTransform == null ? value : value - parentTransform.position;
    }
    public Quaternion rotation
    {
        get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
        set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
    }
    public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

    public Transform parent { get => parentTransform; set => SetParent(value); }
    public Transform root => parentTransform == null ? this : parentTransform.root;
    public int childCount => children.Count;
    public Transform GetChild(int index) => children[index];

    public void SetParent(Transform parent) => SetParent(parent, true);
    public void SetParent(Transform parent, bool worldPositionStays)
    {
        if (ReferenceEquals(parent, parentTransform)) return;
        Vector3 pos = position;
        Quaternion rot = rotation;
        StandIn.Reactivate(gameObject, () => Link(parent));
        if (worldPositionStays) { position = pos; rotation = rot; }
    }

    /// <summary>Re-links the hierarchy with no messages and no change of local placement.</summary>
    internal void Link(Transform parent)
    {
        parentTransform?.children.Remove(this);
        parentTransform = parent;
        parent?.children.Add(this);
    }

    public void SetSiblingIndex(int index)
    {
        if (parentTransform == null) return;
        var list = parentTransform.children;
        list.Remove(this);
        list.Insert(Mathf.Clamp(index, 0, list.Count), this);
    }

    public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
    public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);

    public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
}

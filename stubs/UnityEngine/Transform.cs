// Stand-in for the Unity engine (not the engine itself): the transform hierarchy. A child keeps its
// place relative to its parent as the parent moves and turns.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space { World, Self }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent
        {
            get => parentTransform;
            set => SetParent(value);
        }

        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            // Only position and rotation are restored here; when worldPositionStays is true,
            // Unity's SetParent also adjusts localScale to keep the world scale.
            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
            }
        }

        public Transform GetChild(int index) => children[index];
        public Transform root => parentTransform == null ? this : parentTransform.root;
        Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition);
            set => localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        public Vector3 TransformPoint(Vector3 point) => position + rotation * Vector3.Scale(lossyScale, point);

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 local = Quaternion.Inverse(rotation) * (point - position);
            Vector3 scale = lossyScale;
            return new Vector3(local.x / scale.x, local.y / scale.y, local.z / scale.z);
        }

        /// <summary>
        /// Space.Self moves along the object's own turned axes; Space.World does not turn.
        /// </summary>
        public void Translate(Vector3 translation, Space relativeTo = Space.Self)
        {
            position += relativeTo == Space.World ? translation : rotation * translation;
        }
    }
}

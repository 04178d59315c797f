// Stand-in for the Unity engine: the components that src/ and the start use, and the gizmo pass,
// which as a stand-in for the renderer writes each cube it is asked to draw.
using System;

namespace UnityEngine {
    public class Transform : Component {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Matrix4x4 localToWorldMatrix => new Matrix4x4(position, rotation);

        public void RotateAround(Vector3 point, Vector3 axis, float angle) {
            var q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
    }

    public class Texture : Object { }

    public class Sprite : Object { }

    public class Material : Object {
        public Texture mainTexture;
    }

    public class Renderer : Component {
        public Material material = new Material();
    }

    // Keeps the clip that plays; clip is the default one, by name.
    public class Animation : Behaviour {
        public string clip;
        public string playing;

        public void Play() => playing = clip;
        public void Play(string animation) => playing = animation;
    }

    public class Camera : Behaviour { }

    public class Rigidbody : Component {
        public Vector3 velocity;
        public bool isKinematic;
    }

    public class Collider : Component {
        public bool enabled = true;
    }

    public class BoxCollider : Collider {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Collision {
        public Collision(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute {
        public AddComponentMenu(string menuName) { }
    }

    public static class Gizmos {
        public static Matrix4x4 matrix;
        public static Color color;

        public static void DrawCube(Vector3 center, Vector3 size) =>
            Console.WriteLine("cube matrix=[" + matrix + "] color=" + color + " center=" + center + " size=" + size);
    }
}

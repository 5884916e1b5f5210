// Plain stand-in for the Unity engine, not Unity's own code: the values and components that the
// scripts in src/ read and set, holding state for the frame step in Escena.cs.
namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    /// <summary>
    /// A body that the physics step moves by its velocity under gravity.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1.0f;
    }

    /// <summary>
    /// An axis-aligned box of the given size around its object's position.
    /// </summary>
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1.0f, 1.0f);
        public bool isTrigger;
    }

    public class PolygonCollider2D : Collider2D
    {
    }

    public class Collision2D
    {
    }

    public class Material
    {
        public Vector2 mainTextureOffset;
    }

    /// <summary>
    /// A blank sprite: it draws nothing, and holds its own material.
    /// </summary>
    public class SpriteRenderer : Behaviour
    {
        public Material material = new Material();
        public Vector2 size = new Vector2(1.0f, 1.0f);
    }

    /// <summary>
    /// Keeps the last state that Play was given, in estado.
    /// </summary>
    public class Animator : Behaviour
    {
        public string estado;

        public void Play(string stateName)
        {
            estado = stateName;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }
}

// Plain stand-in for the Unity engine, not Unity's own code: the scene objects and the component
// types that the scripts in src/ use, with only the members that they call.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// An object of the current scene: a transform, a tag and its components.
    /// </summary>
    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public Transform transform = new Transform();
        public bool activeSelf { get; private set; } = true;
        internal List<Component> componentes = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Escena.objetos.Add(this);
        }

        public GameObject gameObject { get { return this; } }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T componente = new T();
            componente.gameObject = this;
            componentes.Add(componente);
            return componente;
        }

        public T GetComponent<T>()
        {
            foreach (Component componente in componentes)
            {
                if (componente is T buscado)
                {
                    return buscado;
                }
            }
            return default(T);
        }
    }

    public class Transform
    {
        public Vector3 position;
        public Vector3 localEulerAngles;
    }

    public class Component
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool iniciado;
    }
}

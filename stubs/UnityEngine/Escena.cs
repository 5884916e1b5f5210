// Plain stand-in for the Unity engine, not Unity's own code: the current scene and the engine's
// frame loop, with a small box physics step in place of Unity's physics.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Holds the objects of the current scene and runs its frames, 0.02 s each.
    /// </summary>
    public static class Escena
    {
        internal static List<GameObject> objetos = new List<GameObject>();

        /// <summary>
        /// Pairs of colliders, one of them a trigger, that overlapped at the last physics step.
        /// </summary>
        static HashSet<(Collider2D, Collider2D)> contactos = new HashSet<(Collider2D, Collider2D)>();

        public const float Gravedad = 9.81f;

        /// <summary>
        /// Ground friction, as a share of the gravity pull on a resting body.
        /// </summary>
        public const float Rozamiento = 0.4f;

        /// <summary>
        /// Starts a new, empty scene with no keys held.
        /// </summary>
        public static void Nueva()
        {
            objetos.Clear();
            contactos.Clear();
            Input.Tomar();
            Input.Tomar();
            Application.cerrada = false;
        }

        /// <summary>
        /// Runs one frame with the given keys held: Start where due, one physics step, then Update.
        /// </summary>
        public static void Fotograma(params KeyCode[] teclas)
        {
            Input.Tomar(teclas);
            foreach (MonoBehaviour script in Scripts(objetos))
            {
                if (!script.iniciado && Activo(script))
                {
                    script.iniciado = true;
                    Llamar(script, "Start");
                }
            }
            Fisica();
            Enviar(objetos, "Update");
        }

        static List<MonoBehaviour> Scripts(IEnumerable<GameObject> de)
        {
            return de.SelectMany(o => o.componentes).OfType<MonoBehaviour>().ToList();
        }

        static bool Activo(Behaviour componente)
        {
            return componente.enabled && componente.gameObject.activeSelf;
        }

        /// <summary>
        /// Calls a script's message by name, private ones too, as Unity does.
        /// </summary>
        static void Llamar(MonoBehaviour script, string mensaje, params object[] argumentos)
        {
            MethodInfo metodo = script.GetType().GetMethod(mensaje, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (metodo != null)
            {
                metodo.Invoke(script, argumentos);
            }
        }

        /// <summary>
        /// Sends a message to the enabled scripts of the given objects that are active.
        /// </summary>
        static void Enviar(IEnumerable<GameObject> a, string mensaje, params object[] argumentos)
        {
            foreach (MonoBehaviour script in Scripts(a))
            {
                if (Activo(script))
                {
                    Llamar(script, mensaje, argumentos);
                }
            }
        }

        /// <summary>
        /// Whether two spans, centred at pa and pb with lengths la and lb, overlap.
        /// </summary>
        static bool Cruzan(float pa, float pb, float la, float lb)
        {
            return System.Math.Abs(pa - pb) < (la + lb) / 2.0f;
        }

        static bool Solapan(Collider2D a, Collider2D b)
        {
            Vector3 pa = a.transform.position;
            Vector3 pb = b.transform.position;
            return Cruzan(pa.x, pb.x, a.size.x, b.size.x) && Cruzan(pa.y, pb.y, a.size.y, b.size.y);
        }

        /// <summary>
        /// Moves each body under gravity, stops it on solid tops that it comes down onto, then sends
        /// the trigger messages of the pairs that started or stopped overlapping.
        /// </summary>
        static void Fisica()
        {
            float dt = Time.deltaTime;
            List<Collider2D> colisionadores = objetos.SelectMany(o => o.componentes).OfType<Collider2D>().Where(Activo).ToList();
            foreach (Rigidbody2D cuerpo in objetos.Where(o => o.activeSelf).SelectMany(o => o.componentes).OfType<Rigidbody2D>())
            {
                Vector3 antes = cuerpo.transform.position;
                Vector2 v = cuerpo.velocity;
                v.y -= Gravedad * cuerpo.gravityScale * dt;
                Vector3 ahora = new Vector3(antes.x + v.x * dt, antes.y + v.y * dt, antes.z);
                Collider2D propio = cuerpo.GetComponent<Collider2D>();
                bool apoyado = false;
                if (colisionadores.Contains(propio) && v.y <= 0.0f)
                {
                    float medio = propio.size.y / 2.0f;
                    foreach (Collider2D suelo in colisionadores.Where(c => !c.isTrigger && c != propio))
                    {
                        float tope = suelo.transform.position.y + suelo.size.y / 2.0f;
                        // Only from above: the body's bottom was on or over the top before this step.
                        if (Cruzan(ahora.x, suelo.transform.position.x, propio.size.x, suelo.size.x)
                            && antes.y - medio >= tope - 0.01f && ahora.y - medio <= tope)
                        {
                            ahora.y = tope + medio;
                            v.y = 0.0f;
                            apoyado = true;
                        }
                    }
                }
                if (apoyado)
                {
                    float freno = Rozamiento * Gravedad * cuerpo.gravityScale * dt;
                    v.x = System.Math.Abs(v.x) <= freno ? 0.0f : v.x - System.Math.Sign(v.x) * freno;
                }
                cuerpo.velocity = v;
                cuerpo.transform.position = ahora;
            }

            HashSet<(Collider2D, Collider2D)> solapados = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colisionadores.Count; i++)
            {
                for (int j = i + 1; j < colisionadores.Count; j++)
                {
                    Collider2D a = colisionadores[i];
                    Collider2D b = colisionadores[j];
                    if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && Solapan(a, b))
                    {
                        solapados.Add((a, b));
                    }
                }
            }
            foreach ((Collider2D a, Collider2D b) in solapados.Except(contactos).ToList())
            {
                Enviar(new[] { a.gameObject }, "OnTriggerEnter2D", b);
                Enviar(new[] { b.gameObject }, "OnTriggerEnter2D", a);
            }
            foreach ((Collider2D a, Collider2D b) in contactos.Except(solapados).ToList())
            {
                Enviar(new[] { a.gameObject }, "OnTriggerExit2D", b);
                Enviar(new[] { b.gameObject }, "OnTriggerExit2D", a);
            }
            contactos = solapados;
        }
    }
}

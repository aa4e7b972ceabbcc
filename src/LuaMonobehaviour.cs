/*
 * ControlsBase<T> is a plain-object singleton. It creates its instance on first access together
 * with a persistent empty GameObject named after the type, and a new instance, with fresh state,
 * is made whenever that object is gone. Util.Singleton creates its instance once and keeps it.
 */
using UnityEngine;

public class LuaMonobehaviour : MonoBehaviour
{
}

public class ControlsBase<T> where T : new()
{
    private static T instance;
    private static GameObject owner;

    public static T Instance
    {
        get
        {
            if (owner == null)
            {
                owner = new GameObject("[" + typeof(T).Name + "]");
                Object.DontDestroyOnLoad(owner);
                instance = new T();
            }
            return instance;
        }
    }
}

namespace Util
{
    public class Singleton<T> where T : class, new()
    {
        private static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new T();
                }
                return instance;
            }
        }
    }
}

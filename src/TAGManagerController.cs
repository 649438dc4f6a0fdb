/*
 * Opens a remote configuration container once, from the first instance, which survives scene
 * loads, and reads string and boolean values from it. Each getter returns the caller's default
 * when no container was opened.
 */
using UnityEngine;

public class TAGManagerController : MonoBehaviour
{
    public const string TAG_ID = "GTM-XXXXXX";
    public static string OBJECT_NAME = "PRITAZA_TM";

    private static Pritaza.Container _Container;

    private static TAGManagerController _Instance;

    public static TAGManagerController GetInstance()
    {
        return _Instance;
    }

    void Awake()
    {
        if (_Instance != null)
        {
            // Later copies are destroyed and never open a second container.
            Destroy(gameObject);
        }
        else
        {
            _Instance = this;
            DontDestroyOnLoad(gameObject);
            Initialization();
        }
    }

    private void Initialization()
    {
        name = OBJECT_NAME;
        _Container = Pritaza.Container.openContainer(TAG_ID);
    }

    public string GetString(string key, string value)
    {
        if (_Container != null)
        {
            return _Container.getString(key, value);
        }
        return value;
    }

    public bool GetBoolean(string key, bool value)
    {
        if (_Container != null)
        {
            return _Container.getBoolean(key, value);
        }
        return value;
    }
}

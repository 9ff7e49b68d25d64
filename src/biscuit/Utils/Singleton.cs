/// <summary>
/// Class Singleton
/// </summary>
namespace biscuit.Utils
{
/// <summary>
/// Class for programing Singleton (very similar with the Monobehaviour Singleton).
/// </summary>
public class Singleton<T> where T : new()
    {
    /// <summary>
    /// Created lazily on first read of Instance; the lock makes concurrent first reads build only
    /// one T.
    /// </summary>
    private static T _instance;
    private static readonly object _lock = new object();

    /// <summary>
    /// Initializes a new instance of the <see cref="Singleton{T}"/> class.
    /// </summary>
    protected Singleton ()
        {
        }

    /// <summary>
    /// Gets the instance.
    /// </summary>
    /// <value>The instance.</value>
    public static T Instance {
        get {
            // Every read takes the lock, not only the first.
            lock (_lock) {
                if (_instance == null) {
                    _instance = new T ();
                    }

                return _instance;
                }
            }
        }
    }
}

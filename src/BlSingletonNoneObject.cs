/*
 * Creates one instance of a plain class on its first read.
 */
namespace Bl_CALTETIA {
    public class BlSingletonNoneObject<T> where T : class, new() {
        private static T m_instance;

        public static T Instance {
            get { return m_instance ?? (m_instance = new T()); }
        }
    }
}

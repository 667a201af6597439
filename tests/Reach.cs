using System.Drawing;
using System.Reflection;

namespace BombTheBoats.Tests
{
    /// <summary>
    /// Reaches the forms' private controls and handlers, as a user's clicks would.
    /// </summary>
    static class Reach
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, All).GetValue(target);
        }

        public static void Set(object target, string name, object value)
        {
            target.GetType().GetField(name, All).SetValue(target, value);
        }

        /// <summary>The colour of a board square's picture: each placeholder is one plain colour.</summary>
        public static Color Shade(Image image)
        {
            return ((Bitmap)image).GetPixel(1, 1);
        }

        public static object Call(object target, string name, params object[] args)
        {
            return target.GetType().GetMethod(name, All).Invoke(target, args);
        }
    }
}

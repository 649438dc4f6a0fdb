/*
 * Exposes device queries and UI actions implemented by the Java class pritaza.Native, plus a C#
 * screen-size test that splits non-TV devices into phones and tablets. Most methods forward to a
 * static Java method through getNative, which creates the class handle once. IsPhone computes its
 * answer from Unity's Screen metrics on the first call and caches it for the rest of the process,
 * while IsTv asks Java on every call. IsTablet is any non-TV device that IsPhone rejects.
 */
using UnityEngine;

namespace Pritaza
{
    public class Native
    {
        private static bool screen_size_cached_ = false;
        private static bool screen_size_phone_ = true;

        public static bool IsPhone() {
            // The TV check runs before the cache, so a TV returns false without computing or
            // filling the cached phone result.
            if (IsTv()) {
                return false;
            }

            if (Native.screen_size_cached_ == false) {
                // A dpi of 0 gives no size in inches; that case is treated as not a phone, so
                // IsTablet then returns true.
                if (Screen.dpi > 0) {
                    var inch_w = Screen.width / Screen.dpi;
                    var inch_h = Screen.height / Screen.dpi;
                    // Squared diagonal in inches, compared without a square root. Example:
                    // 1080x1920 at 440 dpi gives 2.45 and 4.36 inches, 6.02 + 19.04 = 25.06, below
                    // 42.25, so phone.
                    var inch2  = inch_w * inch_w + inch_h * inch_h;

                    screen_size_phone_ = inch2 < 42.25;// diagonal under 6.5 inch
                }
                else {
                    screen_size_phone_ = false;
                }
                // Computed once; later resolution changes are not re-evaluated.
                screen_size_cached_ = true;
            }
            return screen_size_phone_;
        }

        public static bool IsTablet() {
            if (IsTv()) {
                return false;
            }
            return !IsPhone();
        }

        public static bool IsPc() {
            return false;
        }
        
        public static bool IsTv() {
            return getNative().CallStatic<bool>("isTv");
        }

        public static void Vibrate() {
            getNative().CallStatic("vibrate");
        }

        public static void Toast(string message) {
            getNative().CallStatic("toast", message);
        }

        public static void ShowInputDialog(string listener, string title, string hint, string positive, string negative) {
            getNative().CallStatic("showInputDialog", listener, title, hint, positive, negative);
        }

        public static void ShareText(string text, string subject, string label) {
            getNative().CallStatic("shareText", text, subject, label);
        }
        
        public static void ShareImageFromFile(string image, string text, string subject, string label) {
            getNative().CallStatic("shareImageFromFile", image, text, subject, label);
        }

        public static string GetVersionString() {
            return getNative().CallStatic<string>("getVersionString");
        }
    
        public static string GetSystemLanguage() {
            return getNative().CallStatic<string>("getSystemLanguage");
        }

        public static int GetDeviceMemory() {
            return getNative().CallStatic<int>("getDeviceMemory");
        }

        public static int GetApiLevel() {
            return getNative().CallStatic<int>("getApiLevel");
        }

        public static void setImmersiveMode()
        {
            getNative().CallStatic("setImmersiveMode");
        }

        /// <summary>
        /// Created on first use and kept in native_ for the rest of the process.
        /// </summary>
        private static AndroidJavaClass getNative()
        {
            if (native_ == null)
            {
                native_ = new AndroidJavaClass("pritaza.Native");
            }
            return native_;
        }

        private static AndroidJavaClass native_ = null;
    }
}
